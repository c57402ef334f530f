// Stand-in for SQL Server Management Objects (Microsoft.SqlServer.Management.Common / Smo). The
// served SMO packages need a SQL Server and Microsoft.Data.SqlClient connections; these members
// work on the SQL Server stand-in instead: databases are its SQLite files, a backup is a copy of
// the database file, a restore copies it back over the relocated file, and the login mode is kept
// in the instance's saved state.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        internal readonly SqlConnection Connection;

        public ServerConnection(SqlConnection connection) { Connection = connection; }

        public void Connect()
        {
            if (Connection.State != ConnectionState.Open) Connection.Open();
        }

        /// <summary>Runs a script whose batches are separated by GO lines.</summary>
        public int ExecuteNonQuery(string sqlCommand)
        {
            Connect();
            int affected = 0;
            foreach (string batch in Regex.Split(sqlCommand, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (batch.Trim().Length == 0) continue;
                using (var cmd = new SqlCommand(batch, Connection))
                    affected += Math.Max(0, cmd.ExecuteNonQuery());
            }
            return affected;
        }
    }
}

namespace Microsoft.SqlServer.Management.Smo
{
    public enum ServerLoginMode { Integrated, Normal, Mixed, Unknown }
    public enum BackupActionType { Database, Files, Log }
    public enum RestoreActionType { Database, Files, OnlinePage, OnlineFiles, Log }
    public enum DeviceType { LogicalDevice, Tape, File, Pipe, VirtualDevice, Url }

    public class Server
    {
        public Server(ServerConnection serverConnection) { ConnectionContext = serverConnection; }

        public Server(string name)
            : this(new ServerConnection(new SqlConnection("Data Source=" + name + ";Initial Catalog=master;Integrated Security=True"))) { }

        public ServerConnection ConnectionContext { get; private set; }
        internal string DataSource { get { return ConnectionContext.Connection.DataSource; } }
        public DatabaseCollection Databases { get { return new DatabaseCollection(this); } }
        private ServerSettings settings;
        public ServerSettings Settings { get { return settings ?? (settings = new ServerSettings(this)); } }

        public void Refresh() { }

        public void KillAllProcesses(string databaseName)
        {
            // Closes only the connections that this process has opened to that database, found
            // through SqlServerStandIn's tracking, unlike SMO, which kills every session on the
            // server that uses it.
            SqlServerStandIn.KillConnections(DataSource, databaseName);
        }
    }

    public class ServerSettings
    {
        private readonly Server server;

        internal ServerSettings(Server server)
        {
            this.server = server;
            LoginMode = (ServerLoginMode)Enum.Parse(typeof(ServerLoginMode), SqlServerStandIn.LoadState(server.DataSource)["LoginMode"]);
        }

        public ServerLoginMode LoginMode { get; set; }

        /// <summary>
        /// The new login mode is saved and the next connection check sees it at once, whereas SQL
        /// Server applies a login mode change only after its service restarts.
        /// </summary>
        public void Alter() { SqlServerStandIn.SetState(server.DataSource, "LoginMode", LoginMode.ToString()); }
    }

    public class DatabaseCollection
    {
        private readonly Server server;

        internal DatabaseCollection(Server server) { this.server = server; }

        /// <summary>The database of that name, or null when the instance has none.</summary>
        public Database this[string name]
        {
            get { return File.Exists(SqlServerStandIn.DatabaseFile(server.DataSource, name)) ? new Database(server, name) : null; }
        }
    }

    public class Database
    {
        private readonly Server server;

        internal Database(Server server, string name)
        {
            this.server = server;
            Name = name;
            string file = SqlServerStandIn.DatabaseFile(server.DataSource, name);
            FileGroups = new List<FileGroup> { new FileGroup { Files = new List<DataFile> { new DataFile { FileName = file } } } };
            LogFiles = new List<LogFile> { new LogFile { FileName = Path.ChangeExtension(file, ".ldf") } };
        }

        public string Name { get; private set; }
        public List<FileGroup> FileGroups { get; private set; }
        public List<LogFile> LogFiles { get; private set; }

        /// <summary>Brings the database back: it opens again once its file is in place.</summary>
        public void SetOnline()
        {
            using (var con = new SqlConnection("Data Source=" + server.DataSource + ";Initial Catalog=" + Name)) con.Open();
        }

        public void Refresh() { }
    }

    public class FileGroup { public List<DataFile> Files { get; internal set; } }
    public class DataFile { public string FileName { get; internal set; } }
    public class LogFile { public string FileName { get; internal set; } }

    public class BackupDeviceList : List<string>
    {
        /// <summary>
        /// The device type is ignored and only the name is kept, so every device is used as a file
        /// path.
        /// </summary>
        public void AddDevice(string name, DeviceType deviceType) { Add(name); }
    }

    public class Backup
    {
        public BackupActionType Action { get; set; }
        public string Database { get; set; }
        public BackupDeviceList Devices { get; } = new BackupDeviceList();
        public bool Initialize { get; set; }

        public void SqlBackup(Server srv)
        {
            // Action and Initialize are ignored in this stub. Each device gets a full copy of the
            // database file, which replaces any file already there. SMO instead appends to
            // existing media unless Initialize is set, and backs up only the log for
            // BackupActionType.Log.
            foreach (string device in Devices)
                SqlServerStandIn.CopyDatabase(srv.DataSource, Database, device);
        }
    }

    public class RelocateFile
    {
        public string LogicalFileName { get; set; }
        public string PhysicalFileName { get; set; }
    }

    public class Restore
    {
        public RestoreActionType Action { get; set; }
        public string Database { get; set; }
        public BackupDeviceList Devices { get; } = new BackupDeviceList();
        public List<RelocateFile> RelocateFiles { get; } = new List<RelocateFile>();
        public bool NoRecovery { get; set; }
        public bool ReplaceDatabase { get; set; }

        /// <summary>The backup's files: row 0 the data file, row 1 the log; column 0 the logical name.</summary>
        public DataTable ReadFileList(Server srv)
        {
            // The logical names are derived from the backup file's own name, not read from the
            // backup as SMO does, so they match the database's names only when the file is named
            // after it.
            string backup = Devices[0];
            if (!File.Exists(backup)) throw new SqlException("Cannot open backup device '" + backup + "'.");
            string logical = Path.GetFileNameWithoutExtension(backup);
            var table = new DataTable();
            table.Columns.Add("LogicalName");
            table.Columns.Add("PhysicalName");
            table.Columns.Add("Type");
            table.Rows.Add(logical, backup, "D");
            table.Rows.Add(logical + "_log", backup, "L");
            return table;
        }

        public void SqlRestore(Server srv)
        {
            string backup = Devices[0];
            string dataLogical = ReadFileList(srv).Rows[0][0].ToString();
            RelocateFile data = RelocateFiles.Find(r => r.LogicalFileName == dataLogical);
            string target = data != null ? data.PhysicalFileName : SqlServerStandIn.DatabaseFile(srv.DataSource, Database);
            if (File.Exists(target) && !ReplaceDatabase)
                throw new SqlException("The database '" + Database + "' already exists; use WITH REPLACE.");
            SqlServerStandIn.KillConnections(srv.DataSource, Database);
            // NoRecovery is ignored: the database file can be used as soon as it is copied,
            // whereas SMO leaves the database restoring.
            File.Copy(backup, target, true);
        }
    }
}

namespace Microsoft.SqlServer.Management.Smo.Wmi
{
    // The SQL Server configuration objects (services and network protocols) of this machine's
    // instances, read from and saved to the SQL Server stand-in's instance state.
    public enum ProviderArchitecture { Default, Use32bit, Use64bit }
    public enum ServiceState { Unknown, Stopped, StartPending, StopPending, Running, ContinuePending, PausePending, Paused }

    public class WmiConnectionInfo
    {
        public ProviderArchitecture ProviderArchitecture { get; set; }
    }

    public class ManagedComputer
    {
        public WmiConnectionInfo ConnectionSettings { get; } = new WmiConnectionInfo();

        /// <summary>Services by name, e.g. MSSQL$SQLEXPRESS for the SQLEXPRESS instance.</summary>
        public Lookup<Service> Services { get { return new Lookup<Service>(name => new Service(name.Substring(name.IndexOf('$') + 1))); } }
        public Lookup<ServerInstance> ServerInstances { get { return new Lookup<ServerInstance>(name => new ServerInstance(name)); } }
    }

    public class Lookup<T>
    {
        private readonly Func<string, T> make;
        internal Lookup(Func<string, T> make) { this.make = make; }
        public T this[string name] { get { return make(name); } }
    }

    public class Service
    {
        private readonly string dataSource;

        internal Service(string instance)
        {
            dataSource = ".\\" + instance;
            Refresh();
        }

        public ServiceState ServiceState { get; private set; }

        /// <summary>
        /// Stop and Start only change the value held here, and nothing is saved until Alter; in SMO
        /// they act on the service at once.
        /// </summary>
        public void Stop() { ServiceState = ServiceState.Stopped; }
        public void Start() { ServiceState = ServiceState.Running; }
        public void Alter() { SqlServerStandIn.SetState(dataSource, "ServiceState", ServiceState.ToString()); }

        public void Refresh()
        {
            ServiceState = (ServiceState)Enum.Parse(typeof(ServiceState), SqlServerStandIn.LoadState(dataSource)["ServiceState"]);
        }
    }

    public class ServerInstance
    {
        private readonly string dataSource;
        internal ServerInstance(string instance) { dataSource = ".\\" + instance; }
        public Lookup<ServerProtocol> ServerProtocols { get { return new Lookup<ServerProtocol>(name => new ServerProtocol(dataSource, name)); } }
    }

    public class ServerProtocol
    {
        private readonly string dataSource, name;
        private readonly Dictionary<string, string> state;

        internal ServerProtocol(string dataSource, string name)
        {
            this.dataSource = dataSource;
            this.name = name;
            state = SqlServerStandIn.LoadState(dataSource);
            IsEnabled = state[name + "Enabled"] == "True";
            IPAddresses = new IPAddressList(state);
        }

        public bool IsEnabled { get; set; }
        public IPAddressList IPAddresses { get; private set; }

        public void Alter()
        {
            state[name + "Enabled"] = IsEnabled.ToString();
            SqlServerStandIn.SaveState(dataSource, state);
        }
    }

    /// <summary>The protocol's IP address entries; their TCP settings are kept in the instance state.</summary>
    public class IPAddressList
    {
        private readonly Dictionary<string, string> state;
        internal IPAddressList(Dictionary<string, string> state) { this.state = state; }
        public ServerIPAddress this[string name] { get { return new ServerIPAddress(state, name); } }
    }

    public class ServerIPAddress
    {
        private readonly Dictionary<string, string> state;
        private readonly string entry;
        internal ServerIPAddress(Dictionary<string, string> state, string entry) { this.state = state; this.entry = entry; }
        public Lookup<IPAddressProperty> IPAddressProperties { get { return new Lookup<IPAddressProperty>(name => new IPAddressProperty(state, entry + "." + name)); } }
    }

    public class IPAddressProperty
    {
        private readonly Dictionary<string, string> state;
        private readonly string key;
        internal IPAddressProperty(Dictionary<string, string> state, string key) { this.state = state; this.key = key; }

        public object Value
        {
            get { string v; return state.TryGetValue(key, out v) ? v : ""; }
            set { state[key] = Convert.ToString(value); }
        }
    }
}
