/*
 * Brings the BottleLog database schema forward through five numbered migrations, which go to
 * SchemaMigrator as a list keyed by version. Each migration first checks whether its table, column
 * or hash state is already in place, so a step that finds its work done changes nothing. Order
 * matters: passwords are hashed while the table is still Credentials with CrId, then tables are
 * renamed, then Products gets its per-product limit, and column renames come last, including the
 * LowStockLimit column that step 4 creates.
 */
using Melvalix.Core;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BottleLog
{
    // Versioned database schema changes, run in order by SchemaMigrator.
    internal static class DatabaseUpdater
    {
        /// <summary>
        /// The same connection is handed to every migration, so it must be open; the password step
        /// starts a transaction on it.
        /// </summary>
        public static void RunPendingMigrations(SqlConnection con) =>
            SchemaMigrator.RunPending(con, Migrations);

        /// <summary>
        /// Keys are version numbers that SortedList keeps in ascending order whatever the
        /// initializer order, and a duplicate key would throw while the class initializes; a new
        /// migration takes the next free number after 5.
        /// </summary>
        private static readonly SortedList<int, Action<SqlConnection>> Migrations =
            new SortedList<int, Action<SqlConnection>>
            {
                { 1, AddCredentialScreenColumns },
                { 2, MigrateCredentialPasswords },
                { 3, RenameTables },
                { 4, AddLowStockLimitColumn },
                { 5, RenameColumns },
            };

        // Each migration performs its own schema check, so re-running one against an
        // already-migrated database is a no-op.
        private static void AddCredentialScreenColumns(SqlConnection con) =>
            SchemaMigrator.Exec(con, @"IF OBJECT_ID('dbo.Credentials', 'U') IS NOT NULL
                                       AND COL_LENGTH('dbo.Credentials', 'StockScreen') IS NULL
                                      BEGIN
                                       ALTER TABLE dbo.Credentials ADD
                                        StockScreen BIT NULL,
                                         SaleScreen BIT NULL,
                                         OCBalanceScreen BIT NULL,
                                         ReportsScreen BIT NULL,
                                         SettingsScreen BIT NULL;
                                        EXEC('UPDATE dbo.Credentials SET StockScreen=1, SaleScreen=1,
                                              OCBalanceScreen=1, ReportsScreen=1, SettingsScreen=1');
                                      END");

        /// <summary>
        /// Both existence checks are needed so that a database where the new table already exists
        /// is left alone rather than making sp_rename fail; Credentials becomes Users here, after
        /// step 2 has hashed its passwords under the old name.
        /// </summary>
        private static void RenameTables(SqlConnection con)
        {
            // Tables that were renamed to match the application's real meaning.
            // OldName -> NewName, applied only when OldName exists and NewName does not.
            var renames = new[]
            {
                new[] { "Drugs", "Products" },
                new[] { "Load", "PurchaseMaster" },
                new[] { "Credentials", "Users" },
                new[] { "Consume", "SaleMaster" },
            };
            // Each pair is a separate Exec call, so a table that is absent does not stop the
            // others from being renamed.
            foreach (string[] r in renames)
                SchemaMigrator.Exec(con,
                    $"IF OBJECT_ID('dbo.{r[0]}', 'U') IS NOT NULL AND OBJECT_ID('dbo.{r[1]}', 'U') IS NULL " +
                    $"EXEC sp_rename 'dbo.{r[0]}', '{r[1]}'");
        }

        /// <summary>
        /// Example: a Settings row LowStockWarningLimit with Value '12' sets every product to 12,
        /// while a missing row or a Value like 'abc' makes TRY_CONVERT return NULL, the WHERE
        /// fails, and all products keep 5. The UPDATE sits inside EXEC so it is compiled only after
        /// the ALTER has added the column.
        /// </summary>
        private static void AddLowStockLimitColumn(SqlConnection con)
        {
            // Each product gets its own low-stock limit. The new column defaults to 5 and
            // takes the old company-wide limit from Settings when one is set there.
            SchemaMigrator.Exec(con, @"IF COL_LENGTH('dbo.Products', 'LowStockLimit') IS NULL
                                      BEGIN
                                       ALTER TABLE dbo.Products ADD
                                         LowStockLimit INT NOT NULL CONSTRAINT DF_Products_LowStockLimit DEFAULT (5);
                                        EXEC('UPDATE dbo.Products SET LowStockLimit =
                                              (SELECT TRY_CONVERT(INT, Value) FROM dbo.Settings
                                               WHERE Parameter = ''LowStockWarningLimit'')
                                              WHERE (SELECT TRY_CONVERT(INT, Value) FROM dbo.Settings
                                                     WHERE Parameter = ''LowStockWarningLimit'') IS NOT NULL');
                                      END");
        }

        /// <summary>
        /// Table names here are the names after step 3, and the LowStockLimit entry renames step
        /// 4's column to MinStock, so this step must stay after both. Binary collation makes a
        /// case-only rename such as sellingPrice to SellingPrice stop matching once it is done; a
        /// case-insensitive comparison would match the new name again on every run.
        /// </summary>
        private static void RenameColumns(SqlConnection con)
        {
            // Column names that didn't match their real meaning.
            // Each rename only runs when the source column exists (exact-case match),
            // so running this on an already-migrated database is a no-op.
            var columnRenames = new[]
            {
                new[] { "Products", "DrugId", "ProductId" },
                new[] { "Products", "DrugName", "ProductName" },
                new[] { "Products", "DrugStock", "CurrentStock" },
                new[] { "Products", "ItemBarcode", "Barcode" },
                new[] { "Products", "ItemPrice", "SellingPrice" },
                new[] { "Products", "ItemActualPrice", "PurchasePrice" },
                new[] { "Products", "ItemCategory", "Category" },
                new[] { "Products", "ItemSpecification", "Specification" },
                new[] { "Products", "ItemLocalCode", "ItemCode" },
                new[] { "Products", "NoOfBottles", "BottlesPerCase" },
                new[] { "Products", "DateOfRemoved", "RemovedDate" },
                new[] { "Products", "LowStockLimit", "MinStock" },
                new[] { "PurchaseMaster", "DrugId", "ProductId" },
                new[] { "PurchaseMaster", "DrugStockInCase", "StockInCase" },
                new[] { "SaleMaster", "ItemId", "ProductId" },
                new[] { "SaleMaster", "consume", "QuantitySold" },
                new[] { "SaleMaster", "actualPrice", "PurchasePrice" },
                new[] { "SaleMaster", "sellingPrice", "SellingPrice" },
                new[] { "DailyBalanceStock", "B_Id", "BalanceId" },
                new[] { "DailyBalanceStock", "ItemId", "ProductId" },
                new[] { "MonthlyBalanceStock", "B_Id", "BalanceId" },
                new[] { "MonthlyBalanceStock", "ItemId", "ProductId" },
                new[] { "Users", "CrId", "UserId" },
                new[] { "ShopDetails", "sh_id", "ShopId" },
                new[] { "ShopDetails", "shopName", "ShopName" },
                new[] { "ShopDetails", "shopAddress", "ShopAddress" },
                new[] { "ShopDetails", "shopContactDetails", "ShopContact" },
                new[] { "ShopDetails", "shopLicenseNo", "ShopLicenseNo" },
            };
            // The check reads sys.columns rather than COL_LENGTH so the name comparison can be
            // forced to a binary collation; sp_rename with 'COLUMN' takes the qualified
            // table.column as its source and a bare new name.
            foreach (string[] r in columnRenames)
                SchemaMigrator.Exec(con,
                    $"IF EXISTS (SELECT 1 FROM sys.columns WHERE object_id = OBJECT_ID('dbo.{r[0]}') " +
                    $"AND name COLLATE Latin1_General_BIN2 = '{r[1]}') " +
                    $"EXEC sp_rename 'dbo.{r[0]}.{r[1]}', '{r[2]}', 'COLUMN'");

            // The low-stock column's default keeps its old constraint name after the
            // column rename; give it a matching name.
            SchemaMigrator.Exec(con,
                "IF OBJECT_ID('dbo.DF_Products_LowStockLimit', 'D') IS NOT NULL " +
                "EXEC sp_rename 'dbo.DF_Products_LowStockLimit', 'DF_Products_MinStock', 'OBJECT'");
        }

        /// <summary>
        /// Returns early when there is no Credentials table, or when PasswordHash exists and has no
        /// NULL values, so the backup runs only when some row still needs hashing.
        /// </summary>
        private static void MigrateCredentialPasswords(SqlConnection con)
        {
            using (var objectCheck = new SqlCommand(
                "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'Credentials'", con))
                if (Convert.ToInt32(objectCheck.ExecuteScalar()) == 0) return;

            bool hasPasswordHashColumn;
            using (var columnCheck = new SqlCommand(
                "SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Credentials' AND COLUMN_NAME = 'PasswordHash'", con))
                hasPasswordHashColumn = Convert.ToInt32(columnCheck.ExecuteScalar()) > 0;

            if (hasPasswordHashColumn)
            {
                using (var needsWork = new SqlCommand(
                    "SELECT COUNT(*) FROM Credentials WHERE PasswordHash IS NULL", con))
                    if (Convert.ToInt32(needsWork.ExecuteScalar()) == 0) return;
            }

            // The backup and the ALTER TABLE run outside the transaction below, so the backup
            // holds the passwords as they were, and a later rollback leaves the new column in
            // place.
            BackupBeforePasswordMigration();
            if (!hasPasswordHashColumn)
                SchemaMigrator.Exec(con, "ALTER TABLE Credentials ADD PasswordHash nvarchar(300) NULL");

            // Keep the existing Password column readable (same-length filler replaces the plaintext).
            int fillerLength = UserAuth.PlainColumnLength(con);

            // All row updates commit together; if any statement throws before Commit, disposing
            // the transaction rolls them back, and the NULL hashes that remain make the next run
            // try again.
            using (var transaction = con.BeginTransaction())
            {
                var rows = new System.Data.DataTable();
                // Rows are copied into a DataTable first so that no reader is open on the
                // connection while the UPDATEs run on it, and every command carries the
                // transaction because SqlClient rejects commands without it while a transaction is
                // pending.
                using (var select = new SqlCommand(
                    "SELECT CrId, Password FROM Credentials WHERE PasswordHash IS NULL", con, transaction))
                using (var adapter = new SqlDataAdapter(select))
                    adapter.Fill(rows);

                foreach (System.Data.DataRow row in rows.Rows)
                {
                    string password = row["Password"] == DBNull.Value ? "" : row["Password"].ToString();
                    // A null or empty password is replaced by a random 32-character hex value
                    // before hashing, so the stored hash belongs to a value that was never given
                    // to anyone.
                    if (password.Length == 0) password = Guid.NewGuid().ToString("N");

                    using (var update = new SqlCommand(
                        "UPDATE Credentials SET PasswordHash=@PasswordHash, Password=@Password WHERE CrId=@CrId", con, transaction))
                    {
                        update.Parameters.AddWithValue("@PasswordHash", PasswordHasher.Hash(password));
                        update.Parameters.AddWithValue("@Password", UserAuth.Filler(fillerLength));
                        update.Parameters.AddWithValue("@CrId", Convert.ToInt32(row["CrId"]));
                        update.ExecuteNonQuery();
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Writes the backup as BottleLog-BeforePasswordUpdate under the configured
        /// StorageLocation, or under Melvalix\BottleLogBackups in the common application data
        /// folder when that setting is empty.
        /// </summary>
        private static void BackupBeforePasswordMigration()
        {
            // A failed backup must not block the migration (e.g., read-only backup folder).
            try
            {
                string location = Properties.Settings.Default.StorageLocation;
                if (string.IsNullOrEmpty(location))
                    location = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        @"Melvalix\BottleLogBackups");
                string path = System.IO.Path.Combine(location, "BottleLog-BeforePasswordUpdate");
                // Any exception from building the path or from the backup itself is swallowed by
                // the empty catch, so the migration goes on without a backup and without telling
                // the caller.
                DatabaseBackup.BackupStandaloneDatabase(path);
            }
            catch
            {
            }
        }
    }
}
