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

        private static SellItems OpenCounter(int productId, int stock, int minStock)
        {
            AppFixture.Exec("delete from Products; delete from SaleMaster");
            AppFixture.Exec("insert into Products (ProductId,ProductName,Category,Specification,CurrentStock,Barcode,PurchasePrice,SellingPrice,BottlesPerCase,Status,MinStock) " +
                "values (" + productId + ",'Kingfisher','Strong','650ml'," + stock + ",'8901'," + "100,120,12,1," + minStock + ")");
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
                Sell(form, "", "2");

                Assert.Equal(15, AppFixture.Scalar("select CurrentStock from Products where ProductId=7"));
                Assert.Equal(1, AppFixture.Scalar("select count(*) from SaleMaster where ProductId=7"));
                Assert.Equal(5, AppFixture.Scalar("select QuantitySold from SaleMaster where ProductId=7 and date='" + DateTime.Now.ToString("MM/dd/yyyy") + "'"));
                Assert.Equal("600", AppFixture.Find<TextBox>(form, "txtAmountPaidinManuallySell").Text);
            }
        }
    }
}
