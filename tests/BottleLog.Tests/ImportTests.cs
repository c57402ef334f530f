/*
 * Builds Excel workbooks with ClosedXML in the fixture's folder and runs them through the import
 * screen. It checks the counts the screen shows, the failed-row table, and the products and
 * opening balances written. Importing the same file a second time checks that rows already
 * imported are skipped.
 */
extern alias app;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using app::BottleLog;
using ClosedXML.Excel;
using Xunit;

namespace BottleLog.Tests
{
    [Collection("app")]
    public class ImportTests
    {
        private readonly AppFixture app;

        public ImportTests(AppFixture app) { this.app = app; }

        /// <summary>
        /// Row 1 holds the headers. Each object array becomes one data row from row 2 down, filling
        /// columns left to right. The GUID in the name gives every call its own file.
        /// </summary>
        private string Workbook(params object[][] rows)
        {
            string path = Path.Combine(app.Root, "items-" + System.Guid.NewGuid().ToString("N") + ".xlsx");
            using (var wb = new XLWorkbook())
            {
                var ws = wb.Worksheets.Add("Items");
                string[] headers = { "ProductId", "ProductName", "Category", "Specification", "CurrentStock", "Barcode", "PurchasePrice", "SellingPrice", "ItemCode", "BottlesPerCase", "MinStock" };
                for (int c = 0; c < headers.Length; c++) ws.Cell(1, c + 1).Value = headers[c];
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++) ws.Cell(r + 2, c + 1).Value = rows[r][c];
                wb.SaveAs(path);
            }
            return path;
        }

        /// <summary>Picks the file in the screen's own open dialog handler, then clicks IMPORT.</summary>
        private static Importdatafromexcel Import(string file)
        {
            var form = new Importdatafromexcel();
            form.Show();
            AppFixture.Field<OpenFileDialog>(form, "openFileDialog1").FileName = file;
            // FileName is set before the handler is raised, so the handler reads that path without
            // the dialog ever opening.
            AppFixture.Raise(form, "openFileDialog1_FileOk", new CancelEventArgs());
            AppFixture.Find<Button>(form, "btnImport").PerformClick();
            return form;
        }

        [Fact]
        public void ImportAddsProductsWithOpeningRowsListsBadRowsAndSkipsAnImportedFile()
        {
            AppFixture.Exec("delete from Products; delete from DailyBalanceStock; delete from MonthlyBalanceStock");
            // Row 12 has an empty name and is the only failure. Row 13 leaves MinStock empty, and
            // the import fills in 5. Row 11 keeps its 6.
            string file = Workbook(
                new object[] { 11, "Old Monk", "Strong", "650ml", 30, "890111", 100, 130, "OM1", 12, 6 },
                new object[] { 12, "", "Mild", "500ml", 10, "", 50, 60, "", 24, "" },
                new object[] { 13, "Sula", "Wine", "750ml", 8, "", 400, 550, "", 6, "" });

            using (Importdatafromexcel form = Import(file))
            {
                Assert.Equal("Imported: 2", AppFixture.Find<Label>(form, "lblImported").Text);
                Assert.Equal("Failed: 1", AppFixture.Find<Label>(form, "lblFailed").Text);
                var failed = (System.Data.DataTable)AppFixture.Find<DataGridView>(form, "dgFailedRows").DataSource;
                Assert.Equal("ProductName is empty", failed.Rows[0]["Reason"]);
            }
            Assert.Equal(2, AppFixture.Scalar("select count(*) from Products"));
            Assert.Equal(6, AppFixture.Scalar("select MinStock from Products where ProductId=11"));
            Assert.Equal(5, AppFixture.Scalar("select MinStock from Products where ProductId=13"));
            // Each imported product gets an opening balance equal to its CurrentStock: 30 in the
            // daily table for product 11, and 8 in the monthly table for product 13.
            Assert.Equal(30, AppFixture.Scalar("select OpeningBalance from DailyBalanceStock where ProductId=11"));
            Assert.Equal(8, AppFixture.Scalar("select OpeningBalance from MonthlyBalanceStock where ProductId=13"));

            using (Importdatafromexcel again = Import(file))
            {
                Assert.Equal("Imported: 0", AppFixture.Find<Label>(again, "lblImported").Text);
                // The two products added the first time are skipped, and the daily table still has
                // two rows, so no second opening row is written.
                Assert.Equal("Skipped: 2", AppFixture.Find<Label>(again, "lblSkipped").Text);
            }
            Assert.Equal(2, AppFixture.Scalar("select count(*) from DailyBalanceStock"));
        }
    }
}
