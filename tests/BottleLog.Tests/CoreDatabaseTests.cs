/*
 * Tests backup, restore, import and schema migration against SQL Server databases, and how the PC
 * type setting steers the automatic backup and the connection string. Any test that changes shared
 * settings puts them back in a finally block, because every test in the collection sees them.
 * These settings are the standalone connection name, the PcType and StorageLocation delegates and
 * the cached connection string.
 */
extern alias app;
using System;
using System.Collections.Generic;
using System.IO;
using app::BottleLog;
using app::Melvalix.Core;
using app::Microsoft.SqlServer.Management.Common;
using Xunit;
using Server = app::Microsoft.SqlServer.Management.Smo.Server;
using SqlConnection = app::System.Data.SqlClient.SqlConnection;
using SqlConnectionStringBuilder = app::System.Data.SqlClient.SqlConnectionStringBuilder;

namespace BottleLog.Tests
{
    [Collection("app")]
    public class CoreDatabaseTests
    {
        private readonly AppFixture app;

        public CoreDatabaseTests(AppFixture app) { this.app = app; }

        [Fact]
        public void RestoringABackupBringsBackTheDataAsItWasAtTheBackup()
        {
            AppFixture.Exec("delete from Products; insert into Products (ProductId,ProductName,CurrentStock) values (1,'Before',10)");
            // The helper returns the path of the backup it wrote, and that path is what the
            // restore below is given.
            string backup = DatabaseBackup.BackupStandaloneDatabase(Path.Combine(app.Root, "backups"));
            // After the backup, the data changes in three ways the restore must undo: a rename, a
            // stock change and an added row.
            AppFixture.Exec("update Products set ProductName='After', CurrentStock=0; insert into Products (ProductId,ProductName) values (2,'New')");

            DatabaseRestore.RestoreStandaloneDatabase(backup);

            Assert.Equal(1, AppFixture.Scalar("select count(*) from Products"));
            Assert.Equal("Before", AppFixture.Scalar("select ProductName from Products"));
            Assert.Equal(10, AppFixture.Scalar("select CurrentStock from Products"));
        }

        [Fact]
        public void ImportCopiesTheStandaloneDataIntoTheServerDatabase()
        {
            const string localdb = @"Data Source=(localdb)\MSSQLLocalDB;Initial Catalog=";
            var standalone = new Server(new ServerConnection(new SqlConnection(localdb + "master")));
            // Makes sure the BottleLogDB database exists on LocalDB, the standalone side, so it
            // can be opened and seeded next.
            DatabaseRestore.EnsureServerDatabaseExists(standalone);
            using (var con = new SqlConnection(localdb + "BottleLogDB"))
            {
                con.Open();
                SchemaMigrator.Exec(con, "delete from Products; insert into Products (ProductId,ProductName) values (5,'From standalone')");
            }
            AppFixture.Exec("delete from Products; insert into Products (ProductId,ProductName) values (1,'Server only')");
            string saved = CoreConfig.Current.StandaloneConnectionName;
            CoreConfig.Current.StandaloneConnectionName = "Standalone";
            bool backedUp = false;
            try
            {
                // The callback must run during the import. Afterwards the server holds only the
                // standalone row, so the import replaces the server's Products rather than merging
                // into them.
                DatabaseRestore.ImportStandaloneDataToServer(() => backedUp = true);
            }
            finally
            {
                CoreConfig.Current.StandaloneConnectionName = saved;
            }
            Assert.True(backedUp);
            Assert.Equal("From standalone", AppFixture.Scalar("select ProductName from Products"));
            Assert.Equal(1, AppFixture.Scalar("select count(*) from Products"));
        }

        [Fact]
        public void PcTypeIsMatchedIgnoringCaseForTheAutoBackupAndTheConnection()
        {
            CoreSettings cfg = CoreConfig.Current;
            Func<string> pcType = cfg.PcType, storage = cfg.StorageLocation;
            // The connection string is cached in this private static field. Clearing it by
            // reflection makes GetConnectionString build a new one after PcType changes. Clearing
            // it again in finally keeps the client string out of later tests.
            var cache = typeof(ConnectionHelper).GetField("cachedConnectionString", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            string folder = Path.Combine(app.Root, "server-pc");
            try
            {
                cfg.StorageLocation = () => folder;
                // The upper-case values check that the PC type is matched regardless of case. As a
                // server PC, the due backup writes exactly one AutoBackup_*.bak under
                // BottleLog-AutoBackups in the storage folder.
                cfg.PcType = () => "SERVER";
                AutoBackupManager.RunIfDue();
                Assert.Single(Directory.GetFiles(Path.Combine(folder, "BottleLog-AutoBackups"), "AutoBackup_*.bak"));

                cfg.PcType = () => "CLIENT";
                cache.SetValue(null, null);
                var client = new SqlConnectionStringBuilder(ConnectionHelper.GetConnectionString());
                Assert.Equal("sa", client.UserID);
                Assert.EndsWith("\\SQLEXPRESS", client.DataSource);
            }
            finally
            {
                cfg.PcType = pcType;
                cfg.StorageLocation = storage;
                cache.SetValue(null, null);
            }
        }

        [Fact]
        public void MigratorRunsOnlyVersionsAboveTheStoredOneAndStampsEach()
        {
            using (var master = new SqlConnection(@"Data Source=.\SQLEXPRESS;Initial Catalog=master"))
            {
                master.Open();
                SchemaMigrator.Exec(master, "CREATE DATABASE MigratorTest");
            }
            using (var con = new SqlConnection(@"Data Source=.\SQLEXPRESS;Initial Catalog=MigratorTest"))
            {
                con.Open();
                var ran = new List<int>();
                // SortedList keeps the migrations in ascending version order.
                var migrations = new SortedList<int, Action<SqlConnection>>
                {
                    { 1, c => ran.Add(1) },
                    { 2, c => ran.Add(2) },
                    { 3, c => { ran.Add(3); throw new InvalidOperationException("fails"); } },
                };
                SchemaMigrator.Exec(con, "IF OBJECT_ID('SchemaVersion', 'U') IS NULL CREATE TABLE SchemaVersion (Version INT NOT NULL)");
                SchemaMigrator.Exec(con, "INSERT INTO SchemaVersion (Version) VALUES (1)");

                Assert.Throws<InvalidOperationException>(() => SchemaMigrator.RunPending(con, migrations));
                // With version 1 stored, migration 1 is skipped, 2 runs, and 3 runs and throws.
                // The version read back is 2, the last migration that finished.
                Assert.Equal(new[] { 2, 3 }, ran);
                using (var cmd = new app::System.Data.SqlClient.SqlCommand("SELECT TOP 1 Version FROM SchemaVersion", con))
                    Assert.Equal(2, cmd.ExecuteScalar());
            }
        }
    }
}
