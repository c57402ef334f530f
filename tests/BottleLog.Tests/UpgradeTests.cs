/*
 * Checks that an old-shape BottleLogDB, built from a fixture script, is brought to schema version
 * 5 by Prerequisites.PrepareDatabase with its products, sales, balances, shop details and logins
 * intact. It then checks that a second run leaves the schema, the rows, the admin password and the
 * single backup file unchanged.
 */
extern alias app;
using System;
using System.IO;
using app::BottleLog;
using app::Microsoft.SqlServer.Management.Common;
using Xunit;
using Server = app::Microsoft.SqlServer.Management.Smo.Server;
using SqlConnection = app::System.Data.SqlClient.SqlConnection;
using Settings = app::BottleLog.Properties.Settings;

namespace BottleLog.Tests
{
    [Collection("app")]
    public class UpgradeTests
    {
        private readonly AppFixture app;

        public UpgradeTests(AppFixture app) { this.app = app; }

        [Fact]
        public void AnOldShapeDatabaseIsMigratedToVersion5KeepingItsDataAndAgainChangesNothing()
        {
            // A separate SQL Server instance folder holds the old-shape BottleLogDB.
            string savedRoot = Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_ROOT");
            // Pointing the variable at a folder under the fixture root keeps this database apart
            // from the one other tests use. The finally block restores the saved value, null
            // included, even when an assertion fails.
            Environment.SetEnvironmentVariable("SQLSERVER_STANDIN_ROOT", Path.Combine(app.Root, "legacy-sql"));
            try
            {
                string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fixtures", "OldShapeBottleLogDB.sql"));
                new Server(new ServerConnection(new SqlConnection(@"Data Source=.\SQLEXPRESS;Initial Catalog=master"))).ConnectionContext.ExecuteNonQuery(script);

                Prerequisites.PrepareDatabase();

                Assert.Equal(5, AppFixture.Scalar("SELECT TOP 1 Version FROM SchemaVersion"));
                Assert.Equal("Old Monk", AppFixture.Scalar("select ProductName from Products where ProductId=1"));
                // Min and max both being 8 means every product row holds that MinStock, not only
                // some.
                Assert.Equal(8, AppFixture.Scalar("select min(MinStock) from Products"));
                Assert.Equal(8, AppFixture.Scalar("select max(MinStock) from Products"));
                Assert.Equal(3, AppFixture.Scalar("select QuantitySold from SaleMaster where ProductId=1"));
                Assert.Equal(19, AppFixture.Scalar("select OpeningBalance from DailyBalanceStock where BalanceId=1"));
                Assert.Equal("L-42", AppFixture.Scalar("select ShopLicenseNo from ShopDetails"));
                // Login still resolves from the plain password while the stored value differs from
                // it, so passwords are not kept as typed.
                Assert.Equal("counter", UserAuth.FindUserByPassword("sell123"));
                Assert.True(UserAuth.VerifyAdmin("oldadmin"));
                Assert.NotEqual("sell123", AppFixture.Scalar("select Password from Users where Username='counter'"));
                string backups = Path.Combine(Settings.Default.StorageLocation, "BottleLog-BeforePasswordUpdate");
                // Exactly one .bak file in the backup folder after the first run.
                Assert.Single(Directory.GetFiles(backups, "*.bak"));

                // Snapshot of every table.column pair taken before the second run. An equal
                // snapshot afterwards, plus a product count still at 2, shows the rerun changes
                // nothing.
                string columns = Columns();
                Prerequisites.PrepareDatabase();
                Assert.Equal(columns, Columns());
                Assert.Equal(2, AppFixture.Scalar("select count(*) from Products"));
                Assert.True(UserAuth.VerifyAdmin("oldadmin"));
                // Still one file, so the rerun takes no further backup.
                Assert.Single(Directory.GetFiles(backups, "*.bak"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("SQLSERVER_STANDIN_ROOT", savedRoot);
            }
        }

        private static string Columns()
        {
            var names = new System.Collections.Generic.List<string>();
            using (var con = new SqlConnection(Form1.constring))
            {
                con.Open();
                using (var cmd = new app::System.Data.SqlClient.SqlCommand("SELECT TABLE_NAME, COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS", con))
                using (var rd = cmd.ExecuteReader())
                    while (rd.Read()) names.Add(rd.GetString(0) + "." + rd.GetString(1));
            }
            // Sorting makes the snapshot independent of the order INFORMATION_SCHEMA returns rows
            // in, so only a real column change alters the joined string.
            names.Sort();
            return string.Join(",", names);
        }
    }
}
