namespace BottleLog
{
    partial class Report_Daily_ItemwiseSale
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Report_Daily_ItemwiseSale));
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnExport = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtProfit = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTotalActualSale = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSoldItems = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTotalSale = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButtonAllSoldItems = new System.Windows.Forms.RadioButton();
            this.radioButtonSoldBnW = new System.Windows.Forms.RadioButton();
            this.radioButtonSoldOtherItems = new System.Windows.Forms.RadioButton();
            this.radioButtonAllItems = new System.Windows.Forms.RadioButton();
            this.radioButtonBnW = new System.Windows.Forms.RadioButton();
            this.radioButtonOtherItems = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtSearchItemName = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.loadDataTimer = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(27, 27, 29);
            this.label2.Location = new System.Drawing.Point(615, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(217, 24);
            this.label2.TabIndex = 32;
            this.label2.Text = "Showing ItemWise Sale of";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.dateTimePicker1.CustomFormat = "dd/MM/yyyy";
            this.dateTimePicker1.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(835, 62);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(133, 32);
            this.dateTimePicker1.TabIndex = 1;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(247, 245, 240);
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(27, 27, 29);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Regular);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(27, 27, 29);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.ColumnHeadersHeight = 100;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Cambria", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(27, 27, 29);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(250, 236, 190);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(27, 27, 29);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.GridColor = System.Drawing.Color.FromArgb(222, 217, 205);
            this.dataGridView1.Location = new System.Drawing.Point(117, 110);
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(250, 248, 243);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(27, 27, 29);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(250, 236, 190);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(27, 27, 29);
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidth = 20;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.dataGridView1.RowTemplate.DividerHeight = 1;
            this.dataGridView1.RowTemplate.Height = 40;
            this.dataGridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(956, 415);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.Visible = false;
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnExport.BackColor = System.Drawing.Color.FromArgb(52, 52, 56);
            this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnExport.Image = global::BottleLog.Properties.Resources.export;
            this.btnExport.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnExport.Location = new System.Drawing.Point(412, 8);
            this.btnExport.ForeColor = System.Drawing.Color.FromArgb(236, 234, 228);
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(78, 78, 84);
            this.btnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(78, 78, 84);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(149, 90);
            this.btnExport.TabIndex = 2;
            this.btnExport.Text = "\r\nExport to Excel";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(233, 229, 218);
            this.panel1.Controls.Add(this.txtProfit);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtTotalActualSale);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtSoldItems);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtTotalSale);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 548);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1191, 45);
            this.panel1.TabIndex = 36;
            this.panel1.Visible = false;
            // 
            // txtProfit
            // 
            this.txtProfit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtProfit.BackColor = System.Drawing.Color.FromArgb(233, 229, 218);
            this.txtProfit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtProfit.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 14.25F);
            this.txtProfit.ForeColor = System.Drawing.Color.Black;
            this.txtProfit.Location = new System.Drawing.Point(1088, 10);
            this.txtProfit.Name = "txtProfit";
            this.txtProfit.ReadOnly = true;
            this.txtProfit.Size = new System.Drawing.Size(92, 22);
            this.txtProfit.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Franklin Gothic Book", 14F);
            this.label5.Location = new System.Drawing.Point(998, 10);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(27, 27, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 24);
            this.label5.TabIndex = 6;
            this.label5.Text = "Profit (Rs):";
            // 
            // txtTotalActualSale
            // 
            this.txtTotalActualSale.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtTotalActualSale.BackColor = System.Drawing.Color.FromArgb(233, 229, 218);
            this.txtTotalActualSale.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTotalActualSale.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 14.25F);
            this.txtTotalActualSale.ForeColor = System.Drawing.Color.Black;
            this.txtTotalActualSale.Location = new System.Drawing.Point(535, 12);
            this.txtTotalActualSale.Name = "txtTotalActualSale";
            this.txtTotalActualSale.ReadOnly = true;
            this.txtTotalActualSale.Size = new System.Drawing.Size(97, 22);
            this.txtTotalActualSale.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Franklin Gothic Book", 14F);
            this.label4.Location = new System.Drawing.Point(244, 12);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(27, 27, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(300, 24);
            this.label4.TabIndex = 4;
            this.label4.Text = "Total Sale using Purchase Cost (Rs):";
            // 
            // txtSoldItems
            // 
            this.txtSoldItems.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSoldItems.BackColor = System.Drawing.Color.FromArgb(233, 229, 218);
            this.txtSoldItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSoldItems.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 14.25F);
            this.txtSoldItems.ForeColor = System.Drawing.Color.Black;
            this.txtSoldItems.Location = new System.Drawing.Point(150, 10);
            this.txtSoldItems.Name = "txtSoldItems";
            this.txtSoldItems.ReadOnly = true;
            this.txtSoldItems.Size = new System.Drawing.Size(92, 22);
            this.txtSoldItems.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Franklin Gothic Book", 14F);
            this.label3.Location = new System.Drawing.Point(11, 10);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(27, 27, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(144, 24);
            this.label3.TabIndex = 2;
            this.label3.Text = "Total Sold Items:";
            // 
            // txtTotalSale
            // 
            this.txtTotalSale.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtTotalSale.BackColor = System.Drawing.Color.FromArgb(233, 229, 218);
            this.txtTotalSale.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTotalSale.Font = new System.Drawing.Font("Franklin Gothic Medium Cond", 14.25F);
            this.txtTotalSale.ForeColor = System.Drawing.Color.Black;
            this.txtTotalSale.Location = new System.Drawing.Point(897, 12);
            this.txtTotalSale.Name = "txtTotalSale";
            this.txtTotalSale.ReadOnly = true;
            this.txtTotalSale.Size = new System.Drawing.Size(95, 22);
            this.txtTotalSale.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Franklin Gothic Book", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(632, 12);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(27, 27, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(264, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Total Sale using Sale Price (Rs):";
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panel2.BackColor = System.Drawing.Color.FromArgb(233, 229, 218);
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.radioButtonAllSoldItems);
            this.panel2.Controls.Add(this.radioButtonSoldBnW);
            this.panel2.Controls.Add(this.radioButtonSoldOtherItems);
            this.panel2.Controls.Add(this.radioButtonAllItems);
            this.panel2.Controls.Add(this.radioButtonBnW);
            this.panel2.Controls.Add(this.radioButtonOtherItems);
            this.panel2.Location = new System.Drawing.Point(8, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(398, 91);
            this.panel2.TabIndex = 111;
            // 
            // radioButtonAllSoldItems
            // 
            this.radioButtonAllSoldItems.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonAllSoldItems.AutoSize = true;
            this.radioButtonAllSoldItems.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonAllSoldItems.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.radioButtonAllSoldItems.Location = new System.Drawing.Point(174, 2);
            this.radioButtonAllSoldItems.Name = "radioButtonAllSoldItems";
            this.radioButtonAllSoldItems.Size = new System.Drawing.Size(136, 28);
            this.radioButtonAllSoldItems.TabIndex = 103;
            this.radioButtonAllSoldItems.TabStop = true;
            this.radioButtonAllSoldItems.Text = "All Sold Items";
            this.radioButtonAllSoldItems.UseVisualStyleBackColor = true;
            this.radioButtonAllSoldItems.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButtonSoldBnW
            // 
            this.radioButtonSoldBnW.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonSoldBnW.AutoSize = true;
            this.radioButtonSoldBnW.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonSoldBnW.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.radioButtonSoldBnW.Location = new System.Drawing.Point(174, 31);
            this.radioButtonSoldBnW.Name = "radioButtonSoldBnW";
            this.radioButtonSoldBnW.Size = new System.Drawing.Size(201, 28);
            this.radioButtonSoldBnW.TabIndex = 102;
            this.radioButtonSoldBnW.TabStop = true;
            this.radioButtonSoldBnW.Text = "Sold Beers and Wines";
            this.radioButtonSoldBnW.UseVisualStyleBackColor = true;
            this.radioButtonSoldBnW.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButtonSoldOtherItems
            // 
            this.radioButtonSoldOtherItems.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonSoldOtherItems.AutoSize = true;
            this.radioButtonSoldOtherItems.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonSoldOtherItems.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.radioButtonSoldOtherItems.Location = new System.Drawing.Point(174, 58);
            this.radioButtonSoldOtherItems.Name = "radioButtonSoldOtherItems";
            this.radioButtonSoldOtherItems.Size = new System.Drawing.Size(164, 28);
            this.radioButtonSoldOtherItems.TabIndex = 101;
            this.radioButtonSoldOtherItems.TabStop = true;
            this.radioButtonSoldOtherItems.Text = "Sold Other Items";
            this.radioButtonSoldOtherItems.UseVisualStyleBackColor = true;
            this.radioButtonSoldOtherItems.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButtonAllItems
            // 
            this.radioButtonAllItems.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonAllItems.AutoSize = true;
            this.radioButtonAllItems.Checked = true;
            this.radioButtonAllItems.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonAllItems.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.radioButtonAllItems.Location = new System.Drawing.Point(5, 3);
            this.radioButtonAllItems.Name = "radioButtonAllItems";
            this.radioButtonAllItems.Size = new System.Drawing.Size(98, 28);
            this.radioButtonAllItems.TabIndex = 100;
            this.radioButtonAllItems.TabStop = true;
            this.radioButtonAllItems.Text = "All Items";
            this.radioButtonAllItems.UseVisualStyleBackColor = true;
            this.radioButtonAllItems.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButtonBnW
            // 
            this.radioButtonBnW.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonBnW.AutoSize = true;
            this.radioButtonBnW.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonBnW.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.radioButtonBnW.Location = new System.Drawing.Point(5, 30);
            this.radioButtonBnW.Name = "radioButtonBnW";
            this.radioButtonBnW.Size = new System.Drawing.Size(163, 28);
            this.radioButtonBnW.TabIndex = 98;
            this.radioButtonBnW.TabStop = true;
            this.radioButtonBnW.Text = "Beers and Wines";
            this.radioButtonBnW.UseVisualStyleBackColor = true;
            this.radioButtonBnW.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButtonOtherItems
            // 
            this.radioButtonOtherItems.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButtonOtherItems.AutoSize = true;
            this.radioButtonOtherItems.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonOtherItems.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.radioButtonOtherItems.Location = new System.Drawing.Point(5, 57);
            this.radioButtonOtherItems.Name = "radioButtonOtherItems";
            this.radioButtonOtherItems.Size = new System.Drawing.Size(126, 28);
            this.radioButtonOtherItems.TabIndex = 99;
            this.radioButtonOtherItems.TabStop = true;
            this.radioButtonOtherItems.Text = "Other Items";
            this.radioButtonOtherItems.UseVisualStyleBackColor = true;
            this.radioButtonOtherItems.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.txtSearchItemName);
            this.panel3.Controls.Add(this.btnSearch);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.btnExport);
            this.panel3.Controls.Add(this.dateTimePicker1);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Location = new System.Drawing.Point(108, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(974, 101);
            this.panel3.TabIndex = 116;
            this.panel3.Visible = false;
            // 
            // txtSearchItemName
            // 
            this.txtSearchItemName.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.txtSearchItemName.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.txtSearchItemName.Location = new System.Drawing.Point(617, 11);
            this.txtSearchItemName.Name = "txtSearchItemName";
            this.txtSearchItemName.Size = new System.Drawing.Size(293, 32);
            this.txtSearchItemName.TabIndex = 118;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSearch.BackColor = System.Drawing.Color.FromArgb(52, 52, 56);
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnSearch.Image = global::BottleLog.Properties.Resources.search_32;
            this.btnSearch.Location = new System.Drawing.Point(911, 11);
            this.btnSearch.ForeColor = System.Drawing.Color.FromArgb(236, 234, 228);
            this.btnSearch.FlatAppearance.BorderSize = 0;
            this.btnSearch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(78, 78, 84);
            this.btnSearch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(78, 78, 84);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(57, 32);
            this.btnSearch.TabIndex = 117;
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // loadDataTimer
            // 
            this.loadDataTimer.Interval = 400;
            this.loadDataTimer.Tick += new System.EventHandler(this.loadDataTimer_Tick);
            // 
            // pictureBoxLoading
            // 
            this.pictureBoxLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxLoading.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxLoading.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLoading.Image")));
            this.pictureBoxLoading.Location = new System.Drawing.Point(434, 183);
            this.pictureBoxLoading.Name = "pictureBoxLoading";
            this.pictureBoxLoading.Size = new System.Drawing.Size(322, 227);
            this.pictureBoxLoading.TabIndex = 117;
            this.pictureBoxLoading.TabStop = false;
            // 
            // Report_Daily_ItemwiseSale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(247, 245, 240);
            this.ClientSize = new System.Drawing.Size(1191, 593);
            this.Controls.Add(this.pictureBoxLoading);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Report_Daily_ItemwiseSale";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Report_Daily_ItemwiseSale";
            this.Load += new System.EventHandler(this.Report_Daily_ItemwiseSale_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        public System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtTotalSale;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSoldItems;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTotalActualSale;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radioButtonBnW;
        private System.Windows.Forms.RadioButton radioButtonOtherItems;
        private System.Windows.Forms.RadioButton radioButtonAllItems;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Timer loadDataTimer;
        private System.Windows.Forms.PictureBox pictureBoxLoading;
        private System.Windows.Forms.Button btnSearch;
        public System.Windows.Forms.TextBox txtSearchItemName;
        private System.Windows.Forms.TextBox txtProfit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton radioButtonAllSoldItems;
        private System.Windows.Forms.RadioButton radioButtonSoldBnW;
        private System.Windows.Forms.RadioButton radioButtonSoldOtherItems;
    }
}
