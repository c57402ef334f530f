/*
 * Shows one day's balance sheet with every figure split into cases and loose bottles. LoadData
 * runs one query for the picked date that returns, per listed product, its bottles per case and
 * four bottle counts in a fixed column order. CasesAndBottles splits each count, and a new table
 * with a serial number and eight split columns is bound to the grid. The data reloads on first
 * show and on every date change. The close button closes the form and then calls
 * CoreUi.HideGrayEffect.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Melvalix.Core;

namespace BottleLog
{
    /// <summary>
    /// The daily balance sheet in cases and loose bottles: for the picked date, each product's
    /// opening, received, sold and closing, read from the same tables with the same rules as
    /// Report_DailyBalanceSheet, split by the product's BottlesPerCase.
    /// </summary>
    public class Report_DailyBalanceSheet_CaseBottlewise : Form
    {
        public DataGridView dgBalanceSheet;
        private DateTimePicker dateTimePicker1;

        public Report_DailyBalanceSheet_CaseBottlewise()
        {
            BackColor = Color.FromArgb(247, 245, 240);
            ClientSize = new Size(1040, 567);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            WindowState = FormWindowState.Maximized;
            Name = "Report_DailyBalanceSheet_CaseBottlewise";
            Text = Name;

            var label2 = new Label
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                AutoSize = true,
                Font = new Font("Calibri Light", 15F),
                Location = new Point(582, 36),
                Text = "Showing BalanceSheet of ",
            };
            dateTimePicker1 = new DateTimePicker
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                CustomFormat = "dd/MM/yyyy",
                Format = DateTimePickerFormat.Custom,
                Font = new Font("Calibri Light", 15F),
                Location = new Point(798, 32),
                Size = new Size(138, 32),
            };
            var btnClose = new Button
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                BackColor = Color.FromArgb(196, 57, 57),
                FlatStyle = FlatStyle.Flat,
                Image = Properties.Resources.delete1,
                Location = new Point(963, 32),
                Name = "btnClose",
                Size = new Size(61, 31),
            };
            var title = new Label
            {
                AutoSize = true,
                Font = new Font("Calibri Light", 15F),
                Location = new Point(12, 36),
                Text = "Case / Bottle-wise Balance Sheet",
            };
            dgBalanceSheet = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                Location = new Point(12, 73),
                Name = "dgBalanceSheet",
                ReadOnly = true,
                RowHeadersVisible = false,
                Size = new Size(1012, 469),
            };
            dgBalanceSheet.ColumnHeadersHeight = 80;
            dgBalanceSheet.RowTemplate.Height = 40;
            Controls.AddRange(new Control[] { btnClose, label2, dateTimePicker1, title, dgBalanceSheet });

            dateTimePicker1.ValueChanged += delegate { LoadData(); };
            btnClose.Click += delegate
            {
                Close();
                CoreUi.HideGrayEffect();
            };
            Load += delegate { LoadData(); };
            Theme.Apply(this);
        }

        /// <summary>A count of bottles as whole cases and the bottles left over: 30 at 12 a case is 2 and 6.</summary>
        public static int[] CasesAndBottles(int bottles, int bottlesPerCase)
        {
            // A zero or negative BottlesPerCase counts as 1, so the division cannot fail and the
            // whole count shows as cases: 7 bottles at 0 a case give 7 and 0. A negative count
            // splits toward zero: -30 at 12 a case gives -2 and -6.
            if (bottlesPerCase < 1) bottlesPerCase = 1;
            return new[] { bottles / bottlesPerCase, bottles % bottlesPerCase };
        }

        /// <summary>
        /// The query's columns are read by position: 0 to 2 are names, 3 is bottles per case, and 4
        /// to 7 are opening, received, sold and closing. Reordering the SELECT would change what
        /// every split column shows.
        /// </summary>
        public void LoadData()
        {
            // Opening and closing as stored for the day (0 without a row), every purchase of the
            // day received, the day's sale row sold: the Daily Balance Sheet's rules.
            const string query = "Select p.ProductName, p.Category, p.Specification, p.BottlesPerCase, " +
                "isnull((Select d.OpeningBalance from DailyBalanceStock d where d.date=@date and d.ProductId=p.ProductId),0), " +
                "isnull((Select sum(m.quantity) from PurchaseMaster m where m.date=@date and m.ProductId=p.ProductId),0), " +
                "isnull((Select s.QuantitySold from SaleMaster s where s.date=@date and s.ProductId=p.ProductId),0), " +
                "isnull((Select d.ClosingBalance from DailyBalanceStock d where d.date=@date and d.ProductId=p.ProductId),0) " +
                "from Products p where p.Status=1 or p.RemovedDate>=@date order by p.ProductName,p.Category,p.Specification DESC";
            var items = new DataTable();
            try
            {
                using (var con = new SqlConnection(Form1.constring))
                using (var cmd = new SqlCommand(query, con))
                {
                    // Only the date part is bound, so rows are compared with midnight of the
                    // picked day.
                    cmd.Parameters.AddWithValue("@date", dateTimePicker1.Value.Date);
                    new SqlDataAdapter(cmd).Fill(items);
                }
            }
            catch (Exception ex)
            {
                // After a failure items has no rows, so the sheet below is bound with its headers
                // and no rows.
                MessageBox.Show(ex.Message);
            }

            var sheet = new DataTable();
            sheet.Columns.Add("Sr. No.");
            sheet.Columns.Add("Item Name");
            sheet.Columns.Add("Category");
            sheet.Columns.Add("Specification");
            sheet.Columns.Add("Bottles per Case");
            foreach (string figure in new[] { "Opening", "Received", "Sold", "Closing" })
            {
                sheet.Columns.Add(figure + " (Cases)");
                sheet.Columns.Add(figure + " (Bottles)");
            }
            // Row i gets serial number i + 1, and the four figures fill the column pairs 5–6, 7–8,
            // 9–10 and 11–12, for 13 values in all.
            for (int i = 0; i < items.Rows.Count; i++)
            {
                DataRow item = items.Rows[i];
                int perCase = Convert.ToInt32(item[3]);
                var row = new object[13];
                row[0] = i + 1;
                row[1] = item[0];
                row[2] = item[1];
                row[3] = item[2];
                row[4] = perCase;
                for (int f = 0; f < 4; f++)
                {
                    // Example: at 12 bottles a case, an opening of 30 puts 2 in column 5 and 6 in
                    // column 6.
                    int[] split = CasesAndBottles(Convert.ToInt32(item[4 + f]), perCase);
                    row[5 + 2 * f] = split[0];
                    row[6 + 2 * f] = split[1];
                }
                sheet.Rows.Add(row);
            }
            dgBalanceSheet.DataSource = sheet;
            // Removes the grid's default selection so no row looks picked after a reload.
            dgBalanceSheet.ClearSelection();
        }
    }
}
