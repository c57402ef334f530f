namespace BottleLog
{
    partial class DMBalanceSheet
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panelReports;
        private System.Windows.Forms.Button btnDailyBalanceSheet;
        private System.Windows.Forms.Button btnMonthlyBalanceSheet;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBoxCancel;
        private System.Windows.Forms.Button btnSavedBalanceHistory;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSavedBalanceHistory = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxCancel = new System.Windows.Forms.PictureBox();
            this.btnMonthlyBalanceSheet = new System.Windows.Forms.Button();
            this.btnDailyBalanceSheet = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelReports = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(27, 27, 29);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnSavedBalanceHistory);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pictureBoxCancel);
            this.panel1.Controls.Add(this.btnMonthlyBalanceSheet);
            this.panel1.Controls.Add(this.btnDailyBalanceSheet);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1106, 83);
            this.panel1.TabIndex = 5;
            // 
            // btnSavedBalanceHistory
            // 
            this.btnSavedBalanceHistory.BackColor = System.Drawing.Color.FromArgb(62, 62, 67);
            this.btnSavedBalanceHistory.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSavedBalanceHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSavedBalanceHistory.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnSavedBalanceHistory.ForeColor = System.Drawing.Color.FromArgb(228, 226, 220);
            this.btnSavedBalanceHistory.Image = global::BottleLog.Properties.Resources.Calendar_40;
            this.btnSavedBalanceHistory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSavedBalanceHistory.Location = new System.Drawing.Point(576, 4);
            this.btnSavedBalanceHistory.FlatAppearance.BorderSize = 1;
            this.btnSavedBalanceHistory.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(86, 86, 92);
            this.btnSavedBalanceHistory.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(86, 86, 92);
            this.btnSavedBalanceHistory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSavedBalanceHistory.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(104, 104, 110);
            this.btnSavedBalanceHistory.Name = "btnSavedBalanceHistory";
            this.btnSavedBalanceHistory.Size = new System.Drawing.Size(275, 73);
            this.btnSavedBalanceHistory.TabIndex = 14;
            this.btnSavedBalanceHistory.Text = "SAVED BALANCE HISTORY";
            this.btnSavedBalanceHistory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSavedBalanceHistory.UseVisualStyleBackColor = false;
            this.btnSavedBalanceHistory.Click += new System.EventHandler(this.btnSavedBalanceHistory_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(204, 0, 1);
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(1060, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 31);
            this.label1.TabIndex = 13;
            this.label1.Text = "X";
            this.toolTip1.SetToolTip(this.label1, "Close");
            this.label1.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pictureBoxCancel
            // 
            this.pictureBoxCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxCancel.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxCancel.Image = global::BottleLog.Properties.Resources.redTriangle_red;
            this.pictureBoxCancel.Location = new System.Drawing.Point(1001, -1);
            this.pictureBoxCancel.Name = "pictureBoxCancel";
            this.pictureBoxCancel.Size = new System.Drawing.Size(104, 83);
            this.pictureBoxCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCancel.TabIndex = 12;
            this.pictureBoxCancel.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxCancel, "Close");
            this.pictureBoxCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnMonthlyBalanceSheet
            // 
            this.btnMonthlyBalanceSheet.BackColor = System.Drawing.Color.FromArgb(62, 62, 67);
            this.btnMonthlyBalanceSheet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMonthlyBalanceSheet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMonthlyBalanceSheet.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnMonthlyBalanceSheet.ForeColor = System.Drawing.Color.FromArgb(228, 226, 220);
            this.btnMonthlyBalanceSheet.Image = global::BottleLog.Properties.Resources.m;
            this.btnMonthlyBalanceSheet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMonthlyBalanceSheet.Location = new System.Drawing.Point(278, 4);
            this.btnMonthlyBalanceSheet.FlatAppearance.BorderSize = 1;
            this.btnMonthlyBalanceSheet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(86, 86, 92);
            this.btnMonthlyBalanceSheet.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(86, 86, 92);
            this.btnMonthlyBalanceSheet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMonthlyBalanceSheet.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(104, 104, 110);
            this.btnMonthlyBalanceSheet.Name = "btnMonthlyBalanceSheet";
            this.btnMonthlyBalanceSheet.Size = new System.Drawing.Size(286, 73);
            this.btnMonthlyBalanceSheet.TabIndex = 11;
            this.btnMonthlyBalanceSheet.Text = "MONTHLY BALANCE SHEET";
            this.btnMonthlyBalanceSheet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMonthlyBalanceSheet.UseVisualStyleBackColor = false;
            this.btnMonthlyBalanceSheet.Click += new System.EventHandler(this.btnMonthlyBalanceSheet_Click);
            // 
            // btnDailyBalanceSheet
            // 
            this.btnDailyBalanceSheet.BackColor = System.Drawing.Color.FromArgb(62, 62, 67);
            this.btnDailyBalanceSheet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDailyBalanceSheet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDailyBalanceSheet.Font = new System.Drawing.Font("Calibri Light", 15F);
            this.btnDailyBalanceSheet.ForeColor = System.Drawing.Color.FromArgb(228, 226, 220);
            this.btnDailyBalanceSheet.Image = global::BottleLog.Properties.Resources.d;
            this.btnDailyBalanceSheet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDailyBalanceSheet.Location = new System.Drawing.Point(12, 4);
            this.btnDailyBalanceSheet.FlatAppearance.BorderSize = 1;
            this.btnDailyBalanceSheet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(86, 86, 92);
            this.btnDailyBalanceSheet.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(86, 86, 92);
            this.btnDailyBalanceSheet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDailyBalanceSheet.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(104, 104, 110);
            this.btnDailyBalanceSheet.Name = "btnDailyBalanceSheet";
            this.btnDailyBalanceSheet.Size = new System.Drawing.Size(254, 73);
            this.btnDailyBalanceSheet.TabIndex = 10;
            this.btnDailyBalanceSheet.Text = "DAILY BALANCE SHEET";
            this.btnDailyBalanceSheet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDailyBalanceSheet.UseVisualStyleBackColor = false;
            this.btnDailyBalanceSheet.Click += new System.EventHandler(this.btnDailyBalanceSheet_Click);
            // 
            // panelReports
            // 
            this.panelReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelReports.Location = new System.Drawing.Point(0, 83);
            this.panelReports.Name = "panelReports";
            this.panelReports.Size = new System.Drawing.Size(1106, 578);
            this.panelReports.TabIndex = 6;
            // 
            // DMBalanceSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(247, 245, 240);
            this.ClientSize = new System.Drawing.Size(1106, 661);
            this.Controls.Add(this.panelReports);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DMBalanceSheet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Reports";
            this.Load += new System.EventHandler(this.DMBalanceSheet_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCancel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
