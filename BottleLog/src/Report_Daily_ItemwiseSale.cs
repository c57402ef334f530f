/*
 * Builds a one-day, item-by-item sales report from SQL Server and can export it to an Excel
 * workbook. LoadData calls getItems, which fills dt1 with the products picked by the radio
 * buttons, search text and date. LoadData then queries SaleMaster once per product for that date
 * and builds a second table of quantities, prices and line totals. It binds that table to the grid
 * and writes the totals into the footer text boxes. The date picker, the radio buttons and the
 * search button all rerun LoadData. The export reads the grid and those footer boxes, so it
 * reflects whichever load ran last.
 */
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.IO;
using static BottleLog.Properties.Settings;

namespace BottleLog
{
    public partial class Report_Daily_ItemwiseSale : Form
    {
        /// <summary>
        /// Product rows from getItems, with columns Id, Name, Category, Specification, Purchase
        /// Cost and Sale Price in that order; LoadData reads them by position 0 to 3.
        /// </summary>
        DataTable dt1 = new DataTable();
        /// <summary>
        /// Result of the per-product SaleMaster lookup in LoadData, replaced on each pass of its
        /// loop.
        /// </summary>
        DataTable dtable = new DataTable();
        public Report_Daily_ItemwiseSale()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so every designer control already exists when the
            // form is passed in.
            Theme.Apply(this);
        }

        private void Report_Daily_ItemwiseSale_Load(object sender, System.EventArgs e)
        {
            // Data is not loaded here: the first load happens on the timer's first tick, 400 ms
            // later. Until then the loading picture shows and the grid and both panels stay
            // hidden.
            loadDataTimer.Start();
        }

        public void getItems()
        {
            // Qualified by Products, since the "Sold" filters join SaleMaster, which has the same
            // three columns.
            string cmd_string = "Select Products.ProductId as [Id], ProductName as [Name],Category as [Category],Specification AS [Specification], Products.PurchasePrice as [Purchase Cost],Products.SellingPrice as [Sale Price] from Products";
            string cmd_string2 = "";
            if (radioButtonAllItems.Checked)
            {
                // An empty box selects the query without LIKE; otherwise @search is sent as
                // %text%, so "rum" matches any name containing it.
                if (txtSearchItemName.Text != "")
                {
                    cmd_string2 = cmd_string + " where ProductName LIKE @search and (Status=1 or RemovedDate>=@date) order by Name,Category,Specification DESC";
                }
                else
                {
                    cmd_string2 = cmd_string + " where Status=1 or RemovedDate>=@date order by Name,Category,Specification DESC";
                }
            }
            else if (radioButtonBnW.Checked)
            {
                // Category!='Other' keeps every other category; a NULL Category fails both this
                // test and Category='Other', so such rows only appear under the "All" filters.
                if (txtSearchItemName.Text != "")
                {
                    cmd_string2 = cmd_string + " where ProductName LIKE @search and Category!='Other' and  (Status=1 or RemovedDate>=@date) order by Name,Category,Specification DESC";
                }
                else
                {
                    cmd_string2 = cmd_string + " where Category!='Other' and  (Status=1 or RemovedDate>=@date) order by Name,Category,Specification DESC";
                }
            }
            else if (radioButtonOtherItems.Checked)
            {
                if (txtSearchItemName.Text != "")
                {
                    cmd_string2 = cmd_string + " where ProductName LIKE @search and Category='Other' and (Status=1 or RemovedDate>=@date) order by Name,Category,Specification DESC";
                }
                else
                {
                    cmd_string2 = cmd_string + " where Category='Other' and (Status=1 or RemovedDate>=@date) order by Name,Category,Specification DESC";
                }
            }
            else if (radioButtonAllSoldItems.Checked)
            {
                // The INNER JOIN keeps only products with a SaleMaster row on @date, and a product
                // is listed once for each such row.
                if (txtSearchItemName.Text != "")
                {
                    // With a search term, the "sold" queries keep the same SaleMaster.[date]
                    // filter, so only the chosen day's sales are listed.
                    cmd_string2 = cmd_string + " INNER JOIN SaleMaster on Products.ProductId=SaleMaster.ProductId " +
                        " where Products.ProductName LIKE @search and  (Products.Status=1 or Products.RemovedDate>=@date) and SaleMaster.[date]=@date " +
                    "order by Products.ProductName,Products.Category,Products.Specification DESC";
                }
                else
                {
                    cmd_string2 = cmd_string +
                    " INNER JOIN SaleMaster on Products.ProductId=SaleMaster.ProductId where (Products.Status=1 or " +
                    "Products.RemovedDate>=@date) and SaleMaster.[date]=@date" +
                    " order by Products.ProductName,Products.Category,Products.Specification DESC";
                }
            }
            else if (radioButtonSoldBnW.Checked)
            {
                if (txtSearchItemName.Text != "")
                {
                    cmd_string2 = cmd_string + " INNER JOIN SaleMaster on Products.ProductId=SaleMaster.ProductId " +
                        " where Category!='Other' and Products.ProductName LIKE @search and  (Products.Status=1 or Products.RemovedDate>=@date) and SaleMaster.[date]=@date " +
                    "order by Products.ProductName,Products.Category,Products.Specification DESC";
                }
                else
                {
                    cmd_string2 = cmd_string +
                    " INNER JOIN SaleMaster on Products.ProductId=SaleMaster.ProductId where Category!='Other'" +
                    "and  (Products.Status=1 or " + "Products.RemovedDate>=@date) and SaleMaster.[date]=@date" +
                    " order by Products.ProductName,Products.Category,Products.Specification DESC";
                }
            }
            else if (radioButtonSoldOtherItems.Checked)
            {
                if (txtSearchItemName.Text != "")
                {
                    cmd_string2 = cmd_string + " INNER JOIN SaleMaster on Products.ProductId=SaleMaster.ProductId " +
                        " where Category='Other' and Products.ProductName LIKE @search and  (Products.Status=1 or Products.RemovedDate>=@date) and SaleMaster.[date]=@date " +
                    "order by Products.ProductName,Products.Category,Products.Specification DESC";
                }
                else
                {
                    cmd_string2 = cmd_string +
                    " INNER JOIN SaleMaster on Products.ProductId=SaleMaster.ProductId where Category='Other'" +
                    "and  (Products.Status=1 or " + "Products.RemovedDate>=@date) and SaleMaster.[date]=@date" +
                    " order by Products.ProductName,Products.Category,Products.Specification DESC";
                }
            }
            // Both parameters are added for every variant; queries without a search simply never
            // reference @search.
            SqlConnection conn = new SqlConnection(Form1.constring);
            SqlCommand cmd = new SqlCommand(cmd_string2, conn);
            cmd.Parameters.AddWithValue("@search", "%" + txtSearchItemName.Text + "%");
            // The date is sent as a date value, so the server's date settings do not change how it
            // is read. The same value is compared with RemovedDate and SaleMaster.[date].
            cmd.Parameters.AddWithValue("@date", dateTimePicker1.Value.Date);
            // Replaced before the query runs, so rows from an earlier load are never carried over
            // when the query fails.
            dt1 = new DataTable();
            try
            {
                conn.Open();
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = cmd;
                adapter.Fill(dt1);
            }
            catch (System.Exception ex)
            {
                // On failure the message is shown and LoadData goes on with whatever dt1 holds,
                // which may be no rows.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Reruns getItems, then looks up each listed product's sale on the chosen date over one
        /// shared connection. It adds a grid row per product and keeps three running sums for the
        /// footer.
        /// </summary>
        public void LoadData()
        {
            getItems();
            SqlConnection conn = new SqlConnection(Form1.constring);
            conn.Open();
            double totsale = 0;
            double totactsale = 0; //actual sale price or cost price
            int sold_items_count = 0;

            DataTable dt2 = new DataTable();
            // Auto-increment starting at 1 numbers the rows in the order they are added, so Sr.
            // No. follows the sort order of dt1.
            DataColumn dc = new DataColumn("Sr. No.");
            dc.AutoIncrement = true;
            dc.AutoIncrementSeed = 1;
            dc.AutoIncrementStep = 1;

            dt2.Columns.Add(dc);
            dt2.Columns.Add("Id");
            dt2.Columns.Add("Item Name");
            dt2.Columns.Add("Category");
            dt2.Columns.Add("Specification");
            dt2.Columns.Add("Sold Stock (A)");
            dt2.Columns.Add("Purchase Cost (Rs) (B)");
            dt2.Columns.Add("Sale using Purchase Cost (Rs) (C=A*B)");
            dt2.Columns.Add("Sale Price (Rs) (D)");
            dt2.Columns.Add("Sale using Sale Price (Rs) (E=A*D)");

            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                // Only the first row this returns is used for quantity and prices.
                string sql = "Select QuantitySold,cast(PurchasePrice AS Decimal(16,2)),cast(SellingPrice AS Decimal(16,2)) from SaleMaster where date=@date and ProductId=@id";
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@date", dateTimePicker1.Value.Date);
                cmd.Parameters.AddWithValue("@id", dt1.Rows[i][0]);
                dtable = new DataTable();
                // Stays 0 when the product had no SaleMaster row that day; that choice later fills
                // the price cells with "-".
                int dtable_count = 0; //checks that given date have any sale or not
                double total = 0;
                double total2 = 0;
                int qty_sold = 0;
                try
                {
                    SqlDataAdapter adapter = new SqlDataAdapter();
                    adapter.SelectCommand = cmd;
                    adapter.Fill(dtable);
                    dtable_count = dtable.Rows.Count;
                    if (dtable_count >= 1) //if any item is sold
                    {
                        // Convert.ToInt32 throws InvalidCastException on DBNull, which the handler
                        // below turns into a quantity of 0.
                        qty_sold = System.Convert.ToInt32(dtable.Rows[0][0]);
                    }
                }
                catch (System.InvalidCastException)//in case of any empty sale_quantity or actual price or selling price
                {
                    qty_sold = 0;
                }
                catch (SqlException e)
                {
                    // The message is shown and the loop goes on, so the product still gets a row
                    // with quantity 0 and no totals.
                    MessageBox.Show(e.Message);
                }

                DataRow dr = dt2.NewRow();
                dr[1] = dt1.Rows[i].Field<int>(0).ToString();
                dr[2] = dt1.Rows[i].Field<string>(1).ToString();
                dr[3] = dt1.Rows[i].Field<string>(2).ToString();
                dr[4] = dt1.Rows[i].Field<string>(3).ToString();
                dr[5] = qty_sold;

                // Unsold products show "-" in the price and total cells and add 0 to each sum.
                if (dtable_count < 1)//if any item is not sold
                {
                    dr[6] = "-";
                    total2 = 0;
                    dr[7] = "-";
                    dr[8] = "-";
                    total = 0;
                    dr[9] = "-";
                }
                else
                {
                    // Example: 3 sold at purchase 120.00 and sale 150.00 gives C = 360 and E =
                    // 450. That adds 450 to totsale and 360 to totactsale, a profit share of 90.
                    dr[6] = dtable.Rows[0][1].ToString();

                    total2 = System.Convert.ToDouble(qty_sold) * System.Convert.ToDouble(dtable.Rows[0][1]);
                    dr[7] = total2;
                    dr[8] = dtable.Rows[0][2].ToString();
                    total = System.Convert.ToDouble(qty_sold) * System.Convert.ToDouble(dtable.Rows[0][2]);
                    dr[9] = total;
                }

                dt2.Rows.Add(dr);
                totsale = totsale + total;
                sold_items_count = sold_items_count + qty_sold;
                totactsale += total2;
            }
            // The grid builds its columns when the table is bound, so the widths and the hidden Id
            // column can only be set after this line.
            dataGridView1.DataSource = dt2;
            dataGridView1.Columns[0].Width = 80;
            dataGridView1.Columns[1].Visible = false;
            dataGridView1.Columns[2].Width = 155;

            conn.Close();
            // Written with the current culture's formatting; the export parses these strings back,
            // so the footer boxes are its only source for the totals. Profit is the sale-price
            // total minus the purchase-cost total.
            txtTotalSale.Text = System.Convert.ToString(totsale);
            txtSoldItems.Text = System.Convert.ToString(sold_items_count);
            txtTotalActualSale.Text = System.Convert.ToString(totactsale);
            txtProfit.Text = System.Convert.ToString(totsale - totactsale);

            // Only the first load makes a visible change here; on later loads the picture is
            // already hidden.
            pictureBoxLoading.Visible = false;
        }

        private void dateTimePicker1_ValueChanged(object sender, System.EventArgs e)
        {
            LoadData();
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btnExport_Click(object sender, System.EventArgs e)
        {
            try
            {
                // An empty storage-location setting stops the export before the button is disabled
                // or any file is made.
                if (Default.StorageLocation == "")
                {
                    MessageBox.Show("Please Choose Storage Location From Setting");
                    return;
                }
                // Disabled while the workbook is built; the finally block turns it back on whether
                // the export succeeds, fails or returns early.
                btnExport.Enabled = false;

                // The file name holds the day as dd-MM-yyyy, so exporting the same date twice
                // targets the same path.
                string path = Path.Combine(Form1.ExportsFolder(), "DailyItemWiseSaleReport_" + dateTimePicker1.Value.ToString("dd-MM-yyyy") + ".xlsx");

                using (var workbook = new ClosedXML.Excel.XLWorkbook())
                {
                    var worksheet = workbook.Worksheets.Add("Daily Item Sale");

                    // Row 1 takes the grid's header texts; Columns.Count includes the hidden Id
                    // column, so it is exported too.
                    for (int i = 0; i < dataGridView1.Columns.Count; i++)
                    {
                        worksheet.Cell(1, i + 1).Value = dataGridView1.Columns[i].HeaderText;
                        worksheet.Cell(1, i + 1).Style.Font.Bold = true;
                        worksheet.Cell(1, i + 1).Style.Fill.BackgroundColor = ClosedXML.Excel.XLColor.LightGray;
                    }

                    worksheet.Column(1).Width = 6;   // Sr. No.
                    worksheet.Column(2).Width = 6;   // Id
                    worksheet.Column(3).Width = 14;   // Item Name
                    worksheet.Column(4).Width = 8;   // Category
                    worksheet.Column(5).Width = 8;   // Specification
                    worksheet.Column(6).Width = 8;   // Sold Stock
                    worksheet.Column(7).Width = 8;   // Purchase Cost
                    worksheet.Column(8).Width = 8;   // Sale using Purchase
                    worksheet.Column(9).Width = 8;   // Sale Price
                    worksheet.Column(10).Width = 8;   // Sale using Sale Price

                    // Data starts on row 2, and every value is written as text, including "-" for
                    // unsold items. AllowUserToAddRows is false, so the grid has no empty new-row
                    // line to copy.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        for (int j = 0; j < dataGridView1.Columns.Count; j++)
                        {
                            var val = dataGridView1.Rows[i].Cells[j].Value;
                            worksheet.Cell(i + 2, j + 1).Value = val == null ? "" : val.ToString();
                        }
                    }

                    // The header takes row 1, so with 5 data rows the bordered range ends on row
                    // 6.
                    int lastDataRow = dataGridView1.Rows.Count + 1;
                    int lastDataCol = dataGridView1.Columns.Count;
                    worksheet.Range(1, 1, lastDataRow, lastDataCol).Style.Border.OutsideBorder = ClosedXML.Excel.XLBorderStyleValues.Medium;
                    worksheet.Range(1, 1, lastDataRow, lastDataCol).Style.Border.InsideBorder = ClosedXML.Excel.XLBorderStyleValues.Medium;
                    worksheet.Range(1, 1, lastDataRow, lastDataCol).Style.Alignment.Horizontal = ClosedXML.Excel.XLAlignmentHorizontalValues.Center;
                    worksheet.Range(1, 1, lastDataRow, lastDataCol).Style.Alignment.WrapText = true;

                    // Summary rows at bottom: 3 merged cells, 1 value cell
                    int summaryRow = dataGridView1.Rows.Count + 4;

                    // Summary rows start at the grid row count plus 4. With 5 data rows, data ends
                    // on row 6, rows 7 and 8 stay blank, and the summary fills rows 9 to 11.
                    decimal purchaseVal = 0, saleVal = 0, profit = 0;
                    // If a footer box fails to parse, for instance when it is empty, TryParse
                    // leaves the value at 0.
                    decimal.TryParse(txtTotalActualSale.Text, out purchaseVal);
                    decimal.TryParse(txtTotalSale.Text, out saleVal);
                    decimal.TryParse(txtProfit.Text, out profit);

                    // Each label spans columns A to C, and its value sits in column D with two
                    // decimals and thousands separators.
                    worksheet.Range(summaryRow, 1, summaryRow, 3).Merge();
                    worksheet.Range(summaryRow + 1, 1, summaryRow + 1, 3).Merge();
                    worksheet.Range(summaryRow + 2, 1, summaryRow + 2, 3).Merge();

                    worksheet.Cell(summaryRow, 1).Value = "Total Purchase Value";
                    worksheet.Cell(summaryRow + 1, 1).Value = "Total Sale Value";
                    worksheet.Cell(summaryRow + 2, 1).Value = "Gross Profit";

                    worksheet.Cell(summaryRow, 4).Value = purchaseVal;
                    worksheet.Cell(summaryRow + 1, 4).Value = saleVal;
                    worksheet.Cell(summaryRow + 2, 4).Value = profit;

                    worksheet.Cell(summaryRow, 4).Style.NumberFormat.Format = "#,##0.00";
                    worksheet.Cell(summaryRow + 1, 4).Style.NumberFormat.Format = "#,##0.00";
                    worksheet.Cell(summaryRow + 2, 4).Style.NumberFormat.Format = "#,##0.00";

                    var summaryColRange = worksheet.Range(summaryRow, 1, summaryRow + 2, 4);
                    summaryColRange.Style.Font.Bold = true;
                    summaryColRange.Style.Fill.BackgroundColor = ClosedXML.Excel.XLColor.LightGray;
                    summaryColRange.Style.Border.OutsideBorder = ClosedXML.Excel.XLBorderStyleValues.Medium;
                    summaryColRange.Style.Border.InsideBorder = ClosedXML.Excel.XLBorderStyleValues.Medium;

                    // Landscape, one page wide with no limit on height (the 0), and the header row
                    // repeated on every printed page.
                    worksheet.PageSetup.PageOrientation = ClosedXML.Excel.XLPageOrientation.Landscape;
                    worksheet.PageSetup.FitToPages(1, 0);
                    worksheet.PageSetup.CenterHorizontally = true;
                    worksheet.PageSetup.SetRowsToRepeatAtTop(1, 1);

                    workbook.SaveAs(path);
                }

                // The success message appears before the file is opened, so an error from
                // Process.Start still reaches the catch below afterwards.
                MessageBox.Show(
                    "Report exported successfully.\n\nLocation:\n" + path,
                    "BottleLog", MessageBoxButtons.OK, MessageBoxIcon.Information);
                System.Diagnostics.Process.Start(path);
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
        /// Shared by all six radio buttons. Switching filters raises CheckedChanged on both the
        /// button being checked and the one being cleared, and LoadData runs for each event.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
        {
            LoadData();
        }

        private void loadDataTimer_Tick(object sender, System.EventArgs e)
        {
            // The first load, followed by showing the grid and panels that the designer left
            // hidden. ClearSelection removes the default highlight on the first row.
            LoadData();
            dataGridView1.ClearSelection();
            dataGridView1.Visible = true;
            panel1.Visible = true;
            panel3.Visible = true;
            // Stopping at the end makes the timer fire once; reloads after that come only from the
            // date, radio and search handlers.
            loadDataTimer.Stop();
        }

        private void dataGridView1_SelectionChanged(object sender, System.EventArgs e)
        {
            // Any selection is cleared as soon as it happens, so the grid never shows a selected
            // row despite FullRowSelect.
            dataGridView1.ClearSelection();
        }

        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            // The search box is read at query time, so the date and radio handlers also apply
            // whatever text it holds; this button just reruns the load.
            LoadData();
        }
    }
}
