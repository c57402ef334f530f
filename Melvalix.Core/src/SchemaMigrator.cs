using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Melvalix.Core
{
    /// <summary>
    /// Tiny version-driven schema migration runner.
    ///
    /// How it works:
    /// - The app passes its migrations as a sorted list keyed by version.
    /// - The runner ensures a SchemaVersion table exists and reads the
    ///   stored version (0 if none).
    /// - Every migration whose version is higher than the stored one runs,
    ///   and the DB is stamped to that version after it succeeds.
    /// </summary>
    public static class SchemaMigrator
    {
        /// <summary>
        /// Run each migration whose key is greater than the DB's stored
        /// version, stamping the DB to each key as it completes.
        /// If no migration is needed (DB already at or past the top entry)
        /// this is a no-op.
        ///
        /// Each migration's ALTERs are responsible for being idempotent.
        /// </summary>
        public static void RunPending(SqlConnection con, SortedList<int, Action<SqlConnection>> migrations)
        {
            // Returns before touching the database, so no SchemaVersion table is created when
            // there is nothing to run.
            if (migrations == null || migrations.Count == 0) return;

            EnsureVersionTable(con);
            int current = GetCurrentVersion(con);

            foreach (var kvp in migrations)
            {
                // With stored version 3 and keys 2, 3, 5, 7, only 5 and 7 run, in ascending order.
                if (kvp.Key <= current) continue;
                kvp.Value(con);
                // Stamped after each migration rather than once at the end, so a failure at 7
                // leaves version 5 recorded and 7 is retried next time.
                SetCurrentVersion(con, kvp.Key);
            }
        }

        /// <summary>
        /// Best-effort wrapper around <see cref="RunPending"/> for consuming
        /// apps' startup paths. Opens its own connection from the app's
        /// configured connection string, runs the given migrations, and
        /// swallows any failure so the app can continue against its current
        /// schema. The version stamp is only written for migrations that
        /// succeeded, so failed ones are retried on the next startup.
        /// </summary>
        /// <returns>
        /// True if migrations ran (or the DB was already at the top version);
        /// false if the runner threw.
        /// </returns>
        public static bool TryRunPending(SortedList<int, Action<SqlConnection>> migrations)
        {
            try
            {
                using (var con = new SqlConnection(ConnectionHelper.GetConnectionString()))
                {
                    con.Open();
                    RunPending(con, migrations);
                }
                return true;
            }
            catch
            {
                // Swallow to keep app startup going.
                return false;
            }
        }

        /// <summary>Execute a single SQL batch on the given connection.</summary>
        public static void Exec(SqlConnection con, string sql)
        {
            using (var cmd = new SqlCommand(sql, con))
                cmd.ExecuteNonQuery();
        }

        private static void EnsureVersionTable(SqlConnection con)
        {
            // Creating the table is idempotent, so it is safe to call on every startup.
            Exec(con, "IF OBJECT_ID('SchemaVersion', 'U') IS NULL CREATE TABLE SchemaVersion (Version INT NOT NULL)");
        }

        private static int GetCurrentVersion(SqlConnection con)
        {
            using (var cmd = new SqlCommand("SELECT TOP 1 Version FROM SchemaVersion", con))
            {
                var val = cmd.ExecuteScalar();
                // An empty table reads as version 0, so every positive key runs on a fresh
                // database.
                return (val == null || val == DBNull.Value) ? 0 : Convert.ToInt32(val);
            }
        }

        private static void SetCurrentVersion(SqlConnection con, int version)
        {
            // Delete and insert are separate statements outside a transaction, so a failure
            // between them leaves the table empty and the version reads back as 0.
            Exec(con, "DELETE FROM SchemaVersion");
            using (var cmd = new SqlCommand("INSERT INTO SchemaVersion (Version) VALUES (@Version)", con))
            {
                cmd.Parameters.AddWithValue("@Version", version);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
