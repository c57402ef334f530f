using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

namespace Melvalix.Core
{
    /// <summary>
    /// Backup operations. Both versions run SQL Server's own BACKUP command straight to the
    /// chosen folder and name the file themselves ("{DatabaseName}_{date}.bak").
    /// </summary>
    public static class DatabaseBackup
    {
        /// <summary>
        /// Connects to the .\sqlexpress instance with Windows authentication, takes a full backup
        /// of CoreConfig.DatabaseName, and writes it as "DatabaseName_date.bak" in outputFolder.
        /// Returns the full path of the .bak file produced.
        /// </summary>
        public static string BackupServerDatabase(string outputFolder)
        {
            if (string.IsNullOrEmpty(outputFolder))
                throw new ArgumentException("No backup folder was provided.");
            if (!Directory.Exists(outputFolder))
                Directory.CreateDirectory(outputFolder);

            string dbName = CoreConfig.DatabaseName;
            // Current-culture formatting, unlike the invariant formatting in the auto-backup
            // naming. Two backups in the same second share a name.
            string bakFileName = dbName + "_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".bak";
            string bakFilePath = Path.Combine(outputFolder, bakFileName);

            // Master with Windows authentication (no credentials used).
            string connectionString =
                "Integrated Security=SSPI;Persist Security Info=False;Initial Catalog=master;Data Source=.\\sqlexpress";

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                // The server connection wraps this SqlConnection, so the using block closes it
                // after the backup.
                Server srv = new Server(new ServerConnection(conn));

                Backup bck = new Backup();
                bck.Action = BackupActionType.Database;
                bck.Database = dbName;
                bck.Devices.AddDevice(bakFilePath, DeviceType.File);
                // Overwrites any existing backup sets in a file of the same name instead of
                // appending to it.
                bck.Initialize = true;
                bck.SqlBackup(srv);
            }

            return bakFilePath;
        }

        /// <summary>
        /// Same as the server version, but connects through the standalone connection string,
        /// backs up the database that connection opens, and names the file
        /// "DatabaseName_date.bak" in outputFolder. Returns the full path of the .bak file produced.
        /// </summary>
        public static string BackupStandaloneDatabase(string outputFolder)
        {
            if (string.IsNullOrEmpty(outputFolder))
                throw new ArgumentException("No backup folder was provided.");
            if (!Directory.Exists(outputFolder))
                Directory.CreateDirectory(outputFolder);

            // The configured standalone connection; the database to back up is the one it opens.
            string connectionString = ConfigurationManager.ConnectionStrings[CoreConfig.Current.StandaloneConnectionName].ConnectionString;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();

                string dbName;
                using (SqlCommand cmd = new SqlCommand("SELECT DB_NAME()", conn))
                {
                    // The database backed up is the one the connection string opens, while the
                    // file name below uses CoreConfig.DatabaseName, so the two can differ.
                    dbName = (string)cmd.ExecuteScalar();
                }

                string bakFileName = CoreConfig.DatabaseName + "_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".bak";
                string bakFilePath = Path.Combine(outputFolder, bakFileName);

                Server srv = new Server(new ServerConnection(conn));

                Backup bck = new Backup();
                bck.Action = BackupActionType.Database;
                bck.Database = dbName;
                bck.Devices.AddDevice(bakFilePath, DeviceType.File);
                bck.Initialize = true;
                bck.SqlBackup(srv);

                return bakFilePath;
            }
        }
    }
}
