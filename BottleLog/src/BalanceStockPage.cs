/*
 * Builds and saves per-product stock balances for one day or one calendar month, and lists the
 * balances already saved. BalanceStockPage works from a table name and a monthly flag that its two
 * subclasses supply. From and To turn the picker's value into a period, and Command substitutes
 * the table and binds that period into every query. LoadData fills the grid and computes the
 * closing figure in memory, and the save handler writes the grid's rows back in one transaction,
 * so it depends on a prior load. SavedDMBalanceHistory reads either balance table for a picked
 * period, joined to product names.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace BottleLog
{
    /// <summary>
    /// A balance-saving page of DMBalanceSheet: for the picked day (or month), each active product's
    /// opening (the saved row for the period, else the closing of the latest saved period before
    /// it), received, sold and closing = opening + received - sold; Save writes them into the
    /// balance table, updating the period's row or adding one with the next BalanceId.
    /// </summary>
    public class BalanceStockPage : Form
    {
        /// <summary>
        /// The balance table that replaces {T} in every query, set from the constructor argument.
        /// The two subclasses here pass DailyBalanceStock and MonthlyBalanceStock.
        /// </summary>
        private readonly string table;
        /// <summary>
        /// When true, the page works on whole months: the picker shows month and year, and From and
        /// To span the calendar month.
        /// </summary>
        private readonly bool monthly;
        protected readonly DateTimePicker dateTimePicker1;
        public readonly DataGridView dgBalance;
        private readonly Button btnSave;
        private readonly Label lblStatus;

        protected BalanceStockPage(string table, bool monthly, string title)
        {
            this.table = table;
            this.monthly = monthly;
            Name = GetType().Name;
            Text = title;
            BackColor = Theme.Background;
            ClientSize = new Size(1106, 578);
            FormBorderStyle = FormBorderStyle.None;

            var bar = new Panel { Dock = DockStyle.Top, Height = 64, BackColor = Theme.Toolbar };
            var lblTitle = new Label { Text = title, AutoSize = true, Location = new Point(12, 20), Font = new Font(Theme.FontFamily, 14f, FontStyle.Bold) };
            dateTimePicker1 = new DateTimePicker
            {
                Name = "dateTimePicker1",
                Format = DateTimePickerFormat.Custom,
                CustomFormat = monthly ? "MMMM yyyy" : "dd/MM/yyyy",
                Location = new Point(420, 16),
                Size = new Size(180, 32),
                Font = new Font(Theme.FontFamily, 12f),
            };
            btnSave = new Button
            {
                Name = "btnSave",
                Text = "SAVE",
                Tag = "primary",
                Location = new Point(620, 12),
                Size = new Size(140, 40),
                Font = new Font(Theme.FontFamily, 12f, FontStyle.Bold),
            };
            lblStatus = new Label { Name = "lblStatus", AutoSize = true, Location = new Point(780, 22), Font = new Font(Theme.FontFamily, 11f) };
            bar.Controls.AddRange(new Control[] { lblTitle, dateTimePicker1, btnSave, lblStatus });

            dgBalance = new DataGridView
            {
                Name = "dgBalance",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
            Controls.Add(dgBalance);
            // The grid is added before the bar so the bar docks into the top strip and the filled
            // grid takes the remaining space. Reversing the order would put the grid's top rows
            // under the bar.
            Controls.Add(bar);

            // A date change reloads straight away, so the grid and a later save both use the
            // picked period. The Load handler covers the first display.
            dateTimePicker1.ValueChanged += delegate { LoadData(); };
            btnSave.Click += btnSave_Click;
            Load += delegate { LoadData(); };
            Theme.Apply(this);
        }

        /// <summary>
        /// Example: with monthly set and 17 March picked, From is 1 March and To is 1 April minus a
        /// day, 31 March. For a daily page, both are midnight of the picked day.
        /// </summary>
        private DateTime From { get { return monthly ? new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, 1) : dateTimePicker1.Value.Date; } }
        private DateTime To { get { return monthly ? From.AddMonths(1).AddDays(-1) : From; } }

        private SqlCommand Command(string sql, SqlConnection con, SqlTransaction tx)
        {
            // {T} is replaced as plain text, while @from and @to are bound as parameters on every
            // command, including the max query that does not use them.
            var cmd = new SqlCommand(sql.Replace("{T}", table), con, tx);
            cmd.Parameters.AddWithValue("@from", From);
            cmd.Parameters.AddWithValue("@to", To);
            return cmd;
        }

        public void LoadData()
        {
            // Opening is the OpeningBalance of the product's lowest-BalanceId row inside the
            // period. Without such a row, it is the ClosingBalance of the product's latest-dated
            // row before From, and without that, 0. Received and Sold sum purchases and sales in
            // the period. Products are listed when active or removed on or after From.
            const string query = "Select p.ProductId as [Id], p.ProductName as [Item Name], p.Category, p.Specification, " +
                "isnull((Select b.OpeningBalance from {T} b where b.BalanceId=(Select min(c.BalanceId) from {T} c where c.ProductId=p.ProductId and c.date between @from and @to)), " +
                "isnull((Select b.ClosingBalance from {T} b where b.ProductId=p.ProductId and b.date=(Select max(c.date) from {T} c where c.ProductId=p.ProductId and c.date<@from)),0)) as [Opening Balance], " +
                "isnull((Select sum(m.quantity) from PurchaseMaster m where m.ProductId=p.ProductId and m.date between @from and @to),0) as [Received], " +
                "isnull((Select sum(s.QuantitySold) from SaleMaster s where s.ProductId=p.ProductId and s.date between @from and @to),0) as [Sold] " +
                "from Products p where p.Status=1 or p.RemovedDate>=@from order by p.ProductName,p.Category,p.Specification DESC";
            var dt = new DataTable();
            // A failure shows its message and the code goes on with the empty table instead of
            // leaving the method.
            try
            {
                using (var con = new SqlConnection(Form1.constring))
                using (SqlCommand cmd = Command(query, con, null))
                    new SqlDataAdapter(cmd).Fill(dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            dt.Columns.Add("Closing Balance", typeof(int));
            foreach (DataRow r in dt.Rows)
                r["Closing Balance"] = Convert.ToInt32(r["Opening Balance"]) + Convert.ToInt32(r["Received"]) - Convert.ToInt32(r["Sold"]);
            dgBalance.DataSource = dt;
            // Column 0 is the product Id that the save handler needs. It is hidden from view but
            // stays in the bound table.
            dgBalance.Columns[0].Visible = false;
            lblStatus.Text = "";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Saves the rows from the last load. The grid is read-only and every date change
            // reloads, so these rows match the picked period.
            var dt = (DataTable)dgBalance.DataSource;
            try
            {
                using (var con = new SqlConnection(Form1.constring))
                {
                    con.Open();
                    // One transaction covers every row. If anything fails part-way, the
                    // transaction is disposed without Commit, and every update and insert is
                    // rolled back.
                    using (SqlTransaction tx = con.BeginTransaction())
                    {
                        int nextId;
                        // The next id is read once, inside the transaction, and then counted up
                        // locally for each insert. Example: with a current max of 120, the first
                        // two new rows get 121 and 122.
                        using (SqlCommand max = Command("select isnull(max(BalanceId),0) + 1 from {T}", con, tx))
                            nextId = Convert.ToInt32(max.ExecuteScalar());
                        foreach (DataRow r in dt.Rows)
                        {
                            // Targets the same row that LoadData read the opening from, the
                            // product's lowest BalanceId in the period. When no such row exists,
                            // the update changes nothing and the row is inserted instead.
                            using (SqlCommand update = Command("update {T} set OpeningBalance=@opening, ClosingBalance=@closing where BalanceId=" +
                                "(Select min(c.BalanceId) from {T} c where c.ProductId=@productId and c.date between @from and @to)", con, tx))
                            {
                                update.Parameters.AddWithValue("@opening", r["Opening Balance"]);
                                update.Parameters.AddWithValue("@closing", r["Closing Balance"]);
                                update.Parameters.AddWithValue("@productId", r["Id"]);
                                if (update.ExecuteNonQuery() > 0) continue;
                            }
                            // New rows are dated From, so monthly rows fall on the first day of
                            // the month. LoadData's period search finds them there again.
                            using (SqlCommand insert = Command("insert into {T} (BalanceId,ProductId,date,OpeningBalance,ClosingBalance) Values(@BalanceId,@productId,@from,@opening,@closing)", con, tx))
                            {
                                insert.Parameters.AddWithValue("@BalanceId", nextId++);
                                insert.Parameters.AddWithValue("@productId", r["Id"]);
                                insert.Parameters.AddWithValue("@opening", r["Opening Balance"]);
                                insert.Parameters.AddWithValue("@closing", r["Closing Balance"]);
                                insert.ExecuteNonQuery();
                            }
                        }
                        tx.Commit();
                    }
                }
                // The count includes every grid row, whether it was updated or inserted.
                lblStatus.Text = "Saved " + dt.Rows.Count + " items.";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }

    public class SaveDailyBalanceStock : BalanceStockPage
    {
        /// <summary>
        /// Works on DailyBalanceStock with a single-day period.
        /// </summary>
        public SaveDailyBalanceStock() : base("DailyBalanceStock", false, "Daily Balance Stock") { }
    }

    public class SaveMonthlyBalanceStock : BalanceStockPage
    {
        /// <summary>
        /// Works on MonthlyBalanceStock with a whole-month period.
        /// </summary>
        public SaveMonthlyBalanceStock() : base("MonthlyBalanceStock", true, "Monthly Balance Stock") { }
    }

    /// <summary>The saved daily or monthly balances for a picked day or month, by product.</summary>
    public class SavedDMBalanceHistory : Form
    {
        private readonly DateTimePicker dateTimePicker1;
        private readonly RadioButton radioMonthly;
        public readonly DataGridView dgHistory;

        public SavedDMBalanceHistory()
        {
            Name = "SavedDMBalanceHistory";
            Text = "Saved Balance History";
            BackColor = Theme.Background;
            ClientSize = new Size(1106, 578);
            FormBorderStyle = FormBorderStyle.None;

            var bar = new Panel { Dock = DockStyle.Top, Height = 64, BackColor = Theme.Toolbar };
            var radioDaily = new RadioButton { Name = "radioDaily", Text = "Daily", Checked = true, AutoSize = true, Location = new Point(12, 20), Font = new Font(Theme.FontFamily, 12f) };
            radioMonthly = new RadioButton { Name = "radioMonthly", Text = "Monthly", AutoSize = true, Location = new Point(110, 20), Font = new Font(Theme.FontFamily, 12f) };
            dateTimePicker1 = new DateTimePicker
            {
                Name = "dateTimePicker1",
                Format = DateTimePickerFormat.Custom,
                CustomFormat = "dd/MM/yyyy",
                Location = new Point(260, 16),
                Size = new Size(180, 32),
                Font = new Font(Theme.FontFamily, 12f),
            };
            bar.Controls.AddRange(new Control[] { radioDaily, radioMonthly, dateTimePicker1 });
            dgHistory = new DataGridView
            {
                Name = "dgHistory",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
            Controls.Add(dgHistory);
            Controls.Add(bar);

            // Checking Daily unchecks Monthly, which also fires this handler, so switching in
            // either direction changes the picker format and reloads.
            radioMonthly.CheckedChanged += delegate
            {
                dateTimePicker1.CustomFormat = radioMonthly.Checked ? "MMMM yyyy" : "dd/MM/yyyy";
                LoadData();
            };
            dateTimePicker1.ValueChanged += delegate { LoadData(); };
            Load += delegate { LoadData(); };
            Theme.Apply(this);
        }

        public void LoadData()
        {
            // Uses the same period rule as BalanceStockPage: the whole calendar month when Monthly
            // is checked, otherwise the one picked day.
            DateTime from = radioMonthly.Checked ? new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, 1) : dateTimePicker1.Value.Date;
            DateTime to = radioMonthly.Checked ? from.AddMonths(1).AddDays(-1) : from;
            // Only these two literal names reach the SQL text. The dates go in as parameters.
            string table = radioMonthly.Checked ? "MonthlyBalanceStock" : "DailyBalanceStock";
            var dt = new DataTable();
            try
            {
                // The inner join shows only saved rows whose product is still in Products. A
                // product with several rows in the period appears once per row.
                using (var con = new SqlConnection(Form1.constring))
                using (var cmd = new SqlCommand("Select p.ProductName as [Item Name], p.Category, p.Specification, b.date as [Date], " +
                    "b.OpeningBalance as [Opening Balance], b.ClosingBalance as [Closing Balance] from " + table + " b " +
                    "INNER JOIN Products p ON b.ProductId = p.ProductId where b.date between @from and @to " +
                    "order by p.ProductName,p.Category,p.Specification DESC", con))
                {
                    cmd.Parameters.AddWithValue("@from", from);
                    cmd.Parameters.AddWithValue("@to", to);
                    new SqlDataAdapter(cmd).Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // After a failure the empty table is bound, which clears the grid.
            dgHistory.DataSource = dt;
        }
    }
}
