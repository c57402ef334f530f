/*
 * Builds a daily stock balance sheet for the date in the picker and can export it to an Excel
 * workbook. On load and on each date change, getItems fills three product-name lists, then
 * LoadDataStrong, LoadDataMild and LoadDataWine run in that order with a blank row between them.
 * Each of these appends to the shared table dt a category header row, one row per product and a
 * totals row. A product row holds opening, receipts, sale and closing figures for three bottle
 * sizes, read from balance, purchase and sale tables joined to Products. Only LoadDataWine binds
 * dt to the grid and styles it, and the export copies the grid cell by cell into a ClosedXML
 * sheet.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace BottleLog
{
    public partial class Report_DailyBalanceSheet_MLwise : Form
    {
        // Data Tables
        DataTable dt = new DataTable();
        /// <summary>
        /// Product-name lists for the Strong, Mild and Wine categories, replaced by getItems on
        /// each refresh. They stay null until getItems has run, so any LoadData method called
        /// earlier would fail on its first Rows access. The dt table declared above is the one
        /// table every LoadData method appends to and the grid shows. It is cleared rather than
        /// replaced on refresh, so the grid keeps binding to the same object.
        /// </summary>
        DataTable dts;
        DataTable dtm;
        DataTable dtw;

        public Report_DailyBalanceSheet_MLwise()
        {
            InitializeComponent();
            // Theme.Apply runs after InitializeComponent, so it receives the form with all
            // designer controls already created.
            Theme.Apply(this);
        }

        /// <summary>
        /// Adds the fourteen grid columns to dt, then appends the Strong section: a header row, one
        /// row per name in dts, and a totals row. Because the columns are added here, this method
        /// must run first and only after dt.Columns has been cleared; a second call without
        /// clearing would add a duplicate column name and throw. It expects getItems to have filled
        /// dts, and it leaves binding the table to the grid to LoadDataWine.
        /// </summary>
        public void LoadDataStrong()
        {
            // Database Connection
            SqlConnection con = new SqlConnection(Form1.constring);
            // One connection is opened here and shared by all nine queries of every loop pass,
            // then closed after the totals row is added.
            con.Open();

            // Table format of grid
            dt.Columns.Add("Sr. No.");
            dt.Columns.Add("Name");
            dt.Columns.Add("OPENING");
            // The trailing spaces make each column name distinct, because a DataTable rejects a
            // second column with the same name, while the grid headers still read the same word
            // three times. In each group of three, the columns hold the 650ml, 500ml and 330ml
            // figures in that order.
            dt.Columns.Add("OPENING ");
            dt.Columns.Add("OPENING  ");
            dt.Columns.Add("RECEIPTS");
            dt.Columns.Add("RECEIPTS ");
            dt.Columns.Add("RECEIPTS  ");
            dt.Columns.Add("SALE");
            dt.Columns.Add("SALE ");
            dt.Columns.Add("SALE  ");
            dt.Columns.Add("CLOSING");
            dt.Columns.Add("CLOSING ");
            dt.Columns.Add("CLOSING  ");

            // Stock lable of each ml
            DataTable dtSaleStrong650 = new DataTable();
            // Each size has its own reusable result table plus running totals; the sale totals
            // grow over the whole loop and end up in the Total row.
            int totalSaleStrong650 = 0;
            DataTable dtSaleStrong500 = new DataTable();
            int totalSaleStrong500 = 0;
            DataTable dtSaleStrong330 = new DataTable();
            int totalSaleStrong330 = 0;
            DataTable dtStockStrong650 = new DataTable();
            int totalStockStrong650 = 0;
            // Names ending in c are totals across products: totalStockStrong650 holds one
            // product's receipts for the current pass, while totalStockStrong650c adds those
            // values up for the Total row.
            int totalStockStrong650c = 0;
            DataTable dtStockStrong500 = new DataTable();
            int totalStockStrong500 = 0;
            int totalStockStrong500c = 0;
            DataTable dtStockStrong330 = new DataTable();
            int totalStockStrong330 = 0;
            int totalStockStrong330c = 0;
            DataTable dtOpeningBalanceStrong650 = new DataTable();
            // For each size, the plain total sums opening balances and the c total sums closing
            // balances, both taken from the same DailyBalanceStock row.
            int totalOpeningBalanceStrong650 = 0;
            int totalOpeningBalanceStrong650c = 0;
            DataTable dtOpeningBalanceStrong500 = new DataTable();
            int totalOpeningBalanceStrong500 = 0;
            int totalOpeningBalanceStrong500c = 0;
            DataTable dtOpeningBalanceStrong330 = new DataTable();
            int totalOpeningBalanceStrong330 = 0;
            int totalOpeningBalanceStrong330c = 0;

            // Total Stock lable of each ml(Strong)
            DataRow totalRow = dt.NewRow();
            // Header row for the category. The Name cell gets the category word, which
            // LoadDataWine later matches to colour the row, and each of the four groups gets the
            // three size labels in column order. The Sr. No. cell stays empty.
            totalRow[1] = "Strong";
            totalRow[2] = "650ml";
            totalRow[3] = "500ml";
            totalRow[4] = "330ml";
            totalRow[5] = "650ml";
            totalRow[6] = "500ml";
            totalRow[7] = "330ml";
            totalRow[8] = "650ml";
            totalRow[9] = "500ml";
            totalRow[10] = "330ml";
            totalRow[11] = "650ml";
            totalRow[12] = "500ml";
            totalRow[13] = "330ml";
            dt.Rows.Add(totalRow);

            // Total of each ml(Strong)
            DataRow totalRowMl = dt.NewRow();

            // totalRowMl, created just above, is not yet part of dt, because NewRow only gives it
            // the table's columns; it is added after the loop so it appears below every product.
            // The loop visits each name in dts once, so with no names the section is just the
            // header row and a Total row of zeros.
            for (int i = 0; i < dts.Rows.Count; i++)
            {
                // to fetch every current item data if sale happened
                dtSaleStrong650.Rows.Clear();
                // The picker shows dd/MM/yyyy, but the date sent to the query is formatted
                // MM/dd/yyyy in the invariant culture, so the '/' stays whatever this machine's
                // culture. The month-first form is what the query compares against the date column.
                string sqlSaleStrong650 = "Select QuantitySold from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='650ml' and Category='Strong'";
                // The product name is passed as a parameter, while category and size are fixed in
                // the query text; the join on ProductId returns the SaleMaster rows for that date,
                // name, size and category.
                SqlCommand cmdSaleStrong650 = new SqlCommand(sqlSaleStrong650, con);
                cmdSaleStrong650.Parameters.AddWithValue("@ProductName", dts.Rows[i][0]);
                SqlDataAdapter adapterSaleStrong650 = new SqlDataAdapter { SelectCommand = cmdSaleStrong650 };
                adapterSaleStrong650.Fill(dtSaleStrong650);
                
                // Clearing before each Fill matters because Fill appends to any rows already in
                // the table. Without it, the previous product's rows would remain and Rows[0]
                // would read them.
                dtSaleStrong500.Rows.Clear();
                string sqlSaleStrong500 = "Select QuantitySold from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='500ml' and Category='Strong'";
                SqlCommand cmdSaleStrong500 = new SqlCommand(sqlSaleStrong500, con);
                cmdSaleStrong500.Parameters.AddWithValue("@ProductName", dts.Rows[i][0]);
                SqlDataAdapter adapterSaleStrong500 = new SqlDataAdapter { SelectCommand = cmdSaleStrong500 };
                adapterSaleStrong500.Fill(dtSaleStrong500);

                // The third sale query; none of the three sale tables is read until all nine
                // queries of this pass have run.
                dtSaleStrong330.Rows.Clear();
                string sqlSaleStrong330 = "Select QuantitySold from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='330ml' and Category='Strong'";
                SqlCommand cmdSaleStrong330 = new SqlCommand(sqlSaleStrong330, con);
                cmdSaleStrong330.Parameters.AddWithValue("@ProductName", dts.Rows[i][0]);
                SqlDataAdapter adapterSaleStrong330 = new SqlDataAdapter { SelectCommand = cmdSaleStrong330 };
                adapterSaleStrong330.Fill(dtSaleStrong330);

                // to fetch every current item data if purchase happened
                dtStockStrong650.Rows.Clear();
                // Receipts come from PurchaseMaster, filtered by the same date, name, size and
                // category as the sales.
                string sqlStockStrong650 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='650ml' and Category='Strong'";
                SqlCommand cmdStockStrong650 = new SqlCommand(sqlStockStrong650, con);
                cmdStockStrong650.Parameters.AddWithValue("@ProductName", dts.Rows[i][0]);
                SqlDataAdapter adapterStockStrong650 = new SqlDataAdapter { SelectCommand = cmdStockStrong650 };
                adapterStockStrong650.Fill(dtStockStrong650);
                // Reset for each product so the sum covers only this pass; the c total keeps the
                // running figure.
                totalStockStrong650 = 0;
                for (int j = 0; j < dtStockStrong650.Rows.Count; j++)
                {
                    // Unlike the sale figure, every returned purchase row is added in. Example:
                    // two purchases of 12 and 24 bottles of 650ml on the date give 36 for this
                    // product. Convert.ToInt32 throws on a null quantity.
                    totalStockStrong650 = totalStockStrong650 + Convert.ToInt32(dtStockStrong650.Rows[j][0]);
                }

                dtStockStrong500.Rows.Clear();
                string sqlStockStrong500 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='500ml' and Category='Strong'";
                SqlCommand cmdStockStrong500 = new SqlCommand(sqlStockStrong500, con);
                cmdStockStrong500.Parameters.AddWithValue("@ProductName", dts.Rows[i][0]);
                SqlDataAdapter adapterStockStrong500 = new SqlDataAdapter { SelectCommand = cmdStockStrong500 };
                adapterStockStrong500.Fill(dtStockStrong500);
                totalStockStrong500 = 0;
                for (int j = 0; j < dtStockStrong500.Rows.Count; j++)
                {
                    totalStockStrong500 = totalStockStrong500 + Convert.ToInt32(dtStockStrong500.Rows[j][0]);
                }

                dtStockStrong330.Rows.Clear();
                string sqlStockStrong330 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='330ml' and Category='Strong'";
                SqlCommand cmdStockStrong330 = new SqlCommand(sqlStockStrong330, con);
                cmdStockStrong330.Parameters.AddWithValue("@ProductName", dts.Rows[i][0]);
                SqlDataAdapter adapterStockStrong330 = new SqlDataAdapter { SelectCommand = cmdStockStrong330 };
                adapterStockStrong330.Fill(dtStockStrong330);
                totalStockStrong330 = 0;
                for (int j = 0; j < dtStockStrong330.Rows.Count; j++)
                {
                    totalStockStrong330 = totalStockStrong330 + Convert.ToInt32(dtStockStrong330.Rows[j][0]);
                }

                // to fetch every closing stock
                    dtOpeningBalanceStrong650.Rows.Clear();
                    // DailyBalanceStock supplies both the opening and the closing balance in one
                    // row per date, name, size and category. The closing figure is shown as
                    // stored; it is not worked out here from opening, receipts and sale.
                    string sqlOpeningBalanceStrong650 = "Select OpeningBalance as [Opening Balance],ClosingBalance as [Closing Balance] from DailyBalanceStock INNER JOIN Products ON DailyBalanceStock.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='650ml' and Category='Strong'";
                    SqlCommand cmdOpeningBalanceStrong650 = new SqlCommand(sqlOpeningBalanceStrong650, con);
                    cmdOpeningBalanceStrong650.Parameters.AddWithValue("@ProductName", dts.Rows[i][0]);
                    SqlDataAdapter adapterOpeningBalanceStrong650 = new SqlDataAdapter { SelectCommand = cmdOpeningBalanceStrong650 };
                    adapterOpeningBalanceStrong650.Fill(dtOpeningBalanceStrong650);
                    dtOpeningBalanceStrong500.Rows.Clear();
                    string sqlOpeningBalanceStrong500 = "Select OpeningBalance as [Opening Balance],ClosingBalance as [Closing Balance] from DailyBalanceStock INNER JOIN Products ON DailyBalanceStock.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='500ml' and Category='Strong'";
                    SqlCommand cmdOpeningBalanceStrong500 = new SqlCommand(sqlOpeningBalanceStrong500, con);
                    cmdOpeningBalanceStrong500.Parameters.AddWithValue("@ProductName", dts.Rows[i][0]);
                    SqlDataAdapter adapterOpeningBalanceStrong500 = new SqlDataAdapter { SelectCommand = cmdOpeningBalanceStrong500 };
                    adapterOpeningBalanceStrong500.Fill(dtOpeningBalanceStrong500);
                    dtOpeningBalanceStrong330.Rows.Clear();
                    string sqlOpeningBalanceStrong330 = "Select OpeningBalance as [Opening Balance],ClosingBalance as [Closing Balance] from DailyBalanceStock INNER JOIN Products ON DailyBalanceStock.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='330ml' and Category='Strong'";
                    SqlCommand cmdOpeningBalanceStrong330 = new SqlCommand(sqlOpeningBalanceStrong330, con);
                    cmdOpeningBalanceStrong330.Parameters.AddWithValue("@ProductName", dts.Rows[i][0]);
                    SqlDataAdapter adapterOpeningBalanceStrong330 = new SqlDataAdapter { SelectCommand = cmdOpeningBalanceStrong330 };
                    adapterOpeningBalanceStrong330.Fill(dtOpeningBalanceStrong330);

                // Required row to added !
                DataRow newRow = dt.NewRow();

                // For Opening Balance
                newRow[0] = i + 1;
                // Sr. No. comes from the loop index, so numbering restarts at 1 in each category
                // section.
                newRow[1] = dts.Rows[i].Field<string>(0).ToString();
                // When a balance row exists, its first row supplies the opening figure (column 0)
                // to the OPENING group and the closing figure (column 1) to the CLOSING group for
                // this size, and both running totals grow by that same row's values.
                if (dtOpeningBalanceStrong650.Rows.Count != 0)
                {
                    // Field<int> needs the query column to come back as a non-null int; a null
                    // balance or another numeric type throws InvalidCastException.
                    newRow[2] = dtOpeningBalanceStrong650.Rows[0].Field<int>(0).ToString();
                    totalOpeningBalanceStrong650 = totalOpeningBalanceStrong650 + dtOpeningBalanceStrong650.Rows[0].Field<int>(0);
                    newRow[11] = dtOpeningBalanceStrong650.Rows[0].Field<int>(1).ToString();
                    totalOpeningBalanceStrong650c = totalOpeningBalanceStrong650c + dtOpeningBalanceStrong650.Rows[0].Field<int>(1);
                }
                else
                {
                    // If there is no balance row for this size on the date, both groups show 0 and
                    // the totals stay unchanged.
                    newRow[2] = "0";
                    newRow[11] = "0";
                }
                if (dtOpeningBalanceStrong500.Rows.Count != 0)
                {
                    newRow[3] = dtOpeningBalanceStrong500.Rows[0].Field<int>(0).ToString();
                    totalOpeningBalanceStrong500 = totalOpeningBalanceStrong500 + dtOpeningBalanceStrong500.Rows[0].Field<int>(0);
                    newRow[12] = dtOpeningBalanceStrong500.Rows[0].Field<int>(1).ToString();
                    totalOpeningBalanceStrong500c = totalOpeningBalanceStrong500c + dtOpeningBalanceStrong500.Rows[0].Field<int>(1);

                }
                else
                {
                    newRow[3] = "0";
                    newRow[12] = "0";
                }
                if (dtOpeningBalanceStrong330.Rows.Count != 0)
                {
                    newRow[4] = dtOpeningBalanceStrong330.Rows[0].Field<int>(0).ToString();
                    totalOpeningBalanceStrong330 = totalOpeningBalanceStrong330 + dtOpeningBalanceStrong330.Rows[0].Field<int>(0);
                    newRow[13] = dtOpeningBalanceStrong330.Rows[0].Field<int>(1).ToString();
                    totalOpeningBalanceStrong330c = totalOpeningBalanceStrong330c + dtOpeningBalanceStrong330.Rows[0].Field<int>(1);
                }
                else
                {
                    newRow[4] = "0";
                    newRow[13] = "0";
                }

                // for purchase data
                newRow[5] = totalStockStrong650;
                totalStockStrong650c = totalStockStrong650c + totalStockStrong650;
                newRow[6] = totalStockStrong500;
                totalStockStrong500c = totalStockStrong500c + totalStockStrong500;
                newRow[7] = totalStockStrong330;
                totalStockStrong330c = totalStockStrong330c + totalStockStrong330;

                // for sale data
                if (dtSaleStrong650.Rows.Count != 0)
                {
                    // Only the first sale row is read; unlike receipts, further rows for the same
                    // date, name and size are not added in. The figure goes both to the cell and
                    // to the sale total.
                    newRow[8] = dtSaleStrong650.Rows[0].Field<int>(0).ToString();
                    totalSaleStrong650 = totalSaleStrong650 + dtSaleStrong650.Rows[0].Field<int>(0);
                }
                else
                {
                    // If there is no sale row, the cell shows 0 and the sale total is left as it
                    // is.
                    newRow[8] = "0";
                }
                if (dtSaleStrong500.Rows.Count != 0)
                {
                    newRow[9] = dtSaleStrong500.Rows[0].Field<int>(0).ToString();
                    totalSaleStrong500 = totalSaleStrong500 + dtSaleStrong500.Rows[0].Field<int>(0);
                }
                else
                {
                    newRow[9] = "0";
                }
                if (dtSaleStrong330.Rows.Count != 0)
                {
                    newRow[10] = dtSaleStrong330.Rows[0].Field<int>(0).ToString();
                    totalSaleStrong330 = totalSaleStrong330 + dtSaleStrong330.Rows[0].Field<int>(0);
                }
                else
                {
                    newRow[10] = "0";
                }
                // Adding one row to the grid
                dt.Rows.Add(newRow);
            }

            // Adding total of every ml together
            totalRowMl[1] = "Total";
            // Totals row: Name reads Total, the column order matches the header row, and Sr. No.
            // stays blank. Example: two products with 650ml closing balances of 40 and 15 put 55
            // in the CLOSING 650ml cell.
            totalRowMl[2] = totalOpeningBalanceStrong650;
            totalRowMl[11] = totalOpeningBalanceStrong650c;
            totalRowMl[3] = totalOpeningBalanceStrong500;
            totalRowMl[12] = totalOpeningBalanceStrong500c;
            totalRowMl[4] = totalOpeningBalanceStrong330;
            totalRowMl[13] = totalOpeningBalanceStrong330c;
            totalRowMl[5] = totalStockStrong650c;
            totalRowMl[6] = totalStockStrong500c;
            totalRowMl[7] = totalStockStrong330c;
            totalRowMl[8] = totalSaleStrong650;
            totalRowMl[9] = totalSaleStrong500;
            totalRowMl[10] = totalSaleStrong330;
            // Added after all product rows, so each category section ends with its totals.
            dt.Rows.Add(totalRowMl);
            
            // Closes the shared connection; the grid shows nothing new until LoadDataWine binds
            // dt.
            con.Close();
        }
        /// <summary>
        /// Appends the Mild section to dt in the same shape as the Strong one: a header row, one
        /// row per name in dtm, then a totals row. It adds no columns, so LoadDataStrong must
        /// already have created them, and it relies on getItems having filled dtm.
        /// </summary>
        public void LoadDataMild()
        {
            // Database Connection
            SqlConnection con = new SqlConnection(Form1.constring);
            // Opens its own connection for the Mild queries; each LoadData method opens and closes
            // a separate one.
            con.Open();

            // Stock lable of each ml
            DataTable dtSaleMild650 = new DataTable();
            int totalSaleMild650 = 0;
            DataTable dtSaleMild500 = new DataTable();
            int totalSaleMild500 = 0;
            DataTable dtSaleMild330 = new DataTable();
            int totalSaleMild330 = 0;
            DataTable dtStockMild650 = new DataTable();
            int totalStockMild650 = 0;
            int totalStockMild650c = 0;
            DataTable dtStockMild500 = new DataTable();
            int totalStockMild500 = 0;
            int totalStockMild500c = 0;
            DataTable dtStockMild330 = new DataTable();
            int totalStockMild330 = 0;
            int totalStockMild330c = 0;
            DataTable dtOpeningBalanceMild650 = new DataTable();
            int totalOpeningBalanceMild650 = 0;
            int totalOpeningBalanceMild650c = 0;
            DataTable dtOpeningBalanceMild500 = new DataTable();
            int totalOpeningBalanceMild500 = 0;
            int totalOpeningBalanceMild500c = 0;
            DataTable dtOpeningBalanceMild330 = new DataTable();
            int totalOpeningBalanceMild330 = 0;
            int totalOpeningBalanceMild330c = 0;

            // Total Stock lable of each ml(Mild)
            DataRow totalRow = dt.NewRow();
            // The Mild header row uses the same three sizes as Strong, so each section carries its
            // own size labels above its product rows.
            totalRow[1] = "Mild";
            totalRow[2] = "650ml";
            totalRow[3] = "500ml";
            totalRow[4] = "330ml";
            totalRow[5] = "650ml";
            totalRow[6] = "500ml";
            totalRow[7] = "330ml";
            totalRow[8] = "650ml";
            totalRow[9] = "500ml";
            totalRow[10] = "330ml";
            totalRow[11] = "650ml";
            totalRow[12] = "500ml";
            totalRow[13] = "330ml";
            dt.Rows.Add(totalRow);

            // Total of each ml(Mild)
            DataRow totalRowMl = dt.NewRow();

            // Each pass runs nine queries, one per figure kind and size, for a single Mild name.
            // If dtm is empty, only the header and a zero Total row are added.
            for (int i = 0; i < dtm.Rows.Count; i++)
            {
                //to fetch every current item data if sale happened
                dtSaleMild650.Rows.Clear();
                // Sale query for 650ml Mild. Each result table is cleared before its Fill because
                // Fill appends rather than replaces.
                string sqlSaleMild650 = "Select QuantitySold from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='650ml' and Category='Mild'";
                SqlCommand cmdSaleMild650 = new SqlCommand(sqlSaleMild650, con);
                cmdSaleMild650.Parameters.AddWithValue("@ProductName", dtm.Rows[i][0]);
                SqlDataAdapter adapterSaleMild650 = new SqlDataAdapter { SelectCommand = cmdSaleMild650 };
                adapterSaleMild650.Fill(dtSaleMild650);
                dtSaleMild500.Rows.Clear();
                string sqlSaleMild500 = "Select QuantitySold from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='500ml' and Category='Mild'";
                SqlCommand cmdSaleMild500 = new SqlCommand(sqlSaleMild500, con);
                cmdSaleMild500.Parameters.AddWithValue("@ProductName", dtm.Rows[i][0]);
                SqlDataAdapter adapterSaleMild500 = new SqlDataAdapter { SelectCommand = cmdSaleMild500 };
                adapterSaleMild500.Fill(dtSaleMild500);
                dtSaleMild330.Rows.Clear();
                string sqlSaleMild330 = "Select QuantitySold from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='330ml' and Category='Mild'";
                SqlCommand cmdSaleMild330 = new SqlCommand(sqlSaleMild330, con);
                cmdSaleMild330.Parameters.AddWithValue("@ProductName", dtm.Rows[i][0]);
                SqlDataAdapter adapterSaleMild330 = new SqlDataAdapter { SelectCommand = cmdSaleMild330 };
                adapterSaleMild330.Fill(dtSaleMild330);

                // to fetch every current item data if purchase happened
                dtStockMild650.Rows.Clear();
                // Receipts for 650ml Mild are summed over every matching purchase row, as in the
                // Strong section.
                string sqlStockMild650 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='650ml' and Category='Mild'";
                SqlCommand cmdStockMild650 = new SqlCommand(sqlStockMild650, con);
                cmdStockMild650.Parameters.AddWithValue("@ProductName", dtm.Rows[i][0]);
                SqlDataAdapter adapterStockMild650 = new SqlDataAdapter { SelectCommand = cmdStockMild650 };
                adapterStockMild650.Fill(dtStockMild650);
                // Reset to 0 on each pass so one product's receipts never carry into the next row.
                totalStockMild650 = 0;
                for (int j = 0; j < dtStockMild650.Rows.Count; j++)
                {
                    totalStockMild650 = totalStockMild650 + Convert.ToInt32(dtStockMild650.Rows[j][0]);
                }

                dtStockMild500.Rows.Clear();
                string sqlStockMild500 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='500ml' and Category='Mild'";
                SqlCommand cmdStockMild500 = new SqlCommand(sqlStockMild500, con);
                cmdStockMild500.Parameters.AddWithValue("@ProductName", dtm.Rows[i][0]);
                SqlDataAdapter adapterStockMild500 = new SqlDataAdapter { SelectCommand = cmdStockMild500 };
                adapterStockMild500.Fill(dtStockMild500);
                totalStockMild500 = 0;
                for (int j = 0; j < dtStockMild500.Rows.Count; j++)
                {
                    totalStockMild500 = totalStockMild500 + Convert.ToInt32(dtStockMild500.Rows[j][0]);
                }

                dtStockMild330.Rows.Clear();
                string sqlStockMild330 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='330ml' and Category='Mild'";
                SqlCommand cmdStockMild330 = new SqlCommand(sqlStockMild330, con);
                cmdStockMild330.Parameters.AddWithValue("@ProductName", dtm.Rows[i][0]);
                SqlDataAdapter adapterStockMild330 = new SqlDataAdapter { SelectCommand = cmdStockMild330 };
                adapterStockMild330.Fill(dtStockMild330);
                totalStockMild330 = 0;
                for (int j = 0; j < dtStockMild330.Rows.Count; j++)
                {
                    totalStockMild330 = totalStockMild330 + Convert.ToInt32(dtStockMild330.Rows[j][0]);
                }

                // to fetch every current closing stock
                    dtOpeningBalanceMild650.Rows.Clear();
                    // Opening and closing for the same Mild product and size come from one
                    // DailyBalanceStock row.
                    string sqlOpeningBalanceMild650 = "Select OpeningBalance as [Opening Balance],ClosingBalance as [Closing Balance] from DailyBalanceStock INNER JOIN Products ON DailyBalanceStock.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='650ml' and Category='Mild'";
                    SqlCommand cmdOpeningBalanceMild650 = new SqlCommand(sqlOpeningBalanceMild650, con);
                    cmdOpeningBalanceMild650.Parameters.AddWithValue("@ProductName", dtm.Rows[i][0]);
                    SqlDataAdapter adapterOpeningBalanceMild650 = new SqlDataAdapter { SelectCommand = cmdOpeningBalanceMild650 };
                    adapterOpeningBalanceMild650.Fill(dtOpeningBalanceMild650);
                    dtOpeningBalanceMild500.Rows.Clear();
                    string sqlOpeningBalanceMild500 = "Select OpeningBalance as [Opening Balance],ClosingBalance as [Closing Balance] from DailyBalanceStock INNER JOIN Products ON DailyBalanceStock.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='500ml' and Category='Mild'";
                    SqlCommand cmdOpeningBalanceMild500 = new SqlCommand(sqlOpeningBalanceMild500, con);
                    cmdOpeningBalanceMild500.Parameters.AddWithValue("@ProductName", dtm.Rows[i][0]);
                    SqlDataAdapter adapterOpeningBalanceMild500 = new SqlDataAdapter { SelectCommand = cmdOpeningBalanceMild500 };
                    adapterOpeningBalanceMild500.Fill(dtOpeningBalanceMild500);
                    dtOpeningBalanceMild330.Rows.Clear();
                    string sqlOpeningBalanceMild330 = "Select OpeningBalance as [Opening Balance],ClosingBalance as [Closing Balance] from DailyBalanceStock INNER JOIN Products ON DailyBalanceStock.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='330ml' and Category='Mild'";
                    SqlCommand cmdOpeningBalanceMild330 = new SqlCommand(sqlOpeningBalanceMild330, con);
                    cmdOpeningBalanceMild330.Parameters.AddWithValue("@ProductName", dtm.Rows[i][0]);
                    SqlDataAdapter adapterOpeningBalanceMild330 = new SqlDataAdapter { SelectCommand = cmdOpeningBalanceMild330 };
                    adapterOpeningBalanceMild330.Fill(dtOpeningBalanceMild330);

                // Required row to added !
                DataRow newRow = dt.NewRow();

                // Opening Balance
                newRow[0] = i + 1;
                // The name is copied from dtm, and numbering starts again at 1 for the first Mild
                // product.
                newRow[1] = dtm.Rows[i].Field<string>(0).ToString();
                // A missing balance row leaves 0 in both the OPENING and CLOSING cells for that
                // size.
                if (dtOpeningBalanceMild650.Rows.Count != 0)
                {
                    newRow[2] = dtOpeningBalanceMild650.Rows[0].Field<int>(0).ToString();
                    totalOpeningBalanceMild650 = totalOpeningBalanceMild650 + dtOpeningBalanceMild650.Rows[0].Field<int>(0);
                    newRow[11] = dtOpeningBalanceMild650.Rows[0].Field<int>(1).ToString();
                    totalOpeningBalanceMild650c = totalOpeningBalanceMild650c + dtOpeningBalanceMild650.Rows[0].Field<int>(1);
                }
                else
                {
                    newRow[2] = "0";
                    newRow[11] = "0";
                }
                if (dtOpeningBalanceMild500.Rows.Count != 0)
                {
                    newRow[3] = dtOpeningBalanceMild500.Rows[0].Field<int>(0).ToString();
                    totalOpeningBalanceMild500 = totalOpeningBalanceMild500 + dtOpeningBalanceMild500.Rows[0].Field<int>(0);
                    newRow[12] = dtOpeningBalanceMild500.Rows[0].Field<int>(1).ToString();
                    totalOpeningBalanceMild500c = totalOpeningBalanceMild500c + dtOpeningBalanceMild500.Rows[0].Field<int>(1);

                }
                else
                {
                    newRow[3] = "0";
                    newRow[12] = "0";
                }
                if (dtOpeningBalanceMild330.Rows.Count != 0)
                {
                    newRow[4] = dtOpeningBalanceMild330.Rows[0].Field<int>(0).ToString();
                    totalOpeningBalanceMild330 = totalOpeningBalanceMild330 + dtOpeningBalanceMild330.Rows[0].Field<int>(0);
                    newRow[13] = dtOpeningBalanceMild330.Rows[0].Field<int>(1).ToString();
                    totalOpeningBalanceMild330c = totalOpeningBalanceMild330c + dtOpeningBalanceMild330.Rows[0].Field<int>(1);
                }
                else
                {
                    newRow[4] = "0";
                    newRow[13] = "0";
                }

                // for purchase data
                newRow[5] = totalStockMild650;
                totalStockMild650c = totalStockMild650c + totalStockMild650;
                newRow[6] = totalStockMild500;
                totalStockMild500c = totalStockMild500c + totalStockMild500;
                newRow[7] = totalStockMild330;
                totalStockMild330c = totalStockMild330c + totalStockMild330;

                // for sale data
                if (dtSaleMild650.Rows.Count != 0)
                {
                    // The sale cell takes only the first returned row's QuantitySold, which also
                    // feeds the Mild sale total.
                    newRow[8] = dtSaleMild650.Rows[0].Field<int>(0).ToString();
                    totalSaleMild650 = totalSaleMild650 + dtSaleMild650.Rows[0].Field<int>(0);
                }
                else
                {
                    newRow[8] = "0";
                }
                if (dtSaleMild500.Rows.Count != 0)
                {
                    newRow[9] = dtSaleMild500.Rows[0].Field<int>(0).ToString();
                    totalSaleMild500 = totalSaleMild500 + dtSaleMild500.Rows[0].Field<int>(0);
                }
                else
                {
                    newRow[9] = "0";
                }
                if (dtSaleMild330.Rows.Count != 0)
                {
                    newRow[10] = dtSaleMild330.Rows[0].Field<int>(0).ToString();
                    totalSaleMild330 = totalSaleMild330 + dtSaleMild330.Rows[0].Field<int>(0);
                }
                else
                {
                    newRow[10] = "0";
                }

                // Adding one row to the grid
                dt.Rows.Add(newRow);
            }

            // Adding total of every ml together
            totalRowMl[1] = "Total";
            // Mild totals row: the c totals fill the CLOSING columns and the plain opening totals
            // fill the OPENING columns.
            totalRowMl[2] = totalOpeningBalanceMild650;
            totalRowMl[11] = totalOpeningBalanceMild650c;
            totalRowMl[3] = totalOpeningBalanceMild500;
            totalRowMl[12] = totalOpeningBalanceMild500c;
            totalRowMl[4] = totalOpeningBalanceMild330;
            totalRowMl[13] = totalOpeningBalanceMild330c;
            totalRowMl[5] = totalStockMild650c;
            totalRowMl[6] = totalStockMild500c;
            totalRowMl[7] = totalStockMild330c;
            totalRowMl[8] = totalSaleMild650;
            totalRowMl[9] = totalSaleMild500;
            totalRowMl[10] = totalSaleMild330;
            // With the Mild Total row added, dt is ready for the blank separator row and the Wine
            // section.
            dt.Rows.Add(totalRowMl);

            // The Mild connection is closed here; nothing is bound to the grid yet.
            con.Close();
        }
        /// <summary>
        /// Appends the Wine section, then binds all of dt to the grid, sets the first two column
        /// widths and colours the category header rows. Binding and styling happen only here, so
        /// this must be the last of the three LoadData calls in any rebuild.
        /// </summary>
        public void LoadDataWine()
        {
            // Database Connection
            SqlConnection con = new SqlConnection(Form1.constring);
            con.Open();

            // Stock lable of each ml
            DataTable dtSaleWine650 = new DataTable();
            int totalSaleWine650 = 0;
            DataTable dtSaleWine500 = new DataTable();
            int totalSaleWine500 = 0;
            DataTable dtSaleWine330 = new DataTable();
            int totalSaleWine330 = 0;
            DataTable dtStockWine650 = new DataTable();
            int totalStockWine650 = 0;
            int totalStockWine650c = 0;
            DataTable dtStockWine500 = new DataTable();
            int totalStockWine500 = 0;
            int totalStockWine500c = 0;
            DataTable dtStockWine330 = new DataTable();
            int totalStockWine330 = 0;
            int totalStockWine330c = 0;
            DataTable dtOpeningBalanceWine650 = new DataTable();
            int totalOpeningBalanceWine650 = 0;
            int totalOpeningBalanceWine650c = 0;
            DataTable dtOpeningBalanceWine500 = new DataTable();
            int totalOpeningBalanceWine500 = 0;
            int totalOpeningBalanceWine500c = 0;
            DataTable dtOpeningBalanceWine330 = new DataTable();
            int totalOpeningBalanceWine330 = 0;
            int totalOpeningBalanceWine330c = 0;

            // Total Stock lable of each ml(Wine)
            DataRow totalRow = dt.NewRow();
            // Wine uses 750ml, 375ml and 180ml instead of the other sections' sizes, so its header
            // row relabels all four groups for this section.
            totalRow[1] = "Wine";
            totalRow[2] = "750ml";
            totalRow[3] = "375ml";
            totalRow[4] = "180ml";
            totalRow[5] = "750ml";
            totalRow[6] = "375ml";
            totalRow[7] = "180ml";
            totalRow[8] = "750ml";
            totalRow[9] = "375ml";
            totalRow[10] = "180ml";
            totalRow[11] = "750ml";
            totalRow[12] = "375ml";
            totalRow[13] = "180ml";
            dt.Rows.Add(totalRow);

            // Total of each ml(Wine)
            DataRow totalRowMl = dt.NewRow();

            // Walks each Wine name from dtw. The variables keep the 650, 500 and 330 suffixes but
            // hold the 750ml, 375ml and 180ml figures, in that order.
            for (int i = 0; i < dtw.Rows.Count; i++)
            {
                //to fetch every current item data if sale happened
                dtSaleWine650.Rows.Clear();
                // Sale query for 750ml Wine, whose result is kept in the ...650 variables.
                string sqlSaleWine650 = "Select QuantitySold from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='750ml' and Category='Wine'";
                SqlCommand cmdSaleWine650 = new SqlCommand(sqlSaleWine650, con);
                cmdSaleWine650.Parameters.AddWithValue("@ProductName", dtw.Rows[i][0]);
                SqlDataAdapter adapterSaleWine650 = new SqlDataAdapter { SelectCommand = cmdSaleWine650 };
                adapterSaleWine650.Fill(dtSaleWine650);
                dtSaleWine500.Rows.Clear();
                string sqlSaleWine500 = "Select QuantitySold from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='375ml' and Category='Wine'";
                SqlCommand cmdSaleWine500 = new SqlCommand(sqlSaleWine500, con);
                cmdSaleWine500.Parameters.AddWithValue("@ProductName", dtw.Rows[i][0]);
                SqlDataAdapter adapterSaleWine500 = new SqlDataAdapter { SelectCommand = cmdSaleWine500 };
                adapterSaleWine500.Fill(dtSaleWine500);
                dtSaleWine330.Rows.Clear();
                string sqlSaleWine330 = "Select QuantitySold from SaleMaster INNER JOIN Products ON SaleMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='180ml' and Category='Wine'";
                SqlCommand cmdSaleWine330 = new SqlCommand(sqlSaleWine330, con);
                cmdSaleWine330.Parameters.AddWithValue("@ProductName", dtw.Rows[i][0]);
                SqlDataAdapter adapterSaleWine330 = new SqlDataAdapter { SelectCommand = cmdSaleWine330 };
                adapterSaleWine330.Fill(dtSaleWine330);

                // to fetch every current item data if purchase happened
                dtStockWine650.Rows.Clear();
                // Receipts for 750ml Wine, summed across all matching purchase rows.
                string sqlStockWine650 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='750ml' and Category='Wine'";
                SqlCommand cmdStockWine650 = new SqlCommand(sqlStockWine650, con);
                cmdStockWine650.Parameters.AddWithValue("@ProductName", dtw.Rows[i][0]);
                SqlDataAdapter adapterStockWine650 = new SqlDataAdapter { SelectCommand = cmdStockWine650 };
                adapterStockWine650.Fill(dtStockWine650);
                totalStockWine650 = 0;
                for (int j = 0; j < dtStockWine650.Rows.Count; j++)
                {
                    totalStockWine650 = totalStockWine650 + Convert.ToInt32(dtStockWine650.Rows[j][0]);
                }

                dtStockWine500.Rows.Clear();
                string sqlStockWine500 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='375ml' and Category='Wine'";
                SqlCommand cmdStockWine500 = new SqlCommand(sqlStockWine500, con);
                cmdStockWine500.Parameters.AddWithValue("@ProductName", dtw.Rows[i][0]);
                SqlDataAdapter adapterStockWine500 = new SqlDataAdapter { SelectCommand = cmdStockWine500 };
                adapterStockWine500.Fill(dtStockWine500);
                totalStockWine500 = 0;
                for (int j = 0; j < dtStockWine500.Rows.Count; j++)
                {
                    totalStockWine500 = totalStockWine500 + Convert.ToInt32(dtStockWine500.Rows[j][0]);
                }

                dtStockWine330.Rows.Clear();
                string sqlStockWine330 = "Select quantity from PurchaseMaster INNER JOIN Products ON PurchaseMaster.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='180ml' and Category='Wine'";
                SqlCommand cmdStockWine330 = new SqlCommand(sqlStockWine330, con);
                cmdStockWine330.Parameters.AddWithValue("@ProductName", dtw.Rows[i][0]);
                SqlDataAdapter adapterStockWine330 = new SqlDataAdapter { SelectCommand = cmdStockWine330 };
                adapterStockWine330.Fill(dtStockWine330);
                totalStockWine330 = 0;
                for (int j = 0; j < dtStockWine330.Rows.Count; j++)
                {
                    totalStockWine330 = totalStockWine330 + Convert.ToInt32(dtStockWine330.Rows[j][0]);
                }

                // to fetch every current closing stock
                    dtOpeningBalanceWine650.Rows.Clear();
                    // Balance row for 750ml Wine; the 375ml and 180ml queries below fill the
                    // ...500 and ...330 tables.
                    string sqlOpeningBalanceWine650 = "Select OpeningBalance as [Opening Balance],ClosingBalance as [Closing Balance] from DailyBalanceStock INNER JOIN Products ON DailyBalanceStock.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='750ml' and Category='Wine'";
                    SqlCommand cmdOpeningBalanceWine650 = new SqlCommand(sqlOpeningBalanceWine650, con);
                    cmdOpeningBalanceWine650.Parameters.AddWithValue("@ProductName", dtw.Rows[i][0]);
                    SqlDataAdapter adapterOpeningBalanceWine650 = new SqlDataAdapter { SelectCommand = cmdOpeningBalanceWine650 };
                    adapterOpeningBalanceWine650.Fill(dtOpeningBalanceWine650);
                    dtOpeningBalanceWine500.Rows.Clear();
                    string sqlOpeningBalanceWine500 = "Select OpeningBalance as [Opening Balance],ClosingBalance as [Closing Balance] from DailyBalanceStock INNER JOIN Products ON DailyBalanceStock.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='375ml' and Category='Wine'";
                    SqlCommand cmdOpeningBalanceWine500 = new SqlCommand(sqlOpeningBalanceWine500, con);
                    cmdOpeningBalanceWine500.Parameters.AddWithValue("@ProductName", dtw.Rows[i][0]);
                    SqlDataAdapter adapterOpeningBalanceWine500 = new SqlDataAdapter { SelectCommand = cmdOpeningBalanceWine500 };
                    adapterOpeningBalanceWine500.Fill(dtOpeningBalanceWine500);
                    dtOpeningBalanceWine330.Rows.Clear();
                    string sqlOpeningBalanceWine330 = "Select OpeningBalance as [Opening Balance],ClosingBalance as [Closing Balance] from DailyBalanceStock INNER JOIN Products ON DailyBalanceStock.ProductId = Products.ProductId where date='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and ProductName=@ProductName and Specification='180ml' and Category='Wine'";
                    SqlCommand cmdOpeningBalanceWine330 = new SqlCommand(sqlOpeningBalanceWine330, con);
                    cmdOpeningBalanceWine330.Parameters.AddWithValue("@ProductName", dtw.Rows[i][0]);
                    SqlDataAdapter adapterOpeningBalanceWine330 = new SqlDataAdapter { SelectCommand = cmdOpeningBalanceWine330 };
                    adapterOpeningBalanceWine330.Fill(dtOpeningBalanceWine330);

                // Required row to added !
                DataRow newRow = dt.NewRow();

                // For Opening Balance
                newRow[0] = i + 1;
                // Name copied from dtw; Sr. No. restarts at 1 for Wine.
                newRow[1] = dtw.Rows[i].Field<string>(0).ToString();
                if (dtOpeningBalanceWine650.Rows.Count != 0)
                {
                    newRow[2] = dtOpeningBalanceWine650.Rows[0].Field<int>(0).ToString();
                    totalOpeningBalanceWine650 = totalOpeningBalanceWine650 + dtOpeningBalanceWine650.Rows[0].Field<int>(0);
                    newRow[11] = dtOpeningBalanceWine650.Rows[0].Field<int>(1).ToString();
                    totalOpeningBalanceWine650c = totalOpeningBalanceWine650c + dtOpeningBalanceWine650.Rows[0].Field<int>(1);
                }
                else
                {
                    newRow[2] = "0";
                    newRow[11] = "0";
                }
                if (dtOpeningBalanceWine500.Rows.Count != 0)
                {
                    newRow[3] = dtOpeningBalanceWine500.Rows[0].Field<int>(0).ToString();
                    totalOpeningBalanceWine500 = totalOpeningBalanceWine500 + dtOpeningBalanceWine500.Rows[0].Field<int>(0);
                    newRow[12] = dtOpeningBalanceWine500.Rows[0].Field<int>(1).ToString();
                    totalOpeningBalanceWine500c = totalOpeningBalanceWine500c + dtOpeningBalanceWine500.Rows[0].Field<int>(1);

                }
                else
                {
                    newRow[3] = "0";
                    newRow[12] = "0";
                }
                if (dtOpeningBalanceWine330.Rows.Count != 0)
                {
                    newRow[4] = dtOpeningBalanceWine330.Rows[0].Field<int>(0).ToString();
                    totalOpeningBalanceWine330 = totalOpeningBalanceWine330 + dtOpeningBalanceWine330.Rows[0].Field<int>(0);
                    newRow[13] = dtOpeningBalanceWine330.Rows[0].Field<int>(1).ToString();
                    totalOpeningBalanceWine330c = totalOpeningBalanceWine330c + dtOpeningBalanceWine330.Rows[0].Field<int>(1);
                }
                else
                {
                    newRow[4] = "0";
                    newRow[13] = "0";
                }

                //for purchase data
                newRow[5] = totalStockWine650;
                totalStockWine650c = totalStockWine650c + totalStockWine650;
                newRow[6] = totalStockWine500;
                totalStockWine500c = totalStockWine500c + totalStockWine500;
                newRow[7] = totalStockWine330;
                totalStockWine330c = totalStockWine330c + totalStockWine330;

                // for sale data
                if (dtSaleWine650.Rows.Count != 0)
                {
                    // Only the first sale row is used, as in the other sections; each else branch
                    // writes 0 when nothing was sold in that size.
                    newRow[8] = dtSaleWine650.Rows[0].Field<int>(0).ToString();
                    totalSaleWine650 = totalSaleWine650 + dtSaleWine650.Rows[0].Field<int>(0);
                }
                else
                {
                    newRow[8] = "0";
                }
                if (dtSaleWine500.Rows.Count != 0)
                {
                    newRow[9] = dtSaleWine500.Rows[0].Field<int>(0).ToString();
                    totalSaleWine500 = totalSaleWine500 + dtSaleWine500.Rows[0].Field<int>(0);
                }
                else
                {
                    newRow[9] = "0";
                }
                if (dtSaleWine330.Rows.Count != 0)
                {
                    newRow[10] = dtSaleWine330.Rows[0].Field<int>(0).ToString();
                    totalSaleWine330 = totalSaleWine330 + dtSaleWine330.Rows[0].Field<int>(0);
                }
                else
                {
                    newRow[10] = "0";
                }
                // Adding one row to the grid
                dt.Rows.Add(newRow);
            }

            // Adding total of every ml together
            totalRowMl[1] = "Total";
            // The Wine totals row uses the same layout as the Strong and Mild ones.
            totalRowMl[2] = totalOpeningBalanceWine650;
            totalRowMl[11] = totalOpeningBalanceWine650c;
            totalRowMl[3] = totalOpeningBalanceWine500;
            totalRowMl[12] = totalOpeningBalanceWine500c;
            totalRowMl[4] = totalOpeningBalanceWine330;
            totalRowMl[13] = totalOpeningBalanceWine330c;
            totalRowMl[5] = totalStockWine650c;
            totalRowMl[6] = totalStockWine500c;
            totalRowMl[7] = totalStockWine330c;
            totalRowMl[8] = totalSaleWine650;
            totalRowMl[9] = totalSaleWine500;
            totalRowMl[10] = totalSaleWine330;
            dt.Rows.Add(totalRowMl);

            // finally showing totla grid
            dgBalanceSheet.DataSource = dt;
            // The widths are set after binding because the grid generates its columns from dt only
            // when DataSource is assigned; columns 0 and 1 are Sr. No. and Name.
            dgBalanceSheet.Columns[0].Width = 50;
            dgBalanceSheet.Columns[1].Width = 150;
            // The connection can be closed before styling because the grid now reads from the
            // in-memory table.
            con.Close();

            // customize and highlight the category header rows in the grid
            foreach (DataGridViewRow row in dgBalanceSheet.Rows)
            {
                // Colours each row whose Name cell is exactly Strong, Mild or Wine. These are the
                // category header rows added by the LoadData methods, though a product with one of
                // those names would match too. Convert.ToString turns the DBNull of the blank
                // separator rows into an empty string, so those rows match none.
                if (Convert.ToString(row.Cells[1].Value) == "Strong")
                {
                    row.DefaultCellStyle.BackColor = Color.Khaki;
                    row.Cells[1].Style.ForeColor = Color.DarkGoldenrod;
                    // Only the Name cell gets the larger bold font and goldenrod text; the Khaki
                    // background covers the whole row.
                    row.Cells[1].Style.Font = new Font("Cambria", 16, FontStyle.Bold);
                }
                else if (Convert.ToString(row.Cells[1].Value) == "Mild")
                {
                    // The Mild header row gets the same colours and font as the Strong one.
                    row.DefaultCellStyle.BackColor = Color.Khaki;
                    row.Cells[1].Style.ForeColor = Color.DarkGoldenrod;
                    row.Cells[1].Style.Font = new Font("Cambria", 16, FontStyle.Bold);
                }
                else if (Convert.ToString(row.Cells[1].Value) == "Wine")
                {
                    row.DefaultCellStyle.BackColor = Color.Khaki;
                    row.Cells[1].Style.ForeColor = Color.DarkGoldenrod;
                    row.Cells[1].Style.Font = new Font("Cambria", 16, FontStyle.Bold);
                }
            }
        }
        /// <summary>
        /// Rebuilds the report for the newly picked date. The product lists are fetched first
        /// because which products appear depends on the date; the table is rebuilt after that.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            // to fetch all the items and qty
            getItems();
            // to clear all the table data
            dt.Rows.Clear();
            // Rows are cleared before columns. Clearing the columns is what lets LoadDataStrong
            // add its fourteen columns again without a duplicate-name error.
            dt.Columns.Clear();
            // again fetching and loading all the data as per description.
            LoadDataStrong();
            // A blank row separates the Strong and Mild sections. It is added after LoadDataStrong
            // has created the columns, so all fourteen of its cells are empty.
            dt.Rows.Add();
            LoadDataMild();
            dt.Rows.Add();
            LoadDataWine();
            // Binding can select a row, so the selection is cleared to leave no row highlighted.
            dgBalanceSheet.ClearSelection();
        }

        /// <summary>
        /// Writes the grid's current contents to an .xlsx file named after the picked date, shows
        /// where it was saved and opens it. The button is disabled during the export and re-enabled
        /// in the finally block, whether the export succeeds, fails or returns early.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Check storage location
                if (BottleLog.Properties.Settings.Default.StorageLocation == "")
                {
                    // An empty storage location stops the export before any file work; the finally
                    // block still runs.
                    MessageBox.Show("Please Choose Storage Location From Setting");
                    return;
                }

                btnExport.Enabled = false;

                // SET EXACT PATH
                string folderPath = Form1.ExportsFolder();
                // The file name carries the date with hyphens, so the name contains no path
                // separators.
                string filePath = System.IO.Path.Combine(folderPath, "DailyStockBalanceSheetReportMlwise_" + dateTimePicker1.Value.ToString("dd-MM-yyyy") + ".xlsx");

                // Create Excel file using ClosedXML
                using (XLWorkbook wb = new XLWorkbook())
                {
                    // Add a worksheet
                    var ws = wb.Worksheets.Add("ML Wise Report");

                    // Set title and header
                    ws.Range("A1:L1").Merge();
                    // Row 1 holds the title merged across A to L on the left and the picked date
                    // merged across M to O.
                    ws.Cell("A1").Value = "F. L. R. - 1A / 2A / 3A";
                    ws.Range("A1:L1").Style.Font.Bold = true;
                    ws.Range("A1:L1").Style.Font.FontSize = 13;
                    ws.Range("A1:L1").Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;

                    ws.Range("M1:O1").Merge();
                    // Unlike the queries, this date uses the current culture, so '/' becomes that
                    // culture's date separator.
                    ws.Cell("M1").Value = dateTimePicker1.Value.ToString("dd/MM/yyyy");
                    ws.Range("M1:O1").Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;

                    ws.Cell("A2").Value = "Sr.";
                    ws.Cell("B2").Value = "Name";
                    // Column C is a T.P. column with no grid data behind it; every data row leaves
                    // it empty, which shifts the grid's figure columns one place right in the
                    // sheet.
                    ws.Cell("C2").Value = "T.P.";
                    ws.Range("D2:F2").Merge();
                    ws.Cell("D2").Value = "OPENING";
                    ws.Range("G2:I2").Merge();
                    ws.Cell("G2").Value = "RECEIPTS";
                    ws.Range("J2:L2").Merge();
                    ws.Cell("J2").Value = "SALE";
                    ws.Range("M2:O2").Merge();
                    ws.Cell("M2").Value = "CLOSING";

                    // Each heading spans three merged cells, one per size column: D to F, G to I,
                    // J to L and M to O.
                    ws.Range("A2:O2").Style.Font.Bold = true;
                    ws.Range("A2:O2").Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;

                    // Insert DataGridView data
                    int startRow = 3;
                    // Grid row i goes to sheet row 3 + i, so the first data row, the Strong header
                    // with its size labels, sits in row 3 directly below the group headings.
                    for (int i = 0; i < dgBalanceSheet.Rows.Count; i++)
                    {
                        ws.Cell(startRow + i, 1).Value = dgBalanceSheet.Rows[i].Cells[0].Value;
                        ws.Cell(startRow + i, 2).Value = dgBalanceSheet.Rows[i].Cells[1].Value;
                        ws.Cell(startRow + i, 3).Value = "";

                        // Write rest of the columns
                        for (int j = 2; j < dgBalanceSheet.Columns.Count; j++)
                        {
                            // Grid columns 2 to 13 map to sheet columns 4 to 15, D to O; for
                            // example, grid column 8, the first SALE size, lands in column 10, J.
                            // Blank separator cells hold DBNull, whose ToString is empty, so they
                            // come out blank, and figures are written as text.
                            object val = dgBalanceSheet.Rows[i].Cells[j].Value;
                            ws.Cell(startRow + i, j + 2).Value = (val == null ? "" : val.ToString());
                        }
                    }

                    // Fixed narrow widths: 3 for Sr., 20 for Name, and 5 for T.P. and for each
                    // figure column from D to O.
                    ws.Column(1).Width = 3;
                    ws.Column(2).Width = 20;
                    ws.Column(3).Width = 5;
                    for (int i = 4; i <= 15; i++)
                    {
                        ws.Column(i).Width = 5;
                    }

                    // Thin borders box rows 1 to grid count + 3 across columns A to O. With 20
                    // grid rows that is rows 1 to 23, and the data ends at row 22.
                    int totalRows = dgBalanceSheet.Rows.Count + 3;
                    ws.Range(1, 1, totalRows, 15).Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                    ws.Range(1, 1, totalRows, 15).Style.Border.InsideBorder = XLBorderStyleValues.Thin;

                    // The signature line sits at grid count + 6, three rows below the bordered
                    // block; with 20 grid rows it is row 26, merged across K to O.
                    int rowCount = dgBalanceSheet.Rows.Count + 6;

                    // --- MERGE K:O AND CENTER ---
                    ws.Range(rowCount, 11, rowCount, 15).Merge();
                    ws.Cell(rowCount, 11).Value = "Signature of Licensee";
                    ws.Cell(rowCount, 11).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;

                    // Page setup for portrait
                    ws.PageSetup.PageOrientation = XLPageOrientation.Portrait;
                    // FitToPages(1, 0) scales the sheet to one page wide, with no limit on how
                    // many pages tall.
                    ws.PageSetup.FitToPages(1, 0);
                    // Below, rows 1 to 3 repeat at the top of every printed page: the title, the
                    // group headings and the Strong size-label row.
                    ws.PageSetup.CenterHorizontally = true;

                    // Repeat top 3 rows
                    ws.PageSetup.SetRowsToRepeatAtTop(1, 3);

                    // Save file
                    wb.SaveAs(filePath);
                }

                // Reached only after SaveAs has returned, so the path shown points to the written
                // file.
                MessageBox.Show("Report exported successfully.\n\nLocation:\n" + filePath, "BottleLog",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Opens the saved workbook through Process.Start; if this throws, the catch shows
                // the message even though the file was already saved.
                System.Diagnostics.Process.Start(filePath);
            }
            catch (Exception ex)
            {
                // Any failure, from the folder lookup to saving or opening, is reported by its
                // message alone.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Re-enables the button on every exit path, including the early return for a
                // missing storage location.
                btnExport.Enabled = true;
            }
        }

        /// <summary>
        /// Runs the same rebuild sequence as the date-change handler, using the picker's initial
        /// date.
        /// </summary>
        private void DailyBalanceSheetReportAnotherView_Load(object sender, EventArgs e)
        {
            // to fetch all the items and qty
            getItems();
            // dt is already empty on first load; clearing it here keeps the sequence the same as a
            // reload.
            dt.Rows.Clear();
            dt.Columns.Clear();
            // again fetching and loading all the data as per description.
            LoadDataStrong();
            dt.Rows.Add();
            LoadDataMild();
            dt.Rows.Add();
            LoadDataWine();
            dgBalanceSheet.ClearSelection();
        }
        /// <summary>
        /// Fills dts, dtm and dtw with the distinct product names per category that belong on the
        /// report for the picked date. All three tables are replaced before any query runs, so
        /// after a failed query the lists are empty or partly filled, and the LoadData methods then
        /// produce fewer product rows.
        /// </summary>
        public void getItems()
        {
            SqlConnection con = new SqlConnection(Form1.constring);
            // A product is listed if it is active (Status=1) or its RemovedDate is on or after the
            // picked date, so an item removed later still appears for earlier dates. DISTINCT
            // lists each name once even when several product rows share it, for example one per
            // size.
            string sqlSTRONG = "Select DISTINCT ProductName from Products where (Category='Strong' and Status=1) OR (RemovedDate>='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and Category='Strong')";
            string sqlMILD = "Select DISTINCT ProductName from Products where (Category='Mild' and Status=1) OR (RemovedDate>='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and Category='Mild')";
            string sqlWINE = "Select DISTINCT ProductName from Products where (Category='Wine' and Status=1) OR (RemovedDate>='" + dateTimePicker1.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "' and Category='Wine')";
            SqlCommand cmd = new SqlCommand(sqlSTRONG, con);
            // New tables on every call, so names from an earlier date never remain.
            dts = new DataTable();
            SqlCommand cmdm = new SqlCommand(sqlMILD, con);
            dtm = new DataTable();
            SqlCommand cmdw = new SqlCommand(sqlWINE, con);
            dtw = new DataTable();
            try
            {
                // One connection runs the three fills in order: Strong, Mild, Wine.
                con.Open();
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = cmd;
                adapter.Fill(dts);
                SqlDataAdapter adapterm = new SqlDataAdapter();
                adapterm.SelectCommand = cmdm;
                adapterm.Fill(dtm);
                SqlDataAdapter adapterw = new SqlDataAdapter();
                adapterw.SelectCommand = cmdw;
                adapterw.Fill(dtw);
            }
            catch (Exception ex)
            {
                // The error is shown and swallowed; the caller goes on to build the report from
                // whatever was filled.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// Closes the report and hides every open form whose Name is GrayEffectForm, scanning
        /// OpenForms from the last index down to the first.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            // make tint and effect false
            for (int k = Application.OpenForms.Count - 1; k >= 0; k--)
            {
                if (Application.OpenForms[k].Name == "GrayEffectForm")
                {
                    Application.OpenForms[k].Hide();
                }
            }
        }

        /// <summary>
        /// Clears any selection as soon as it appears, so rows never stay highlighted and the grid
        /// serves only for display.
        /// </summary>
        private void dgBalanceSheet_SelectionChanged(object sender, EventArgs e)
        {
            dgBalanceSheet.ClearSelection();
        }
    }
}
