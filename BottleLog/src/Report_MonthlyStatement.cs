using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace BottleLog
{
    public partial class Report_MonthlyStatement : Form
    {
        /// <summary>
        /// Holds one row per beverage group, filled in load order: LoadDataWine adds the columns
        /// and row 0 (wine), then LoadDataStrong adds row 1 (strong). arrangeData reads them by
        /// these fixed row indexes.
        /// </summary>
        DataTable dt = new DataTable();
        /// <summary>
        /// Kept apart from dt and given its own columns in LoadDataMild, so the mild row is always
        /// at index 0 here and not at index 2 of dt.
        /// </summary>
        DataTable dtForMild_records = new DataTable();
        public Report_MonthlyStatement()
        {
            InitializeComponent();
            Theme.Apply(this);
        }
        /// <summary>
        /// Builds the on-screen statement from the three loaded rows. Source columns 2-4 hold
        /// opening balance, 5-7 received, 8-10 sold and 11-13 closing, one column per bottle size
        /// in each group. This needs dt to hold two rows and dtForMild_records one, or the row
        /// indexing throws.
        /// </summary>
        public void arrangeData()
        {
            DataTable dtForExcel = new DataTable();
            // DataTable column names must be unique, so repeated headings are told apart by
            // trailing spaces. The grid shows them as the same caption.
            dtForExcel.Columns.Add(" ");
            dtForExcel.Columns.Add("Wine");
            dtForExcel.Columns.Add("Wine ");
            dtForExcel.Columns.Add("Wine  ");
            dtForExcel.Columns.Add("Fermented Liquors");
            dtForExcel.Columns.Add("Fermented Liquors ");
            dtForExcel.Columns.Add("Fermented Liquors  ");
            dtForExcel.Columns.Add("Mild Liquors");
            dtForExcel.Columns.Add("Mild Liquors ");
            dtForExcel.Columns.Add("Mild Liquors  ");

            // add ml row
            DataRow _ml = dtForExcel.NewRow();
            _ml[1] = "750ml";
            _ml[2] = "375ml";
            _ml[3] = "180ml";
            _ml[4] = "650ml";
            _ml[5] = "500ml";
            _ml[6] = "330ml";
            _ml[7] = "650ml ";
            _ml[8] = "500ml ";
            _ml[9] = "330ml  ";
            dtForExcel.Rows.Add(_ml);

            // new row
            DataRow _dr1 = dtForExcel.NewRow();
            // Wine takes grid columns 1-3, strong takes 4-6 and mild takes 7-9. The same mapping
            // holds in every row below.
            _dr1[0] = "Opening balance at the beginning of the month";
            _dr1[1] = dt.Rows[0][2];
            _dr1[2] = dt.Rows[0][3];
            _dr1[3] = dt.Rows[0][4];
            _dr1[4] = dt.Rows[1][2];
            _dr1[5] = dt.Rows[1][3];
            _dr1[6] = dt.Rows[1][4];
            _dr1[7] = dtForMild_records.Rows[0][2];
            _dr1[8] = dtForMild_records.Rows[0][3];
            _dr1[9] = dtForMild_records.Rows[0][4];
            dtForExcel.Rows.Add(_dr1);

            // new row
            DataRow _dr2 = dtForExcel.NewRow();
            _dr2[0] = "Received during the month";
            _dr2[1] = dt.Rows[0][5];
            _dr2[2] = dt.Rows[0][6];
            _dr2[3] = dt.Rows[0][7];
            _dr2[4] = dt.Rows[1][5];
            _dr2[5] = dt.Rows[1][6];
            _dr2[6] = dt.Rows[1][7];
            _dr2[7] = dtForMild_records.Rows[0][5];
            _dr2[8] = dtForMild_records.Rows[0][6];
            _dr2[9] = dtForMild_records.Rows[0][7];
            dtForExcel.Rows.Add(_dr2);

            // new row
            DataRow _dr3 = dtForExcel.NewRow();
            // Total is opening plus received, not net of sales. For example, an opening of 120
            // with 30 received gives 150. The values are stored as strings or ints, so
            // Convert.ToInt32 parses each one back.
            _dr3[0] = "Total";
            _dr3[1] = Convert.ToInt32(dt.Rows[0][2]) + Convert.ToInt32(dt.Rows[0][5]);
            _dr3[2] = Convert.ToInt32(dt.Rows[0][3]) + Convert.ToInt32(dt.Rows[0][6]);
            _dr3[3] = Convert.ToInt32(dt.Rows[0][4]) + Convert.ToInt32(dt.Rows[0][7]);
            _dr3[4] = Convert.ToInt32(dt.Rows[1][2]) + Convert.ToInt32(dt.Rows[1][5]);
            _dr3[5] = Convert.ToInt32(dt.Rows[1][3]) + Convert.ToInt32(dt.Rows[1][6]);
            _dr3[6] = Convert.ToInt32(dt.Rows[1][4]) + Convert.ToInt32(dt.Rows[1][7]);
            _dr3[7] = Convert.ToInt32(dtForMild_records.Rows[0][2]) + Convert.ToInt32(dtForMild_records.Rows[0][5]);
            _dr3[8] = Convert.ToInt32(dtForMild_records.Rows[0][3]) + Convert.ToInt32(dtForMild_records.Rows[0][6]);
            _dr3[9] = Convert.ToInt32(dtForMild_records.Rows[0][4]) + Convert.ToInt32(dtForMild_records.Rows[0][7]);
            dtForExcel.Rows.Add(_dr3);

            // new row
            DataRow _dr4 = dtForExcel.NewRow();
            _dr4[0] = "*Permit holder sold to non-permit holder during corresponding month";
            _dr4[1] = dt.Rows[0][8];
            _dr4[2] = dt.Rows[0][9];
            _dr4[3] = dt.Rows[0][10];
            _dr4[4] = dt.Rows[1][8];
            _dr4[5] = dt.Rows[1][9];
            _dr4[6] = dt.Rows[1][10];
            _dr4[7] = dtForMild_records.Rows[0][8];
            _dr4[8] = dtForMild_records.Rows[0][9];
            _dr4[9] = dtForMild_records.Rows[0][10];
            dtForExcel.Rows.Add(_dr4);

            // new row
            DataRow _dr5 = dtForExcel.NewRow();
            // Closing balance is read from the stored monthly balance, not computed as Total minus
            // sold, so the two need not agree.
            _dr5[0] = "Closing balance at the end of the month";
            _dr5[1] = dt.Rows[0][11];
            _dr5[2] = dt.Rows[0][12];
            _dr5[3] = dt.Rows[0][13];
            _dr5[4] = dt.Rows[1][11];
            _dr5[5] = dt.Rows[1][12];
            _dr5[6] = dt.Rows[1][13];
            _dr5[7] = dtForMild_records.Rows[0][11];
            _dr5[8] = dtForMild_records.Rows[0][12];
            _dr5[9] = dtForMild_records.Rows[0][13];
            dtForExcel.Rows.Add(_dr5);

            // Binding fires DataBindingComplete, which styles row 0 and column 0.
            dataGridView1.DataSource = dtForExcel;
            dataGridView1.Columns[0].Width = 300;
            dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridView1.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridView1.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

            // Hidden only after a successful build. If any load step throws, the loading image
            // stays shown.
            pictureBoxLoading.Visible = false;
        }

        /// <summary>
        /// Columns are cleared as well as rows because LoadDataWine and LoadDataMild add the
        /// columns on every call. Adding a column name that already exists would throw
        /// DuplicateNameException.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            dt.Rows.Clear();
            dt.Columns.Clear();
            dtForMild_records.Rows.Clear();
            dtForMild_records.Columns.Clear();
            // LoadDataWine must run before LoadDataStrong: it creates dt's columns, and the wine
            // row has to be row 0.
            LoadDataWine();
            LoadDataStrong();
            LoadDataMild();
            arrangeData();
            dateTimePicker1.Enabled = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Exports only grid rows 1-5 and columns 1-9 into the MonthlyStatement.xlsx template, then
        /// opens the saved file.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count == 0)
            {
                MessageBox.Show("There are no records in table.");
                return;
            }
            string locationandfilename = Properties.Settings.Default.StorageLocation;
            // An empty setting stops the export. The file itself is saved under
            // Form1.ExportsFolder(), not under this setting's value.
            if (locationandfilename == "")
            {
                MessageBox.Show("Please Choose storage location");
                return;
            }
            try
            {
                // Disabled while the export runs so a second click cannot start another one. The
                // finally block turns it back on even when the export fails.
                btnExport.Enabled = false;
                DataTable dtForShopDetails = new DataTable();
                using (SqlConnection con = new SqlConnection(Form1.constring))
                {
                    con.Open();
                    SqlDataAdapter adptr = new SqlDataAdapter("SELECT * FROM ShopDetails", con);
                    adptr.Fill(dtForShopDetails);
                }
                string systemPath = Path.Combine(Application.StartupPath, "ExcelTemplates\\MonthlyStatement.xlsx");
                XLWorkbook excel = new XLWorkbook(systemPath);
                IXLWorksheet ws = excel.Worksheet("Sheet1");
                // With no ShopDetails row, A3, H3 and A4 keep whatever the template holds. Only
                // the first row is used.
                if (dtForShopDetails.Rows.Count > 0)
                {
                    ws.Cell("A3").Value = "Name of the Licensee - " + dtForShopDetails.Rows[0]["ShopName"].ToString();
                    ws.Cell("H3").Value = "Licence no. " + dtForShopDetails.Rows[0]["ShopLicenseNo"].ToString();
                    ws.Cell("A4").Value = dtForShopDetails.Rows[0]["ShopAddress"].ToString();
                }
                // The month name comes from the current culture.
                ws.Cell("H4").Value = "Month of " + dateTimePicker1.Value.ToString("MMMM yyyy");
                // Grid row i goes to sheet row 8+i, and grid column j to sheet column 3+j. So grid
                // (1,1) lands in D9, and grid (5,9), the mild 330ml closing value, lands in L13.
                // The template layout must match this.
                int rowIndex = 9;
                int cellIndex = 4;
                for (int i = 1; i <= 5; i++)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        // Values are written as text, not numbers. An empty grid cell writes null.
                        object a = null;
                        if (dataGridView1.Rows[i].Cells[j].Value != null)
                        {
                            a = dataGridView1.Rows[i].Cells[j].Value.ToString();
                        }
                        ws.Cell(rowIndex + (i - 1), cellIndex + (j - 1)).Value = a;
                    }
                }
                // Set the page orientation to landscape
                ws.PageSetup.PageOrientation = XLPageOrientation.Landscape;

                // Fit all columns on one page
                ws.PageSetup.FitToPages(1, 1);

                ws.PageSetup.CenterHorizontally = true;

                // Names the file by month and year, so exporting the same month again overwrites
                // the earlier file.
                string filelocaitonnotcorrectax = "MonthlyStatement-" + dateTimePicker1.Value.ToString("MMMM_yyyy") + ".xlsx";
                string fileLocation = Path.Combine(Form1.ExportsFolder(), filelocaitonnotcorrectax);
                excel.SaveAs(fileLocation);
                MessageBox.Show($"Report exported successfully.\n\nLocation:\n{fileLocation}", "BottleLog", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Opens the file with whatever program Windows associates with .xlsx.
                Process.Start(fileLocation);
                btnExport.Enabled = true;
            }
            catch (Exception ex)
            {
                // Any failure, including a missing template or "Sheet1" not found, only shows a
                // message prefixed with the form name.
                MessageBox.Show(this.Name + " - " + ex.Message);
            }
            finally
            {
                btnExport.Enabled = true;
            }
            
        }

        /// <summary>
        /// Appends the strong-beer row to dt: opening and closing balances, received and sold
        /// quantities for 650, 500 and 330ml. dt must already have its 14 columns from
        /// LoadDataWine.
        /// </summary>
        public void LoadDataStrong()
        {
            // The month runs from day 1 to the last day, so February of a leap year ends on 29.
            int days = DateTime.DaysInMonth(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month);
            // The dates go to the server as date values, so neither this machine's culture nor the
            // server's date settings change the period.
            DateTime fromDate = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, 1);
            DateTime toDate = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, days);
            SqlConnection con = new SqlConnection(Form1.constring);
            con.Open();

            DataTable tbl3ml650StrongLoss = new DataTable();

            DataTable tbl3ml500StrongLoss = new DataTable();

            DataTable tbl3ml330StrongLoss = new DataTable();

            DataTable dtForPurchase650ml = new DataTable();

            DataTable dtForPurchase500ml = new DataTable();

            DataTable dtForPurchase330ml = new DataTable();

            DataTable tblOpeningClosingBalanceStock3ml650Strong = new DataTable();

            DataTable tblOpeningClosingBalanceStock3ml500Strong = new DataTable();

            DataTable tblOpeningClosingBalanceStock3ml330Strong = new DataTable();

            DateTime todayDateTime = DateTime.Now.Date;
            tbl3ml650StrongLoss.Rows.Clear();
            // SUM with no GROUP BY returns one row even when nothing matches. In that case the
            // value is NULL.
            string queryFor3ml650StrongLoss = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='650ml' and Category='Strong'";
            SqlCommand cmdFor3ml650Strong = new SqlCommand(queryFor3ml650StrongLoss, con);
            cmdFor3ml650Strong.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor3ml650Strong.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor3ml650Strong = new SqlDataAdapter();
            daFor3ml650Strong.SelectCommand = cmdFor3ml650Strong;
            daFor3ml650Strong.Fill(tbl3ml650StrongLoss);

            tbl3ml500StrongLoss.Rows.Clear();
            string queryFor3ml500StrongLoss = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='500ml' and Category='Strong'";
            SqlCommand cmdFor3ml500Strong = new SqlCommand(queryFor3ml500StrongLoss, con);
            cmdFor3ml500Strong.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor3ml500Strong.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor3ml500Strong = new SqlDataAdapter();
            daFor3ml500Strong.SelectCommand = cmdFor3ml500Strong;
            daFor3ml500Strong.Fill(tbl3ml500StrongLoss);

            tbl3ml330StrongLoss.Rows.Clear();
            string queryFor3ml330StrongLoss = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='330ml' and Category='Strong'";
            SqlCommand cmdFor3ml330Strong = new SqlCommand(queryFor3ml330StrongLoss, con);
            cmdFor3ml330Strong.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor3ml330Strong.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor3ml330Strong = new SqlDataAdapter();
            daFor3ml330Strong.SelectCommand = cmdFor3ml330Strong;
            daFor3ml330Strong.Fill(tbl3ml330StrongLoss);

            dtForPurchase650ml.Rows.Clear();
            // Fetches each purchase row and adds the quantities up in the loops below, rather than
            // using SUM. No matching rows leaves the total at 0.
            string queryForPurchaseWHL3ml650 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='650ml' and Category='Strong'";
            SqlCommand cmdForPurchaseWHL3ml650Strong = new SqlCommand(queryForPurchaseWHL3ml650, con);
            cmdForPurchaseWHL3ml650Strong.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchaseWHL3ml650Strong.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchaseWHL3ml650Strong = new SqlDataAdapter();
            daForPurchaseWHL3ml650Strong.SelectCommand = cmdForPurchaseWHL3ml650Strong;
            daForPurchaseWHL3ml650Strong.Fill(dtForPurchase650ml);

            int totalPurchase650Quantity = 0;
            for (int i = 0; i < dtForPurchase650ml.Rows.Count; i++)
            {
                totalPurchase650Quantity = totalPurchase650Quantity + Convert.ToInt32(dtForPurchase650ml.Rows[i][0]);
            }

            dtForPurchase500ml.Rows.Clear();
            string queryForPurchaseWHL3ml500 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='500ml' and Category='Strong'";
            SqlCommand cmdForPurchaseWHL3ml500Strong = new SqlCommand(queryForPurchaseWHL3ml500, con);
            cmdForPurchaseWHL3ml500Strong.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchaseWHL3ml500Strong.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchaseWHL3ml500Strong = new SqlDataAdapter();
            daForPurchaseWHL3ml500Strong.SelectCommand = cmdForPurchaseWHL3ml500Strong;
            daForPurchaseWHL3ml500Strong.Fill(dtForPurchase500ml);

            int totalPurchase500Quantity = 0;
            for (int i = 0; i < dtForPurchase500ml.Rows.Count; i++)
            {
                totalPurchase500Quantity = totalPurchase500Quantity + Convert.ToInt32(dtForPurchase500ml.Rows[i][0]);
            }

            dtForPurchase330ml.Rows.Clear();
            string queryForPurchaseWHL3ml330 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='330ml' and Category='Strong'";
            SqlCommand cmdForPurchaseWHL3ml330Strong = new SqlCommand(queryForPurchaseWHL3ml330, con);
            cmdForPurchaseWHL3ml330Strong.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchaseWHL3ml330Strong.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchaseWHL3ml330Strong = new SqlDataAdapter();
            daForPurchaseWHL3ml330Strong.SelectCommand = cmdForPurchaseWHL3ml330Strong;
            daForPurchaseWHL3ml330Strong.Fill(dtForPurchase330ml);

            int totalPurchase330Quantity = 0;
            for (int i = 0; i < dtForPurchase330ml.Rows.Count; i++)
            {
                totalPurchase330Quantity = totalPurchase330Quantity + Convert.ToInt32(dtForPurchase330ml.Rows[i][0]);
            }


            tblOpeningClosingBalanceStock3ml650Strong.Rows.Clear();
            // Both balances are summed across every product of this size and category that has a
            // MonthlyBalanceStock row dated within the month.
            string query3ml650WHLBalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='650ml' and Category='Strong'";
            SqlCommand cmdFor3ml650WHLBalanceStock = new SqlCommand(query3ml650WHLBalanceStock, con);
            cmdFor3ml650WHLBalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor3ml650WHLBalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor3ml650WHLBalanceStock = new SqlDataAdapter();
            daFor3ml650WHLBalanceStock.SelectCommand = cmdFor3ml650WHLBalanceStock;
            daFor3ml650WHLBalanceStock.Fill(tblOpeningClosingBalanceStock3ml650Strong);

            tblOpeningClosingBalanceStock3ml500Strong.Rows.Clear();
            string query3ml500WHLBalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='500ml' and Category='Strong'";
            SqlCommand cmdFor3ml500WHLBalanceStock = new SqlCommand(query3ml500WHLBalanceStock, con);
            cmdFor3ml500WHLBalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor3ml500WHLBalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor3ml500WHLBalanceStock = new SqlDataAdapter();
            daFor3ml500WHLBalanceStock.SelectCommand = cmdFor3ml500WHLBalanceStock;
            daFor3ml500WHLBalanceStock.Fill(tblOpeningClosingBalanceStock3ml500Strong);

            tblOpeningClosingBalanceStock3ml330Strong.Rows.Clear();
            string query3ml330WHLBalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='330ml' and Category='Strong'";
            SqlCommand cmdFor3ml330WHLBalanceStock = new SqlCommand(query3ml330WHLBalanceStock, con);
            cmdFor3ml330WHLBalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor3ml330WHLBalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor3ml330WHLBalanceStock = new SqlDataAdapter();
            daFor3ml330WHLBalanceStock.SelectCommand = cmdFor3ml330WHLBalanceStock;
            daFor3ml330WHLBalanceStock.Fill(tblOpeningClosingBalanceStock3ml330Strong);

            // Cells 0 and 1 are left empty. arrangeData never reads them.
            DataRow dr = dt.NewRow();
            
            if (tblOpeningClosingBalanceStock3ml650Strong.Rows.Count != 0)
            {
                try
                {
                    // Field<int> throws when the SUM is NULL (nothing matched) or the column is
                    // not int. The catch then writes "0" for both opening and closing.
                    dr[2] = tblOpeningClosingBalanceStock3ml650Strong.Rows[0].Field<int>(0).ToString();
                    dr[11] = tblOpeningClosingBalanceStock3ml650Strong.Rows[0].Field<int>(1).ToString();
                }
                catch (Exception ex)
                {
                    dr[2] = "0";
                    dr[11] = "0";
                }
            }
            else
            {
                dr[2] = "0";
                dr[11] = "0";
            }

            if (tblOpeningClosingBalanceStock3ml500Strong.Rows.Count != 0)
            {
                try
                {
                    dr[3] = tblOpeningClosingBalanceStock3ml500Strong.Rows[0].Field<int>(0).ToString();
                    dr[12] = tblOpeningClosingBalanceStock3ml500Strong.Rows[0].Field<int>(1).ToString();
                }
                catch (Exception ex)
                {
                    dr[3] = "0";
                    dr[12] = "0";
                }
            }
            else
            {
                dr[3] = "0";
                dr[12] = "0";
            }

            if (tblOpeningClosingBalanceStock3ml330Strong.Rows.Count != 0)
            {
                try
                {
                    dr[4] = tblOpeningClosingBalanceStock3ml330Strong.Rows[0].Field<int>(0).ToString();
                    dr[13] = tblOpeningClosingBalanceStock3ml330Strong.Rows[0].Field<int>(1).ToString();
                }
                catch (Exception ex)
                {
                    dr[4] = "0";
                    dr[13] = "0";
                }
            }
            else
            {
                dr[4] = "0";
                dr[13] = "0";
            }

            // Purchase totals are stored as ints while the other cells hold strings. arrangeData
            // copies them across and converts them with Convert.ToInt32.
            dr[5] = totalPurchase650Quantity;
            dr[6] = totalPurchase500Quantity;
            dr[7] = totalPurchase330Quantity;
            if (tbl3ml650StrongLoss.Rows.Count != 0)
            {
                try
                {
                    // A NULL sales sum, meaning nothing sold this month, ends in the catch and
                    // shows as "0".
                    dr[8] = tbl3ml650StrongLoss.Rows[0].Field<int>(0).ToString();
                }
                catch (Exception ex)
                {
                    dr[8] = "0";
                }
            }
            else
            {
                dr[8] = "0";
            }

            if (tbl3ml500StrongLoss.Rows.Count != 0)
            {
                try
                {
                    dr[9] = tbl3ml500StrongLoss.Rows[0].Field<int>(0).ToString();
                }
                catch (Exception ex)
                {
                    dr[9] = "0";
                }
            }
            else
            {
                dr[9] = "0";
            }

            if (tbl3ml330StrongLoss.Rows.Count != 0)
            {
                try
                {
                    dr[10] = tbl3ml330StrongLoss.Rows[0].Field<int>(0).ToString();
                }
                catch (Exception ex)
                {
                    dr[10] = "0";
                }
            }
            else
            {
                dr[10] = "0";
            }

            dt.Rows.Add(dr);
            con.Close();
        }

        /// <summary>
        /// Creates dt's 14 columns and adds the wine row (row 0). It must run first after dt is
        /// cleared, because LoadDataStrong only adds a row.
        /// </summary>
        public void LoadDataWine()
        {
            int days = DateTime.DaysInMonth(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month);
            DateTime fromDate = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, 1);
            DateTime toDate = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, days);
            SqlConnection con = new SqlConnection(Form1.constring);
            con.Open();

            DataTable tblProductsWhl3lLoss = new DataTable();

            DataTable tblProductsWhl6lLoss = new DataTable();

            DataTable tblProductsWhsLoss18L = new DataTable();

            DataTable dtForPurchase375ml = new DataTable();

            DataTable dtForPurchase180ml = new DataTable();

            DataTable tblOpeningClosingBalanceStock375WHL = new DataTable();

            DataTable tblOpeningClosingBalanceStock180WHL = new DataTable();


            // Positions matter, not names. Column 2+k is opening, 5+k purchase, 8+k sold and 11+k
            // closing for size k (0, 1, 2). Trailing spaces keep the names unique.
            dt.Columns.Add("Sr. No.");
            dt.Columns.Add("Item Name");
            dt.Columns.Add("Opening Balance");
            dt.Columns.Add("Opening Balance ");
            dt.Columns.Add("Opening Balance  ");
            dt.Columns.Add("Purchase Stock");
            dt.Columns.Add("Purchase Stock ");
            dt.Columns.Add("Purchase Stock  ");
            dt.Columns.Add("Sold Stock");
            dt.Columns.Add("Sold Stock ");
            dt.Columns.Add("Sold Stock  ");
            dt.Columns.Add("Closing Balance");
            dt.Columns.Add("Closing Balance ");
            dt.Columns.Add("Closing Balance  ");


            DateTime todayDateTime = DateTime.Now.Date;
            tblProductsWhl3lLoss.Rows.Clear();
            // Sold quantity for 750ml wine, which goes to cell 8.
            string queryFor3lLoss = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='750ml' and Category='Wine'";
            SqlCommand cmdFor3l = new SqlCommand(queryFor3lLoss, con);
            cmdFor3l.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor3l.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor3l = new SqlDataAdapter();
            daFor3l.SelectCommand = cmdFor3l;
            daFor3l.Fill(tblProductsWhl3lLoss);

            tblProductsWhl6lLoss.Rows.Clear();
            string queryFor3lLoss375 = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='375ml' and Category='Wine'";
            SqlCommand cmdFor3lLoss375 = new SqlCommand(queryFor3lLoss375, con);
            cmdFor3lLoss375.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor3lLoss375.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor3lLoss375 = new SqlDataAdapter();
            daFor3lLoss375.SelectCommand = cmdFor3lLoss375;
            daFor3lLoss375.Fill(tblProductsWhl6lLoss);


            tblProductsWhsLoss18L.Rows.Clear();
            string queryForWHL18LLoss180 = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='180ml' and Category='Wine'";
            SqlCommand cmdForsettingWHL18LLoss180 = new SqlCommand(queryForWHL18LLoss180, con);
            cmdForsettingWHL18LLoss180.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForsettingWHL18LLoss180.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForsettingWHL18LLoss180 = new SqlDataAdapter();
            daForsettingWHL18LLoss180.SelectCommand = cmdForsettingWHL18LLoss180;
            daForsettingWHL18LLoss180.Fill(tblProductsWhsLoss18L);

            dtForPurchase375ml.Rows.Clear();
            // Despite the variable names, this query sums 750ml purchases, which go to cell 5. The
            // next two cover 375ml (cell 6) and 180ml (cell 7).
            string queryForPurchaseWHL375 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='750ml' and Category='Wine'";
            SqlCommand cmdForPurchaseWHL375 = new SqlCommand(queryForPurchaseWHL375, con);
            cmdForPurchaseWHL375.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchaseWHL375.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchaseWHL375 = new SqlDataAdapter();
            daForPurchaseWHL375.SelectCommand = cmdForPurchaseWHL375;
            daForPurchaseWHL375.Fill(dtForPurchase375ml);

            int totalQuantity375ml = 0;
            for (int i = 0; i < dtForPurchase375ml.Rows.Count; i++)
            {
                totalQuantity375ml = totalQuantity375ml + Convert.ToInt32(dtForPurchase375ml.Rows[i][0]);
            }

            dtForPurchase180ml.Rows.Clear();
            string queryForPurchaseWHL180 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='375ml' and Category='Wine'";
            SqlCommand cmdForPurchaseWHL180 = new SqlCommand(queryForPurchaseWHL180, con);
            cmdForPurchaseWHL180.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchaseWHL180.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchaseWHL180 = new SqlDataAdapter();
            daForPurchaseWHL180.SelectCommand = cmdForPurchaseWHL180;
            daForPurchaseWHL180.Fill(dtForPurchase180ml);
            int totalQuantity180ml = 0;
            for (int i = 0; i < dtForPurchase180ml.Rows.Count; i++)
            {
                totalQuantity180ml = totalQuantity180ml + Convert.ToInt32(dtForPurchase180ml.Rows[i][0]);
            }

            DataTable dtForPurchase18ml = new DataTable();
            dtForPurchase18ml.Rows.Clear();
            string queryForPurchaseWHL18 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='180ml' and Category='Wine'";
            SqlCommand cmdForPurchaseWHL18 = new SqlCommand(queryForPurchaseWHL18, con);
            cmdForPurchaseWHL18.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchaseWHL18.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchaseWHL18 = new SqlDataAdapter();
            daForPurchaseWHL18.SelectCommand = cmdForPurchaseWHL18;
            daForPurchaseWHL18.Fill(dtForPurchase18ml);

            int totalQuantity18ml = 0;
            for (int i = 0; i < dtForPurchase18ml.Rows.Count; i++)
            {
                totalQuantity18ml = totalQuantity18ml + Convert.ToInt32(dtForPurchase18ml.Rows[i][0]);
            }


            tblOpeningClosingBalanceStock375WHL.Rows.Clear();
            // 750ml balances go to cells 2 and 11, 375ml to 3 and 12, and 180ml to 4 and 13,
            // whatever the table names suggest.
            string query3lWHLBalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='750ml' and Category='Wine'";
            SqlCommand cmdFor3lWHLBalanceStock = new SqlCommand(query3lWHLBalanceStock, con);
            cmdFor3lWHLBalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor3lWHLBalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor3lWHLBalanceStock = new SqlDataAdapter();
            daFor3lWHLBalanceStock.SelectCommand = cmdFor3lWHLBalanceStock;
            daFor3lWHLBalanceStock.Fill(tblOpeningClosingBalanceStock375WHL);

            tblOpeningClosingBalanceStock180WHL.Rows.Clear();
            string query6lWHLBalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='375ml' and Category='Wine'";
            SqlCommand cmdFor6lWHLBalanceStock = new SqlCommand(query6lWHLBalanceStock, con);
            cmdFor6lWHLBalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor6lWHLBalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor6lWHLBalanceStock = new SqlDataAdapter();
            daFor6lWHLBalanceStock.SelectCommand = cmdFor6lWHLBalanceStock;
            daFor6lWHLBalanceStock.Fill(tblOpeningClosingBalanceStock180WHL);

            DataTable tblOpeningClosingBalanceStock18WHL = new DataTable();
            tblOpeningClosingBalanceStock18WHL.Rows.Clear();
            string query18WHLBalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='180ml' and Category='Wine'";
            SqlCommand cmdFor18WHLBalanceStock = new SqlCommand(query18WHLBalanceStock, con);
            cmdFor18WHLBalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor18WHLBalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor18WHLBalanceStock = new SqlDataAdapter();
            daFor18WHLBalanceStock.SelectCommand = cmdFor18WHLBalanceStock;
            daFor18WHLBalanceStock.Fill(tblOpeningClosingBalanceStock18WHL);

            

            DataRow dr = dt.NewRow();

            if (tblOpeningClosingBalanceStock375WHL.Rows.Count != 0)
            {
                try
                {
                    // A NULL sum, meaning no balance rows for the month, or a non-int column makes
                    // Field<int> throw. Both balances then become "0".
                    dr[2] = tblOpeningClosingBalanceStock375WHL.Rows[0].Field<int>(0).ToString();
                    dr[11] = tblOpeningClosingBalanceStock375WHL.Rows[0].Field<int>(1).ToString();
                }
                catch (Exception ex)
                {
                    dr[2] = "0";
                    dr[11] = "0";
                }
            }
            else
            {
                dr[2] = "0";
                dr[11] = "0";
            }

            if (tblOpeningClosingBalanceStock180WHL.Rows.Count != 0)
            {
                try
                {
                    dr[3] = tblOpeningClosingBalanceStock180WHL.Rows[0].Field<int>(0).ToString();
                    dr[12] = tblOpeningClosingBalanceStock180WHL.Rows[0].Field<int>(1).ToString();
                }
                catch (Exception ex)
                {
                    dr[3] = "0";
                    dr[12] = "0";
                }
            }
            else
            {
                dr[3] = "0";
                dr[12] = "0";
            }

            if (tblOpeningClosingBalanceStock18WHL.Rows.Count != 0)
            {
                try
                {
                    dr[4] = tblOpeningClosingBalanceStock18WHL.Rows[0].Field<int>(0).ToString();
                    dr[13] = tblOpeningClosingBalanceStock18WHL.Rows[0].Field<int>(1).ToString();
                }
                catch (Exception ex)
                {
                    dr[4] = "0";
                    dr[13] = "0";
                }
            }
            else
            {
                dr[4] = "0";
                dr[13] = "0";
            }

            

            // Cells 5, 6 and 7 hold 750ml, 375ml and 180ml purchases, in that order.
            dr[5] = totalQuantity375ml;
            dr[6] = totalQuantity180ml;
            dr[7] = totalQuantity18ml;
            if (tblProductsWhl3lLoss.Rows.Count != 0)
            {
                try
                {
                    dr[8] = tblProductsWhl3lLoss.Rows[0].Field<int>(0).ToString();
                }
                catch (Exception ex)
                {
                    dr[8] = "0";
                }
            }
            else
            {
                dr[8] = "0";
            }

            if (tblProductsWhl6lLoss.Rows.Count != 0)
            {
                try
                {
                    dr[9] = tblProductsWhl6lLoss.Rows[0].Field<int>(0).ToString();
                }
                catch (Exception ex)
                {
                    dr[9] = "0";
                }
            }
            else
            {
                dr[9] = "0";
            }

            if (tblProductsWhsLoss18L.Rows.Count != 0)
            {
                try
                {
                    dr[10] = tblProductsWhsLoss18L.Rows[0].Field<int>(0).ToString();
                }
                catch (Exception ex)
                {
                    dr[10] = "0";
                }
            }
            else
            {
                dr[10] = "0";
            }

            dt.Rows.Add(dr);
            con.Close();
        }

        /// <summary>
        /// Fills dtForMild_records with its own columns and one mild-beer row. The layout is the
        /// same as dt, so arrangeData can use the same column indexes.
        /// </summary>
        public void LoadDataMild()
        {
            int days = DateTime.DaysInMonth(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month);
            DateTime fromDate = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, 1);
            DateTime toDate = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, days);
            SqlConnection con = new SqlConnection(Form1.constring);
            con.Open();

            DataTable tbl3ml650MildLoss = new DataTable();

            DataTable tbl3ml500MildLoss = new DataTable();

            DataTable tbl3ml330MildLoss = new DataTable();

            DataTable dtForPurchase650ml = new DataTable();

            DataTable dtForPurchase500ml = new DataTable();

            DataTable dtForPurchase330ml = new DataTable();

            DataTable tblOpeningClosingBalanceStock3ml650Mild = new DataTable();

            DataTable tblOpeningClosingBalanceStock3ml500Mild = new DataTable();

            DataTable tblOpeningClosingBalanceStock3ml330Mild = new DataTable();

            DateTime todayDateTime = DateTime.Now.Date;
            tbl3ml650MildLoss.Rows.Clear();
            string queryFor3ml650MildLoss = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='650ml' and Category='Mild'";
            SqlCommand cmdFor3ml650Mild = new SqlCommand(queryFor3ml650MildLoss, con);
            cmdFor3ml650Mild.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor3ml650Mild.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor3ml650Mild = new SqlDataAdapter();
            daFor3ml650Mild.SelectCommand = cmdFor3ml650Mild;
            daFor3ml650Mild.Fill(tbl3ml650MildLoss);

            tbl3ml500MildLoss.Rows.Clear();
            string queryFor3ml500MildLoss = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='500ml' and Category='Mild'";
            SqlCommand cmdFor3ml500Mild = new SqlCommand(queryFor3ml500MildLoss, con);
            cmdFor3ml500Mild.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor3ml500Mild.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor3ml500Mild = new SqlDataAdapter();
            daFor3ml500Mild.SelectCommand = cmdFor3ml500Mild;
            daFor3ml500Mild.Fill(tbl3ml500MildLoss);

            tbl3ml330MildLoss.Rows.Clear();
            string queryFor3ml330MildLoss = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='330ml' and Category='Mild'";
            SqlCommand cmdFor3ml330Mild = new SqlCommand(queryFor3ml330MildLoss, con);
            cmdFor3ml330Mild.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor3ml330Mild.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor3ml330Mild = new SqlDataAdapter();
            daFor3ml330Mild.SelectCommand = cmdFor3ml330Mild;
            daFor3ml330Mild.Fill(tbl3ml330MildLoss);

            dtForPurchase650ml.Rows.Clear();
            string queryForPurchaseWHL3ml650 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='650ml' and Category='Mild'";
            SqlCommand cmdForPurchaseWHL3ml650Mild = new SqlCommand(queryForPurchaseWHL3ml650, con);
            cmdForPurchaseWHL3ml650Mild.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchaseWHL3ml650Mild.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchaseWHL3ml650Mild = new SqlDataAdapter();
            daForPurchaseWHL3ml650Mild.SelectCommand = cmdForPurchaseWHL3ml650Mild;
            daForPurchaseWHL3ml650Mild.Fill(dtForPurchase650ml);

            int totalPurchase650Quantity = 0;
            for (int i = 0; i < dtForPurchase650ml.Rows.Count; i++)
            {
                totalPurchase650Quantity = totalPurchase650Quantity + Convert.ToInt32(dtForPurchase650ml.Rows[i][0]);
            }

            dtForPurchase500ml.Rows.Clear();
            string queryForPurchaseWHL3ml500 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='500ml' and Category='Mild'";
            SqlCommand cmdForPurchaseWHL3ml500Mild = new SqlCommand(queryForPurchaseWHL3ml500, con);
            cmdForPurchaseWHL3ml500Mild.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchaseWHL3ml500Mild.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchaseWHL3ml500Mild = new SqlDataAdapter();
            daForPurchaseWHL3ml500Mild.SelectCommand = cmdForPurchaseWHL3ml500Mild;
            daForPurchaseWHL3ml500Mild.Fill(dtForPurchase500ml);

            int totalPurchase500Quantity = 0;
            for (int i = 0; i < dtForPurchase500ml.Rows.Count; i++)
            {
                totalPurchase500Quantity = totalPurchase500Quantity + Convert.ToInt32(dtForPurchase500ml.Rows[i][0]);
            }

            dtForPurchase330ml.Rows.Clear();
            string queryForPurchaseWHL3ml330 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='330ml' and Category='Mild'";
            SqlCommand cmdForPurchaseWHL3ml330Mild = new SqlCommand(queryForPurchaseWHL3ml330, con);
            cmdForPurchaseWHL3ml330Mild.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchaseWHL3ml330Mild.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchaseWHL3ml330Mild = new SqlDataAdapter();
            daForPurchaseWHL3ml330Mild.SelectCommand = cmdForPurchaseWHL3ml330Mild;
            daForPurchaseWHL3ml330Mild.Fill(dtForPurchase330ml);

            int totalPurchase330Quantity = 0;
            for (int i = 0; i < dtForPurchase330ml.Rows.Count; i++)
            {
                totalPurchase330Quantity = totalPurchase330Quantity + Convert.ToInt32(dtForPurchase330ml.Rows[i][0]);
            }

            tblOpeningClosingBalanceStock3ml650Mild.Rows.Clear();
            string query3ml650WHLBalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='650ml' and Category='Mild'";
            SqlCommand cmdFor3ml650WHLBalanceStock = new SqlCommand(query3ml650WHLBalanceStock, con);
            cmdFor3ml650WHLBalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor3ml650WHLBalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor3ml650WHLBalanceStock = new SqlDataAdapter();
            daFor3ml650WHLBalanceStock.SelectCommand = cmdFor3ml650WHLBalanceStock;
            daFor3ml650WHLBalanceStock.Fill(tblOpeningClosingBalanceStock3ml650Mild);

            tblOpeningClosingBalanceStock3ml500Mild.Rows.Clear();
            string query3ml500WHLBalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='500ml' and Category='Mild'";
            SqlCommand cmdFor3ml500WHLBalanceStock = new SqlCommand(query3ml500WHLBalanceStock, con);
            cmdFor3ml500WHLBalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor3ml500WHLBalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor3ml500WHLBalanceStock = new SqlDataAdapter();
            daFor3ml500WHLBalanceStock.SelectCommand = cmdFor3ml500WHLBalanceStock;
            daFor3ml500WHLBalanceStock.Fill(tblOpeningClosingBalanceStock3ml500Mild);

            tblOpeningClosingBalanceStock3ml330Mild.Rows.Clear();
            string query3ml330WHLBalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='330ml' and Category='Mild'";
            SqlCommand cmdFor3ml330WHLBalanceStock = new SqlCommand(query3ml330WHLBalanceStock, con);
            cmdFor3ml330WHLBalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor3ml330WHLBalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor3ml330WHLBalanceStock = new SqlDataAdapter();
            daFor3ml330WHLBalanceStock.SelectCommand = cmdFor3ml330WHLBalanceStock;
            daFor3ml330WHLBalanceStock.Fill(tblOpeningClosingBalanceStock3ml330Mild);

            // Added here after the queries run, and again on every call. The table must be cleared
            // first, as dateTimePicker1_ValueChanged does.
            dtForMild_records.Columns.Add("Sr. No.");
            dtForMild_records.Columns.Add("Item Name");
            dtForMild_records.Columns.Add("Opening Balance");
            dtForMild_records.Columns.Add("Opening Balance ");
            dtForMild_records.Columns.Add("Opening Balance  ");
            dtForMild_records.Columns.Add("Purchase Stock");
            dtForMild_records.Columns.Add("Purchase Stock ");
            dtForMild_records.Columns.Add("Purchase Stock  ");
            dtForMild_records.Columns.Add("Sold Stock");
            dtForMild_records.Columns.Add("Sold Stock ");
            dtForMild_records.Columns.Add("Sold Stock  ");
            dtForMild_records.Columns.Add("Closing Balance");
            dtForMild_records.Columns.Add("Closing Balance ");
            dtForMild_records.Columns.Add("Closing Balance  ");
            DataRow dr = dtForMild_records.NewRow();

            if (tblOpeningClosingBalanceStock3ml650Mild.Rows.Count != 0)
            {
                try
                {
                    // A NULL sum or a non-int column makes Field<int> throw. Both balances then
                    // become "0".
                    dr[2] = tblOpeningClosingBalanceStock3ml650Mild.Rows[0].Field<int>(0).ToString();
                    dr[11] = tblOpeningClosingBalanceStock3ml650Mild.Rows[0].Field<int>(1).ToString();
                }
                catch (Exception ex)
                {
                    dr[2] = "0";
                    dr[11] = "0";
                }
            }
            else
            {
                dr[2] = "0";
                dr[11] = "0";
            }

            if (tblOpeningClosingBalanceStock3ml500Mild.Rows.Count != 0)
            {
                try
                {
                    dr[3] = tblOpeningClosingBalanceStock3ml500Mild.Rows[0].Field<int>(0).ToString();
                    dr[12] = tblOpeningClosingBalanceStock3ml500Mild.Rows[0].Field<int>(1).ToString();
                }
                catch (Exception ex)
                {
                    dr[3] = "0";
                    dr[12] = "0";
                }
            }
            else
            {
                dr[3] = "0";
                dr[12] = "0";
            }

            if (tblOpeningClosingBalanceStock3ml330Mild.Rows.Count != 0)
            {
                try
                {
                    dr[4] = tblOpeningClosingBalanceStock3ml330Mild.Rows[0].Field<int>(0).ToString();
                    dr[13] = tblOpeningClosingBalanceStock3ml330Mild.Rows[0].Field<int>(1).ToString();
                }
                catch (Exception ex)
                {
                    dr[4] = "0";
                    dr[13] = "0";
                }
            }
            else
            {
                dr[4] = "0";
                dr[13] = "0";
            }

            // Purchase totals go into cells 5-7 as ints. The other cells hold strings.
            dr[5] = totalPurchase650Quantity;
            dr[6] = totalPurchase500Quantity;
            dr[7] = totalPurchase330Quantity;
            if (tbl3ml650MildLoss.Rows.Count != 0)
            {
                try
                {
                    dr[8] = tbl3ml650MildLoss.Rows[0].Field<int>(0).ToString();
                }
                catch (Exception ex)
                {
                    dr[8] = "0";
                }
            }
            else
            {
                dr[8] = "0";
            }

            if (tbl3ml500MildLoss.Rows.Count != 0)
            {
                try
                {
                    dr[9] = tbl3ml500MildLoss.Rows[0].Field<int>(0).ToString();
                }
                catch (Exception ex)
                {
                    dr[9] = "0";
                }
            }
            else
            {
                dr[9] = "0";
            }

            if (tbl3ml330MildLoss.Rows.Count != 0)
            {
                try
                {
                    dr[10] = tbl3ml330MildLoss.Rows[0].Field<int>(0).ToString();
                }
                catch (Exception ex)
                {
                    dr[10] = "0";
                }
            }
            else
            {
                dr[10] = "0";
            }

            dtForMild_records.Rows.Add(dr);
            con.Close();

        }

        /// <summary>
        /// The handler is detached while the date snaps to day 1, so setting Value cannot trigger a
        /// second full load. The data is then loaded once, explicitly.
        /// </summary>
        private void MonthlyStatement_Load(object sender, EventArgs e)
        {
            dateTimePicker1.ValueChanged -= dateTimePicker1_ValueChanged;
            dateTimePicker1.Value = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, 1);
            dateTimePicker1.ValueChanged += dateTimePicker1_ValueChanged;

            // The same order as in dateTimePicker1_ValueChanged: wine first so that dt has its
            // columns, then strong, then mild. Nothing is cleared here because the tables start
            // empty.
            LoadDataWine();
            LoadDataStrong();
            LoadDataMild();
            arrangeData();
        }

        /// <summary>
        /// Clearing every selection keeps the statement from showing a highlighted row.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            dataGridView1.ClearSelection();
        }

        /// <summary>
        /// Styles row 0 (bottle sizes) and column 0 (row labels). Both must exist when binding
        /// completes, which arrangeData ensures by always adding six rows.
        /// </summary>
        private void dataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            dataGridView1.Rows[0].DefaultCellStyle.BackColor = Theme.Selection;
            dataGridView1.Columns[0].DefaultCellStyle.ForeColor = Theme.Ink;
            dataGridView1.Columns[0].DefaultCellStyle.BackColor = Theme.Toolbar;
            dataGridView1.Rows[0].Cells[0].Style.ForeColor = Theme.Ink;
            dataGridView1.Rows[0].Cells[0].Style.BackColor = Theme.Toolbar;
        }
    }
}
