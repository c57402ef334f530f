/*
 * Drives the daily and monthly balance-saving screens and the saved-balance history screen on the
 * day seeded by BalanceSheetTests.DayWithSales, where 30 opening plus 12 received minus 3 sold
 * closes at 39. Open shows a screen and then sets its date picker. Figures reads the grid's four
 * balance columns. Each test checks those figures before pressing Save, then queries the tables to
 * see what saving wrote.
 */
extern alias app;
using System;
using System.Windows.Forms;
using app::BottleLog;
using Xunit;

namespace BottleLog.Tests
{
    [Collection("app")]
    public class BalancePageTests
    {
        public BalancePageTests(AppFixture app) { }

        private static T Open<T>(DateTime date) where T : Form, new()
        {
            var page = new T();
            page.Show();
            AppFixture.Find<DateTimePicker>(page, "dateTimePicker1").Value = date;
            return page;
        }

        /// <summary>
        /// Only row 0 is read, so a grid with no rows throws. The cells hold boxed values, which is
        /// why the tests compare them with object arrays of ints.
        /// </summary>
        private static object[] Figures(DataGridView grid)
        {
            DataGridViewRow row = grid.Rows[0];
            return new[] { row.Cells["Opening Balance"].Value, row.Cells["Received"].Value, row.Cells["Sold"].Value, row.Cells["Closing Balance"].Value };
        }

        [Fact]
        public void DailyPageSavesTheDayOnceAndCarriesItsClosingToTheNextDay()
        {
            BalanceSheetTests.DayWithSales();
            using (var page = Open<SaveDailyBalanceStock>(DateTime.Today))
            {
                Assert.Equal(new object[] { 30, 12, 3, 39 }, Figures(page.dgBalance));
                // Pressing Save twice checks that saving the same day again updates the seeded row
                // instead of adding one: the count stays 1 and the closing stays 39.
                AppFixture.Find<Button>(page, "btnSave").PerformClick();
                AppFixture.Find<Button>(page, "btnSave").PerformClick();
            }
            Assert.Equal(1, AppFixture.Scalar("select count(*) from DailyBalanceStock"));
            Assert.Equal(39, AppFixture.Scalar("select ClosingBalance from DailyBalanceStock where ProductId=1"));

            using (var next = Open<SaveDailyBalanceStock>(DateTime.Today.AddDays(1)))
            {
                // The next day opens at the previous closing, 39, and with nothing received or
                // sold it also closes at 39.
                Assert.Equal(new object[] { 39, 0, 0, 39 }, Figures(next.dgBalance));
                AppFixture.Find<Button>(next, "btnSave").PerformClick();
            }
            // Its row gets BalanceId 2, the one after the seeded id 1.
            Assert.Equal(2, AppFixture.Scalar("select BalanceId from DailyBalanceStock where date='" + DateTime.Today.AddDays(1).ToString("MM/dd/yyyy") + "'"));
        }

        [Fact]
        public void MonthlyPageOpensFromThePreviousMonthAndUpdatesTheMonthsRow()
        {
            BalanceSheetTests.DayWithSales();
            DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // The previous month's row, id 7 with closing 50, becomes this month's opening: 50 +
            // 12 − 3 = 59. After the double save there is still one row for the first of the
            // month, numbered 8.
            AppFixture.Exec("insert into MonthlyBalanceStock values (7,1,'" + first.AddMonths(-1).ToString("MM/dd/yyyy") + "',20,50)");
            using (var page = Open<SaveMonthlyBalanceStock>(DateTime.Today))
            {
                Assert.Equal(new object[] { 50, 12, 3, 59 }, Figures(page.dgBalance));
                AppFixture.Find<Button>(page, "btnSave").PerformClick();
                AppFixture.Find<Button>(page, "btnSave").PerformClick();
            }
            Assert.Equal(1, AppFixture.Scalar("select count(*) from MonthlyBalanceStock where date='" + first.ToString("MM/dd/yyyy") + "'"));
            Assert.Equal(59, AppFixture.Scalar("select ClosingBalance from MonthlyBalanceStock where BalanceId=8"));
        }

        [Fact]
        public void HistoryListsTheSavedRowsOfTheDayOrMonth()
        {
            BalanceSheetTests.DayWithSales();
            AppFixture.Exec("insert into MonthlyBalanceStock values (1,1,'" + DateTime.Today.ToString("MM/01/yyyy") + "',40,49)");
            using (var page = new SavedDMBalanceHistory())
            {
                page.Show();
                Assert.Equal(39, page.dgHistory.Rows[0].Cells["Closing Balance"].Value);
                AppFixture.Find<RadioButton>(page, "radioMonthly").Checked = true;
                Assert.Equal(49, page.dgHistory.Rows[0].Cells["Closing Balance"].Value);
            }
        }
    }
}
