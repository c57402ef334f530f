/*
 * Creates, backs up and restores SQL Server databases through SMO and plain SqlClient commands.
 * The shared database lives on the local SQL Express instance and is reached through a connection
 * to master using Windows authentication. EnsureServerDatabaseExists creates that database from a
 * schema script when it is missing. RestoreDatabase overwrites an existing database and reuses
 * that database's current data and log file paths. Because of this, callers restoring into the
 * shared database run the existence check first. ImportStandaloneDataToServer chains a standalone
 * backup, a host callback and the server restore, then deletes its temporary .bak file.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
using System.Data.SqlClient;
using System.IO;
using Microsoft.SqlServer.Management.Common;

namespace Melvalix.Core
{
    /// <summary>
    /// Backup / restore / ensure the shared server database that every app
    /// talks to (named by <see cref="CoreConfig.DatabaseName"/>).
    /// </summary>
    public static class DatabaseRestore
    {
        /// <summary>
        /// Restore a backup file into the shared server database, creating
        /// the server database first if it does not exist yet.
        /// </summary>
        public static void RestoreServerDatabase(string backupFilePath)
        {
            // The connection starts in master because a restore with ReplaceDatabase cannot run
            // from a session that is using the target database.
            string targetconnectionstr = "Integrated Security=SSPI;Persist Security Info=False;" +
                "Initial Catalog=master;Data Source=.\\sqlexpress";

            using (SqlConnection Con = new SqlConnection(targetconnectionstr))
            {
                Server server = new Server(new ServerConnection(Con));
                // This must come before the restore, because RestoreDatabase reads the file paths
                // of the existing target database and would fail if it were missing.
                EnsureServerDatabaseExists(server);
                RestoreDatabase(server, CoreConfig.DatabaseName, backupFilePath);
            }
        }

        /// <summary>
        /// Ensure the shared server database exists, creating it from its
        /// schema script if not. Returns true if it had to be created.
        /// </summary>
        public static bool EnsureServerDatabaseExists()
        {
            string targetconnectionstr = "Integrated Security=SSPI;Persist Security Info=False;" +
                "Initial Catalog=master;Data Source=.\\sqlexpress";

            using (SqlConnection Con = new SqlConnection(targetconnectionstr))
            {
                Server server = new Server(new ServerConnection(Con));
                // The existence check runs before creation, so a missing database that gets
                // created yields true, and an existing one yields false; a failed creation throws
                // instead of returning.
                bool existed = server.Databases[CoreConfig.DatabaseName] != null;
                EnsureServerDatabaseExists(server);
                return !existed;
            }
        }

        /// <summary>
        /// Take a backup of the responsible standalone database and restore
        /// it into the shared server database. <paramref name="onBackedUp"/>
        /// runs after the backup so the host can release its own connection
        /// to the standalone DB before anything further touches it.
        /// </summary>
        public static void ImportStandaloneDataToServer(Action onBackedUp)
        {
            string backupDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                    + "\\Melvalix\\MySoftware";

            if (!Directory.Exists(backupDir))
                Directory.CreateDirectory(backupDir);

            // Appending DateTime.Now.Ticks gives each import its own file name, so a leftover file
            // from an earlier run is not reused.
            string backupFile = Path.Combine(backupDir, CoreConfig.DatabaseName + "Import_" + DateTime.Now.Ticks + ".bak");

            try
            {
                string standaloneConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings[CoreConfig.Current.StandaloneConnectionName].ConnectionString;
                using (var con = new System.Data.SqlClient.SqlConnection(standaloneConnectionString))
                {
                    con.Open();
                    string dbName;
                    // The name comes from the server through DB_NAME() rather than from parsing
                    // the configured connection string.
                    using (var cmd = new System.Data.SqlClient.SqlCommand("SELECT DB_NAME()", con))
                        dbName = (string)cmd.ExecuteScalar();

                    // Doubling ']' keeps the name valid inside brackets, and doubling the quote
                    // keeps the path valid inside the N'...' literal, so a path containing a'b is
                    // sent as a''b.
                    string sql = "BACKUP DATABASE [" + dbName.Replace("]", "]]") + "] TO DISK = N'" + backupFile.Replace("'", "''") + "'";
                    using (var cmd = new System.Data.SqlClient.SqlCommand(sql, con))
                    {
                        // A large backup can run past the default 30-second timeout, so this
                        // allows up to 300 seconds.
                        cmd.CommandTimeout = 300;
                        cmd.ExecuteNonQuery();
                    }
                }

                // The callback runs after the standalone connection's using block has closed it,
                // and before the server restore starts.
                onBackedUp?.Invoke();

                string targetconnectionstr = "Integrated Security=SSPI;Persist Security Info=False;" +
                    "Initial Catalog=master;Data Source=.\\sqlexpress";

                using (SqlConnection Con = new SqlConnection(targetconnectionstr))
                {
                    Server server = new Server(new ServerConnection(Con));

                    try
                    {
                        EnsureServerDatabaseExists(server);
                    }
                    catch (Exception ex)
                    {
                        // The wrapper adds the database name to the message and keeps the original
                        // exception as its inner exception.
                        throw new Exception("Could not create " + CoreConfig.DatabaseName + " automatically. " + ex.Message, ex);
                    }

                    RestoreDatabase(server, CoreConfig.DatabaseName, backupFile);
                }
            }
            finally
            {
                // The temporary backup is removed whether the import succeeded or threw, and any
                // delete error is swallowed so it cannot replace the original exception.
                try { if (File.Exists(backupFile)) File.Delete(backupFile); } catch { }
            }
        }

        internal static void EnsureServerDatabaseExists(Server server)
        {
            // If the database is already listed, the method returns without reading or running any
            // script.
            string dbName = CoreConfig.DatabaseName;
            if (server.Databases[dbName] != null)
                return;

            string scriptFileName = CoreConfig.Current.SchemaScriptFileName;
            if (string.IsNullOrEmpty(scriptFileName))
                throw new InvalidOperationException(dbName + " does not exist and no SchemaScriptFileName was configured to create it.");

            // The script is expected in a Files folder under the executable's startup directory.
            string scriptFile = Path.Combine(Application.StartupPath, "Files", scriptFileName);
            if (!File.Exists(scriptFile))
                throw new FileNotFoundException("Database script not found: " + scriptFile);

            // The whole script is sent as one ExecuteNonQuery call on the master-based connection.
            server.ConnectionContext.ExecuteNonQuery(File.ReadAllText(scriptFile));

            // Leave the shared connection on master so a later restore/drop
            // of the freshly created database is not blocked by its own session.
            server.ConnectionContext.ExecuteNonQuery("USE [master]");
            // SMO caches its Databases collection, so it is refreshed here; otherwise the check
            // below would still miss the new database.
            server.Refresh();

            if (server.Databases[dbName] == null)
                throw new Exception(CoreConfig.T("Could not create " + dbName + " automatically."));
        }

        /// <summary>
        /// Restore an exported .bak into the responsible standalone database,
        /// working out that database's name from its own connection string.
        /// </summary>
        public static void RestoreStandaloneDatabase(string backupFilePath)
        {
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings[CoreConfig.Current.StandaloneConnectionName].ConnectionString;

            string databaseName;
            using (var con = new System.Data.SqlClient.SqlConnection(connectionString))
            {
                con.Open();
                using (var cmd = new System.Data.SqlClient.SqlCommand("SELECT DB_NAME()", con))
                    databaseName = (string)cmd.ExecuteScalar();
            }

            var csb = new System.Data.SqlClient.SqlConnectionStringBuilder(connectionString);
            // A separate master connection on the same data source is needed, because the restore
            // cannot hold a session inside the database it replaces.
            string masterConnectionString = "Data Source=" + csb.DataSource + ";Initial Catalog=master;Integrated Security=True";

            using (System.Data.SqlClient.SqlConnection Con = new System.Data.SqlClient.SqlConnection(masterConnectionString))
            {
                Server server = new Server(new ServerConnection(Con));
                RestoreDatabase(server, databaseName, backupFilePath);
            }
        }

        /// <summary>
        /// The target database must already exist, because its first data file and first log file
        /// supply the physical paths that the restored files are relocated onto.
        /// </summary>
        private static void RestoreDatabase(Server server, string databaseName, string backupFilePath)
        {
            Restore restoreDB = new Restore();

            restoreDB.Devices.AddDevice(backupFilePath, DeviceType.File);

            RelocateFile relocateData = new RelocateFile();
            // The first row of the backup's file list is taken as the data file and the second row
            // as the log file.
            relocateData.LogicalFileName = restoreDB.ReadFileList(server).Rows[0][0].ToString();
            relocateData.PhysicalFileName = server.Databases[databaseName].FileGroups[0].Files[0].FileName;

            RelocateFile relocateLog = new RelocateFile();
            relocateLog.LogicalFileName = restoreDB.ReadFileList(server).Rows[1][0].ToString();
            relocateLog.PhysicalFileName = server.Databases[databaseName].LogFiles[0].FileName;

            restoreDB.RelocateFiles.Add(relocateData);
            restoreDB.RelocateFiles.Add(relocateLog);

            restoreDB.Action = RestoreActionType.Database;
            restoreDB.Database = databaseName;
            restoreDB.NoRecovery = false;
            // ReplaceDatabase lets the restore overwrite the existing database, and NoRecovery
            // false leaves it recovered and usable straight away.
            restoreDB.ReplaceDatabase = true;

            // Every session on the target is ended first, because the restore needs exclusive
            // access to the database.
            server.KillAllProcesses(databaseName);
            restoreDB.SqlRestore(server);
            Database db = server.Databases[databaseName];
            // The database is brought online after the restore, and both objects are refreshed so
            // later SMO reads see the restored state.
            db.SetOnline();
            server.Refresh();
            db.Refresh();
        }
    }
}
