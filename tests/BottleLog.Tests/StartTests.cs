/*
 * Checks that the database the tests run on is at schema version 5 with one ShopDetails row, and
 * that running PrepareDatabase again keeps both the existing data and the version.
 */
extern alias app;
using System;
using System.IO;
using System.Windows.Forms;
using app::BottleLog;
using Xunit;

namespace BottleLog.Tests
{
    [Collection("app")]
    public class StartTests
    {
        private readonly AppFixture app;

        public StartTests(AppFixture app) { this.app = app; }

        [Fact]
        public void StartCreatesTheDatabaseFromTheScriptAndASecondStartKeepsItsData()
        {
            Assert.Equal(5, AppFixture.Scalar("SELECT TOP 1 Version FROM SchemaVersion"));
            Assert.Equal(1, AppFixture.Scalar("select count(*) from ShopDetails"));
            // A marker row written before the second start shows whether the data survives it.
            AppFixture.Exec("insert into Settings (Parameter, Value) values ('StartKept', 'yes')");

            Prerequisites.PrepareDatabase();

            Assert.Equal("yes", AppFixture.Scalar("select Value from Settings where Parameter='StartKept'"));
            Assert.Equal(5, AppFixture.Scalar("SELECT TOP 1 Version FROM SchemaVersion"));
        }
    }
}
