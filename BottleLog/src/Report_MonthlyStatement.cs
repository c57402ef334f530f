/*
 * Builds a monthly stock statement for three drink categories, each in three bottle sizes, shows
 * it in the grid and exports it to an Excel template. For the month in the picker, LoadDataWine,
 * LoadDataStrong and LoadDataMild each run SQL sums over sales, purchases and monthly balances and
 * add one 14-column row: the wine and strong rows go into the shared dt table, and the mild row
 * goes into dtForMild_records. arrangeData then reads those rows by fixed position and pivots them
 * into a ten-column table of labelled lines, which becomes the grid's data source. The form's Load
 * handler and the picker's ValueChanged handler both call the loaders in the order wine, strong,
 * mild, and then call arrangeData. btnExport_Click copies the grid's cells into fixed worksheet
 * cells.
 */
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
        /// After a load this holds two rows: index 0 from LoadDataWine and index 1 from
        /// LoadDataStrong. LoadDataWine also creates its 14 columns, so it must run before
        /// LoadDataStrong calls NewRow on this table.
        /// </summary>
        DataTable dt = new DataTable();
        /// <summary>
        /// Holds the single row from LoadDataMild, which also creates this table's columns.
        /// arrangeData reads only row 0 of it.
        /// </summary>
        DataTable dtForMild_records = new DataTable();
        public Report_MonthlyStatement()
        {
            InitializeComponent();
            // Theme.Apply gets the form only after InitializeComponent has created the designer
            // controls and added them.
            Theme.Apply(this);
        }
        /// <summary>
        /// Pivots the loaded rows into the statement layout. Output columns are size slots: 1–3
        /// come from dt row 0 (wine), 4–6 from dt row 1 under the Fermented Liquors headings, and
        /// 7–9 from dtForMild_records row 0. Output rows are labelled lines. The source rows are
        /// indexed directly, so all three loaders must have run for the current month first; on
        /// empty tables, dt.Rows[0] throws IndexOutOfRangeException.
        /// </summary>
        public void arrangeData()
        {
            // Column 0 holds the line labels. Each category heading repeats once per size, and the
            // trailing spaces keep the column names distinct, because a DataTable rejects a second
            // column with the same name.
            DataTable dtForExcel = new DataTable();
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
            // Row 0 labels each size slot and leaves column 0 empty. btnExport_Click skips this
            // row, and the DataBindingComplete handler gives it its own background colour.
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
            // Opening line. Source cells 2, 3 and 4 hold the three sizes' opening balances, in the
            // loaders' size order. They are copied unchanged into output columns 1–3, 4–6 and 7–9
            // by category.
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
            // Received line. It takes source cells 5–7, which the loaders fill with the purchase
            // quantities they summed for each size.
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
            // The Total line is computed here rather than read: opening plus received for each
            // slot. The source cells hold strings, because their columns were added without a
            // type, and Convert.ToInt32 parses them. For example, opening "40" and received "25"
            // give 65.
            _dr3[0] = "Total";
            // Each slot adds the opening cell (2, 3 or 4) to the purchase cell three places later
            // (5, 6 or 7) from the same source row. Sold amounts are not taken off in this line.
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
            // Sold line. It copies the sales sums from source cells 8–10 for each category.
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
            // Closing line. It copies cells 11–13, the summed ClosingBalance values read from the
            // balance table. It is not derived from the lines above, so it need not equal total
            // minus sold.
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

            // Setting DataSource regenerates the grid's columns from dtForExcel, so the column
            // settings below must come after it.
            dataGridView1.DataSource = dtForExcel;
            dataGridView1.Columns[0].Width = 300;
            // Wrapping lets the long line labels break over several lines. Column 0 then sizes to
            // its displayed cells instead of sharing the Fill width used by the other columns.
            dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridView1.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridView1.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

            // The loading image is visible by default from the designer and is hidden here once
            // the grid holds the statement.
            pictureBoxLoading.Visible = false;
        }

        /// <summary>
        /// Rebuilds the statement for a newly picked month. The rows and columns of both shared
        /// tables are cleared first, because LoadDataWine and LoadDataMild add their columns again,
        /// and adding a name that already exists would throw.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            dt.Rows.Clear();
            dt.Columns.Clear();
            dtForMild_records.Rows.Clear();
            dtForMild_records.Columns.Clear();
            // Order matters. LoadDataWine adds dt's columns and row 0, LoadDataStrong adds row 1,
            // LoadDataMild fills its own table, and arrangeData reads all of them by those
            // positions.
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
        /// Exports the statement by filling a template workbook and saving it under a name based on
        /// the month. Values are read from the grid, not from dtForExcel, so this depends on the
        /// row and column layout that arrangeData binds.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // An empty grid means nothing has been bound, so the export stops before it opens a
            // database connection.
            if (dataGridView1.Rows.Count == 0)
            {
                MessageBox.Show("There are no records in table.");
                return;
            }
            string storageLocation = Properties.Settings.Default.StorageLocation;
            // The export goes no further while the StorageLocation setting is empty.
            if (storageLocation == "")
            {
                MessageBox.Show("Please Choose storage location");
                return;
            }
            try
            {
                // The button stays disabled while the export runs. The finally block turns it back
                // on whether the export succeeds or throws.
                btnExport.Enabled = false;
                DataTable dtForShopDetails = new DataTable();
                // The connection is held only for the one ShopDetails query. The using block
                // closes it before the workbook work starts.
                using (SqlConnection con = new SqlConnection(Form1.constring))
                {
                    con.Open();
                    SqlDataAdapter adptr = new SqlDataAdapter("SELECT * FROM ShopDetails", con);
                    adptr.Fill(dtForShopDetails);
                }
                // The template is loaded from an ExcelTemplates folder beside the executable and
                // must contain a sheet named Sheet1. Otherwise ClosedXML throws, and the catch
                // below shows the message.
                string systemPath = Path.Combine(Application.StartupPath, "ExcelTemplates\\MonthlyStatement.xlsx");
                XLWorkbook excel = new XLWorkbook(systemPath);
                IXLWorksheet ws = excel.Worksheet("Sheet1");
                // Only the first ShopDetails row is used. When there are no rows, cells A3, H3 and
                // A4 keep whatever the template holds.
                if (dtForShopDetails.Rows.Count > 0)
                {
                    ws.Cell("A3").Value = "Name of the Licensee - " + dtForShopDetails.Rows[0]["ShopName"].ToString();
                    ws.Cell("H3").Value = "Licence no. " + dtForShopDetails.Rows[0]["ShopLicenseNo"].ToString();
                    ws.Cell("A4").Value = dtForShopDetails.Rows[0]["ShopAddress"].ToString();
                }
                // H4 shows the picked month by its full name and four-digit year, formatted with
                // the current culture.
                ws.Cell("H4").Value = "Month of " + dateTimePicker1.Value.ToString("MMMM yyyy");
                // Grid rows 1–5 (the lines, skipping the size-label row) and columns 1–9 (the
                // slots, skipping the labels) go into a block that starts at row 9, column 4. For
                // example, i=1 and j=1 lands in D9, and i=5 and j=9 lands in row 13, column 12
                // (L13).
                int rowIndex = 9;
                int cellIndex = 4;
                for (int i = 1; i <= 5; i++)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        // A null grid cell leaves its sheet cell cleared. Any other value is
                        // converted with ToString before it is written.
                        object a = null;
                        if (dataGridView1.Rows[i].Cells[j].Value != null)
                        {
                            a = dataGridView1.Rows[i].Cells[j].Value.ToString();
                        }
                        // ClosedXML's Cell(row, column) is 1-based, so rowIndex 9 and cellIndex 4
                        // address D9 directly.
                        ws.Cell(rowIndex + (i - 1), cellIndex + (j - 1)).Value = a;
                    }
                }
                // Set the page orientation to landscape
                ws.PageSetup.PageOrientation = XLPageOrientation.Landscape;

                // Fit all columns on one page
                ws.PageSetup.FitToPages(1, 1);

                // Horizontal centring completes the print setup; it does not change any cell
                // contents.
                ws.PageSetup.CenterHorizontally = true;

                // The name depends only on month and year, for example the full month name, an
                // underscore and the year. Exporting the same month again targets the same path in
                // the exports folder.
                string fileName = "MonthlyStatement-" + dateTimePicker1.Value.ToString("MMMM_yyyy") + ".xlsx";
                string fileLocation = Path.Combine(Form1.ExportsFolder(), fileName);
                excel.SaveAs(fileLocation);
                // The message box is modal, so the file is only opened after the user dismisses
                // the confirmation.
                MessageBox.Show($"Report exported successfully.\n\nLocation:\n{fileLocation}", "BottleLog", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Process.Start is given the saved workbook's path so the file opens once it
                // exists on disk.
                Process.Start(fileLocation);
                btnExport.Enabled = true;
            }
            catch (Exception ex)
            {
                // Any failure, whether from the database, the template or the save, is reported
                // with the form's name and the exception message. Nothing is rethrown.
                MessageBox.Show(this.Name + " - " + ex.Message);
            }
            finally
            {
                btnExport.Enabled = true;
            }
            
        }

        /// <summary>
        /// Builds dt's second row from nine queries on the Strong category, three for each of 650,
        /// 500 and 330ml: a sold sum, the purchase rows and a balance sum. Results go into cells
        /// 2–4 (opening), 5–7 (purchase), 8–10 (sold) and 11–13 (closing), and cells 0 and 1 stay
        /// empty. The columns must already exist, which LoadDataWine provides.
        /// </summary>
        public void LoadDataStrong()
        {
            // days is the number of the month's last day, so toDate falls on the final day. In a
            // 30-day month the range runs from day 1 to day 30, and BETWEEN includes both ends.
            int days = DateTime.DaysInMonth(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month);
            // The dates go to the server as date values, so neither this machine's culture nor the
            // server's date settings change the period.
            DateTime fromDate = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, 1);
            DateTime toDate = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, days);
            // One connection is opened here, shared by every command in the method, and closed
            // after the row is added.
            SqlConnection con = new SqlConnection(Form1.constring);
            con.Open();

            DataTable tbl650StrongSold = new DataTable();

            DataTable tbl500StrongSold = new DataTable();

            DataTable tbl330StrongSold = new DataTable();

            DataTable dtForPurchase650ml = new DataTable();

            DataTable dtForPurchase500ml = new DataTable();

            DataTable dtForPurchase330ml = new DataTable();

            DataTable tblOpeningClosingBalanceStock650Strong = new DataTable();

            DataTable tblOpeningClosingBalanceStock500Strong = new DataTable();

            DataTable tblOpeningClosingBalanceStock330Strong = new DataTable();

            tbl650StrongSold.Rows.Clear();
            // A SUM without GROUP BY returns exactly one row. When no sale matches, that row holds
            // NULL, which the conversion further down turns into "0".
            string queryFor650StrongSold = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='650ml' and Category='Strong'";
            SqlCommand cmdFor650Strong = new SqlCommand(queryFor650StrongSold, con);
            cmdFor650Strong.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor650Strong.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor650Strong = new SqlDataAdapter();
            daFor650Strong.SelectCommand = cmdFor650Strong;
            daFor650Strong.Fill(tbl650StrongSold);

            tbl500StrongSold.Rows.Clear();
            // Same query as the 650ml one, with only the Specification value changed, so the
            // result lands in sold cell 9.
            string queryFor500StrongSold = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='500ml' and Category='Strong'";
            SqlCommand cmdFor500Strong = new SqlCommand(queryFor500StrongSold, con);
            cmdFor500Strong.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor500Strong.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor500Strong = new SqlDataAdapter();
            daFor500Strong.SelectCommand = cmdFor500Strong;
            daFor500Strong.Fill(tbl500StrongSold);

            tbl330StrongSold.Rows.Clear();
            // The 330ml sold sum feeds cell 10, the last of the three sold slots.
            string queryFor330StrongSold = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='330ml' and Category='Strong'";
            SqlCommand cmdFor330Strong = new SqlCommand(queryFor330StrongSold, con);
            cmdFor330Strong.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor330Strong.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor330Strong = new SqlDataAdapter();
            daFor330Strong.SelectCommand = cmdFor330Strong;
            daFor330Strong.Fill(tbl330StrongSold);

            dtForPurchase650ml.Rows.Clear();
            // Purchases come back as one row per matching record and are added up in the loop
            // below. A month with no purchases therefore gives 0, not NULL.
            string queryForPurchase650 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='650ml' and Category='Strong'";
            SqlCommand cmdForPurchase650Strong = new SqlCommand(queryForPurchase650, con);
            cmdForPurchase650Strong.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchase650Strong.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchase650Strong = new SqlDataAdapter();
            daForPurchase650Strong.SelectCommand = cmdForPurchase650Strong;
            daForPurchase650Strong.Fill(dtForPurchase650ml);

            int totalPurchase650Quantity = 0;
            for (int i = 0; i < dtForPurchase650ml.Rows.Count; i++)
            {
                // Running total over the returned rows. For example, quantities 12 and 30 give 42,
                // which goes to cell 5.
                totalPurchase650Quantity = totalPurchase650Quantity + Convert.ToInt32(dtForPurchase650ml.Rows[i][0]);
            }

            dtForPurchase500ml.Rows.Clear();
            // The 500ml purchase total feeds cell 6.
            string queryForPurchase500 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='500ml' and Category='Strong'";
            SqlCommand cmdForPurchase500Strong = new SqlCommand(queryForPurchase500, con);
            cmdForPurchase500Strong.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchase500Strong.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchase500Strong = new SqlDataAdapter();
            daForPurchase500Strong.SelectCommand = cmdForPurchase500Strong;
            daForPurchase500Strong.Fill(dtForPurchase500ml);

            int totalPurchase500Quantity = 0;
            for (int i = 0; i < dtForPurchase500ml.Rows.Count; i++)
            {
                totalPurchase500Quantity = totalPurchase500Quantity + Convert.ToInt32(dtForPurchase500ml.Rows[i][0]);
            }

            dtForPurchase330ml.Rows.Clear();
            // The 330ml purchase total feeds cell 7.
            string queryForPurchase330 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='330ml' and Category='Strong'";
            SqlCommand cmdForPurchase330Strong = new SqlCommand(queryForPurchase330, con);
            cmdForPurchase330Strong.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchase330Strong.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchase330Strong = new SqlDataAdapter();
            daForPurchase330Strong.SelectCommand = cmdForPurchase330Strong;
            daForPurchase330Strong.Fill(dtForPurchase330ml);

            int totalPurchase330Quantity = 0;
            for (int i = 0; i < dtForPurchase330ml.Rows.Count; i++)
            {
                totalPurchase330Quantity = totalPurchase330Quantity + Convert.ToInt32(dtForPurchase330ml.Rows[i][0]);
            }


            tblOpeningClosingBalanceStock650Strong.Rows.Clear();
            // Opening and closing balances are summed over every matching MonthlyBalanceStock
            // record in the month. The single result row has opening at index 0 and closing at
            // index 1; for 650ml these go to cells 2 and 11.
            string query650BalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='650ml' and Category='Strong'";
            SqlCommand cmdFor650BalanceStock = new SqlCommand(query650BalanceStock, con);
            cmdFor650BalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor650BalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor650BalanceStock = new SqlDataAdapter();
            daFor650BalanceStock.SelectCommand = cmdFor650BalanceStock;
            daFor650BalanceStock.Fill(tblOpeningClosingBalanceStock650Strong);

            tblOpeningClosingBalanceStock500Strong.Rows.Clear();
            // The 500ml balances go to cells 3 and 12.
            string query500BalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='500ml' and Category='Strong'";
            SqlCommand cmdFor500BalanceStock = new SqlCommand(query500BalanceStock, con);
            cmdFor500BalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor500BalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor500BalanceStock = new SqlDataAdapter();
            daFor500BalanceStock.SelectCommand = cmdFor500BalanceStock;
            daFor500BalanceStock.Fill(tblOpeningClosingBalanceStock500Strong);

            tblOpeningClosingBalanceStock330Strong.Rows.Clear();
            // The 330ml balances go to cells 4 and 13.
            string query330BalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='330ml' and Category='Strong'";
            SqlCommand cmdFor330BalanceStock = new SqlCommand(query330BalanceStock, con);
            cmdFor330BalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor330BalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor330BalanceStock = new SqlDataAdapter();
            daFor330BalanceStock.SelectCommand = cmdFor330BalanceStock;
            daFor330BalanceStock.Fill(tblOpeningClosingBalanceStock330Strong);

            // dr is shaped by dt's columns, all of which hold strings. Ints assigned below are
            // stored as their text.
            DataRow dr = dt.NewRow();
            
            // Field<int> throws when the value is DBNull (no balance records in the month) or is
            // not an int, and the catch then writes "0" to both cells. Opening and closing
            // therefore fall back together, even if only one of them could not be read.
            if (tblOpeningClosingBalanceStock650Strong.Rows.Count != 0)
            {
                try
                {
                    dr[2] = tblOpeningClosingBalanceStock650Strong.Rows[0].Field<int>(0).ToString();
                    dr[11] = tblOpeningClosingBalanceStock650Strong.Rows[0].Field<int>(1).ToString();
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

            // Same fallback for 500ml: a missing or non-int sum sets cells 3 and 12 to "0".
            if (tblOpeningClosingBalanceStock500Strong.Rows.Count != 0)
            {
                try
                {
                    dr[3] = tblOpeningClosingBalanceStock500Strong.Rows[0].Field<int>(0).ToString();
                    dr[12] = tblOpeningClosingBalanceStock500Strong.Rows[0].Field<int>(1).ToString();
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

            // Same fallback for 330ml, covering cells 4 and 13.
            if (tblOpeningClosingBalanceStock330Strong.Rows.Count != 0)
            {
                try
                {
                    dr[4] = tblOpeningClosingBalanceStock330Strong.Rows[0].Field<int>(0).ToString();
                    dr[13] = tblOpeningClosingBalanceStock330Strong.Rows[0].Field<int>(1).ToString();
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

            // Purchase totals are ints from the loops above, and the string columns keep them as
            // text, so 42 becomes "42".
            dr[5] = totalPurchase650Quantity;
            dr[6] = totalPurchase500Quantity;
            dr[7] = totalPurchase330Quantity;
            // Sold cells follow the same rule as the balances: a NULL sum or a value that is not
            // an int becomes "0".
            if (tbl650StrongSold.Rows.Count != 0)
            {
                try
                {
                    dr[8] = tbl650StrongSold.Rows[0].Field<int>(0).ToString();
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

            // The 500ml sold sum goes to cell 9 under the same fallback.
            if (tbl500StrongSold.Rows.Count != 0)
            {
                try
                {
                    dr[9] = tbl500StrongSold.Rows[0].Field<int>(0).ToString();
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

            // The 330ml sold sum goes to cell 10 under the same fallback.
            if (tbl330StrongSold.Rows.Count != 0)
            {
                try
                {
                    dr[10] = tbl330StrongSold.Rows[0].Field<int>(0).ToString();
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

            // Added after the wine row, so it becomes dt row 1, which arrangeData reads as the
            // Fermented Liquors slots.
            dt.Rows.Add(dr);
            con.Close();
        }

        /// <summary>
        /// Follows the same pattern as LoadDataStrong for the Wine category in 750, 375 and 180ml.
        /// It also defines dt's 14 columns, so it must run first on a dt with no columns, and its
        /// row becomes dt row 0.
        /// </summary>
        public void LoadDataWine()
        {
            // The month range is built the same way as in the other loaders, from the picker's
            // year and month only; the picker's day is ignored.
            int days = DateTime.DaysInMonth(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month);
            DateTime fromDate = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, 1);
            DateTime toDate = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, days);
            SqlConnection con = new SqlConnection(Form1.constring);
            con.Open();

            DataTable tbl750WineSold = new DataTable();

            DataTable tbl375WineSold = new DataTable();

            DataTable tbl180WineSold = new DataTable();

            DataTable dtForPurchase750ml = new DataTable();

            DataTable dtForPurchase375ml = new DataTable();

            DataTable tblOpeningClosingBalanceStock750Wine = new DataTable();

            DataTable tblOpeningClosingBalanceStock375Wine = new DataTable();


            // Column layout shared by all loaders: 0 and 1 are never filled, then three per
            // measure in size order, with opening at 2–4, purchase at 5–7, sold at 8–10 and
            // closing at 11–13. Repeated headings differ only by trailing spaces, so calling this
            // again without first clearing dt's columns throws.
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


            tbl750WineSold.Rows.Clear();
            // The 750ml sold sum goes to cell 8.
            string queryFor750WineSold = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='750ml' and Category='Wine'";
            SqlCommand cmdFor750Wine = new SqlCommand(queryFor750WineSold, con);
            cmdFor750Wine.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor750Wine.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor750Wine = new SqlDataAdapter();
            daFor750Wine.SelectCommand = cmdFor750Wine;
            daFor750Wine.Fill(tbl750WineSold);

            tbl375WineSold.Rows.Clear();
            // The 375ml sold sum goes to cell 9.
            string queryFor375WineSold = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='375ml' and Category='Wine'";
            SqlCommand cmdFor375Wine = new SqlCommand(queryFor375WineSold, con);
            cmdFor375Wine.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor375Wine.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor375Wine = new SqlDataAdapter();
            daFor375Wine.SelectCommand = cmdFor375Wine;
            daFor375Wine.Fill(tbl375WineSold);


            tbl180WineSold.Rows.Clear();
            // The 180ml sold sum goes to cell 10.
            string queryFor180WineSold = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='180ml' and Category='Wine'";
            SqlCommand cmdFor180Wine = new SqlCommand(queryFor180WineSold, con);
            cmdFor180Wine.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor180Wine.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor180Wine = new SqlDataAdapter();
            daFor180Wine.SelectCommand = cmdFor180Wine;
            daFor180Wine.Fill(tbl180WineSold);

            dtForPurchase750ml.Rows.Clear();
            // This query sums 750ml purchases, which go to cell 5. The next two cover 375ml (cell 6)
            // and 180ml (cell 7).
            string queryForPurchase750 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='750ml' and Category='Wine'";
            SqlCommand cmdForPurchase750Wine = new SqlCommand(queryForPurchase750, con);
            cmdForPurchase750Wine.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchase750Wine.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchase750Wine = new SqlDataAdapter();
            daForPurchase750Wine.SelectCommand = cmdForPurchase750Wine;
            daForPurchase750Wine.Fill(dtForPurchase750ml);

            int totalPurchase750Quantity = 0;
            for (int i = 0; i < dtForPurchase750ml.Rows.Count; i++)
            {
                totalPurchase750Quantity = totalPurchase750Quantity + Convert.ToInt32(dtForPurchase750ml.Rows[i][0]);
            }

            dtForPurchase375ml.Rows.Clear();
            string queryForPurchase375 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='375ml' and Category='Wine'";
            SqlCommand cmdForPurchase375Wine = new SqlCommand(queryForPurchase375, con);
            cmdForPurchase375Wine.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchase375Wine.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchase375Wine = new SqlDataAdapter();
            daForPurchase375Wine.SelectCommand = cmdForPurchase375Wine;
            daForPurchase375Wine.Fill(dtForPurchase375ml);
            // Running total of the 375ml purchase rows; no rows leaves it at 0.
            int totalPurchase375Quantity = 0;
            for (int i = 0; i < dtForPurchase375ml.Rows.Count; i++)
            {
                totalPurchase375Quantity = totalPurchase375Quantity + Convert.ToInt32(dtForPurchase375ml.Rows[i][0]);
            }

            DataTable dtForPurchase180ml = new DataTable();
            dtForPurchase180ml.Rows.Clear();
            string queryForPurchase180 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='180ml' and Category='Wine'";
            SqlCommand cmdForPurchase180Wine = new SqlCommand(queryForPurchase180, con);
            cmdForPurchase180Wine.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchase180Wine.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchase180Wine = new SqlDataAdapter();
            daForPurchase180Wine.SelectCommand = cmdForPurchase180Wine;
            daForPurchase180Wine.Fill(dtForPurchase180ml);

            // Running total of the 180ml purchase rows; it feeds cell 7.
            int totalPurchase180Quantity = 0;
            for (int i = 0; i < dtForPurchase180ml.Rows.Count; i++)
            {
                totalPurchase180Quantity = totalPurchase180Quantity + Convert.ToInt32(dtForPurchase180ml.Rows[i][0]);
            }


            tblOpeningClosingBalanceStock750Wine.Rows.Clear();
            // 750ml balances go to cells 2 and 11, 375ml to 3 and 12, and 180ml to 4 and 13.
            string query750BalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='750ml' and Category='Wine'";
            SqlCommand cmdFor750BalanceStock = new SqlCommand(query750BalanceStock, con);
            cmdFor750BalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor750BalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor750BalanceStock = new SqlDataAdapter();
            daFor750BalanceStock.SelectCommand = cmdFor750BalanceStock;
            daFor750BalanceStock.Fill(tblOpeningClosingBalanceStock750Wine);

            tblOpeningClosingBalanceStock375Wine.Rows.Clear();
            // The 375ml balances, summed over the month like the 750ml ones.
            string query375BalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='375ml' and Category='Wine'";
            SqlCommand cmdFor375BalanceStock = new SqlCommand(query375BalanceStock, con);
            cmdFor375BalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor375BalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor375BalanceStock = new SqlDataAdapter();
            daFor375BalanceStock.SelectCommand = cmdFor375BalanceStock;
            daFor375BalanceStock.Fill(tblOpeningClosingBalanceStock375Wine);

            DataTable tblOpeningClosingBalanceStock180Wine = new DataTable();
            tblOpeningClosingBalanceStock180Wine.Rows.Clear();
            // The 180ml balances; with no records the SUMs come back NULL and fall to "0" below.
            string query180BalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='180ml' and Category='Wine'";
            SqlCommand cmdFor180BalanceStock = new SqlCommand(query180BalanceStock, con);
            cmdFor180BalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor180BalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor180BalanceStock = new SqlDataAdapter();
            daFor180BalanceStock.SelectCommand = cmdFor180BalanceStock;
            daFor180BalanceStock.Fill(tblOpeningClosingBalanceStock180Wine);

            

            // Built against the columns added above, so the row always has 14 cells.
            DataRow dr = dt.NewRow();

            // A missing or non-int balance sum sets both the opening and closing cells for that
            // size to "0".
            if (tblOpeningClosingBalanceStock750Wine.Rows.Count != 0)
            {
                try
                {
                    dr[2] = tblOpeningClosingBalanceStock750Wine.Rows[0].Field<int>(0).ToString();
                    dr[11] = tblOpeningClosingBalanceStock750Wine.Rows[0].Field<int>(1).ToString();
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

            if (tblOpeningClosingBalanceStock375Wine.Rows.Count != 0)
            {
                try
                {
                    dr[3] = tblOpeningClosingBalanceStock375Wine.Rows[0].Field<int>(0).ToString();
                    dr[12] = tblOpeningClosingBalanceStock375Wine.Rows[0].Field<int>(1).ToString();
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

            if (tblOpeningClosingBalanceStock180Wine.Rows.Count != 0)
            {
                try
                {
                    dr[4] = tblOpeningClosingBalanceStock180Wine.Rows[0].Field<int>(0).ToString();
                    dr[13] = tblOpeningClosingBalanceStock180Wine.Rows[0].Field<int>(1).ToString();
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

            

            // Purchase totals for 750, 375 and 180ml are stored as text in cells 5–7.
            dr[5] = totalPurchase750Quantity;
            dr[6] = totalPurchase375Quantity;
            dr[7] = totalPurchase180Quantity;
            // A NULL or non-int sold sum becomes "0", as in the other loaders.
            if (tbl750WineSold.Rows.Count != 0)
            {
                try
                {
                    dr[8] = tbl750WineSold.Rows[0].Field<int>(0).ToString();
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

            if (tbl375WineSold.Rows.Count != 0)
            {
                try
                {
                    dr[9] = tbl375WineSold.Rows[0].Field<int>(0).ToString();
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

            if (tbl180WineSold.Rows.Count != 0)
            {
                try
                {
                    dr[10] = tbl180WineSold.Rows[0].Field<int>(0).ToString();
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

            // On a dt with no rows this is row 0, which arrangeData maps to output columns 1–3.
            dt.Rows.Add(dr);
            con.Close();
        }

        /// <summary>
        /// Runs the same queries for the Mild category in 650, 500 and 330ml. Its row goes to
        /// dtForMild_records, whose columns it adds itself after the queries have run. arrangeData
        /// reads only row 0 of that table.
        /// </summary>
        public void LoadDataMild()
        {
            int days = DateTime.DaysInMonth(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month);
            DateTime fromDate = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, 1);
            DateTime toDate = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, days);
            // This method's own connection, opened here and closed after the mild row is added.
            SqlConnection con = new SqlConnection(Form1.constring);
            con.Open();

            DataTable tbl650MildSold = new DataTable();

            DataTable tbl500MildSold = new DataTable();

            DataTable tbl330MildSold = new DataTable();

            DataTable dtForPurchase650ml = new DataTable();

            DataTable dtForPurchase500ml = new DataTable();

            DataTable dtForPurchase330ml = new DataTable();

            DataTable tblOpeningClosingBalanceStock650Mild = new DataTable();

            DataTable tblOpeningClosingBalanceStock500Mild = new DataTable();

            DataTable tblOpeningClosingBalanceStock330Mild = new DataTable();

            tbl650MildSold.Rows.Clear();
            // The Mild sold sums reuse the Strong queries' sizes but filter on Category 'Mild', so
            // one product row never counts in both.
            string queryFor650MildSold = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='650ml' and Category='Mild'";
            SqlCommand cmdFor650Mild = new SqlCommand(queryFor650MildSold, con);
            cmdFor650Mild.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor650Mild.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor650Mild = new SqlDataAdapter();
            daFor650Mild.SelectCommand = cmdFor650Mild;
            daFor650Mild.Fill(tbl650MildSold);

            tbl500MildSold.Rows.Clear();
            string queryFor500MildSold = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='500ml' and Category='Mild'";
            SqlCommand cmdFor500Mild = new SqlCommand(queryFor500MildSold, con);
            cmdFor500Mild.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor500Mild.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor500Mild = new SqlDataAdapter();
            daFor500Mild.SelectCommand = cmdFor500Mild;
            daFor500Mild.Fill(tbl500MildSold);

            tbl330MildSold.Rows.Clear();
            string queryFor330MildSold = "Select SUM(QuantitySold) from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='330ml' and Category='Mild'";
            SqlCommand cmdFor330Mild = new SqlCommand(queryFor330MildSold, con);
            cmdFor330Mild.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor330Mild.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor330Mild = new SqlDataAdapter();
            daFor330Mild.SelectCommand = cmdFor330Mild;
            daFor330Mild.Fill(tbl330MildSold);

            dtForPurchase650ml.Rows.Clear();
            // Mild purchases are also summed in C#, so an empty month gives 0.
            string queryForPurchase650 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='650ml' and Category='Mild'";
            SqlCommand cmdForPurchase650Mild = new SqlCommand(queryForPurchase650, con);
            cmdForPurchase650Mild.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchase650Mild.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchase650Mild = new SqlDataAdapter();
            daForPurchase650Mild.SelectCommand = cmdForPurchase650Mild;
            daForPurchase650Mild.Fill(dtForPurchase650ml);

            int totalPurchase650Quantity = 0;
            for (int i = 0; i < dtForPurchase650ml.Rows.Count; i++)
            {
                totalPurchase650Quantity = totalPurchase650Quantity + Convert.ToInt32(dtForPurchase650ml.Rows[i][0]);
            }

            dtForPurchase500ml.Rows.Clear();
            string queryForPurchase500 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='500ml' and Category='Mild'";
            SqlCommand cmdForPurchase500Mild = new SqlCommand(queryForPurchase500, con);
            cmdForPurchase500Mild.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchase500Mild.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchase500Mild = new SqlDataAdapter();
            daForPurchase500Mild.SelectCommand = cmdForPurchase500Mild;
            daForPurchase500Mild.Fill(dtForPurchase500ml);

            int totalPurchase500Quantity = 0;
            for (int i = 0; i < dtForPurchase500ml.Rows.Count; i++)
            {
                totalPurchase500Quantity = totalPurchase500Quantity + Convert.ToInt32(dtForPurchase500ml.Rows[i][0]);
            }

            dtForPurchase330ml.Rows.Clear();
            string queryForPurchase330 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='330ml' and Category='Mild'";
            SqlCommand cmdForPurchase330Mild = new SqlCommand(queryForPurchase330, con);
            cmdForPurchase330Mild.Parameters.AddWithValue("@fromDate", fromDate);
            cmdForPurchase330Mild.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daForPurchase330Mild = new SqlDataAdapter();
            daForPurchase330Mild.SelectCommand = cmdForPurchase330Mild;
            daForPurchase330Mild.Fill(dtForPurchase330ml);

            int totalPurchase330Quantity = 0;
            for (int i = 0; i < dtForPurchase330ml.Rows.Count; i++)
            {
                totalPurchase330Quantity = totalPurchase330Quantity + Convert.ToInt32(dtForPurchase330ml.Rows[i][0]);
            }

            tblOpeningClosingBalanceStock650Mild.Rows.Clear();
            // The Mild balance sums give opening at index 0 and closing at index 1, as in the
            // other loaders.
            string query650BalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='650ml' and Category='Mild'";
            SqlCommand cmdFor650BalanceStock = new SqlCommand(query650BalanceStock, con);
            cmdFor650BalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor650BalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor650BalanceStock = new SqlDataAdapter();
            daFor650BalanceStock.SelectCommand = cmdFor650BalanceStock;
            daFor650BalanceStock.Fill(tblOpeningClosingBalanceStock650Mild);

            tblOpeningClosingBalanceStock500Mild.Rows.Clear();
            string query500BalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='500ml' and Category='Mild'";
            SqlCommand cmdFor500BalanceStock = new SqlCommand(query500BalanceStock, con);
            cmdFor500BalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor500BalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor500BalanceStock = new SqlDataAdapter();
            daFor500BalanceStock.SelectCommand = cmdFor500BalanceStock;
            daFor500BalanceStock.Fill(tblOpeningClosingBalanceStock500Mild);

            tblOpeningClosingBalanceStock330Mild.Rows.Clear();
            string query330BalanceStock = "Select SUM(OpeningBalance) as [Opening Balance],SUM(ClosingBalance) as [Closing Balance] from MonthlyBalanceStock INNER JOIN Products ON MonthlyBalanceStock.ProductId = Products.ProductId where date between @fromDate and @toDate and Specification='330ml' and Category='Mild'";
            SqlCommand cmdFor330BalanceStock = new SqlCommand(query330BalanceStock, con);
            cmdFor330BalanceStock.Parameters.AddWithValue("@fromDate", fromDate);
            cmdFor330BalanceStock.Parameters.AddWithValue("@toDate", toDate);
            SqlDataAdapter daFor330BalanceStock = new SqlDataAdapter();
            daFor330BalanceStock.SelectCommand = cmdFor330BalanceStock;
            daFor330BalanceStock.Fill(tblOpeningClosingBalanceStock330Mild);

            // These columns copy dt's layout, so arrangeData can read the mild row with the same
            // indexes. Because they are added here on every call, ValueChanged clears them before
            // each reload.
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
            // dr gets all 14 columns just added; cells 0 and 1 stay empty.
            DataRow dr = dtForMild_records.NewRow();

            // Same fallback as the other loaders: a missing or non-int sum sets both cells to "0".
            if (tblOpeningClosingBalanceStock650Mild.Rows.Count != 0)
            {
                try
                {
                    dr[2] = tblOpeningClosingBalanceStock650Mild.Rows[0].Field<int>(0).ToString();
                    dr[11] = tblOpeningClosingBalanceStock650Mild.Rows[0].Field<int>(1).ToString();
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

            if (tblOpeningClosingBalanceStock500Mild.Rows.Count != 0)
            {
                try
                {
                    dr[3] = tblOpeningClosingBalanceStock500Mild.Rows[0].Field<int>(0).ToString();
                    dr[12] = tblOpeningClosingBalanceStock500Mild.Rows[0].Field<int>(1).ToString();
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

            if (tblOpeningClosingBalanceStock330Mild.Rows.Count != 0)
            {
                try
                {
                    dr[4] = tblOpeningClosingBalanceStock330Mild.Rows[0].Field<int>(0).ToString();
                    dr[13] = tblOpeningClosingBalanceStock330Mild.Rows[0].Field<int>(1).ToString();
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

            // The Mild purchase totals go into cells 5–7 as text.
            dr[5] = totalPurchase650Quantity;
            dr[6] = totalPurchase500Quantity;
            dr[7] = totalPurchase330Quantity;
            // The Mild sold sums go into cells 8–10 under the same "0" fallback.
            if (tbl650MildSold.Rows.Count != 0)
            {
                try
                {
                    dr[8] = tbl650MildSold.Rows[0].Field<int>(0).ToString();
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

            if (tbl500MildSold.Rows.Count != 0)
            {
                try
                {
                    dr[9] = tbl500MildSold.Rows[0].Field<int>(0).ToString();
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

            if (tbl330MildSold.Rows.Count != 0)
            {
                try
                {
                    dr[10] = tbl330MildSold.Rows[0].Field<int>(0).ToString();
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

            // The only mild row. arrangeData maps its cells 2–13 into output columns 7–9.
            dtForMild_records.Rows.Add(dr);
            con.Close();

        }

        /// <summary>
        /// First load. It normalises the picker to the start of its month, then builds the
        /// statement once. The tables start with no columns, so nothing needs clearing before this
        /// run.
        /// </summary>
        private void MonthlyStatement_Load(object sender, EventArgs e)
        {
            // The handler is detached while the day is set to 1, so that assignment does not
            // trigger a separate reload; it is reattached before the direct load below.
            dateTimePicker1.ValueChanged -= dateTimePicker1_ValueChanged;
            dateTimePicker1.Value = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, 1);
            dateTimePicker1.ValueChanged += dateTimePicker1_ValueChanged;

            // Same order as in ValueChanged: wine first for the columns and row 0, then strong,
            // then mild, and then the pivot.
            LoadDataWine();
            LoadDataStrong();
            LoadDataMild();
            arrangeData();
        }

        /// <summary>
        /// Clears any selection as soon as it forms, so clicking never highlights cells in this
        /// read-only statement.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            dataGridView1.ClearSelection();
        }

        /// <summary>
        /// Styles the bound table. Row 0, the size labels, gets the Theme.Selection background, and
        /// column 0, the line labels, gets the toolbar colours. A row style outranks a column style
        /// in the grid, so cell [0,0] gets its own style to match column 0 instead of row 0. It
        /// needs at least one row, and arrangeData always binds six.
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
