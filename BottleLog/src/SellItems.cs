/*
 * Records product sales against a SQL Server database. An item is taken from the combo or found by
 * barcode, its CurrentStock in Products is lowered, and the day's QuantitySold for that product
 * and date is inserted or increased in SaleMaster. Each sale is also put at the top of dgSoldItems
 * and appended as a comma-separated line to a per-day text file, which fillTodaysSoldIteminGrid
 * reads back on load so the list survives reopening the form. amountpaidInManuallySell adds up the
 * price of sales since the last reset and feeds the change calculator, where the amount received
 * minus that total is the change to return. Space inserts a blank separator row into both the grid
 * and the file and resets the calculator, and StyleSaleSeparators then shrinks and shades those
 * rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BottleLog
{
    /// <summary>
    /// State shared between handlers lives partly in hidden text boxes (txtAvailableStock,
    /// txtItemId, txtItemName) and partly in amountpaidInManuallySell, so the sale methods read
    /// their inputs from controls rather than from parameters.
    /// </summary>
    public class SellItems : Form
    {
        /// <summary>
        /// Runs at 1500 ms and is started each time panelStatus1 is shown; its first tick hides the
        /// strip and stops the timer, so each status message stays up for about a second and a
        /// half.
        /// </summary>
        System.Windows.Forms.Timer timerHideStatusBar;
        private ToolTip toolTip1;
        private Panel panelHelp;
        private Panel panel3;
        private Panel panel4;
        private Label label9;
        private Label label18;
        private Label label15;
        private Label label14;
        private Button btnEraseAmountTextboxInManuallySell;
        private TextBox txtAmountPaidinManuallySell;
        private Label lblAvailableStockSentence;
        private Button btnAdd;
        /// <summary>
        /// Hidden. It holds the stock last written by getStock, which txtQuantity_TextChanged and
        /// add_manually compare the quantity against.
        /// </summary>
        private TextBox txtAvailableStock;
        private DateTimePicker dateTimePicker1;
        private Label label5;
        private ComboBox comboItemName;
        private Label label2;
        private TextBox txtQuantity;
        private Label label3;
        private Panel panelStatus1;
        private Label lblStatus1;
        private Label label1;
        private PictureBox pictureBox1;
        private Label label12;
        private Panel panel1;
        private TableLayoutPanel tlpCalc;
        private Label label4;
        private TextBox txtAmountReturned;
        private Label label7;
        private TextBox txtAmountReceived;
        private Label label8;
        private Panel panel2;
        private Label label10;
        /// <summary>
        /// Runs at 150 ms; each tick toggles txtAmountReturned's visibility, making the change
        /// amount blink while change is due.
        /// </summary>
        private System.Windows.Forms.Timer timerAmountToBeReturned;
        private Panel panel6;
        private Panel panel7;
        private Label label11;
        private Label label16;
        private TextBox txtTotalCollectionmoney;
        private Panel panel5;
        private Panel panel8;
        private Label lblHistoryNote;
        private Panel panel10;
        private Label header;
        public DataGridView dgSoldItems;
        private Panel panel11;
        private Label label17;
        private PictureBox pictureBoxViewSale;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private CheckBox chkDate;
        private Label label19;
        private Panel panel12;
        private TextBox txtBarcode;
        private Label label13;
        /// <summary>
        /// Hidden. add_using_barcode fills this and txtItemName from the barcode lookup, and its
        /// later statements and the grid row read them back.
        /// </summary>
        private TextBox txtItemId;
        private TextBox txtItemName;
        private Panel panel13;
        private Label label21;
        private PictureBox pictureBoxHelp;
        private Button btnCloseHelp;
        private Label label20;
        /// <summary>
        /// Running total of SellingPrice times quantity since the last cleartextboxofamounts; both
        /// the combo and the barcode paths add to it. For example, 2 at 45 and then 1 at 30 gives
        /// 120.
        /// </summary>
        private double amountpaidInManuallySell = 0;
        private PictureBox pictureBox2;
        private Panel panelLowStockWarning;
        private Label label6;
        /// <summary>
        /// A read-only multiline TextBox used as a label, so the "\r\n" inside the warning text
        /// starts a second line.
        /// </summary>
        private TextBox labelLowStockWarning;
        private Label label34;
        private Button btnCloseLowStockWarning;
        private PictureBox pictureBox3;
        private System.ComponentModel.IContainer components = null;

        public SellItems()
        {
            InitializeComponent();
            Theme.Apply(this);
            // BeginInvoke queues the restyle until the current insert has finished and its values
            // are in place. Every row is restyled each time because inserting at index 0 shifts
            // the position of every existing row.
            dgSoldItems.RowsAdded += delegate { BeginInvoke(new Action(StyleSaleSeparators)); };
        }

        // Color each sale receipt differently and paint separator rows as a
        // thin gap between them (acts as the divider between sale entries).
        private void StyleSaleSeparators()
        {
            // n counts only sale rows, so separators do not break the alternation. With sale,
            // sale, separator, sale, the sales get white, shaded and white.
            int n = 0;
            foreach (DataGridViewRow r in dgSoldItems.Rows)
            {
                object first = r.Cells[0].Value;
                // A separator is any row whose first cell is null or empty. The Space handler
                // writes four empty strings, and a ",,," line read back by
                // fillTodaysSoldIteminGrid yields the same empty row.
                bool sep = first == null || first.ToString() == "";
                // 8 px for separators against the 38 px row template. The height is only set when
                // it differs, so unchanged rows are not resized.
                int h = sep ? 8 : 38;
                if (r.Height != h) r.Height = h;
                if (sep) r.DefaultCellStyle.BackColor = Color.FromArgb(243, 241, 234);
                else
                {
                    n++;
                    r.DefaultCellStyle.BackColor = (n % 2 == 0) ? Color.FromArgb(250, 249, 245) : Color.White;
                }
            }
        }

        /// <summary>
        /// Sets up the form: it limits the date, binds the product combo, then loads stock, the
        /// day's collection and the saved history list.
        /// </summary>
        private void SellItems_Load(object sender, EventArgs e)
        {
            // The picker allows dates from 24 hours ago up to now, so a sale can be dated today or
            // back to yesterday. The picker starts disabled until chkDate enables it.
            dateTimePicker1.MinDate = DateTime.Now.AddDays(-1);
            dateTimePicker1.MaxDate = DateTime.Now;
            // Focus starts in the barcode box so a scanner's input lands there.
            txtBarcode.Select();
            SqlConnection con = new SqlConnection(Form1.constring);
            // The display text joins name, category and specification. The ID column becomes the
            // combo's SelectedValue, which the sale queries pass as @ProductId.
            string query = "Select ProductId AS [ID], ProductName+' '+Category+' ('+Specification+')' AS [Drug Name] from Products order by [Drug Name]";
            SqlCommand com = new SqlCommand(query, con);
            SqlDataAdapter adapter = new SqlDataAdapter(com);
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            comboItemName.DataSource = dt;
            comboItemName.DisplayMember = "Drug Name";
            comboItemName.ValueMember = "ID";
            con.Open();
            try { com.ExecuteNonQuery(); }
            finally { con.Close(); }
            // getStock must run after the combo is bound, because it looks up stock for
            // comboItemName.SelectedValue.
            getStock();
            showTotalCollection();
            // Each saved line is inserted at the top of the grid, so the last line written ends up
            // first, the same order live sales are inserted in.
            fillTodaysSoldIteminGrid();
        }

        /// <summary>
        /// Reads CurrentStock and MinStock for the combo's selected product into txtAvailableStock
        /// and the stock sentence, and shows or hides the low-stock panel.
        /// </summary>
        public void getStock()
        {
            // Both values stay 0 when no row matches or the query throws, since the catch is
            // empty. Stock then shows 0, and because 0 <= 0 the low-stock panel appears.
            int stock = 0, minstock = 0;
            SqlConnection con = new SqlConnection(Form1.constring);
            SqlCommand cmd = new SqlCommand("Select CurrentStock, MinStock from Products where ProductId=@ProductId", con);
            cmd.Parameters.AddWithValue("@ProductId", comboItemName.SelectedValue);
            con.Open();
            try
            {
                using (SqlDataReader sdr = cmd.ExecuteReader())
                {
                    if (sdr.Read())
                    {
                        stock = Convert.ToInt32(sdr[0]);
                        minstock = Convert.ToInt32(sdr[1]);
                    }
                }

            }
            catch (Exception) { }
            finally { con.Close(); }
            txtAvailableStock.Text = stock.ToString();
            lblAvailableStockSentence.Text = "Available Stock is " + stock;

            // The warning shows at or below the minimum. With MinStock 5, stock 5 shows it and
            // stock 6 hides it. Line breaks are stripped from the item name so the message keeps
            // exactly two lines.
            if (stock <= minstock)
            {
                labelLowStockWarning.Text = "Please Purchase " + comboItemName.Text.Replace("\r\n", "") + ".\r\nAvailable Stock is " + stock + " Only.";
                panelLowStockWarning.Visible = true;
            }
            else
            {
                // Resets the text to its designer default while the panel is hidden.
                labelLowStockWarning.Text = "Please Purchase this Item.";
                panelLowStockWarning.Visible = false;
            }

        }

        private void comboItemName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-reads stock on every selection change so txtAvailableStock always belongs to the
            // chosen item.
            getStock();
        }

        private void txtQuantity_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace get through, so a typed quantity is a
            // whole non-negative number.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void txtQuantity_TextChanged(object sender, EventArgs e)
        {
            // Pasted text gets past txtQuantity_KeyPress, so anything but digits is dropped here.
            if (!txtQuantity.Text.All(Char.IsDigit))
            {
                // Setting Text raises TextChanged again, and the stock comparison runs on that
                // inner call. Returning here stops it from running a second time.
                txtQuantity.Text = new string(txtQuantity.Text.Where(Char.IsDigit).ToArray());
                return;
            }
            if (txtQuantity.Text != "")
            {
                // This only warns; add_manually checks the stock again before selling. The value
                // compared is the combo item's stock from the last getStock.
                if (Convert.ToDouble(txtQuantity.Text) > Convert.ToDouble(txtAvailableStock.Text))
                {
                    timerHideStatusBar.Start();
                    panelStatus1.Visible = true;
                    panelStatus1.BackColor = Color.DarkOrange;
                    lblStatus1.Text = "Available Stock of " + comboItemName.Text + " is " + txtAvailableStock.Text + " Only.";
                }
            }
        }

        /// <summary>
        /// Flips the picker's state instead of reading chkDate.Checked. Both start off (unchecked
        /// and disabled), so each click keeps them in step.
        /// </summary>
        private void chkDate_CheckedChanged(object sender, EventArgs e)
        {
            if (dateTimePicker1.Enabled)
            {
                dateTimePicker1.Enabled = false;
            }
            else
            {
                dateTimePicker1.Enabled = true;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A non-empty barcode takes priority over the combo selection. btnAdd is the form's
            // AcceptButton, so Enter also lands here.
            if (txtBarcode.Text != "")
            { add_using_barcode(); }
            else
            { add_manually(); }
        }

        /// <summary>
        /// Sells the quantity of the item chosen in the combo. Stock is re-read with getStock into
        /// txtAvailableStock first, so a sale by barcode just before does not leave it stale.
        /// </summary>
        public void add_manually()
        {

            if (txtQuantity.Text != string.Empty)
            {

                getStock();
                SqlConnection con = new SqlConnection(Form1.constring);
                string query4 = "Select SellingPrice,PurchasePrice from Products where ProductId=@ProductId";
                SqlCommand com2 = new SqlCommand(query4, con);
                com2.Parameters.AddWithValue("@ProductId", comboItemName.SelectedValue);
                // dt holds SellingPrice at column 0 and PurchasePrice at column 1. Fill opens and
                // closes the connection itself, which is why this runs before con.Open.
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = com2;
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                //Update product quantity on database after sell it
                string query3 = "update Products set CurrentStock=@drugStock where ProductId=@ProductId";
                SqlCommand cmd2 = new SqlCommand(query3, con);
                cmd2.Parameters.AddWithValue("@ProductId", comboItemName.SelectedValue);

                con.Open();
                try
                {
                    //if available stock is greater than or equal to the input quantity, then product will sell and save a record in the database
                    //and also a record will show on sale history in this form (constantly update the grid)
                    if (!(Convert.ToInt32(txtAvailableStock.Text) < Convert.ToInt32(txtQuantity.Text)))
                    {
                        //remaining available stock of product
                        // For example, 12 in stock and 5 sold writes 7.
                        int remainingStock = Convert.ToInt32(txtAvailableStock.Text) - Convert.ToInt32(txtQuantity.Text);
                        cmd2.Parameters.AddWithValue("@drugStock", remainingStock);
                        cmd2.ExecuteNonQuery();

                        //save record to database into SaleMaster table
                        string query5 = "select QuantitySold from SaleMaster where ProductId=@ProductId and date=@date";
                        SqlCommand command = new SqlCommand(query5, con);
                        command.Parameters.AddWithValue("@ProductId", comboItemName.SelectedValue);
                        // The date goes as a date value, so rows match whatever this machine's
                        // culture or the server's date settings are.
                        command.Parameters.AddWithValue("@date", dateTimePicker1.Value.Date);
                        SqlDataAdapter adapter5 = new SqlDataAdapter();
                        adapter5.SelectCommand = command;
                        DataTable dt2 = new DataTable();
                        adapter5.Fill(dt2);

                        // SaleMaster keeps one row per product and date. No row means this is the
                        // product's first sale for that date, so a row is inserted; otherwise the
                        // quantity is added, so 3 already sold plus 2 writes 5.
                        if (dt2.Rows.Count == 0)
                        {
                            SqlCommand cmd1 = new SqlCommand("select count(Id) from SaleMaster", con);
                            // The new Id is the current row count plus one: 41 rows gives Id 42.
                            int count1 = (int)cmd1.ExecuteScalar();
                            count1 = count1 + 1;
                            string query2 = "insert into SaleMaster (Id,ProductId,date,QuantitySold,SellingPrice,PurchasePrice) Values (@Id,@ProductId,@date,@QuantitySold,@sellingprice,@actualprice)";
                            SqlCommand cmd2sale = new SqlCommand(query2, con);
                            cmd2sale.Parameters.AddWithValue("@ProductId", comboItemName.SelectedValue);
                            cmd2sale.Parameters.AddWithValue("@date", dateTimePicker1.Value.Date);
                            cmd2sale.Parameters.AddWithValue("@QuantitySold", txtQuantity.Text);
                            // Prices are stored only when the day's row is created. Later sales
                            // that day update QuantitySold alone, so the row keeps the prices from
                            // the first sale.
                            cmd2sale.Parameters.AddWithValue("@sellingprice", Convert.ToDouble(dt.Rows[0][0]));
                            cmd2sale.Parameters.AddWithValue("@actualprice", Convert.ToDouble(dt.Rows[0][1]));
                            cmd2sale.Parameters.AddWithValue("@Id", count1);

                            cmd2sale.ExecuteNonQuery();
                        }
                        else
                        {
                            int quantityold = Convert.ToInt32(dt2.Rows[0][0]);

                            string query2 = "update SaleMaster set QuantitySold=@QuantitySold where ProductId=@ProductId and date=@date";
                            SqlCommand cmd2sale = new SqlCommand(query2, con);
                            cmd2sale.Parameters.AddWithValue("@ProductId", comboItemName.SelectedValue);
                            cmd2sale.Parameters.AddWithValue("@date", dateTimePicker1.Value.Date);
                            int add = quantityold + Convert.ToInt32(txtQuantity.Text);
                            cmd2sale.Parameters.AddWithValue("@QuantitySold", add);

                            cmd2sale.ExecuteNonQuery();
                        }

                        // Reads stock again so txtAvailableStock and the low-stock panel show the
                        // reduced figure.
                        getStock();
                        // The receipt number counts the sale rows already in the grid and skips
                        // separators, so it runs on through the whole day. After 4 sales and 2
                        // separators the next number is 5.
                        int rows = dgSoldItems.Rows.Cast<DataGridViewRow>().Count(row => row.Cells["Column1"].Value.ToString() != "");
                        string[] arr = new string[] { (rows + 1).ToString(), comboItemName.Text, txtQuantity.Text, DateTime.Now.ToShortTimeString() };

                        // Inserted at index 0 so the newest sale sits on top. The RowsAdded
                        // handler then restyles the grid.
                        dgSoldItems.Rows.Insert(0, arr);

                        // Writes the same four fields, comma-joined, in the format
                        // fillTodaysSoldIteminGrid parses back.
                        save_In_Text(arr[0] + "," + arr[1] + "," + arr[2] + "," + arr[3]);
                     

                        soundNotification.SuccessNotification();
                        timerHideStatusBar.Start();
                        panelStatus1.Visible = true;
                        panelStatus1.BackColor = Color.Green;
                        lblStatus1.Text = "Done Successfully. " + txtQuantity.Text + " " + comboItemName.Text + " has deducted from stock.";

                        // Adds the line's price to the amount due, for example 3 at 25.5 adds
                        // 76.5. Enabling txtAmountReceived lets the cashier type what was handed
                        // over.
                        amountpaidInManuallySell = amountpaidInManuallySell + Convert.ToDouble(dt.Rows[0][0]) * Convert.ToDouble(txtQuantity.Text);
                        txtAmountPaidinManuallySell.Text = amountpaidInManuallySell.ToString();
                        txtAmountReceived.Enabled = true;

                        showTotalCollection();
                    }
                    else
                    {
                        soundNotification.WarningNotification();
                        timerHideStatusBar.Start();
                        panelStatus1.Visible = true;
                        panelStatus1.BackColor = Color.DarkOrange;
                        lblStatus1.Text = "Item out of stock!. Available Stock is " + txtAvailableStock.Text + " Only.";
                    }

                    // The quantity returns to 1 after both a sale and an out-of-stock refusal,
                    // while the combo keeps its selection.
                    txtQuantity.Text = "1";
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
            else
            {
                MessageBox.Show("Enter Quantity.");
            }

        }

        /// <summary>
        /// Sells by barcode. It uses the stock read in the same lookup query rather than
        /// txtAvailableStock, then follows the same Products update, SaleMaster insert-or-add,
        /// grid, file and calculator steps as add_manually.
        /// </summary>
        public void add_using_barcode()
        {
            // Needs both a barcode and a quantity; otherwise it shows a message and changes
            // nothing.
            if (txtBarcode.Text != string.Empty && txtQuantity.Text != string.Empty)
            {

                SqlConnection con = new SqlConnection(Form1.constring);
                // The barcode column is converted to VARCHAR so it compares as text with the
                // scanned string. The result columns are 0 id, 1 display name, 2 CurrentStock, 3
                // SellingPrice, 4 PurchasePrice and 5 MinStock.
                string query1 = "Select ProductId,ProductName+' '+Category+' ('+Specification+')',CurrentStock,SellingPrice,PurchasePrice,MinStock from Products where CONVERT(VARCHAR,Barcode)=@barcode";
                SqlCommand cmd = new SqlCommand(query1, con);
                cmd.Parameters.AddWithValue("@barcode", txtBarcode.Text);
                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = cmd;
                DataTable dt = new DataTable();
                adapter.Fill(dt);

                // If no product has this barcode, the red status path below runs instead.
                if (dt.Rows.Count > 0)
                {
                    txtItemId.Text = dt.Rows[0][0].ToString();
                    txtItemName.Text = dt.Rows[0][1].ToString();
                    int currentStock = Convert.ToInt32(dt.Rows[0][2]);
                    int minStock = Convert.ToInt32(dt.Rows[0][5]);

                    // The check and the message both use stock after this sale. For example, 10 in
                    // stock and 3 sold against a minimum of 7 shows "Available Stock is 7".
                    if (currentStock - Convert.ToInt32(txtQuantity.Text) <= minStock)
                    {
                        labelLowStockWarning.Text = "Please Purchase " + txtItemName.Text.Replace("\r\n", "") + ".\r\nAvailable Stock is " + (currentStock - Convert.ToInt32(txtQuantity.Text)) + " Only.";
                        panelLowStockWarning.Visible = true;
                    }
                    else
                    {
                        labelLowStockWarning.Text = "Please Purchase this Item.";
                        panelLowStockWarning.Visible = false;
                    }

                    //Update product quantity on database after sell it
                    con.Open();
                    try
                    {
                        // The check uses currentStock from the lookup above; the low-stock message
                        // was already set from the stock as it will be after the sale.
                        if (!(currentStock < Convert.ToInt32(txtQuantity.Text)))
                        {

                            //remaining available stock
                            int remainingStock = currentStock - Convert.ToInt32(txtQuantity.Text);

                            string query3 = "update Products set CurrentStock=@drugStock where ProductId=@ProductId";
                            SqlCommand cmd2 = new SqlCommand(query3, con);
                            // The product id is passed as the text from txtItemId, which was
                            // filled from the lookup row.
                            cmd2.Parameters.AddWithValue("@ProductId", txtItemId.Text);
                            cmd2.Parameters.AddWithValue("@drugStock", remainingStock);
                            cmd2.ExecuteNonQuery();

                            string query5 = "select QuantitySold from SaleMaster where ProductId=@ProductId and date=@date";
                            SqlCommand command = new SqlCommand(query5, con);
                            command.Parameters.AddWithValue("@ProductId", txtItemId.Text);
                            command.Parameters.AddWithValue("@date", dateTimePicker1.Value.Date);
                            SqlDataAdapter adapter5 = new SqlDataAdapter();
                            adapter5.SelectCommand = command;
                            DataTable dt2 = new DataTable();
                            adapter5.Fill(dt2);

                            if (dt2.Rows.Count == 0)
                            {
                                SqlCommand cmd1 = new SqlCommand("select count(Id) from SaleMaster", con);
                                int count1 = (int)cmd1.ExecuteScalar();
                                count1 = count1 + 1;
                                string query2 = "insert into SaleMaster (Id,ProductId,date,QuantitySold,SellingPrice,PurchasePrice) Values (@Id,@ProductId,@date,@QuantitySold,@sellingprice,@actualprice)";
                                SqlCommand cmd2sale = new SqlCommand(query2, con);
                                cmd2sale.Parameters.AddWithValue("@ProductId", txtItemId.Text);
                                cmd2sale.Parameters.AddWithValue("@date", dateTimePicker1.Value.Date);
                                cmd2sale.Parameters.AddWithValue("@QuantitySold", txtQuantity.Text);
                                cmd2sale.Parameters.AddWithValue("@sellingprice", Convert.ToDouble(dt.Rows[0][3]));
                                cmd2sale.Parameters.AddWithValue("@actualprice", Convert.ToDouble(dt.Rows[0][4]));
                                cmd2sale.Parameters.AddWithValue("@Id", count1);

                                cmd2sale.ExecuteNonQuery();
                            }
                            else
                            {
                                int quantityold = Convert.ToInt32(dt2.Rows[0][0]);

                                string query2 = "update SaleMaster set QuantitySold=@QuantitySold where ProductId=@ProductId and date=@date";
                                SqlCommand cmd2sale = new SqlCommand(query2, con);
                                cmd2sale.Parameters.AddWithValue("@ProductId", txtItemId.Text);
                                cmd2sale.Parameters.AddWithValue("@date", dateTimePicker1.Value.Date);
                                int add = quantityold + Convert.ToInt32(txtQuantity.Text);
                                cmd2sale.Parameters.AddWithValue("@QuantitySold", add);

                                cmd2sale.ExecuteNonQuery();
                            }

                            // Numbers the receipt the same way as add_manually, counting only the
                            // grid rows that are not separators.
                            int rows = dgSoldItems.Rows.Cast<DataGridViewRow>().Count(row => row.Cells["Column1"].Value.ToString() != "");
                            string[] arr = new string[] { (rows + 1).ToString(), txtItemName.Text, txtQuantity.Text, DateTime.Now.ToShortTimeString() };

                            dgSoldItems.Rows.Insert(0, arr);

                            save_In_Text(arr[0] + "," + arr[1] + "," + arr[2] + "," + arr[3]);



                            soundNotification.SuccessNotification();
                            timerHideStatusBar.Start();
                            panelStatus1.Visible = true;
                            panelStatus1.BackColor = Color.Green;
                            lblStatus1.Text = "Done Successfully. " + txtQuantity.Text + " " + txtItemName.Text + " has deducted from stock.";

                            // Column 3 in this lookup is SellingPrice, so the calculator uses the
                            // same price that the SaleMaster insert stores.
                            amountpaidInManuallySell = amountpaidInManuallySell + Convert.ToDouble(dt.Rows[0][3]) * Convert.ToDouble(txtQuantity.Text);
                            txtAmountPaidinManuallySell.Text = amountpaidInManuallySell.ToString();
                            txtAmountReceived.Enabled = true;
                            // Clears the hidden id and name, sets the quantity to 1, empties the
                            // barcode and focuses it, ready for the next scan.
                            clearTextbox();
                            showTotalCollection();
                        }
                        else
                        {
                            soundNotification.WarningNotification();
                            timerHideStatusBar.Start();
                            panelStatus1.Visible = true;
                            panelStatus1.BackColor = Color.DarkOrange;
                            lblStatus1.Text = "Item out of stock!. Available Stock is " + currentStock + " Only.";
                            // Clears the inputs on a refusal too, so the next scan does not reuse
                            // the rejected barcode.
                            clearTextbox();
                        }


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
                else
                {
                    soundNotification.WarningNotification();
                    timerHideStatusBar.Start();
                    panelStatus1.Visible = true;
                    panelStatus1.BackColor = Color.Red;
                    lblStatus1.Text = "Item with above barcode does not exist.";
                    // Clears the unknown barcode so a rescan starts from an empty box.
                    clearTextbox();
                }
            }
            else
            {
                MessageBox.Show("Enter All Information Properly.");
            }
        }

        /// <summary>
        /// Appends one line to a per-day file under the application folder, creating the folder and
        /// file if needed. Any I/O error is swallowed, so the grid and database keep the sale even
        /// when the line is not written, and that line will not come back on reload.
        /// </summary>
        private static void save_In_Text(string Message)
        {
            try
            {
                string directory = Application.StartupPath + "\\TodaysSaleHistory";
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                // The file name comes from the machine clock, not the picker, so a sale dated
                // yesterday is still logged in today's file.
                string filename = directory + "\\" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
                if (!File.Exists(filename))
                {
                    // File.Create returns an open stream, so it is closed at once before
                    // StreamWriter opens the file to append.
                    File.Create(filename).Close();
                }
                using (StreamWriter w = new StreamWriter(filename, true))
                {
                    w.Write(Message);
                    w.Write(Environment.NewLine);
                    w.Close();
                }

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// One-shot: the first tick hides the strip and stops the timer.
        /// </summary>
        private void timerHideStatusBar_Tick(object sender, EventArgs e)
        {
            panelStatus1.Visible = false;
            timerHideStatusBar.Stop();
        }

        /// <summary>
        /// Resets the barcode-path inputs and puts focus back in the barcode box.
        /// </summary>
        public void clearTextbox()
        {
            txtItemId.Text = "";
            txtItemName.Text = "";
            txtQuantity.Text = "1";
            txtBarcode.Text = "";
            txtBarcode.Select();
        }

        private void txtAmountReceived_TextChanged(object sender, EventArgs e)
        {
            if (txtAmountReceived.Text != "")
            {
                // Change is the amount received minus the amount due: 500 against 376.5 gives
                // 123.5. Zero or more starts the blink. A shortfall shows 0 and stops it.
                double subtr = Convert.ToDouble(txtAmountReceived.Text) - Convert.ToDouble(txtAmountPaidinManuallySell.Text);
                txtAmountReturned.Text = subtr.ToString();
                if (Convert.ToDouble(txtAmountReturned.Text) >= 0)
                {
                    timerAmountToBeReturned.Start();
                }
                else
                {
                    txtAmountReturned.Text = "0";
                    txtAmountReturned.Visible = true;
                    // Forces the box visible again, since a stopped blink could otherwise leave it
                    // hidden.
                    timerAmountToBeReturned.Stop();
                }
            }
            else
            {
                txtAmountReturned.Text = "0";
                txtAmountReturned.Visible = true;
                timerAmountToBeReturned.Stop();
            }

        }

        /// <summary>
        /// Resets the running total and the calculator. Clearing txtAmountReceived raises its
        /// TextChanged, which also zeros the change and stops the blink.
        /// </summary>
        public void cleartextboxofamounts()
        {
            amountpaidInManuallySell = 0;
            txtAmountPaidinManuallySell.Text = "0";
            txtAmountReceived.Text = "";
            txtAmountReturned.Text = "0";
            txtAmountReceived.Enabled = false;
            txtQuantity.Text = "1";
            txtBarcode.Text = "";
            txtBarcode.Select();
        }

        private void txtAmountReceived_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits pass, so the received amount is a whole number while the amount due may
            // still carry decimals.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void timerAmountToBeReturned_Tick(object sender, EventArgs e)
        {
            // Each 150 ms tick flips visibility, which makes the change amount blink.
            if (txtAmountReturned.Visible == true)
            {
                txtAmountReturned.Visible = false;
            }
            else
            {
                txtAmountReturned.Visible = true;
            }
        }

        private void btnEraseAmountTextboxInManuallySell_Click(object sender, EventArgs e)
        {
            cleartextboxofamounts();
        }

        /// <summary>
        /// Loads today's history file into the grid, each line split on commas into the four
        /// columns; commas in an item's name stay in its name.
        /// </summary>
        public void fillTodaysSoldIteminGrid()
        {
            // Uses the same folder and yyyyMMdd name as save_In_Text, so it reads the file for the
            // machine's current day.
            string directory = Application.StartupPath + "\\TodaysSaleHistory" + "\\" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            if (File.Exists(directory))
            {
                StreamReader s = new StreamReader(directory);
                string line;
                while ((line = s.ReadLine()) != null)
                {
                    string[] arr = line.Split(',');
                    // Fields are taken from both ends: the first is the number, the last two are
                    // quantity and time, and everything between is joined back into the name. So
                    // "3,Syrup (A,B),2,10:15 AM" becomes "3", "Syrup (A,B)", "2", "10:15 AM".
                    arr = new string[] { arr[0], string.Join(",", arr, 1, arr.Length - 3), arr[arr.Length - 2], arr[arr.Length - 1] };
                    // Inserting each line at index 0 reverses the file order, putting the newest
                    // sale on top.
                    dgSoldItems.Rows.Insert(0, arr);
                }
                s.Close();
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees Space wherever focus is, but in the item name box a
        /// space is part of the name typed. txtBarcode_KeyPress also drops spaces so a scanned
        /// code never holds one.
        /// </summary>
        private void SellItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && !comboItemName.ContainsFocus)
            {
                panelLowStockWarning.Visible = false;
                if (dgSoldItems.Rows.Count != 0)
                {
                    // A separator is added only when the top row is a sale, so pressing Space
                    // again does not stack empty rows. SuppressKeyPress keeps the space out of the
                    // focused control. On an empty grid nothing but the panel changes.
                    if(dgSoldItems.Rows[0].Cells[0].Value.ToString()!="")
                    {
                        e.SuppressKeyPress = true;
                        timerAmountToBeReturned.Stop();

                        string[] arr = new string[] { "", "", "", "" };
                        dgSoldItems.Rows.Insert(0, arr);

                        save_In_Text(arr[0] + "," + arr[1] + "," + arr[2] + "," + arr[3]);
                    }

                    // The calculator resets whenever the grid has rows, even if the top row is
                    // already a separator.
                    cleartextboxofamounts();
                }

            }

            // Escape also hides the warning, as the panel's own hint text says.
            if(e.KeyCode ==Keys.Escape)
            {
                panelLowStockWarning.Visible = false;
            }
        }

        private void dgSoldItems_SelectionChanged(object sender, EventArgs e)
        {
            // Clearing the selection on every change keeps any row from showing as selected.
            dgSoldItems.ClearSelection();
        }

        //displays the total sale collection of the selected date in txtTotalCollectionmoney
        public void showTotalCollection()
        {
            SqlConnection con = new SqlConnection(Form1.constring);
            con.Open();
            double totalCollection = 0;
            string query3 = "Select QuantitySold,PurchasePrice,SellingPrice from SaleMaster where date=@date";
            SqlCommand cmd = new SqlCommand(query3, con);
            cmd.Parameters.AddWithValue("@date", dateTimePicker1.Value.Date);

            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = cmd;
            DataTable dt = new DataTable();
            adapter.Fill(dt);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                totalCollection = totalCollection + (Convert.ToDouble(dt.Rows[i][0]) * Convert.ToDouble(dt.Rows[i][2]));
            }

            con.Close();
            txtTotalCollectionmoney.Text = totalCollection.ToString("N0");
        }

        private void pictureBoxViewSale_Click(object sender, EventArgs e)
        {
            // The eye image and the amount sit in the same spot in panel6. The image was added
            // first and so is drawn in front. Clicking either one hides it and shows the other.
            txtTotalCollectionmoney.Visible = true;
            pictureBoxViewSale.Visible = false;
        }

        private void txtTotalCollectionmoney_Click(object sender, EventArgs e)
        {
            txtTotalCollectionmoney.Visible = false;
            pictureBoxViewSale.Visible = true;
        }

        private void pictureBoxHelp_Click(object sender, EventArgs e)
        {
            panelHelp.Visible = true;
        }

        private void btnCloseHelp_Click(object sender, EventArgs e)
        {
            panelHelp.Visible = false;
        }

        private void btnCloseLowStockWarning_Click(object sender, EventArgs e)
        {
            panelLowStockWarning.Visible = false;
            // Focus goes back to the barcode box so scanning can continue straight after closing
            // the warning.
            txtBarcode.Select();
        }

        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Spaces never reach the barcode text, so a scanned code holds none.
            if (e.KeyChar == ' ')
                e.Handled = true;
        }

        /// <summary>
        /// components owns both timers and the tooltip, so they are disposed with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Key settings are: btnAdd is the AcceptButton; KeyPreview is on for
        /// the Space and Escape handling; the item id, name and stock boxes are hidden; the date
        /// picker and txtAmountReceived start disabled; the timers run at 1500 ms and 150 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.timerHideStatusBar = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new ToolTip(this.components);
            this.btnEraseAmountTextboxInManuallySell = new Button();
            this.btnAdd = new Button();
            this.txtTotalCollectionmoney = new TextBox();
            this.pictureBox2 = new PictureBox();
            this.pictureBoxHelp = new PictureBox();
            this.pictureBoxViewSale = new PictureBox();
            this.btnCloseLowStockWarning = new Button();
            this.panelHelp = new Panel();
            this.label20 = new Label();
            this.btnCloseHelp = new Button();
            this.panel13 = new Panel();
            this.label21 = new Label();
            this.pictureBox1 = new PictureBox();
            this.label12 = new Label();
            this.label1 = new Label();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.label9 = new Label();
            this.label18 = new Label();
            this.label15 = new Label();
            this.label14 = new Label();
            this.txtAmountPaidinManuallySell = new TextBox();
            this.lblAvailableStockSentence = new Label();
            this.txtAvailableStock = new TextBox();
            this.dateTimePicker1 = new DateTimePicker();
            this.label5 = new Label();
            this.comboItemName = new ComboBox();
            this.label2 = new Label();
            this.txtQuantity = new TextBox();
            this.label3 = new Label();
            this.panelStatus1 = new Panel();
            this.lblStatus1 = new Label();
            this.panel1 = new Panel();
            this.tlpCalc = new TableLayoutPanel();
            this.panel2 = new Panel();
            this.label10 = new Label();
            this.label4 = new Label();
            this.txtAmountReturned = new TextBox();
            this.label7 = new Label();
            this.txtAmountReceived = new TextBox();
            this.label8 = new Label();
            this.timerAmountToBeReturned = new System.Windows.Forms.Timer(this.components);
            this.panel6 = new Panel();
            this.panel7 = new Panel();
            this.label11 = new Label();
            this.label16 = new Label();
            this.panel5 = new Panel();
            this.label13 = new Label();
            this.label19 = new Label();
            this.panel12 = new Panel();
            this.txtBarcode = new TextBox();
            this.chkDate = new CheckBox();
            this.panel11 = new Panel();
            this.label17 = new Label();
            this.panel8 = new Panel();
            this.lblHistoryNote = new Label();
            this.panel10 = new Panel();
            this.header = new Label();
            this.dgSoldItems = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.txtItemId = new TextBox();
            this.txtItemName = new TextBox();
            this.panelLowStockWarning = new Panel();
            this.label6 = new Label();
            this.labelLowStockWarning = new TextBox();
            this.label34 = new Label();
            this.pictureBox3 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxViewSale)).BeginInit();
            this.panelHelp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelStatus1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tlpCalc.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSoldItems)).BeginInit();
            this.panelLowStockWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // timerHideStatusBar
            // 
            this.timerHideStatusBar.Interval = 1500;
            this.timerHideStatusBar.Tick += new EventHandler(this.timerHideStatusBar_Tick);
            // 
            // btnEraseAmountTextboxInManuallySell
            // 
            this.btnEraseAmountTextboxInManuallySell.BackColor = Color.FromArgb(52, 52, 56);
            this.btnEraseAmountTextboxInManuallySell.Cursor = Cursors.Hand;
            this.btnEraseAmountTextboxInManuallySell.Dock = DockStyle.Fill;
            this.btnEraseAmountTextboxInManuallySell.FlatAppearance.BorderColor = Color.Black;
            this.btnEraseAmountTextboxInManuallySell.FlatAppearance.BorderSize = 0;
            this.btnEraseAmountTextboxInManuallySell.FlatStyle = FlatStyle.Flat;
            this.btnEraseAmountTextboxInManuallySell.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.btnEraseAmountTextboxInManuallySell.ForeColor = Color.FromArgb(236, 234, 228);
            this.btnEraseAmountTextboxInManuallySell.Location = new Point(0, 358);
            this.btnEraseAmountTextboxInManuallySell.FlatAppearance.MouseOverBackColor = Color.FromArgb(78, 78, 84);
            this.btnEraseAmountTextboxInManuallySell.FlatAppearance.MouseDownBackColor = Color.FromArgb(78, 78, 84);
            this.btnEraseAmountTextboxInManuallySell.Margin = new Padding(10, 4, 0, 4);
            this.btnEraseAmountTextboxInManuallySell.Name = "btnEraseAmountTextboxInManuallySell";
            this.btnEraseAmountTextboxInManuallySell.Size = new Size(296, 28);
            this.btnEraseAmountTextboxInManuallySell.TabIndex = 1;
            this.btnEraseAmountTextboxInManuallySell.Text = "Erase";
            this.toolTip1.SetToolTip(this.btnEraseAmountTextboxInManuallySell, "Erase amounts");
            this.btnEraseAmountTextboxInManuallySell.UseVisualStyleBackColor = false;
            this.btnEraseAmountTextboxInManuallySell.Click += new EventHandler(this.btnEraseAmountTextboxInManuallySell_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = Color.FromArgb(52, 52, 56);
            this.btnAdd.Cursor = Cursors.Hand;
            this.btnAdd.Dock = DockStyle.Bottom;
            this.btnAdd.FlatStyle = FlatStyle.Flat;
            this.btnAdd.Font = new Font("Segoe UI Semibold", 18F, FontStyle.Bold);
            this.btnAdd.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAdd.Location = new Point(0, 466);
            this.btnAdd.ForeColor = Color.FromArgb(236, 234, 228);
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatAppearance.MouseOverBackColor = Color.FromArgb(78, 78, 84);
            this.btnAdd.FlatAppearance.MouseDownBackColor = Color.FromArgb(78, 78, 84);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(558, 56);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "Sell";
            this.toolTip1.SetToolTip(this.btnAdd, "Click this button to sell and update stock of above selected item ");
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // txtTotalCollectionmoney
            // 
            this.txtTotalCollectionmoney.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.txtTotalCollectionmoney.BackColor = Color.FromArgb(247, 245, 240);
            this.txtTotalCollectionmoney.BorderStyle = BorderStyle.None;
            this.txtTotalCollectionmoney.Cursor = Cursors.Hand;
            this.txtTotalCollectionmoney.Font = new Font("Segoe UI", 18F, FontStyle.Bold);
            this.txtTotalCollectionmoney.ForeColor = Color.Black;
            this.txtTotalCollectionmoney.Location = new Point(9, 60);
            this.txtTotalCollectionmoney.Name = "txtTotalCollectionmoney";
            this.txtTotalCollectionmoney.ReadOnly = true;
            this.txtTotalCollectionmoney.Size = new Size(128, 34);
            this.txtTotalCollectionmoney.TabIndex = 64;
            this.txtTotalCollectionmoney.Text = "0";
            this.txtTotalCollectionmoney.TextAlign = HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.txtTotalCollectionmoney, "Click to Hide Collection");
            this.txtTotalCollectionmoney.Click += new EventHandler(this.txtTotalCollectionmoney_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.pictureBox2.BackgroundImage = Properties.Resources.barcode_scanner;
            this.pictureBox2.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox2.Cursor = Cursors.Hand;
            this.pictureBox2.Location = new Point(512, 351);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(35, 40);
            this.pictureBox2.TabIndex = 84;
            this.pictureBox2.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox2, "Scan barcode using scanner");
            // 
            // pictureBoxHelp
            // 
            this.pictureBoxHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBoxHelp.BackColor = Color.Transparent;
            this.pictureBoxHelp.Cursor = Cursors.Hand;
            this.pictureBoxHelp.Image = Properties.Resources.question_mark;
            this.pictureBoxHelp.Location = new Point(523, 9);
            this.pictureBoxHelp.Name = "pictureBoxHelp";
            this.pictureBoxHelp.Size = new Size(25, 25);
            this.pictureBoxHelp.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxHelp.TabIndex = 121;
            this.pictureBoxHelp.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxHelp, "Help");
            this.pictureBoxHelp.Click += new EventHandler(this.pictureBoxHelp_Click);
            // 
            // pictureBoxViewSale
            // 
            this.pictureBoxViewSale.BackgroundImage = Properties.Resources.visible;
            this.pictureBoxViewSale.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxViewSale.Cursor = Cursors.Hand;
            this.pictureBoxViewSale.Location = new Point(28, 54);
            this.pictureBoxViewSale.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.pictureBoxViewSale.Name = "pictureBoxViewSale";
            this.pictureBoxViewSale.Size = new Size(87, 43);
            this.pictureBoxViewSale.TabIndex = 71;
            this.pictureBoxViewSale.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxViewSale, "Click to View Collection");
            this.pictureBoxViewSale.Click += new EventHandler(this.pictureBoxViewSale_Click);
            // 
            // btnCloseLowStockWarning
            // 
            this.btnCloseLowStockWarning.Anchor = AnchorStyles.None;
            this.btnCloseLowStockWarning.BackColor = Color.FromArgb(196, 57, 57);
            this.btnCloseLowStockWarning.Cursor = Cursors.Hand;
            this.btnCloseLowStockWarning.FlatAppearance.BorderSize = 0;
            this.btnCloseLowStockWarning.FlatStyle = FlatStyle.Flat;
            this.btnCloseLowStockWarning.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            this.btnCloseLowStockWarning.ForeColor = Color.White;
            this.btnCloseLowStockWarning.Location = new Point(492, 10);
            this.btnCloseLowStockWarning.Name = "btnCloseLowStockWarning";
            this.btnCloseLowStockWarning.Size = new Size(56, 40);
            this.btnCloseLowStockWarning.TabIndex = 10;
            this.btnCloseLowStockWarning.Text = "X";
            this.toolTip1.SetToolTip(this.btnCloseLowStockWarning, "Cancel");
            this.btnCloseLowStockWarning.UseVisualStyleBackColor = false;
            this.btnCloseLowStockWarning.Click += new EventHandler(this.btnCloseLowStockWarning_Click);
            // 
            // panelHelp
            // 
            this.panelHelp.BackColor = Color.Linen;
            this.panelHelp.BorderStyle = BorderStyle.FixedSingle;
            this.panelHelp.Controls.Add(this.label20);
            this.panelHelp.Controls.Add(this.btnCloseHelp);
            this.panelHelp.Controls.Add(this.panel13);
            this.panelHelp.Controls.Add(this.label21);
            this.panelHelp.Controls.Add(this.pictureBox1);
            this.panelHelp.Controls.Add(this.label12);
            this.panelHelp.Controls.Add(this.label1);
            this.panelHelp.Controls.Add(this.panel3);
            this.panelHelp.Controls.Add(this.panel4);
            this.panelHelp.Controls.Add(this.label9);
            this.panelHelp.Controls.Add(this.label18);
            this.panelHelp.Controls.Add(this.label15);
            this.panelHelp.Controls.Add(this.label14);
            this.panelHelp.Dock = DockStyle.Top;
            this.panelHelp.Location = new Point(0, 0);
            this.panelHelp.Name = "panelHelp";
            this.panelHelp.Size = new Size(1066, 172);
            this.panelHelp.TabIndex = 50;
            this.panelHelp.Visible = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = Color.FromArgb(27, 27, 29);
            this.label20.Location = new Point(64, 57);
            this.label20.Name = "label20";
            this.label20.Size = new Size(370, 19);
            this.label20.TabIndex = 65;
            this.label20.Text = "*You can click on Eye button to view Today's Collection.";
            // 
            // btnCloseHelp
            // 
            this.btnCloseHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCloseHelp.BackColor = Color.Transparent;
            this.btnCloseHelp.Cursor = Cursors.Hand;
            this.btnCloseHelp.FlatStyle = FlatStyle.Flat;
            this.btnCloseHelp.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCloseHelp.ForeColor = Color.DarkOrange;
            this.btnCloseHelp.Location = new Point(969, 15);
            this.btnCloseHelp.Name = "btnCloseHelp";
            this.btnCloseHelp.Size = new Size(82, 32);
            this.btnCloseHelp.TabIndex = 64;
            this.btnCloseHelp.Text = "X";
            this.btnCloseHelp.UseVisualStyleBackColor = false;
            this.btnCloseHelp.Click += new EventHandler(this.btnCloseHelp_Click);
            // 
            // panel13
            // 
            this.panel13.BackColor = Color.Red;
            this.panel13.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panel13.Location = new Point(363, 128);
            this.panel13.Name = "panel13";
            this.panel13.Size = new Size(12, 10);
            this.panel13.TabIndex = 62;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = Color.FromArgb(27, 27, 29);
            this.label21.Location = new Point(378, 123);
            this.label21.Name = "label21";
            this.label21.Size = new Size(157, 19);
            this.label21.TabIndex = 63;
            this.label21.Text = "Barcode does not exist";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.hint;
            this.pictureBox1.Location = new Point(17, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(25, 25);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 61;
            this.pictureBox1.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Calibri Light", 10F, FontStyle.Bold);
            this.label12.ForeColor = Color.FromArgb(27, 27, 29);
            this.label12.Location = new Point(12, 44);
            this.label12.Name = "label12";
            this.label12.Size = new Size(39, 17);
            this.label12.TabIndex = 60;
            this.label12.Text = "Tips:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.FromArgb(27, 27, 29);
            this.label1.Location = new Point(64, 35);
            this.label1.Name = "label1";
            this.label1.Size = new Size(293, 19);
            this.label1.TabIndex = 54;
            this.label1.Text = "*You can use ENTER key to click Sell button.";
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.Green;
            this.panel3.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panel3.Location = new Point(363, 88);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(12, 10);
            this.panel3.TabIndex = 51;
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.Orange;
            this.panel4.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panel4.Location = new Point(363, 109);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(12, 10);
            this.panel4.TabIndex = 53;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = Color.FromArgb(27, 27, 29);
            this.label9.Location = new Point(64, 80);
            this.label9.Name = "label9";
            this.label9.Size = new Size(290, 19);
            this.label9.TabIndex = 49;
            this.label9.Text = "*Notification strip's colour and its message";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = Color.Black;
            this.label18.Location = new Point(64, 13);
            this.label18.Name = "label18";
            this.label18.Size = new Size(697, 19);
            this.label18.TabIndex = 48;
            this.label18.Text = "*You can use SPACEBAR key to erase value in 'Amount  to be paid' textbox in Customer Amount Calculator.";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = Color.FromArgb(27, 27, 29);
            this.label15.Location = new Point(378, 83);
            this.label15.Name = "label15";
            this.label15.Size = new Size(183, 19);
            this.label15.TabIndex = 42;
            this.label15.Text = "Stock updated successfully";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = Color.FromArgb(27, 27, 29);
            this.label14.Location = new Point(378, 104);
            this.label14.Name = "label14";
            this.label14.Size = new Size(118, 19);
            this.label14.TabIndex = 43;
            this.label14.Text = "Item out of stock";
            // 
            // txtAmountPaidinManuallySell
            // 
            this.txtAmountPaidinManuallySell.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtAmountPaidinManuallySell.BackColor = Color.White;
            this.txtAmountPaidinManuallySell.BorderStyle = BorderStyle.FixedSingle;
            this.txtAmountPaidinManuallySell.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
            this.txtAmountPaidinManuallySell.ForeColor = Color.Chocolate;
            this.txtAmountPaidinManuallySell.Location = new Point(104, 68);
            this.txtAmountPaidinManuallySell.Margin = new Padding(6, 3, 6, 3);
            this.txtAmountPaidinManuallySell.Name = "txtAmountPaidinManuallySell";
            this.txtAmountPaidinManuallySell.ReadOnly = true;
            this.txtAmountPaidinManuallySell.Size = new Size(88, 32);
            this.txtAmountPaidinManuallySell.TabIndex = 61;
            this.txtAmountPaidinManuallySell.Text = "0";
            this.txtAmountPaidinManuallySell.TextAlign = HorizontalAlignment.Center;
            // 
            // lblAvailableStockSentence
            // 
            this.lblAvailableStockSentence.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.lblAvailableStockSentence.AutoSize = true;
            this.lblAvailableStockSentence.Font = new Font("Segoe UI", 9.5F, FontStyle.Italic);
            this.lblAvailableStockSentence.ForeColor = Color.FromArgb(110, 106, 96);
            this.lblAvailableStockSentence.Location = new Point(172, 250);
            this.lblAvailableStockSentence.Name = "lblAvailableStockSentence";
            this.lblAvailableStockSentence.Size = new Size(110, 19);
            this.lblAvailableStockSentence.TabIndex = 53;
            this.lblAvailableStockSentence.Text = "Available Stock:";
            // 
            // txtAvailableStock
            // 
            this.txtAvailableStock.Anchor = AnchorStyles.None;
            this.txtAvailableStock.BackColor = SystemColors.Control;
            this.txtAvailableStock.BorderStyle = BorderStyle.FixedSingle;
            this.txtAvailableStock.Font = new Font("Calibri Light", 15F);
            this.txtAvailableStock.ForeColor = Color.Black;
            this.txtAvailableStock.Location = new Point(130, 535);
            this.txtAvailableStock.Name = "txtAvailableStock";
            this.txtAvailableStock.ReadOnly = true;
            this.txtAvailableStock.Size = new Size(59, 32);
            this.txtAvailableStock.TabIndex = 56;
            this.txtAvailableStock.Visible = false;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.dateTimePicker1.CustomFormat = "dd/MM/yyyy";
            this.dateTimePicker1.Enabled = false;
            this.dateTimePicker1.Font = new Font("Segoe UI", 14F);
            this.dateTimePicker1.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new Point(170, 58);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new Size(190, 34);
            this.dateTimePicker1.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Segoe UI", 12F);
            this.label5.Location = new Point(28, 64);
            this.label5.ForeColor = Color.FromArgb(27, 27, 29);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 24);
            this.label5.TabIndex = 59;
            this.label5.Text = "Date:";
            // 
            // comboItemName
            // 
            this.comboItemName.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.comboItemName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboItemName.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboItemName.DropDownHeight = 200;
            this.comboItemName.DropDownWidth = 600;
            this.comboItemName.Font = new Font("Segoe UI", 15F);
            this.comboItemName.FormattingEnabled = true;
            this.comboItemName.IntegralHeight = false;
            this.comboItemName.Location = new Point(170, 208);
            this.comboItemName.Name = "comboItemName";
            this.comboItemName.Size = new Size(330, 34);
            this.comboItemName.TabIndex = 3;
            this.comboItemName.SelectedIndexChanged += new EventHandler(this.comboItemName_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Segoe UI", 12F);
            this.label2.Location = new Point(28, 214);
            this.label2.ForeColor = Color.FromArgb(27, 27, 29);
            this.label2.Name = "label2";
            this.label2.Size = new Size(106, 24);
            this.label2.TabIndex = 51;
            this.label2.Text = "Item Name:";
            // 
            // txtQuantity
            // 
            this.txtQuantity.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.txtQuantity.Font = new Font("Segoe UI", 20F, FontStyle.Bold);
            this.txtQuantity.Location = new Point(170, 126);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Size = new Size(150, 40);
            this.txtQuantity.TabIndex = 2;
            this.txtQuantity.Text = "1";
            this.txtQuantity.TextChanged += new EventHandler(this.txtQuantity_TextChanged);
            this.txtQuantity.KeyPress += new KeyPressEventHandler(this.txtQuantity_KeyPress);
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Segoe UI", 12F);
            this.label3.Location = new Point(28, 134);
            this.label3.ForeColor = Color.FromArgb(27, 27, 29);
            this.label3.Name = "label3";
            this.label3.Size = new Size(89, 24);
            this.label3.TabIndex = 55;
            this.label3.Text = "Quantity :";
            // 
            // panelStatus1
            // 
            this.panelStatus1.Controls.Add(this.lblStatus1);
            this.panelStatus1.Dock = DockStyle.Bottom;
            this.panelStatus1.Location = new Point(0, 570);
            this.panelStatus1.Name = "panelStatus1";
            this.panelStatus1.Size = new Size(1066, 48);
            this.panelStatus1.TabIndex = 60;
            this.panelStatus1.Visible = false;
            // 
            // lblStatus1
            // 
            this.lblStatus1.AutoSize = true;
            this.lblStatus1.Font = new Font("Calibri Light", 14F);
            this.lblStatus1.ForeColor = Color.White;
            this.lblStatus1.Location = new Point(8, 12);
            this.lblStatus1.Name = "lblStatus1";
            this.lblStatus1.Size = new Size(57, 23);
            this.lblStatus1.TabIndex = 0;
            this.lblStatus1.Text = "Status";
            // 
            // tlpCalc
            // 
            this.tlpCalc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tlpCalc.BackColor = Color.Transparent;
            this.tlpCalc.ColumnCount = 6;
            this.tlpCalc.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpCalc.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96F));
            this.tlpCalc.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96F));
            this.tlpCalc.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 96F));
            this.tlpCalc.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 74F));
            this.tlpCalc.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpCalc.Controls.Add(this.label7, 1, 0);
            this.tlpCalc.Controls.Add(this.label8, 2, 0);
            this.tlpCalc.Controls.Add(this.label4, 3, 0);
            this.tlpCalc.Controls.Add(this.txtAmountReceived, 1, 1);
            this.tlpCalc.Controls.Add(this.txtAmountPaidinManuallySell, 2, 1);
            this.tlpCalc.Controls.Add(this.txtAmountReturned, 3, 1);
            this.tlpCalc.Controls.Add(this.btnEraseAmountTextboxInManuallySell, 4, 1);
            this.tlpCalc.Location = new Point(0, 38);
            this.tlpCalc.Name = "tlpCalc";
            this.tlpCalc.RowCount = 2;
            this.tlpCalc.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tlpCalc.RowStyles.Add(new RowStyle(SizeType.Absolute, 46F));
            this.tlpCalc.Size = new Size(296, 74);
            this.tlpCalc.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.tlpCalc);
            this.panel1.Location = new Point(592, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(298, 118);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(233, 229, 218);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(296, 36);
            this.panel2.TabIndex = 68;
            // 
            // label10
            // 
            this.label10.AutoSize = false;
            this.label10.Font = new Font("Segoe UI", 11F);
            this.label10.ForeColor = Color.FromArgb(27, 27, 29);
            this.label10.Location = new Point(0, 0);
            this.label10.Dock = DockStyle.Fill;
            this.label10.TextAlign = ContentAlignment.MiddleCenter;
            this.label10.Name = "label10";
            this.label10.Size = new Size(213, 20);
            this.label10.TabIndex = 0;
            this.label10.Text = "Customer Amount Calculator";
            // 
            // label4
            // 
            this.label4.AutoSize = false;
            this.label4.Font = new Font("Segoe UI", 11.5F);
            this.label4.Location = new Point(200, 42);
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            this.label4.ForeColor = Color.FromArgb(110, 106, 96);
            this.label4.Dock = DockStyle.Fill;
            this.label4.Margin = new Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(88, 24);
            this.label4.TabIndex = 67;
            this.label4.Text = "To return";
            // 
            // txtAmountReturned
            // 
            this.txtAmountReturned.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtAmountReturned.BackColor = Color.White;
            this.txtAmountReturned.BorderStyle = BorderStyle.FixedSingle;
            this.txtAmountReturned.Font = new Font("Segoe UI", 16F, FontStyle.Bold);
            this.txtAmountReturned.ForeColor = Color.Black;
            this.txtAmountReturned.Location = new Point(200, 68);
            this.txtAmountReturned.Margin = new Padding(6, 3, 6, 3);
            this.txtAmountReturned.Name = "txtAmountReturned";
            this.txtAmountReturned.ReadOnly = true;
            this.txtAmountReturned.Size = new Size(88, 32);
            this.txtAmountReturned.TabIndex = 66;
            this.txtAmountReturned.Text = "0";
            this.txtAmountReturned.TextAlign = HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.AutoSize = false;
            this.label7.Font = new Font("Segoe UI", 11.5F);
            this.label7.Location = new Point(8, 42);
            this.label7.TextAlign = ContentAlignment.MiddleCenter;
            this.label7.ForeColor = Color.FromArgb(110, 106, 96);
            this.label7.Dock = DockStyle.Fill;
            this.label7.Margin = new Padding(0);
            this.label7.Name = "label7";
            this.label7.Size = new Size(88, 24);
            this.label7.TabIndex = 65;
            this.label7.Text = "Received";
            // 
            // txtAmountReceived
            // 
            this.txtAmountReceived.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtAmountReceived.BackColor = Color.White;
            this.txtAmountReceived.Enabled = false;
            this.txtAmountReceived.Font = new Font("Segoe UI", 16F);
            this.txtAmountReceived.ForeColor = Color.Black;
            this.txtAmountReceived.Location = new Point(8, 68);
            this.txtAmountReceived.Margin = new Padding(6, 3, 6, 3);
            this.txtAmountReceived.Name = "txtAmountReceived";
            this.txtAmountReceived.Size = new Size(88, 32);
            this.txtAmountReceived.TabIndex = 0;
            this.txtAmountReceived.TextAlign = HorizontalAlignment.Center;
            this.txtAmountReceived.TextChanged += new EventHandler(this.txtAmountReceived_TextChanged);
            this.txtAmountReceived.KeyPress += new KeyPressEventHandler(this.txtAmountReceived_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = false;
            this.label8.Font = new Font("Segoe UI", 11.5F);
            this.label8.Location = new Point(104, 42);
            this.label8.TextAlign = ContentAlignment.MiddleCenter;
            this.label8.ForeColor = Color.FromArgb(110, 106, 96);
            this.label8.Dock = DockStyle.Fill;
            this.label8.Margin = new Padding(0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(88, 24);
            this.label8.TabIndex = 62;
            this.label8.Text = "To be paid";
            // 
            // timerAmountToBeReturned
            // 
            this.timerAmountToBeReturned.Interval = 150;
            this.timerAmountToBeReturned.Tick += new EventHandler(this.timerAmountToBeReturned_Tick);
            // 
            // panel6
            // 
            this.panel6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panel6.BorderStyle = BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.pictureBoxViewSale);
            this.panel6.Controls.Add(this.panel7);
            this.panel6.Controls.Add(this.label16);
            this.panel6.Controls.Add(this.txtTotalCollectionmoney);
            this.panel6.Location = new Point(902, 16);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(148, 118);
            this.panel6.TabIndex = 71;
            // 
            // panel7
            // 
            this.panel7.BackColor = Color.FromArgb(233, 229, 218);
            this.panel7.Controls.Add(this.label11);
            this.panel7.Dock = DockStyle.Top;
            this.panel7.Location = new Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(146, 36);
            this.panel7.TabIndex = 69;
            // 
            // label11
            // 
            this.label11.AutoSize = false;
            this.label11.Font = new Font("Segoe UI", 11F);
            this.label11.ForeColor = Color.FromArgb(27, 27, 29);
            this.label11.Location = new Point(0, 0);
            this.label11.Dock = DockStyle.Fill;
            this.label11.TextAlign = ContentAlignment.MiddleCenter;
            this.label11.Name = "label11";
            this.label11.Size = new Size(170, 20);
            this.label11.TabIndex = 0;
            this.label11.Text = "Today's Collection (Rs)";
            // 
            // label16
            // 
            this.label16.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Calibri Light", 12F);
            this.label16.Location = new Point(40, -63);
            this.label16.ForeColor = Color.FromArgb(27, 27, 29);
            this.label16.Name = "label16";
            this.label16.Size = new Size(124, 19);
            this.label16.TabIndex = 65;
            this.label16.Text = "Amount received:";
            // 
            // panel5
            // 
            this.panel5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.panel5.BorderStyle = BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.pictureBox2);
            this.panel5.Controls.Add(this.label13);
            this.panel5.Controls.Add(this.label19);
            this.panel5.Controls.Add(this.panel12);
            this.panel5.Controls.Add(this.chkDate);
            this.panel5.Controls.Add(this.panel11);
            this.panel5.Controls.Add(this.txtQuantity);
            this.panel5.Controls.Add(this.label3);
            this.panel5.Controls.Add(this.label2);
            this.panel5.Controls.Add(this.lblAvailableStockSentence);
            this.panel5.Controls.Add(this.comboItemName);
            this.panel5.Controls.Add(this.btnAdd);
            this.panel5.Controls.Add(this.label5);
            this.panel5.Controls.Add(this.dateTimePicker1);
            this.panel5.Location = new Point(16, 16);
            this.panel5.BackColor = Color.White;
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(560, 586);
            this.panel5.TabIndex = 0;
            // 
            // label13
            // 
            this.label13.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.label13.AutoSize = true;
            this.label13.BackColor = Color.Transparent;
            this.label13.Font = new Font("Segoe UI", 10F, FontStyle.Italic);
            this.label13.Location = new Point(322, 300);
            this.label13.ForeColor = Color.FromArgb(110, 106, 96);
            this.label13.Name = "label13";
            this.label13.Size = new Size(34, 24);
            this.label13.TabIndex = 83;
            this.label13.Text = "OR";
            // 
            // label19
            // 
            this.label19.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.label19.AutoSize = true;
            this.label19.Font = new Font("Segoe UI", 12F);
            this.label19.Location = new Point(28, 362);
            this.label19.ForeColor = Color.FromArgb(27, 27, 29);
            this.label19.Name = "label19";
            this.label19.Size = new Size(81, 24);
            this.label19.TabIndex = 82;
            this.label19.Text = "Barcode:";
            // 
            // panel12
            // 
            this.panel12.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.panel12.BackColor = Color.FromArgb(250, 236, 190);
            this.panel12.Controls.Add(this.txtBarcode);
            this.panel12.Location = new Point(170, 348);
            this.panel12.Name = "panel12";
            this.panel12.Size = new Size(330, 48);
            this.panel12.TabIndex = 4;
            // 
            // txtBarcode
            // 
            this.txtBarcode.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.txtBarcode.BorderStyle = BorderStyle.FixedSingle;
            this.txtBarcode.Cursor = Cursors.IBeam;
            this.txtBarcode.Font = new Font("Calibri Light", 20F);
            this.txtBarcode.Location = new Point(3, 3);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new Size(324, 42);
            this.txtBarcode.TabIndex = 0;
            this.txtBarcode.KeyPress += new KeyPressEventHandler(this.txtBarcode_KeyPress);
            // 
            // chkDate
            // 
            this.chkDate.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.chkDate.AutoSize = true;
            this.chkDate.Cursor = Cursors.Hand;
            this.chkDate.Font = new Font("Calibri Light", 9.75F);
            this.chkDate.Location = new Point(376, 64);
            this.chkDate.Name = "chkDate";
            this.chkDate.Size = new Size(88, 19);
            this.chkDate.TabIndex = 1;
            this.chkDate.Text = "Enable Date";
            this.chkDate.UseVisualStyleBackColor = true;
            this.chkDate.CheckedChanged += new EventHandler(this.chkDate_CheckedChanged);
            // 
            // panel11
            // 
            this.panel11.BackColor = Color.FromArgb(250, 236, 190);
            this.panel11.Controls.Add(this.pictureBoxHelp);
            this.panel11.Controls.Add(this.label17);
            this.panel11.Dock = DockStyle.Top;
            this.panel11.Location = new Point(0, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new Size(558, 44);
            this.panel11.TabIndex = 69;
            // 
            // label17
            // 
            this.label17.AutoSize = false;
            this.label17.Font = new Font("Segoe UI Semibold", 14F, FontStyle.Bold);
            this.label17.ForeColor = Color.FromArgb(27, 27, 29);
            this.label17.Location = new Point(0, 0);
            this.label17.Dock = DockStyle.Fill;
            this.label17.TextAlign = ContentAlignment.MiddleCenter;
            this.label17.Name = "label17";
            this.label17.Size = new Size(79, 20);
            this.label17.TabIndex = 0;
            this.label17.Text = "Sell Items";
            // 
            // lblHistoryNote
            // 
            this.lblHistoryNote.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblHistoryNote.BackColor = Color.FromArgb(250, 249, 245);
            this.lblHistoryNote.Font = new Font("Segoe UI", 9F, FontStyle.Italic);
            this.lblHistoryNote.ForeColor = Color.FromArgb(110, 106, 96);
            this.lblHistoryNote.Location = new Point(0, 432);
            this.lblHistoryNote.Name = "lblHistoryNote";
            this.lblHistoryNote.Padding = new Padding(8, 0, 0, 0);
            this.lblHistoryNote.Size = new Size(456, 22);
            this.lblHistoryNote.TabIndex = 79;
            this.lblHistoryNote.Text = "This is a temporary list for today, for your reference only. It is deleted automatically. All sales are saved in the database.";
            this.lblHistoryNote.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel8
            // 
            this.panel8.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel8.BorderStyle = BorderStyle.FixedSingle;
            this.panel8.Controls.Add(this.panel10);
            this.panel8.Controls.Add(this.lblHistoryNote);
            this.panel8.Controls.Add(this.dgSoldItems);
            this.panel8.Location = new Point(592, 146);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(458, 456);
            this.panel8.TabIndex = 78;
            // 
            // panel10
            // 
            this.panel10.BackColor = Color.FromArgb(233, 229, 218);
            this.panel10.Controls.Add(this.header);
            this.panel10.Dock = DockStyle.Top;
            this.panel10.Location = new Point(0, 0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new Size(456, 36);
            this.panel10.TabIndex = 69;
            // 
            // header
            // 
            this.header.AutoSize = false;
            this.header.Font = new Font("Segoe UI", 11F);
            this.header.ForeColor = Color.FromArgb(27, 27, 29);
            this.header.Location = new Point(0, 0);
            this.header.Dock = DockStyle.Fill;
            this.header.TextAlign = ContentAlignment.MiddleCenter;
            this.header.Name = "header";
            this.header.Size = new Size(153, 20);
            this.header.TabIndex = 0;
            this.header.Text = "Today's Sale Entries";
            // 
            // dgSoldItems
            // 
            this.dgSoldItems.AllowUserToAddRows = false;
            this.dgSoldItems.AllowUserToDeleteRows = false;
            this.dgSoldItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgSoldItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgSoldItems.BackgroundColor = Color.White;
            this.dgSoldItems.BorderStyle = BorderStyle.None;
            this.dgSoldItems.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgSoldItems.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(233, 229, 218);
            dataGridViewCellStyle1.Font = new Font("Segoe UI Semibold", 10F);
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(27, 27, 29);
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(233, 229, 218);
            dataGridViewCellStyle1.SelectionForeColor = Color.FromArgb(27, 27, 29);
            dataGridViewCellStyle1.Padding = new Padding(4, 0, 4, 0);
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgSoldItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgSoldItems.ColumnHeadersHeight = 38;
            this.dgSoldItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgSoldItems.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            this.dgSoldItems.Cursor = Cursors.Hand;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 10.5F);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(27, 27, 29);
            dataGridViewCellStyle2.SelectionBackColor = Color.White;
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(27, 27, 29);
            dataGridViewCellStyle2.Padding = new Padding(4, 0, 4, 0);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgSoldItems.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.SelectionBackColor = Color.White;
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(27, 27, 29);
            this.dgSoldItems.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgSoldItems.EnableHeadersVisualStyles = false;
            this.dgSoldItems.GridColor = Color.FromArgb(222, 217, 205);
            this.dgSoldItems.Location = new Point(0, 38);
            this.dgSoldItems.Tag = "keep";
            this.dgSoldItems.Name = "dgSoldItems";
            this.dgSoldItems.ReadOnly = true;
            this.dgSoldItems.RowHeadersVisible = false;
            this.dgSoldItems.RowHeadersWidth = 20;
            this.dgSoldItems.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgSoldItems.RowTemplate.DividerHeight = 0;
            this.dgSoldItems.RowTemplate.Height = 38;
            this.dgSoldItems.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgSoldItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgSoldItems.Size = new Size(456, 394);
            this.dgSoldItems.TabIndex = 75;
            this.dgSoldItems.SelectionChanged += new EventHandler(this.dgSoldItems_SelectionChanged);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "#";
            this.Column1.FillWeight = 13F;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Item";
            this.Column2.FillWeight = 51F;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Qty";
            this.Column3.FillWeight = 11F;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Time";
            this.Column4.FillWeight = 25F;
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // txtItemId
            // 
            this.txtItemId.Anchor = AnchorStyles.None;
            this.txtItemId.Font = new Font("Calibri Light", 15.75F);
            this.txtItemId.Location = new Point(86, 531);
            this.txtItemId.Name = "txtItemId";
            this.txtItemId.Size = new Size(38, 33);
            this.txtItemId.TabIndex = 80;
            this.txtItemId.Visible = false;
            // 
            // txtItemName
            // 
            this.txtItemName.Anchor = AnchorStyles.None;
            this.txtItemName.BackColor = Color.FloralWhite;
            this.txtItemName.Enabled = false;
            this.txtItemName.Font = new Font("Calibri Light", 15.75F);
            this.txtItemName.ForeColor = Color.Black;
            this.txtItemName.Location = new Point(15, 531);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Size = new Size(61, 33);
            this.txtItemName.TabIndex = 79;
            this.txtItemName.Visible = false;
            // 
            // panelLowStockWarning
            // 
            this.panelLowStockWarning.Anchor = AnchorStyles.Top;
            this.panelLowStockWarning.BackColor = Color.FromArgb(255, 248, 225);
            this.panelLowStockWarning.BorderStyle = BorderStyle.FixedSingle;
            this.panelLowStockWarning.Controls.Add(this.label6);
            this.panelLowStockWarning.Controls.Add(this.labelLowStockWarning);
            this.panelLowStockWarning.Controls.Add(this.label34);
            this.panelLowStockWarning.Controls.Add(this.btnCloseLowStockWarning);
            this.panelLowStockWarning.Controls.Add(this.pictureBox3);
            this.panelLowStockWarning.Location = new Point(253, 40);
            this.panelLowStockWarning.Name = "panelLowStockWarning";
            this.panelLowStockWarning.Size = new Size(560, 190);
            this.panelLowStockWarning.TabIndex = 181;
            this.panelLowStockWarning.Visible = false;
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.None;
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Segoe UI", 9F, FontStyle.Italic);
            this.label6.ForeColor = Color.FromArgb(110, 106, 96);
            this.label6.Location = new Point(110, 156);
            this.label6.Name = "label6";
            this.label6.Size = new Size(150, 15);
            this.label6.TabIndex = 13;
            this.label6.Text = "Press ESC button to cancel.";
            // 
            // labelLowStockWarning
            // 
            this.labelLowStockWarning.Anchor = AnchorStyles.None;
            this.labelLowStockWarning.BackColor = Color.FromArgb(255, 248, 225);
            this.labelLowStockWarning.BorderStyle = BorderStyle.None;
            this.labelLowStockWarning.Font = new Font("Segoe UI", 13F);
            this.labelLowStockWarning.ForeColor = Color.FromArgb(27, 27, 29);
            this.labelLowStockWarning.Location = new Point(110, 68);
            this.labelLowStockWarning.Multiline = true;
            this.labelLowStockWarning.Name = "labelLowStockWarning";
            this.labelLowStockWarning.ReadOnly = true;
            this.labelLowStockWarning.Size = new Size(430, 70);
            this.labelLowStockWarning.TabIndex = 12;
            this.labelLowStockWarning.TabStop = false;
            this.labelLowStockWarning.Text = "Please Purchase this Item.";
            this.labelLowStockWarning.TextAlign = HorizontalAlignment.Left;
            // 
            // label34
            // 
            this.label34.Anchor = AnchorStyles.None;
            this.label34.AutoSize = true;
            this.label34.Font = new Font("Segoe UI Semibold", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label34.ForeColor = Color.FromArgb(160, 110, 10);
            this.label34.Location = new Point(106, 22);
            this.label34.Name = "label34";
            this.label34.Size = new Size(200, 30);
            this.label34.TabIndex = 11;
            this.label34.Text = "MINIMUM STOCK";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = AnchorStyles.None;
            this.pictureBox3.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox3.Image = Properties.Resources.warning;
            this.pictureBox3.Location = new Point(24, 40);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(64, 60);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 9;
            this.pictureBox3.TabStop = false;
            // 
            // SellItems
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(247, 245, 240);
            this.ClientSize = new Size(1066, 618);
            this.Controls.Add(this.panelLowStockWarning);
            this.Controls.Add(this.panelHelp);
            this.Controls.Add(this.panelStatus1);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.txtItemName);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtItemId);
            this.Controls.Add(this.txtAvailableStock);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "SellItems";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SellItems";
            this.Load += new EventHandler(this.SellItems_Load);
            this.KeyDown += new KeyEventHandler(this.SellItems_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxViewSale)).EndInit();
            this.panelHelp.ResumeLayout(false);
            this.panelHelp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelStatus1.ResumeLayout(false);
            this.panelStatus1.PerformLayout();
            this.tlpCalc.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSoldItems)).EndInit();
            this.panelLowStockWarning.ResumeLayout(false);
            this.panelLowStockWarning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
