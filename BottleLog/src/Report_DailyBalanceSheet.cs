/*
 * Shows a per-product stock balance sheet for one chosen date, reading products, sales, purchases
 * and stored daily balances from SQL Server. Loading is deferred: Load starts a 400 ms timer whose
 * first tick runs LoadData and then reveals the grid and toolbar. LoadData calls getItems to
 * refill dt1, then queries the day's figures for each product row and binds the built table to the
 * grid. Changing the date or filter reloads the sheet. Export writes the grid to an xlsx file with
 * ClosedXML, and two buttons open other report forms over a dimming form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Configuration;
using Melvalix.Core;
using ClosedXML.Excel;

namespace BottleLog
{
    public class Report_DailyBalanceSheet : Form
    {
        /// <summary>
        /// Product rows from getItems. LoadData reads them by position, so the query's column order
        /// matters: 0 Id (int), 1 Name, 2 Category and 3 Specification (strings).
        /// </summary>
        System.Data.DataTable dt1 = null;
        private Button btnExport;
        public DataGridView dgBalanceSheet;
        private Label label2;
        private DateTimePicker dateTimePicker1;
        private ToolTip toolTip1;
        private Button btnAnotherView;
        private Button btnCaseBottleView;
        private Panel panel2;
        private RadioButton radioButton3;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        /// <summary>
        /// One-shot timer: started in Load and stopped in its own first tick.
        /// </summary>
        private Timer loadDataTimer;
        private Panel panel3;
        private PictureBox pictureBoxLoading;
        private System.ComponentModel.IContainer components = null;

        public Report_DailyBalanceSheet()
        {
            InitializeComponent();
            Theme.Apply(this);
        }

        /// <summary>
        /// Refills dt1 first, so the product list always matches the current filter and date. If
        /// getItems fails, dt1 is an empty table and the grid is bound with no rows.
        /// </summary>
        public void LoadData()
        {
            getItems();

            // One connection is opened here and reused for all three queries of every product row.
            SqlConnection con = new SqlConnection(Form1.constring);
            con.Open();

            // Column indexes used below are 0 Sr. No., 1 Id, 2 Item Name, 3 Category, 4
            // Specification, 5 Opening, 6 Received, 7 Sold and 8 Closing. Adding or reordering a
            // column shifts the dr[...] and Columns[...] indexes.
            DataTable dtbl = new DataTable();
            DataColumn colSrNo = new DataColumn("Sr. No.");
            // Seed 1 and step 1 number the rows 1, 2, 3 in the order they are added; dr never sets
            // index 0.
            colSrNo.AutoIncrement = true;
            colSrNo.AutoIncrementSeed = 1;
            colSrNo.AutoIncrementStep = 1;
            dtbl.Columns.Add(colSrNo);

            dtbl.Columns.Add("Id");
            dtbl.Columns.Add("Item Name");
            dtbl.Columns.Add("Category");
            dtbl.Columns.Add("Specification");
            dtbl.Columns.Add("Opening Balance (A)");
            dtbl.Columns.Add("Received Stock of Day (B)");
            dtbl.Columns.Add("Sold Stock of Day (C)");
            dtbl.Columns.Add("Closing Balance (D=(A+B)-C)");

            // These three tables are reused for every product and cleared at the start of each
            // pass, so one product's rows never carry into the next.
            DataTable dt2 = new DataTable();
            DataTable dt3 = new DataTable();
            DataTable dt4 = new DataTable();

            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                dt2.Rows.Clear();
                string query = "Select QuantitySold from SaleMaster where date=@date and ProductId=@productId";
                SqlCommand com = new SqlCommand(query, con);
                // The date is sent as a date value, so matching rows does not depend on the
                // server's date settings.
                com.Parameters.AddWithValue("@date", dateTimePicker1.Value.Date);
                com.Parameters.AddWithValue("@productId", dt1.Rows[i][0]);
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = com;
                sda.Fill(dt2);
                // Only the first matching sale row is read into sold.
                int sold = 0;

                if (dt2.Rows.Count != 0)
                {
                    sold = sold + Convert.ToInt32(dt2.Rows[0][0]);
                }

                dt3.Rows.Clear();
                String q1 = "Select quantity from PurchaseMaster where date=@date and ProductId=@productId";
                SqlCommand c1 = new SqlCommand(q1, con);
                c1.Parameters.AddWithValue("@date", dateTimePicker1.Value.Date);
                c1.Parameters.AddWithValue("@productId", dt1.Rows[i][0]);
                SqlDataAdapter sd1 = new SqlDataAdapter();
                sd1.SelectCommand = c1;
                sd1.Fill(dt3);
                // received sums every purchase row for the day, so purchases of 12 and 6 give 18.
                double received = 0;

                if (dt3.Rows.Count != 0)
                {
                    for (int j = 0; j < dt3.Rows.Count; j++)
                    {
                        received = received + Convert.ToDouble(dt3.Rows[j][0]);
                    }
                }
                dt4.Rows.Clear();

                // openingbalance,closingbalance
                String q2 = "Select OpeningBalance as [Opening Balance],ClosingBalance as [Closing Balance] from DailyBalanceStock where date=@date and ProductId=@productId";
                SqlCommand c2 = new SqlCommand(q2, con);
                c2.Parameters.AddWithValue("@date", dateTimePicker1.Value.Date);
                c2.Parameters.AddWithValue("@productId", dt1.Rows[i][0]);
                SqlDataAdapter sd2 = new SqlDataAdapter();
                sd2.SelectCommand = c2;
                sd2.Fill(dt4);

                DataRow dr = dtbl.NewRow();

                // Field<int> needs ProductId to come back as an int column.
                dr[1] = dt1.Rows[i].Field<int>(0).ToString();//id 
                dr[2] = dt1.Rows[i].Field<string>(1).ToString();//item name
                dr[3] = dt1.Rows[i].Field<string>(2).ToString();//category
                dr[4] = dt1.Rows[i].Field<string>(3).ToString();//specification
                // With no DailyBalanceStock row for this product and date, opening and closing
                // both show "0". When a row exists, Field<int> needs both values to be non-null
                // ints. The closing figure is shown as stored and is not computed here from
                // columns 5 to 7.
                if (dt4.Rows.Count != 0)
                {
                    dr[5] = dt4.Rows[0].Field<int>(0).ToString(); //opening balance
                    dr[8] = dt4.Rows[0].Field<int>(1).ToString();//Closing Balance Fetching 
                }
                else
                {
                    dr[5] = "0";
                    dr[8] = "0";
                }
               
                dr[6] = received;
                dr[7] = sold;
               
                dtbl.Rows.Add(dr);
            }

            dgBalanceSheet.DataSource = dtbl;
            // Hides Id (index 1) on screen. The export loop still writes it, because it walks
            // every grid column, hidden ones included.
            dgBalanceSheet.Columns[1].Visible = false;
            dgBalanceSheet.Columns[2].Width = 230;
            con.Close();
            // Hides the loading picture once the first load has finished.
            pictureBoxLoading.Visible = false;
        }

        /// <summary>
        /// Reloads for the new date and drops the selection set by rebinding.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            LoadData();
            dgBalanceSheet.ClearSelection();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Export stops here with a message while the storage-location setting is empty.
                if (Properties.Settings.Default.StorageLocation == "")
                {
                    MessageBox.Show("Please Choose Storage Location From Setting");
                    return;
                }
                // Disabled while the file is being built; the finally block turns it back on after
                // both success and failure.
                btnExport.Enabled = false;

                // The file name carries the picked date as dd-MM-yyyy, so a second export for the
                // same day targets the same path.
                string filePath = System.IO.Path.Combine(
                    Form1.ExportsFolder(),
                    "DailyStockBalanceSheetReport_" + dateTimePicker1.Value.ToString("dd-MM-yyyy") + ".xlsx");

                using (var wb = new XLWorkbook())
                {
                    var ws = wb.Worksheets.Add("Daily Balance Sheet");

                    // Styled header row
                    for (int col = 0; col < dgBalanceSheet.Columns.Count; col++)
                    {
                        // ClosedXML cells are 1-based: headers go in row 1 and grid column col
                        // goes in sheet column col+1.
                        ws.Cell(1, col + 1).Value = dgBalanceSheet.Columns[col].HeaderText;
                        ws.Cell(1, col + 1).Style.Font.Bold = true;
                        ws.Cell(1, col + 1).Style.Fill.BackgroundColor = XLColor.LightGray;
                    }
                    // The nine fixed widths match the nine grid columns in order, hidden Id
                    // included.
                    ws.Column(1).Width = 6.0;
                    ws.Column(2).Width = 6.0;
                    ws.Column(3).Width = 14.0;
                    ws.Column(4).Width = 8.0;
                    ws.Column(5).Width = 8.0;
                    ws.Column(6).Width = 10.0;
                    ws.Column(7).Width = 10.0;
                    ws.Column(8).Width = 10.0;
                    ws.Column(9).Width = 10.0;

                    // Data rows
                    for (int row = 0; row < dgBalanceSheet.Rows.Count; row++)
                        for (int col = 0; col < dgBalanceSheet.Columns.Count; col++)
                        {
                            var v = dgBalanceSheet.Rows[row].Cells[col].Value;
                            // Every value is written as text, and null cells become empty strings.
                            ws.Cell(row + 2, col + 1).Value = v == null ? "" : v.ToString();
                        }

                    // Borders
                    int lastRow = dgBalanceSheet.Rows.Count + 1;
                    // lastRow counts the header, so 20 grid rows give a bordered range of rows 1
                    // to 21.
                    int lastCol = dgBalanceSheet.Columns.Count;
                    ws.Range(1, 1, lastRow, lastCol).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                    ws.Range(1, 1, lastRow, lastCol).Style.Border.InsideBorder  = XLBorderStyleValues.Thin;
                    ws.Range(1, 1, lastRow, lastCol).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                    ws.Range(1, 1, lastRow, lastCol).Style.Alignment.WrapText   = true;

                    // Page setup
                    ws.PageSetup.PageOrientation  = XLPageOrientation.Landscape;
                    // One page wide with no limit on page height; row 1 repeats as a header on
                    // each printed page.
                    ws.PageSetup.FitToPages(1, 0);
                    ws.PageSetup.CenterHorizontally = true;
                    ws.PageSetup.SetRowsToRepeatAtTop(1, 1);

                    wb.SaveAs(filePath);
                }

                MessageBox.Show("Report exported successfully.\n\nLocation:\n" + filePath,
                    "BottleLog", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Opens the saved file with its associated program. A failure here lands in the
                // catch after the success message has already been shown.
                System.Diagnostics.Process.Start(filePath);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btnExport.Enabled = true;
            }
        }

        /// <summary>
        /// Starting the timer instead of loading here lets the form show its loading picture before
        /// the blocking queries run on the UI thread.
        /// </summary>
        private void DailyBalanceSheetReport_Load(object sender, EventArgs e)
        {
            loadDataTimer.Start();
        }

        /// <summary>
        /// The radio buttons pick the filter: radioButton1 excludes Category 'Other', radioButton2
        /// keeps only 'Other', and anything else (the "All" button) takes all products. Products
        /// with Status=1, or removed on or after the chosen date, are included, so a product
        /// removed later still appears for earlier dates. In the ORDER BY, DESC applies only to
        /// Specification.
        /// </summary>
        public void getItems()
        {
            // filter setup and data fetch ---------
            string query = "";

            if (radioButton1.Checked == true) //  liquors only
            {
                query = "Select ProductId as [Id], ProductName as [Name],Category as [Category],Specification AS [Specification], SellingPrice as [Price],PurchasePrice as [Actual Price] from Products where Category!='Other' and (Status=1 or RemovedDate>=@date) order by Name,Category,Specification DESC";
            }
            else if (radioButton2.Checked == true)//other items only
            {
                query = "Select ProductId as [Id], ProductName as [Name],Category as [Category],Specification AS [Specification], SellingPrice as [Price],PurchasePrice as [Actual Price] from Products where Category='Other' and (Status=1 or RemovedDate>=@date) order by Name,Category,Specification DESC";
            }
            else// all items
            {
                query = "Select ProductId as [Id], ProductName as [Name],Category as [Category],Specification AS [Specification], SellingPrice as [Price],PurchasePrice as [Actual Price] from Products where Status=1 or RemovedDate>=@date order by Name,Category,Specification DESC";
            }
           

            SqlConnection con = new SqlConnection(Form1.constring);
            SqlCommand command = new SqlCommand(query, con);
            command.Parameters.AddWithValue("@date", dateTimePicker1.Value.Date);
            // Replaced before the try, so a failed query leaves dt1 empty rather than holding the
            // previous filter's rows.
            dt1 = new DataTable();

            try
            {
                con.Open();
                SqlDataAdapter sda = new SqlDataAdapter();//for fetch data
                sda.SelectCommand = command;
                sda.Fill(dt1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Shows the dimming form at opacity 0, steps it up, then opens the ML-wise report as a
        /// modal dialog.
        /// </summary>
        private void btnAnotherView_Click(object sender, EventArgs e)
        {
            GrayEffectForm obj = new GrayEffectForm();
            obj.Opacity = 0;
            obj.Show();
            // This steps the dimming form's opacity from 0.0 to 0.9. The text "0.i" is read with
            // the invariant culture, so a culture with another decimal sign reads it the same.
            for (int i = 0; i < 10; i++)
            {
                // i runs 0 to 9, giving "0.0" through "0.9".
                var ii = "0." + i + "";
                obj.Opacity = Convert.ToDouble(ii, CultureInfo.InvariantCulture);
            }

            Report_DailyBalanceSheet_MLwise r = new Report_DailyBalanceSheet_MLwise();
            r.ShowDialog();
        }

        /// <summary>
        /// Same dimming sequence as btnAnotherView_Click, followed by the case/bottle report
        /// dialog.
        /// </summary>
        private void btnCaseBottleView_Click(object sender, EventArgs e)
        {
            GrayEffectForm obj = new GrayEffectForm();
            obj.Opacity = 0;
            obj.Show();
            for (int i = 0; i < 10; i++)//Gray Effect
            {
                var ii = "0." + i + "";
                obj.Opacity = Convert.ToDouble(ii, CultureInfo.InvariantCulture);
            }

            Report_DailyBalanceSheet_CaseBottlewise r = new Report_DailyBalanceSheet_CaseBottlewise();
            r.ShowDialog();
        }

        /// <summary>
        /// All three radio buttons share this handler. CheckedChanged fires on the button losing
        /// the check as well as on the one gaining it.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Runs the first load, reveals the grid and toolbar that start hidden, and then stops the
        /// timer so the tick happens once.
        /// </summary>
        private void loadDataTimer_Tick(object sender, EventArgs e)
        {
            LoadData();
            dgBalanceSheet.ClearSelection();
            dgBalanceSheet.Visible = true;
            panel3.Visible = true;
            loadDataTimer.Stop();
        }

        /// <summary>
        /// Clearing on every selection change keeps rows from staying highlighted in this read-only
        /// sheet.
        /// </summary>
        private void dgBalanceSheet_SelectionChanged(object sender, EventArgs e)
        {
            dgBalanceSheet.ClearSelection();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the ToolTip and Timer built with it in InitializeComponent, so
            // disposing it releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Report_DailyBalanceSheet));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgBalanceSheet = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnAnotherView = new System.Windows.Forms.Button();
            this.btnCaseBottleView = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.loadDataTimer = new System.Windows.Forms.Timer(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgBalanceSheet)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // dgBalanceSheet
            // 
            this.dgBalanceSheet.AllowUserToAddRows = false;
            this.dgBalanceSheet.AllowUserToDeleteRows = false;
            this.dgBalanceSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgBalanceSheet.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgBalanceSheet.BackgroundColor = System.Drawing.Color.FromArgb(247, 245, 240);
            this.dgBalanceSheet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgBalanceSheet.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgBalanceSheet.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(27, 27, 29);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Regular);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(27, 27, 29);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgBalanceSheet.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgBalanceSheet.ColumnHeadersHeight = 100;
            this.dgBalanceSheet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgBalanceSheet.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Cambria", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(27, 27, 29);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(250, 236, 190);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(27, 27, 29);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgBalanceSheet.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgBalanceSheet.EnableHeadersVisualStyles = false;
            this.dgBalanceSheet.GridColor = System.Drawing.Color.FromArgb(222, 217, 205);
            this.dgBalanceSheet.Location = new System.Drawing.Point(12, 108);
            this.dgBalanceSheet.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(250, 248, 243);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(27, 27, 29);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(250, 236, 190);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(27, 27, 29);
            this.dgBalanceSheet.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgBalanceSheet.Name = "dgBalanceSheet";
            this.dgBalanceSheet.ReadOnly = true;
            this.dgBalanceSheet.RowHeadersVisible = false;
            this.dgBalanceSheet.RowHeadersWidth = 20;
            this.dgBalanceSheet.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgBalanceSheet.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.dgBalanceSheet.RowTemplate.DividerHeight = 1;
            this.dgBalanceSheet.RowTemplate.Height = 40;
            this.dgBalanceSheet.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgBalanceSheet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgBalanceSheet.Size = new System.Drawing.Size(956, 447);
            this.dgBalanceSheet.TabIndex = 4;
            this.dgBalanceSheet.Visible = false;
            this.dgBalanceSheet.SelectionChanged += new System.EventHandler(this.dgBalanceSheet_SelectionChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(27, 27, 29);
            this.label2.Location = new System.Drawing.Point(616, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(210, 24);
            this.label2.TabIndex = 34;
            this.label2.Text = "Showing BalanceSheet of";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.dateTimePicker1.CustomFormat = "dd/MM/yyyy";
            this.dateTimePicker1.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(828, 68);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(138, 32);
            this.dateTimePicker1.TabIndex = 33;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // btnAnotherView
            // 
            this.btnAnotherView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnAnotherView.BackColor = System.Drawing.Color.FromArgb(52, 52, 56);
            this.btnAnotherView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAnotherView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAnotherView.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnAnotherView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAnotherView.Location = new System.Drawing.Point(353, 8);
            this.btnAnotherView.ForeColor = System.Drawing.Color.FromArgb(236, 234, 228);
            this.btnAnotherView.FlatAppearance.BorderSize = 0;
            this.btnAnotherView.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(78, 78, 84);
            this.btnAnotherView.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(78, 78, 84);
            this.btnAnotherView.Name = "btnAnotherView";
            this.btnAnotherView.Size = new System.Drawing.Size(202, 40);
            this.btnAnotherView.TabIndex = 39;
            this.btnAnotherView.Text = "MLwise Report";
            this.btnAnotherView.UseVisualStyleBackColor = false;
            this.btnAnotherView.Click += new System.EventHandler(this.btnAnotherView_Click);
            // 
            // btnCaseBottleView
            // 
            this.btnCaseBottleView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnCaseBottleView.BackColor = System.Drawing.Color.FromArgb(52, 52, 56);
            this.btnCaseBottleView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCaseBottleView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCaseBottleView.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnCaseBottleView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCaseBottleView.Location = new System.Drawing.Point(353, 57);
            this.btnCaseBottleView.ForeColor = System.Drawing.Color.FromArgb(236, 234, 228);
            this.btnCaseBottleView.FlatAppearance.BorderSize = 0;
            this.btnCaseBottleView.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(78, 78, 84);
            this.btnCaseBottleView.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(78, 78, 84);
            this.btnCaseBottleView.Name = "btnCaseBottleView";
            this.btnCaseBottleView.Size = new System.Drawing.Size(202, 40);
            this.btnCaseBottleView.TabIndex = 40;
            this.btnCaseBottleView.Text = "CaseBottlewise Report";
            this.btnCaseBottleView.UseVisualStyleBackColor = false;
            this.btnCaseBottleView.Click += new System.EventHandler(this.btnCaseBottleView_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnExport.BackColor = System.Drawing.Color.FromArgb(52, 52, 56);
            this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnExport.Image = global::BottleLog.Properties.Resources.export;
            this.btnExport.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnExport.Location = new System.Drawing.Point(201, 7);
            this.btnExport.ForeColor = System.Drawing.Color.FromArgb(236, 234, 228);
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(78, 78, 84);
            this.btnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(78, 78, 84);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(146, 90);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "\r\nExport to Excel";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(233, 229, 218);
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.radioButton3);
            this.panel2.Controls.Add(this.radioButton1);
            this.panel2.Controls.Add(this.radioButton2);
            this.panel2.Location = new System.Drawing.Point(8, 7);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(187, 91);
            this.panel2.TabIndex = 112;
            // 
            // radioButton3
            // 
            this.radioButton3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButton3.AutoSize = true;
            this.radioButton3.Checked = true;
            this.radioButton3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButton3.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.radioButton3.Location = new System.Drawing.Point(7, 3);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(47, 28);
            this.radioButton3.TabIndex = 100;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "All";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButton1.AutoSize = true;
            this.radioButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButton1.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.radioButton1.Location = new System.Drawing.Point(7, 30);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(163, 28);
            this.radioButton1.TabIndex = 98;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Beers and Wines";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioButton2.AutoSize = true;
            this.radioButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButton2.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.radioButton2.Location = new System.Drawing.Point(7, 57);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(126, 28);
            this.radioButton2.TabIndex = 99;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Other Items";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // loadDataTimer
            // 
            this.loadDataTimer.Interval = 400;
            this.loadDataTimer.Tick += new System.EventHandler(this.loadDataTimer_Tick);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.btnExport);
            this.panel3.Controls.Add(this.btnCaseBottleView);
            this.panel3.Controls.Add(this.dateTimePicker1);
            this.panel3.Controls.Add(this.btnAnotherView);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Location = new System.Drawing.Point(3, 1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(974, 101);
            this.panel3.TabIndex = 115;
            this.panel3.Visible = false;
            // 
            // pictureBoxLoading
            // 
            this.pictureBoxLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxLoading.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxLoading.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLoading.Image")));
            this.pictureBoxLoading.Location = new System.Drawing.Point(329, 170);
            this.pictureBoxLoading.Name = "pictureBoxLoading";
            this.pictureBoxLoading.Size = new System.Drawing.Size(322, 227);
            this.pictureBoxLoading.TabIndex = 118;
            this.pictureBoxLoading.TabStop = false;
            // 
            // Report_DailyBalanceSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(247, 245, 240);
            this.ClientSize = new System.Drawing.Size(980, 567);
            this.Controls.Add(this.pictureBoxLoading);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.dgBalanceSheet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Report_DailyBalanceSheet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Report_DailyBalanceSheet";
            this.Load += new System.EventHandler(this.DailyBalanceSheetReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgBalanceSheet)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
