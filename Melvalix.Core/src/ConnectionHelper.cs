using System;
using System.Configuration;
using System.Data.SqlClient;

namespace Melvalix.Core
{
    /// <summary>
    /// Picks the right SQL connection string for how Melvalix should reach its database,
    /// based on the configured PC type.
    ///
    ///   "Server"     -> connection string named by CoreSettings.MultiPcConnectionName (server PC).
    ///   "Client"     -> built at runtime from the server PC name + the stored login (client PC).
    ///   anything else -> connection string named by CoreSettings.StandaloneConnectionName (own PC).
    ///
    /// Only constructs the string - never opens a connection. Result is cached after the first lookup.
    /// </summary>
    public static class ConnectionHelper
    {
        /// <summary>
        /// Never reset, so changing the PC type, the server name or the stored login during the
        /// process has no effect until restart.
        /// </summary>
        private static string cachedConnectionString;

        /// <summary>The connection string matching how this PC should talk to its database.</summary>
        public static string GetConnectionString()
        {
            if (cachedConnectionString != null)
                return cachedConnectionString;

            CoreSettings cfg = CoreConfig.Current;
            string pcType = CoreConfig.PcType;

            if (string.Equals(pcType, "Server", StringComparison.OrdinalIgnoreCase))
            {
                // Throws NullReferenceException if no connection string has this name, and then
                // nothing is cached.
                cachedConnectionString = ConfigurationManager.ConnectionStrings[
                    cfg.MultiPcConnectionName].ConnectionString;
            }
            else if (string.Equals(pcType, "Client", StringComparison.OrdinalIgnoreCase))
            {
                // A missing stored login gives an empty password instead of an error, so the
                // failure shows up only when the connection opens.
                string sqlLogin = SqlCredentialStore.Load() ?? "";
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                // Always targets the named SQLEXPRESS instance on the server PC. An empty server
                // name leaves only "\SQLEXPRESS".
                builder.DataSource = (CoreConfig.ServerPcName ?? "") + "\\SQLEXPRESS";
                builder.InitialCatalog = cfg.DatabaseName ?? "";
                builder.UserID = "sa";
                builder.Password = sqlLogin;
                cachedConnectionString = builder.ConnectionString;
            }
            else
            {
                cachedConnectionString = ConfigurationManager.ConnectionStrings[
                    cfg.StandaloneConnectionName].ConnectionString;
            }
            return cachedConnectionString;
        }
    }
}
