/*
 * Checks the split of a bottle count into cases and bottles, and the daily case-and-bottle sheet.
 * It also holds DayWithSales, the seed that the balance page and report tests use too.
 */
extern alias app;
using System;
using System.Linq;
using System.Windows.Forms;
using app::BottleLog;
using Xunit;

namespace BottleLog.Tests
{
    [Collection("app")]
    public class BalanceSheetTests
    {
        public BalanceSheetTests(AppFixture app) { }

        /// <summary>
        /// Computed once, when the class is first used, in the MM/dd/yyyy form the seeded rows
        /// store in their date column.
        /// </summary>
        internal static readonly string Today = DateTime.Now.ToString("MM/dd/yyyy");

        /// <summary>One product with a saved day (opening 30, closing 39), 12 received and 3 sold today.</summary>
        internal static void DayWithSales()
        {
            // Emptying all five tables first gives every seeding test known ids, such as the
            // BalanceId 1 that the balance pages build on.
            AppFixture.Exec("delete from Products; delete from SaleMaster; delete from PurchaseMaster; delete from DailyBalanceStock; delete from MonthlyBalanceStock");
            AppFixture.Exec("insert into Products (ProductId,ProductName,Category,Specification,CurrentStock,Barcode,PurchasePrice,SellingPrice,BottlesPerCase,Status,MinStock) " +
                "values (1,'Kingfisher','Strong','650ml',39,'8901',100,120,12,1,5)");
            AppFixture.Exec("insert into DailyBalanceStock values (1,1,'" + Today + "',30,39)");
            AppFixture.Exec("insert into PurchaseMaster values (1,1,'" + Today + "',12,1)");
            AppFixture.Exec("insert into SaleMaster values (1,1,'" + Today + "',3,120,100)");
        }

        [Fact]
        public void CasesAndBottlesSplitsByBottlesPerCase()
        {
            // 30 bottles at 12 per case make 2 cases and 6 bottles. 11 bottles stay loose. At 1
            // per case, every bottle is a case.
            Assert.Equal(new[] { 2, 6 }, Report_DailyBalanceSheet_CaseBottlewise.CasesAndBottles(30, 12));
            Assert.Equal(new[] { 0, 11 }, Report_DailyBalanceSheet_CaseBottlewise.CasesAndBottles(11, 12));
            Assert.Equal(new[] { 5, 0 }, Report_DailyBalanceSheet_CaseBottlewise.CasesAndBottles(5, 1));
        }

        [Fact]
        public void CaseBottleSheetShowsTheDaysFiguresInCasesAndBottles()
        {
            DayWithSales();
            using (var sheet = new Report_DailyBalanceSheet_CaseBottlewise())
            {
                sheet.Show();
                DataGridViewRow row = sheet.dgBalanceSheet.Rows[0];
                Assert.Equal("Kingfisher", row.Cells["Item Name"].Value);
                // Columns 5 to 12 hold, as strings, cases then bottles for opening 30 (2, 6),
                // received 12 (1, 0), sold 3 (0, 3) and closing 39 (3, 3).
                Assert.Equal(new object[] { "2", "6", "1", "0", "0", "3", "3", "3" },
                    new[] { 5, 6, 7, 8, 9, 10, 11, 12 }.Select(c => row.Cells[c].Value));
            }
        }
    }
}
