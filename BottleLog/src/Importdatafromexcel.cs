/*
 * Loads a shop's starting item list from an Excel workbook into the Products table, and writes one
 * opening stock row per new item into both DailyBalanceStock and MonthlyBalanceStock. TEMPLATE
 * writes a blank workbook with the expected header row. BROWSE opens a file dialog whose FileOk
 * handler reads the first worksheet into a DataTable and binds it to the preview grid. IMPORT
 * reads the preview grid back by column position, validates each row and inserts the good ones
 * inside one SQL transaction, so any exception during the run rolls everything back. Row-level
 * problems do not stop the run; they are collected into a failure table shown under the counters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace BottleLog
{
    /// <summary>
    /// Borderless form: the dark pnlHeader with its X button takes the place of the window title
    /// bar, and Esc also closes the form because btnClose is the CancelButton.
    /// </summary>
    public class Importdatafromexcel : Form
    {
        // Import the item list of a shop that is already selling.
        // The file is the template from the TEMPLATE button: one header row,
        // then one item per row.  Each new item also gets an opening balance
        // in DailyBalanceStock and MonthlyBalanceStock.  Items whose id or
        // name already exists are skipped, never overwritten.

        private Panel pnlHeader;
        private Label lblTitle;
        private Button btnClose;
        private Panel pnlNote;
        private Label lblNote;
        private Label lblFile;
        private TextBox txtFilePath;
        private Button btnBrowse;
        private Button btnTemplate;
        private Panel pnlHeaders;
        private Label lblHeadersTitle;
        private Label lblHeaderNames;
        private Label lblPreview;
        private DataGridView dataGridView1;
        private Button btnImport;
        private Label lblStatus;
        private Label lblImported;
        private Label lblSkipped;
        private Label lblFailed;
        private Label lblFailedTitle;
        private DataGridView dgFailedRows;
        /// <summary>
        /// All reading happens in its FileOk handler, so a file is loaded only when the user
        /// confirms the dialog; cancelling the dialog leaves the current preview untouched.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ToolTip toolTip1;
        /// <summary>
        /// Never shown or enabled. Its Value is read as the opening-balance date for every imported
        /// item, so it holds the current date and time from when the form was built.
        /// </summary>
        private DateTimePicker dateTimePicker1;
        private DateTimePicker dateTimePickerMonthly;
        private IContainer components = null;

        // The column headers the template writes in row 1, in order.
        private static readonly string[] TemplateHeaders = new string[] { "ProductId", "ProductName", "Category", "Specification", "CurrentStock", "Barcode", "PurchasePrice", "SellingPrice", "ItemCode", "BottlesPerCase", "MinStock" };

        public Importdatafromexcel()
        {
            InitializeComponent();
            Theme.Apply(this);
            // Until a file is chosen, the panel lists the required template columns; ShowHeaders
            // later replaces this text with the loaded file's own headers.
            lblHeadersTitle.Text = "Excel columns needed (" + TemplateHeaders.Length + ")  -  same order as the template";
            lblHeaderNames.Text = string.Join("  |  ", TemplateHeaders);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The ShowDialog result is not checked here because loading happens in
            // openFileDialog1_FileOk, which fires only when the user confirms a file.
            openFileDialog1.ShowDialog();
        }

        /// <summary>
        /// Reads sheet 1, fills the preview grid, and enables IMPORT only when at least one item
        /// row was found. On any read error, setting e.Cancel keeps the dialog open so the user can
        /// close the file in Excel and pick it again.
        /// </summary>
        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                string fileName = openFileDialog1.FileName;
                DataTable table = new DataTable();
                using (XLWorkbook workbook = new XLWorkbook(fileName))
                {
                    // Only the first worksheet is read, so the Items sheet must stay first; the
                    // template adds it before Instructions for that reason.
                    IXLWorksheet sheet = workbook.Worksheet(1);
                    bool isHeaderRow = true;
                    // RowsUsed skips rows with no content, and the first used row is taken as the
                    // header whatever its sheet row number is.
                    foreach (IXLRow row in sheet.RowsUsed())
                    {
                        if (isHeaderRow)
                        {
                            // Exactly as many columns are created as the template has (11). Extra
                            // columns on the right are ignored and missing ones read as empty. A
                            // blank header cell takes the template name for that position.
                            for (int col = 1; col <= TemplateHeaders.Length; col++)
                            {
                                string header = row.Cell(col).Value.ToString().Trim();
                                if (header.Length == 0) header = TemplateHeaders[col - 1];
                                // a zero-width space and the column number keep the column names unique
                                table.Columns.Add(header + "\u200B" + col);
                            }
                            isHeaderRow = false;
                        }
                        else
                        {
                            DataRow dataRow = table.NewRow();
                            bool hasValue = false;
                            for (int col = 0; col < table.Columns.Count; col++)
                            {
                                // Every cell is stored as trimmed text; whether it is a valid
                                // number is decided later at import by TryInt and TryMoney.
                                string value = row.Cell(col + 1).Value.ToString().Trim();
                                if (value.Length > 0) hasValue = true;
                                dataRow[col] = value;
                            }
                            // A row is kept only if at least one of its first 11 cells is
                            // non-blank; a row with text only in column 12 is dropped.
                            if (hasValue) table.Rows.Add(dataRow);
                        }
                    }
                }

                // Binding replaces any earlier preview. The grid generates its columns from the
                // DataTable columns in the same order, which lets the loop below index both by the
                // same position.
                dataGridView1.DataSource = table;
                for (int col = 0; col < dataGridView1.Columns.Count; col++)
                {
                    string columnName = table.Columns[col].ColumnName;
                    int marker = columnName.IndexOf('\u200B');
                    dataGridView1.Columns[col].HeaderText = marker > 0 ? columnName.Substring(0, marker) : columnName;
                }

                txtFilePath.Text = fileName;
                // ShowHeaders reads the grid's header texts, so it must run after the header loop
                // above.
                ShowHeaders(table);
                // Clears counters and the failure list from any earlier import so they are not
                // taken as results for the new file.
                ResetResult();
                lblPreview.Text = "Preview (" + table.Rows.Count + " rows)";
                if (table.Rows.Count == 0)
                {
                    lblStatus.Text = "No item rows found in this file.";
                    btnImport.Enabled = false;
                }
                else
                {
                    lblStatus.Text = table.Rows.Count + " rows ready. Click IMPORT.";
                    btnImport.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                MessageBox.Show("Could not read the Excel file.\r\n\r\n" + ex.Message + "\r\n\r\nPlease close the file in Excel and try again.");
            }
        }

        /// <summary>
        /// Lists the header text of each preview column in file order so the user can compare it
        /// with the template. The text is never checked, because import reads columns by position
        /// only.
        /// </summary>
        private void ShowHeaders(DataTable dt)
        {
            List<string> headers = new List<string>();
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                headers.Add(column.HeaderText);
            }
            lblHeadersTitle.Text = "Excel columns (" + headers.Count + ")";
            lblHeaderNames.Text = string.Join("  |  ", headers.ToArray());
            pnlHeaders.Visible = true;
        }

        /// <summary>
        /// Puts the result area back to its empty state; called each time a new file is loaded.
        /// </summary>
        private void ResetResult()
        {
            lblImported.Text = "Imported: 0";
            lblSkipped.Text = "Skipped: 0";
            lblFailed.Text = "Failed: 0";
            dgFailedRows.DataSource = null;
            dgFailedRows.Visible = false;
            lblFailedTitle.Visible = false;
        }

        /// <summary>
        /// Builds a fresh workbook with an Items sheet holding only the header row and an
        /// Instructions sheet of text lines. Cancelling the save dialog returns before anything is
        /// created.
        /// </summary>
        private void btnTemplate_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            try
            {
                using (XLWorkbook workbook = new XLWorkbook())
                {
                    IXLWorksheet items = workbook.Worksheets.Add("Items");
                    for (int col = 0; col < TemplateHeaders.Length; col++)
                    {
                        items.Cell(1, col + 1).Value = TemplateHeaders[col];
                    }
                    IXLRange headerRange = items.Range(1, 1, 1, TemplateHeaders.Length);
                    headerRange.Style.Font.Bold = true;
                    headerRange.Style.Fill.BackgroundColor = XLColor.FromArgb(52, 52, 56);
                    headerRange.Style.Font.FontColor = XLColor.White;
                    // Column widths fit the header text, and freezing row 1 keeps the headers
                    // visible while scrolling through long item lists.
                    items.Columns().AdjustToContents();
                    items.SheetView.FreezeRows(1);

                    // Added second so Items stays worksheet 1, the only sheet the file reader
                    // looks at.
                    IXLWorksheet instructions = workbook.Worksheets.Add("Instructions");
                    string[] lines = new string[]
                    {
                        "Fill one item per row on the 'Items' sheet. Do NOT remove or rename the header row.",
                        "ProductId - unique whole number (1, 2, 3 ...)",
                        "ProductName - item name (must be unique)",
                        "Category / Specification / ItemCode / Barcode - text, can be left empty",
                        "CurrentStock - bottles available now (whole number)",
                        "PurchasePrice / SellingPrice - price of one bottle",
                        "BottlesPerCase - bottles in one case (whole number, e.g. 12)",
                        "MinStock - low-stock warning limit (whole number). Empty = 5",
                        "Use this import only once, when you start using BottleLog."
                    };
                    for (int line = 0; line < lines.Length; line++)
                    {
                        instructions.Cell(line + 1, 1).Value = lines[line];
                    }
                    instructions.Column(1).Width = 100d;
                    workbook.SaveAs(saveFileDialog1.FileName);
                }
                MessageBox.Show("Template saved.", "BottleLog", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // Any exception while building or saving is reported in a message box, and nothing
                // is retried.
                MessageBox.Show("Could not save the template.\r\n\r\n" + ex.Message);
            }
        }

        // Empty text gives the default; otherwise a whole number from 0 up.
        private static bool TryInt(string s, int def, out int value)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                value = def;
                return true;
            }
            // Parsing as decimal first lets "12.0" pass as 12, while "12.5" fails the Truncate
            // check. NumberStyles.Number with the current culture also accepts group separators,
            // so "1,200" becomes 1200 under a culture that groups with commas. Negative values and
            // values above int.MaxValue return false with value 0.
            decimal number;
            if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.CurrentCulture, out number)
                && number == Math.Truncate(number) && number >= 0m && number <= int.MaxValue)
            {
                value = (int)number;
                return true;
            }
            value = 0;
            return false;
        }

        // Empty text gives 0; otherwise a number from 0 up.
        private static bool TryMoney(string s, out decimal value)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                value = 0m;
                return true;
            }
            // A failed parse returns false with value 0. A negative number such as "-5" also
            // returns false, but value still holds -5.
            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.CurrentCulture, out value) && value >= 0m;
        }

        /// <summary>
        /// Reads a preview cell by position as trimmed text, turning null or DBNull into an empty
        /// string so the validators treat it as blank.
        /// </summary>
        private static string Cell(DataGridViewRow r, int i)
        {
            object value = r.Cells[i].Value;
            return (value == null || value == DBNull.Value) ? "" : value.ToString().Trim();
        }

        /// <summary>
        /// Each preview row ends in exactly one of three outcomes: a failure entry, a skip because
        /// its id or name already exists, or an insert into Products plus one opening row in each
        /// balance table.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Nothing to do when no file is loaded or the loaded file had no item rows.
            if (dataGridView1.Rows.Count == 0) return;

            DataTable failedRows = new DataTable();
            failedRows.Columns.Add("Row");
            failedRows.Columns.Add("Item");
            failedRows.Columns.Add("Reason");
            int imported = 0;
            int skipped = 0;
            DateTime openingDate = dateTimePicker1.Value;

            // The buttons stay off during the run so repeated clicks cannot start a second import
            // of the same rows.
            btnImport.Enabled = false;
            btnBrowse.Enabled = false;
            this.Cursor = Cursors.WaitCursor;

            SqlConnection con = null;
            SqlTransaction tx = null;
            try
            {
                try
                {
                    con = new SqlConnection(Form1.constring);
                    con.Open();
                    tx = con.BeginTransaction();

                    // Existing ids and names are loaded once, inside the transaction. Each new
                    // item is added to these sets after it is inserted, so a later row in the same
                    // file with that id or name is skipped too.
                    HashSet<int> existingIds = new HashSet<int>();
                    // Names compare case-insensitively, and stored names are trimmed to match the
                    // trimmed cell text, so a stored " Vodka " blocks "VODKA" in the file.
                    HashSet<string> existingNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    using (SqlCommand cmd = new SqlCommand("select ProductId, ProductName from Products", con, tx))
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            existingIds.Add(Convert.ToInt32(reader[0]));
                            existingNames.Add(Convert.ToString(reader[1]).Trim());
                        }
                    }

                    // The next free BalanceId is read once per table and then counted up locally
                    // for each insert. With a highest DailyBalanceStock id of 40, the first
                    // imported item gets 41 and the next gets 42.
                    int dailyBalanceId = NextBalanceId(con, tx, "DailyBalanceStock");
                    int monthlyBalanceId = NextBalanceId(con, tx, "MonthlyBalanceStock");

                    for (int index = 0; index < dataGridView1.Rows.Count; index++)
                    {
                        DataGridViewRow row = dataGridView1.Rows[index];
                        // Row number shown in the failure list: preview index plus 2, for the
                        // header in row 1 and 1-based sheet numbering, so the first preview row is
                        // reported as row 2.
                        int excelRow = index + 2;
                        // Fields are taken by position in template order. A file whose columns are
                        // rearranged is read into the wrong fields even if its header names are
                        // right.
                        string productIdText = Cell(row, 0);
                        string productName = Cell(row, 1);
                        string category = Cell(row, 2);
                        string specification = Cell(row, 3);
                        string stockText = Cell(row, 4);
                        string barcode = Cell(row, 5);
                        string purchaseText = Cell(row, 6);
                        string sellingText = Cell(row, 7);
                        string itemCode = Cell(row, 8);
                        string bottlesPerCaseText = Cell(row, 9);
                        string minStockText = Cell(row, 10);

                        int productId, currentStock, bottlesPerCase, minStock;
                        decimal purchasePrice, sellingPrice;

                        // Checks run in this order, and only the first problem in a row is
                        // recorded. An empty ProductId parses as the default 0 and then fails the
                        // above-0 test, so an id is required.
                        if (!TryInt(productIdText, 0, out productId) || productId <= 0)
                        {
                            failedRows.Rows.Add(excelRow, productName, "ProductId must be a whole number above 0");
                        }
                        else if (productName.Length == 0)
                        {
                            failedRows.Rows.Add(excelRow, "", "ProductName is empty");
                        }
                        else if (!TryInt(stockText, 0, out currentStock))
                        {
                            failedRows.Rows.Add(excelRow, productName, "CurrentStock must be a whole number");
                        }
                        else if (!TryMoney(purchaseText, out purchasePrice))
                        {
                            failedRows.Rows.Add(excelRow, productName, "PurchasePrice is not a valid number");
                        }
                        else if (!TryMoney(sellingText, out sellingPrice))
                        {
                            failedRows.Rows.Add(excelRow, productName, "SellingPrice is not a valid number");
                        }
                        else if (!TryInt(bottlesPerCaseText, 1, out bottlesPerCase) || bottlesPerCase < 1)
                        {
                            failedRows.Rows.Add(excelRow, productName, "BottlesPerCase must be a whole number, 1 or more");
                        }
                        else if (!TryInt(minStockText, 5, out minStock))
                        {
                            failedRows.Rows.Add(excelRow, productName, "MinStock must be a whole number");
                        }
                        else if (existingIds.Contains(productId) || existingNames.Contains(productName))
                        {
                            skipped++;
                        }
                        else
                        {
                            // Status is written as 1 for every imported item; all other values go
                            // through parameters.
                            using (SqlCommand insert = new SqlCommand("Insert Into Products(ProductId,ProductName,CurrentStock,Barcode,PurchasePrice,SellingPrice,Category,Specification,ItemCode,BottlesPerCase,Status,MinStock) Values(@ProductId,@ProductName,@CurrentStock,@Barcode,@PurchasePrice,@SellingPrice,@Category,@Specification,@ItemCode,@BottlesPerCase,1,@MinStock)", con, tx))
                            {
                                insert.Parameters.AddWithValue("@ProductId", productId);
                                insert.Parameters.AddWithValue("@ProductName", productName);
                                insert.Parameters.AddWithValue("@CurrentStock", currentStock);
                                insert.Parameters.AddWithValue("@Barcode", barcode);
                                insert.Parameters.AddWithValue("@PurchasePrice", purchasePrice);
                                insert.Parameters.AddWithValue("@SellingPrice", sellingPrice);
                                insert.Parameters.AddWithValue("@Category", category);
                                insert.Parameters.AddWithValue("@Specification", specification);
                                insert.Parameters.AddWithValue("@ItemCode", itemCode);
                                insert.Parameters.AddWithValue("@BottlesPerCase", bottlesPerCase);
                                insert.Parameters.AddWithValue("@MinStock", minStock);
                                insert.ExecuteNonQuery();
                            }
                            // The opening balance equals CurrentStock, with ClosingBalance 0 and
                            // the hidden picker's date. The post-increment hands each new item the
                            // next id in each table.
                            InsertOpening(con, tx, "DailyBalanceStock", dailyBalanceId++, productId, openingDate, currentStock);
                            InsertOpening(con, tx, "MonthlyBalanceStock", monthlyBalanceId++, productId, openingDate, currentStock);
                            existingIds.Add(productId);
                            existingNames.Add(productName);
                            imported++;
                        }
                    }

                    // Commits only after every row is processed. tx is cleared right away so the
                    // catch below never tries to roll back a committed transaction if the settings
                    // line throws.
                    tx.Commit();
                    tx = null;
                    // Set only after a successful commit.
                    BottleLog.Properties.Settings.Default.datagridreadytorefresh = 1;
                }
                catch (Exception ex)
                {
                    // Any exception, from reading existing products to any single insert, undoes
                    // every row inserted so far. An error from Rollback itself is swallowed so the
                    // original message is still shown.
                    if (tx != null)
                    {
                        try
                        {
                            tx.Rollback();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    this.Cursor = Cursors.Default;
                    btnImport.Enabled = true;
                    btnBrowse.Enabled = true;
                    lblStatus.Text = "Import stopped. Nothing was saved.";
                    MessageBox.Show("Import failed, nothing was saved.\r\n\r\n" + ex.Message);
                    // The early return still passes through the outer finally, which closes the
                    // connection.
                    return;
                }
            }
            finally
            {
                // Runs after both success and failure.
                if (con != null) con.Close();
            }

            this.Cursor = Cursors.Default;
            btnBrowse.Enabled = true;
            lblImported.Text = "Imported: " + imported;
            lblSkipped.Text = "Skipped: " + skipped;
            lblFailed.Text = "Failed: " + failedRows.Rows.Count;
            // When every row was skipped or failed, the status says nothing was imported.
            lblStatus.Text = imported > 0 ? "Import finished. Skipped = item already exists." : "Nothing was imported.";
            if (failedRows.Rows.Count > 0)
            {
                dgFailedRows.DataSource = failedRows;
                dgFailedRows.Visible = true;
                lblFailedTitle.Visible = true;
            }
            // IMPORT comes back on only when some rows failed and none were imported. After any
            // successful insert it stays off until openFileDialog1_FileOk enables it for a newly
            // loaded file.
            btnImport.Enabled = failedRows.Rows.Count > 0 && imported == 0;
        }

        /// <summary>
        /// Returns one above the largest BalanceId in the named table, or 1 when the table is
        /// empty. The table name is placed into the SQL text, and the only callers pass the two
        /// fixed balance table names.
        /// </summary>
        private static int NextBalanceId(SqlConnection con, SqlTransaction tx, string table)
        {
            using (SqlCommand cmd = new SqlCommand("select isnull(max(BalanceId),0) + 1 from " + table, con, tx))
            {
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Inserts one balance row for a new product with OpeningBalance set to its stock and
        /// ClosingBalance 0. It uses the caller's connection and transaction, so it is rolled back
        /// together with the product insert.
        /// </summary>
        private static void InsertOpening(SqlConnection con, SqlTransaction tx, string table, int balanceId, int productId, DateTime date, int opening)
        {
            using (SqlCommand cmd = new SqlCommand("insert into " + table + " (BalanceId,ProductId,date,OpeningBalance,ClosingBalance) Values(@BalanceId,@ProductId,@date,@OpeningBalance,@ClosingBalance)", con, tx))
            {
                cmd.Parameters.AddWithValue("@BalanceId", balanceId);
                cmd.Parameters.AddWithValue("@ProductId", productId);
                cmd.Parameters.AddWithValue("@date", date);
                cmd.Parameters.AddWithValue("@OpeningBalance", opening);
                cmd.Parameters.AddWithValue("@ClosingBalance", 0);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Disposes the component container, which owns the ToolTip, before the base form disposes
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, gives both grids the same dark header and light alternating cell
        /// styles, and wires the click and FileOk handlers. Layout is suspended until all controls
        /// are added, then resumed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            pnlHeader = new Panel();
            lblTitle = new Label();
            btnClose = new Button();
            pnlNote = new Panel();
            lblNote = new Label();
            lblFile = new Label();
            txtFilePath = new TextBox();
            btnBrowse = new Button();
            btnTemplate = new Button();
            pnlHeaders = new Panel();
            lblHeadersTitle = new Label();
            lblHeaderNames = new Label();
            lblPreview = new Label();
            dataGridView1 = new DataGridView();
            btnImport = new Button();
            lblStatus = new Label();
            lblImported = new Label();
            lblSkipped = new Label();
            lblFailed = new Label();
            lblFailedTitle = new Label();
            dgFailedRows = new DataGridView();
            openFileDialog1 = new OpenFileDialog();
            saveFileDialog1 = new SaveFileDialog();
            toolTip1 = new ToolTip(components);
            dateTimePicker1 = new DateTimePicker();
            dateTimePickerMonthly = new DateTimePicker();

            DataGridViewCellStyle previewHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle previewCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle previewAltStyle = new DataGridViewCellStyle();
            previewHeaderStyle.BackColor = Color.FromArgb(52, 52, 56);
            previewHeaderStyle.ForeColor = Color.FromArgb(236, 234, 228);
            previewHeaderStyle.SelectionBackColor = Color.FromArgb(52, 52, 56);
            previewHeaderStyle.SelectionForeColor = Color.FromArgb(236, 234, 228);
            previewHeaderStyle.Font = new Font("Segoe UI Semibold", 9.75f, FontStyle.Bold);
            previewHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            previewCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            previewCellStyle.ForeColor = Color.FromArgb(52, 52, 56);
            previewCellStyle.SelectionBackColor = Color.FromArgb(250, 236, 190);
            previewCellStyle.SelectionForeColor = Color.FromArgb(52, 52, 56);
            previewCellStyle.Font = new Font("Segoe UI", 9.75f);
            previewAltStyle.BackColor = Color.FromArgb(250, 249, 245);
            previewAltStyle.ForeColor = Color.FromArgb(52, 52, 56);
            previewAltStyle.SelectionBackColor = Color.FromArgb(250, 236, 190);
            previewAltStyle.SelectionForeColor = Color.FromArgb(52, 52, 56);

            DataGridViewCellStyle failedHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle failedCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle failedAltStyle = new DataGridViewCellStyle();
            failedHeaderStyle.BackColor = Color.FromArgb(52, 52, 56);
            failedHeaderStyle.ForeColor = Color.FromArgb(236, 234, 228);
            failedHeaderStyle.SelectionBackColor = Color.FromArgb(52, 52, 56);
            failedHeaderStyle.SelectionForeColor = Color.FromArgb(236, 234, 228);
            failedHeaderStyle.Font = new Font("Segoe UI Semibold", 9.75f, FontStyle.Bold);
            failedHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            failedCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            failedCellStyle.ForeColor = Color.FromArgb(52, 52, 56);
            failedCellStyle.SelectionBackColor = Color.FromArgb(250, 236, 190);
            failedCellStyle.SelectionForeColor = Color.FromArgb(52, 52, 56);
            failedCellStyle.Font = new Font("Segoe UI", 9.75f);
            failedAltStyle.BackColor = Color.FromArgb(250, 249, 245);
            failedAltStyle.ForeColor = Color.FromArgb(52, 52, 56);
            failedAltStyle.SelectionBackColor = Color.FromArgb(250, 236, 190);
            failedAltStyle.SelectionForeColor = Color.FromArgb(52, 52, 56);

            ((ISupportInitialize)dataGridView1).BeginInit();
            ((ISupportInitialize)dgFailedRows).BeginInit();
            pnlHeader.SuspendLayout();
            pnlNote.SuspendLayout();
            pnlHeaders.SuspendLayout();
            this.SuspendLayout();

            // pnlHeader
            pnlHeader.BackColor = Color.FromArgb(52, 52, 56);
            pnlHeader.Controls.Add(btnClose);
            pnlHeader.Controls.Add(lblTitle);
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.Location = new Point(0, 0);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new Size(860, 52);
            pnlHeader.TabIndex = 0;

            // lblTitle
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("Segoe UI Semibold", 15f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitle.ForeColor = Color.FromArgb(236, 234, 228);
            lblTitle.Location = new Point(18, 12);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(250, 28);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Import Items from Excel";

            // btnClose
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClose.BackColor = Color.FromArgb(196, 57, 57);
            btnClose.Cursor = Cursors.Hand;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(78, 78, 84);
            btnClose.FlatAppearance.MouseDownBackColor = Color.FromArgb(78, 78, 84);
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.Font = new Font("Segoe UI Semibold", 14f, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnClose.ForeColor = Color.FromArgb(236, 234, 228);
            btnClose.Location = new Point(786, 6);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(56, 40);
            btnClose.TabIndex = 1;
            btnClose.Text = "X";
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += new EventHandler(btnClose_Click);
            btnClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(173, 48, 48);
            toolTip1.SetToolTip(btnClose, "Close");

            // pnlNote
            pnlNote.BackColor = Color.FromArgb(255, 248, 225);
            pnlNote.BorderStyle = BorderStyle.FixedSingle;
            pnlNote.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlNote.Controls.Add(lblNote);
            pnlNote.Location = new Point(20, 66);
            pnlNote.Name = "pnlNote";
            pnlNote.Size = new Size(820, 58);
            pnlNote.TabIndex = 2;

            // lblNote
            lblNote.Dock = DockStyle.Fill;
            lblNote.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNote.ForeColor = Color.FromArgb(120, 70, 10);
            lblNote.Name = "lblNote";
            lblNote.Padding = new Padding(10, 6, 10, 4);
            lblNote.TabIndex = 0;
            lblNote.Text = "Use this only once, to add items that are already selling in your shop.\r\nDownload the template, fill all items in it and do NOT remove the header row. Then browse the file and click IMPORT.";

            // lblFile
            lblFile.AutoSize = false;
            lblFile.Font = new Font("Segoe UI", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblFile.ForeColor = Color.FromArgb(52, 52, 56);
            lblFile.Location = new Point(20, 138);
            lblFile.Name = "lblFile";
            lblFile.Size = new Size(200, 20);
            lblFile.TabIndex = 3;
            lblFile.Text = "Excel File";

            // txtFilePath
            txtFilePath.BackColor = Color.FromArgb(255, 255, 255);
            txtFilePath.BorderStyle = BorderStyle.FixedSingle;
            txtFilePath.Font = new Font("Segoe UI", 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtFilePath.ForeColor = Color.FromArgb(52, 52, 56);
            txtFilePath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtFilePath.Location = new Point(20, 162);
            txtFilePath.Name = "txtFilePath";
            txtFilePath.Size = new Size(560, 30);
            txtFilePath.TabIndex = 4;
            txtFilePath.ReadOnly = true;

            // btnBrowse
            btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBrowse.BackColor = Color.FromArgb(52, 52, 56);
            btnBrowse.Cursor = Cursors.Hand;
            btnBrowse.FlatAppearance.BorderSize = 0;
            btnBrowse.FlatAppearance.MouseOverBackColor = Color.FromArgb(78, 78, 84);
            btnBrowse.FlatAppearance.MouseDownBackColor = Color.FromArgb(78, 78, 84);
            btnBrowse.FlatStyle = FlatStyle.Flat;
            btnBrowse.Font = new Font("Segoe UI Semibold", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnBrowse.ForeColor = Color.FromArgb(236, 234, 228);
            btnBrowse.Location = new Point(588, 160);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(120, 34);
            btnBrowse.TabIndex = 5;
            btnBrowse.Text = "BROWSE";
            btnBrowse.UseVisualStyleBackColor = false;
            btnBrowse.Click += new EventHandler(btnBrowse_Click);

            // btnTemplate
            btnTemplate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnTemplate.BackColor = Color.FromArgb(52, 52, 56);
            btnTemplate.Cursor = Cursors.Hand;
            btnTemplate.FlatAppearance.BorderSize = 0;
            btnTemplate.FlatAppearance.MouseOverBackColor = Color.FromArgb(78, 78, 84);
            btnTemplate.FlatAppearance.MouseDownBackColor = Color.FromArgb(78, 78, 84);
            btnTemplate.FlatStyle = FlatStyle.Flat;
            btnTemplate.Font = new Font("Segoe UI Semibold", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnTemplate.ForeColor = Color.FromArgb(236, 234, 228);
            btnTemplate.Location = new Point(716, 160);
            btnTemplate.Name = "btnTemplate";
            btnTemplate.Size = new Size(124, 34);
            btnTemplate.TabIndex = 6;
            btnTemplate.Text = "TEMPLATE";
            btnTemplate.UseVisualStyleBackColor = false;
            btnTemplate.Click += new EventHandler(btnTemplate_Click);
            toolTip1.SetToolTip(btnTemplate, "Download a blank Excel template to fill");

            // pnlHeaders
            pnlHeaders.BackColor = Color.FromArgb(255, 255, 255);
            pnlHeaders.BorderStyle = BorderStyle.FixedSingle;
            pnlHeaders.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlHeaders.Controls.Add(lblHeaderNames);
            pnlHeaders.Controls.Add(lblHeadersTitle);
            pnlHeaders.Padding = new Padding(10, 6, 10, 6);
            pnlHeaders.Location = new Point(20, 204);
            pnlHeaders.Name = "pnlHeaders";
            pnlHeaders.Size = new Size(820, 76);
            pnlHeaders.TabIndex = 7;
            pnlHeaders.Visible = true;

            // lblHeadersTitle
            lblHeadersTitle.Dock = DockStyle.Top;
            lblHeadersTitle.Font = new Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblHeadersTitle.ForeColor = Color.FromArgb(52, 52, 56);
            lblHeadersTitle.Name = "lblHeadersTitle";
            lblHeadersTitle.Size = new Size(798, 22);
            lblHeadersTitle.TabIndex = 0;
            lblHeadersTitle.Text = "Excel columns (0)";

            // lblHeaderNames
            lblHeaderNames.Dock = DockStyle.Fill;
            lblHeaderNames.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblHeaderNames.ForeColor = Color.FromArgb(110, 108, 100);
            lblHeaderNames.Name = "lblHeaderNames";
            lblHeaderNames.TabIndex = 1;

            // lblPreview
            lblPreview.AutoSize = false;
            lblPreview.Font = new Font("Segoe UI", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPreview.ForeColor = Color.FromArgb(52, 52, 56);
            lblPreview.Location = new Point(20, 290);
            lblPreview.Name = "lblPreview";
            lblPreview.Size = new Size(300, 20);
            lblPreview.TabIndex = 8;
            lblPreview.Text = "Preview";

            // dataGridView1
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.ReadOnly = true;
            dataGridView1.MultiSelect = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.BackgroundColor = Color.FromArgb(255, 255, 255);
            dataGridView1.BorderStyle = BorderStyle.None;
            dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridView1.EnableHeadersVisualStyles = false;
            dataGridView1.ColumnHeadersDefaultCellStyle = previewHeaderStyle;
            dataGridView1.DefaultCellStyle = previewCellStyle;
            dataGridView1.AlternatingRowsDefaultCellStyle = previewAltStyle;
            dataGridView1.ColumnHeadersHeight = 32;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView1.RowTemplate.Height = 30;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView1.Location = new Point(20, 314);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.Size = new Size(820, 150);
            dataGridView1.TabIndex = 9;

            // btnImport
            btnImport.BackColor = Color.FromArgb(52, 52, 56);
            btnImport.Cursor = Cursors.Hand;
            btnImport.FlatAppearance.BorderSize = 0;
            btnImport.FlatAppearance.MouseOverBackColor = Color.FromArgb(78, 78, 84);
            btnImport.FlatAppearance.MouseDownBackColor = Color.FromArgb(78, 78, 84);
            btnImport.FlatStyle = FlatStyle.Flat;
            btnImport.Font = new Font("Segoe UI Semibold", 13f, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnImport.ForeColor = Color.FromArgb(236, 234, 228);
            btnImport.Location = new Point(20, 480);
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(200, 48);
            btnImport.TabIndex = 10;
            btnImport.Text = "IMPORT";
            btnImport.UseVisualStyleBackColor = false;
            btnImport.Click += new EventHandler(btnImport_Click);
            btnImport.Enabled = false;

            // lblStatus
            lblStatus.AutoSize = false;
            lblStatus.Font = new Font("Segoe UI", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblStatus.ForeColor = Color.FromArgb(52, 52, 56);
            lblStatus.Location = new Point(240, 482);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(600, 20);
            lblStatus.TabIndex = 11;
            lblStatus.Text = "Choose an Excel file to begin.";

            // lblImported
            lblImported.AutoSize = false;
            lblImported.Font = new Font("Segoe UI", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblImported.ForeColor = Color.FromArgb(46, 125, 50);
            lblImported.Location = new Point(240, 508);
            lblImported.Name = "lblImported";
            lblImported.Size = new Size(150, 22);
            lblImported.TabIndex = 12;
            lblImported.Text = "Imported: 0";

            // lblSkipped
            lblSkipped.AutoSize = false;
            lblSkipped.Font = new Font("Segoe UI", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblSkipped.ForeColor = Color.FromArgb(150, 100, 10);
            lblSkipped.Location = new Point(400, 508);
            lblSkipped.Name = "lblSkipped";
            lblSkipped.Size = new Size(150, 22);
            lblSkipped.TabIndex = 13;
            lblSkipped.Text = "Skipped: 0";

            // lblFailed
            lblFailed.AutoSize = false;
            lblFailed.Font = new Font("Segoe UI", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblFailed.ForeColor = Color.FromArgb(196, 57, 57);
            lblFailed.Location = new Point(560, 508);
            lblFailed.Name = "lblFailed";
            lblFailed.Size = new Size(150, 22);
            lblFailed.TabIndex = 14;
            lblFailed.Text = "Failed: 0";

            // lblFailedTitle
            lblFailedTitle.AutoSize = false;
            lblFailedTitle.Font = new Font("Segoe UI", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblFailedTitle.ForeColor = Color.FromArgb(196, 57, 57);
            lblFailedTitle.Location = new Point(20, 540);
            lblFailedTitle.Name = "lblFailedTitle";
            lblFailedTitle.Size = new Size(300, 20);
            lblFailedTitle.TabIndex = 15;
            lblFailedTitle.Text = "Rows that could not be imported";
            lblFailedTitle.Visible = false;

            // dgFailedRows
            dgFailedRows.AllowUserToAddRows = false;
            dgFailedRows.AllowUserToDeleteRows = false;
            dgFailedRows.AllowUserToResizeRows = false;
            dgFailedRows.ReadOnly = true;
            dgFailedRows.MultiSelect = false;
            dgFailedRows.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgFailedRows.RowHeadersVisible = false;
            dgFailedRows.BackgroundColor = Color.FromArgb(255, 255, 255);
            dgFailedRows.BorderStyle = BorderStyle.None;
            dgFailedRows.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dgFailedRows.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgFailedRows.EnableHeadersVisualStyles = false;
            dgFailedRows.ColumnHeadersDefaultCellStyle = failedHeaderStyle;
            dgFailedRows.DefaultCellStyle = failedCellStyle;
            dgFailedRows.AlternatingRowsDefaultCellStyle = failedAltStyle;
            dgFailedRows.ColumnHeadersHeight = 32;
            dgFailedRows.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgFailedRows.RowTemplate.Height = 30;
            dgFailedRows.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgFailedRows.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dgFailedRows.Location = new Point(20, 564);
            dgFailedRows.Name = "dgFailedRows";
            dgFailedRows.Size = new Size(820, 100);
            dgFailedRows.TabIndex = 16;
            dgFailedRows.Visible = false;

            // dateTimePicker1
            dateTimePicker1.CustomFormat = "dd/MM/yyyy";
            dateTimePicker1.Enabled = false;
            dateTimePicker1.Format = DateTimePickerFormat.Custom;
            dateTimePicker1.Location = new Point(742, 29);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new Size(133, 29);
            dateTimePicker1.TabIndex = 25;
            dateTimePicker1.Visible = false;

            // dateTimePickerMonthly
            dateTimePickerMonthly.CustomFormat = "MM/yyyy";
            dateTimePickerMonthly.Enabled = false;
            dateTimePickerMonthly.Format = DateTimePickerFormat.Custom;
            dateTimePickerMonthly.Location = new Point(881, 25);
            dateTimePickerMonthly.Name = "dateTimePickerMonthly";
            dateTimePickerMonthly.Size = new Size(110, 35);
            dateTimePickerMonthly.TabIndex = 94;
            dateTimePickerMonthly.Visible = false;

            // openFileDialog1
            openFileDialog1.Filter = "Excel files (*.xlsx)|*.xlsx";
            openFileDialog1.Title = "Choose Excel file";
            openFileDialog1.FileOk += new CancelEventHandler(openFileDialog1_FileOk);

            // saveFileDialog1
            saveFileDialog1.Filter = "Excel files (*.xlsx)|*.xlsx";
            saveFileDialog1.FileName = "import_bottlelog.xlsx";
            saveFileDialog1.Title = "Save template";

            // Importdatafromexcel
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(247, 245, 240);
            this.ClientSize = new Size(860, 679);
            this.CancelButton = btnClose;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Controls.Add(dateTimePickerMonthly);
            this.Controls.Add(dateTimePicker1);
            this.Controls.Add(dgFailedRows);
            this.Controls.Add(lblFailedTitle);
            this.Controls.Add(lblFailed);
            this.Controls.Add(lblSkipped);
            this.Controls.Add(lblImported);
            this.Controls.Add(lblStatus);
            this.Controls.Add(btnImport);
            this.Controls.Add(dataGridView1);
            this.Controls.Add(lblPreview);
            this.Controls.Add(pnlHeaders);
            this.Controls.Add(btnTemplate);
            this.Controls.Add(btnBrowse);
            this.Controls.Add(txtFilePath);
            this.Controls.Add(lblFile);
            this.Controls.Add(pnlNote);
            this.Controls.Add(pnlHeader);
            this.Controls.Add(pnlHeader);
            this.Name = "Importdatafromexcel";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Import Items from Excel";
            ((ISupportInitialize)dataGridView1).EndInit();
            ((ISupportInitialize)dgFailedRows).EndInit();
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            pnlNote.ResumeLayout(false);
            pnlHeaders.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
