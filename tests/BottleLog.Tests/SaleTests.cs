/*
 * Drives the SellItems counter on a fresh Products table. It holds a Kingfisher whose id, stock
 * and minimum each test chooses, and a Smirnoff with 5 in stock against a minimum of 6. Sell fills
 * the barcode and quantity boxes and clicks Add. The tests then check stock, the day's SaleMaster
 * rows, the amount boxes, the low-stock warning and the sold-items list, including the list after
 * the screen is reopened.
 */
extern alias app;
using System;
using System.Windows.Forms;
using app::BottleLog;
using Xunit;

namespace BottleLog.Tests
{
    [Collection("app")]
    public class SaleTests
    {
        public SaleTests(AppFixture app) { }

        /// <summary>
        /// Sales are deleted too, so each counter starts with no SaleMaster rows. The sold-items
        /// list still comes back, as the reopened counter shows.
        /// </summary>
        private static SellItems OpenCounter(int productId, int stock, int minStock)
        {
            AppFixture.Exec("delete from Products; delete from SaleMaster");
            AppFixture.Exec("insert into Products (ProductId,ProductName,Category,Specification,CurrentStock,Barcode,PurchasePrice,SellingPrice,BottlesPerCase,Status,MinStock) " +
                "values (" + productId + ",'Kingfisher','Strong','650ml'," + stock + ",'8901'," + "100,120,12,1," + minStock + ")," +
                "(9,'Smirnoff','Vodka','180ml',5,'890100004',100,120,12,1,6)");
            var form = new SellItems();
            form.Show();
            return form;
        }

        private static void Sell(SellItems form, string barcode, string quantity)
        {
            AppFixture.Find<TextBox>(form, "txtBarcode").Text = barcode;
            AppFixture.Find<TextBox>(form, "txtQuantity").Text = quantity;
            AppFixture.Find<Button>(form, "btnAdd").PerformClick();
        }

        [Fact]
        public void SellingByBarcodeThenByPickingLowersStockAndWritesOneSaleRowForTheDay()
        {
            using (SellItems form = OpenCounter(7, 20, 5))
            {
                Sell(form, "8901", "3");
                // An empty barcode sells the item picked in the name box. Here both sales land on
                // product 7.
                Sell(form, "", "2");

                // 20 − 3 − 2 leaves 15. The two sales add up to one row of 5 for today, paid at 5
                // × 120 = 600.
                Assert.Equal(15, AppFixture.Scalar("select CurrentStock from Products where ProductId=7"));
                Assert.Equal(1, AppFixture.Scalar("select count(*) from SaleMaster where ProductId=7"));
                Assert.Equal(5, AppFixture.Scalar("select QuantitySold from SaleMaster where ProductId=7 and date='" + DateTime.Now.ToString("MM/dd/yyyy") + "'"));
                Assert.Equal("600", AppFixture.Find<TextBox>(form, "txtAmountPaidinManuallySell").Text);
            }
        }
    
        [Fact]
        public void BarcodeSaleOfALowItemWarnsWhileAnotherIsPickedRefusesMoreThanInStockAndStartsANewCustomerOnSpace()
        {
            using (SellItems form = OpenCounter(8, 28, 5))
            {
                // Kingfisher (well stocked) stays picked; Smirnoff had 5 against a minimum of 6.
                Sell(form, "890100004", "1");
                Assert.Equal(8, AppFixture.Find<ComboBox>(form, "comboItemName").SelectedValue);
                // 5 − 1 leaves 4, under the minimum of 6, so the warning panel shows with that
                // count.
                Assert.True(AppFixture.Find<Panel>(form, "panelLowStockWarning").Visible);
                Assert.Equal("Please Purchase Smirnoff Vodka (180ml).\r\nAvailable Stock is 4 Only.", AppFixture.Find<TextBox>(form, "labelLowStockWarning").Text);

                // Nine more would exceed the 4 left, so the sale is refused: the stock and the
                // sold quantity stay as they were.
                Sell(form, "890100004", "9");
                Assert.Equal(4, AppFixture.Scalar("select CurrentStock from Products where ProductId=9"));
                Assert.Equal(1, AppFixture.Scalar("select QuantitySold from SaleMaster where ProductId=9"));

                AppFixture.Find<TextBox>(form, "txtAmountReceived").Text = "500";
                // 500 received against one Smirnoff at 120 gives 380 back.
                Assert.Equal("380", AppFixture.Find<TextBox>(form, "txtAmountReturned").Text);

                // A space typed in the item name box is part of the name, not a new customer.
                int rows = form.dgSoldItems.Rows.Count;
                AppFixture.Find<ComboBox>(form, "comboItemName").Focus();
                AppFixture.Raise(form, "SellItems_KeyDown", new KeyEventArgs(Keys.Space));
                Assert.Equal(rows, form.dgSoldItems.Rows.Count);
                Assert.Equal("120", AppFixture.Find<TextBox>(form, "txtAmountPaidinManuallySell").Text);

                // With the barcode box focused, Space starts a new customer: a blank separator row
                // goes on top and the amount paid resets to 0.
                AppFixture.Find<TextBox>(form, "txtBarcode").Focus();
                AppFixture.Raise(form, "SellItems_KeyDown", new KeyEventArgs(Keys.Space));
                Assert.Equal("", form.dgSoldItems.Rows[0].Cells[0].Value);
                Assert.Equal("0", AppFixture.Find<TextBox>(form, "txtAmountPaidinManuallySell").Text);
            }
            using (SellItems reopened = OpenCounter(8, 28, 5))
            {
                // Today's list comes back from today's text file, separator on top.
                Assert.Equal("", reopened.dgSoldItems.Rows[0].Cells[0].Value);
                Assert.Equal("Smirnoff Vodka (180ml)", reopened.dgSoldItems.Rows[1].Cells[1].Value);
            }
        }
    }
}
