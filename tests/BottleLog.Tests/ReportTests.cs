/*
 * Opens report screens on the DayWithSales seed, checks the figures their grids show, exports each
 * one and reads the workbook back with ClosedXML. Export records the files already in the exports
 * folder, raises the export click with message boxes answered, then picks out the written file. So
 * every export here needs a storage location, except the last test, which checks the message shown
 * when none is set.
 */
extern alias app;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using app::BottleLog;
using ClosedXML.Excel;
using Xunit;
using Settings = app::BottleLog.Properties.Settings;

namespace BottleLog.Tests
{
    [Collection("app")]
    public class ReportTests
    {
        private readonly AppFixture app;

        public ReportTests(AppFixture app) { this.app = app; }

        private static string Export(Form form)
        {
            // The existing names are joined into one string, and each file found afterwards is
            // checked against it by substring.
            string before = string.Join(",", Directory.GetFiles(Form1.ExportsFolder()));
            var messages = AppFixture.AnswerMessages(() => AppFixture.Raise(form, "btnExport_Click", EventArgs.Empty));
            Assert.Contains(messages, m => m.StartsWith("Report exported successfully."));
            // A file counts as the export if it is new or a message names it, which also catches
            // an export that overwrote a file of the same name.
            foreach (string file in Directory.GetFiles(Form1.ExportsFolder()))
                if (!before.Contains(file) || messages.Exists(m => m.Contains(file))) return file;
            throw new Exception("No export written");
        }

        [Fact]
        public void ItemwiseSaleSoldFilterShowsTheDaysSalesTotalsAndExports()
        {
            BalanceSheetTests.DayWithSales();
            AppFixture.Exec("insert into Products (ProductId,ProductName,Category,Specification,CurrentStock,PurchasePrice,SellingPrice,BottlesPerCase,Status,MinStock) values (2,'Unsold','Other','1',5,1,2,1,1,5)");
            // Yesterday's sales of both products must not appear, and product 2 sells nothing
            // today.
            AppFixture.Exec("insert into SaleMaster values (2,1,'" + DateTime.Now.AddDays(-1).ToString("MM/dd/yyyy") + "',4,120,100), (3,2,'" + DateTime.Now.AddDays(-1).ToString("MM/dd/yyyy") + "',1,2,1)");
            using (var form = new Report_Daily_ItemwiseSale())
            {
                form.Show();
                // Choosing the sold-items filter raises no message. Only Kingfisher sold today:
                // one row, a total of 3 × 120 = 360, and a profit of 3 × (120 − 100) = 60.
                Assert.Empty(AppFixture.AnswerMessages(() => AppFixture.Find<RadioButton>(form, "radioButtonAllSoldItems").Checked = true));
                DataGridView grid = AppFixture.Find<DataGridView>(form, "dataGridView1");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("Kingfisher", grid.Rows[0].Cells["Item Name"].Value);
                Assert.Equal("360", AppFixture.Find<TextBox>(form, "txtTotalSale").Text);
                Assert.Equal("60", AppFixture.Find<TextBox>(form, "txtProfit").Text);

                // The first grid row is written to sheet row 2, with the item name in column 3.
                using (var wb = new XLWorkbook(Export(form)))
                    Assert.Equal("Kingfisher", wb.Worksheet(1).Cell(2, 3).GetString());

                // A search keeps to the chosen day: yesterday's sales add no rows or items.
                AppFixture.Find<TextBox>(form, "txtSearchItemName").Text = "n";
                // The text "n" matches both Kingfisher and Unsold. The unchanged count and total
                // show that the search keeps to today.
                AppFixture.Raise(form, "btnSearch_Click", EventArgs.Empty);
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("360", AppFixture.Find<TextBox>(form, "txtTotalSale").Text);
            }
        }

        [Fact]
        public void DailyBalanceSheetAndItsMlwiseSheetShowTheSavedDayAndExport()
        {
            BalanceSheetTests.DayWithSales();
            using (var form = new Report_DailyBalanceSheet())
            {
                form.Show();
                form.LoadData();
                DataGridViewRow row = form.dgBalanceSheet.Rows[0];
                Assert.Equal(new object[] { "30", "12", "3", "39" }, new[] { row.Cells[5].Value, row.Cells[6].Value, row.Cells[7].Value, row.Cells[8].Value });
                // The closing 39 from grid column 8 is found in sheet column 9 of row 2.
                using (var wb = new XLWorkbook(Export(form)))
                    Assert.Equal("39", wb.Worksheet(1).Cell(2, 9).GetString());
            }
            using (var ml = new Report_DailyBalanceSheet_MLwise())
            {
                ml.Show();
                // Strong block: the size row, then the product: opening, receipts, sale, closing of 650ml.
                DataGridViewRow row = ml.dgBalanceSheet.Rows[1];
                // Row 0 is the Strong size row, so the product sits in row 1. Its opening,
                // received, sold and closing fall in columns 2, 5, 8 and 11.
                Assert.Equal(new object[] { "Kingfisher", "30", "12", "3", "39" },
                    new[] { row.Cells[1].Value, row.Cells[2].Value, row.Cells[5].Value, row.Cells[8].Value, row.Cells[11].Value });
                using (var wb = new XLWorkbook(Export(ml)))
                    Assert.Equal("39", wb.Worksheet(1).Cell(4, 13).GetString());
            }
        }

        [Fact]
        public void MonthlyStatementSumsTheMonthAndFillsTheTemplate()
        {
            BalanceSheetTests.DayWithSales();
            AppFixture.Exec("insert into MonthlyBalanceStock values (1,1,'" + DateTime.Now.ToString("MM/01/yyyy") + "',40,49)");
            CultureInfo culture = CultureInfo.CurrentCulture;
            // On a machine whose dates read "12. 01. 2026".
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("hu-HU");
            // The culture is restored in finally so that Hungarian formats don't reach the tests
            // that follow.
            try
            {
                using (var form = new Report_MonthlyStatement())
                {
                    form.Show();
                    // Opening 40 and closing 49 come from this month's seeded monthly row, with 12
                    // received and 3 sold today: 40 + 12 = 52 in total, less 3 sold leaves 49.
                    DataGridView grid = AppFixture.Find<DataGridView>(form, "dataGridView1");
                    // Strong 650ml is the fourth size column: opening, received, total, sold, closing.
                    Assert.Equal(new object[] { "40", "12", "52", "3", "49" },
                        new[] { 1, 2, 3, 4, 5 }.Select(r => grid.Rows[r].Cells[4].Value.ToString()));
                    using (var wb = new XLWorkbook(Export(form)))
                    {
                        IXLWorksheet ws = wb.Worksheet("Sheet1");
                        // Column G of the template holds the same figures: the opening in row 9
                        // and the closing in row 13.
                        Assert.Equal("40", ws.Cell("G9").GetString());
                        Assert.Equal("49", ws.Cell("G13").GetString());
                        Assert.Equal("Name of the Licensee - BottleLog Shop", ws.Cell("A3").GetString());
                        Assert.Equal("Opening balance at the beginning of the month", ws.Cell("A9").GetString());
                    }
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ExportWithNoStorageLocationAsksForOne()
        {
            string saved = Settings.Default.StorageLocation;
            // With an empty StorageLocation, export stops with a single message asking for one.
            // The saved value is restored in finally.
            Settings.Default.StorageLocation = "";
            try
            {
                using (var form = new Report_Daily_ItemwiseSale())
                {
                    form.Show();
                    var messages = AppFixture.AnswerMessages(() => AppFixture.Raise(form, "btnExport_Click", EventArgs.Empty));
                    Assert.Equal(new[] { "Please Choose Storage Location From Setting" }, messages);
                }
            }
            finally
            {
                Settings.Default.StorageLocation = saved;
            }
        }
    }
}
