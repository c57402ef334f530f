/*
 * Exercises the library's public calls end to end against local SQL Server instances, reaching
 * every library assembly through the core extern alias. Main first initializes CoreConfig with
 * settings whose PC type comes from the first argument; a Client run only prints rows read through
 * the saved sa login and stops. A Server run builds a standalone database from the schema script,
 * then ensures and migrates the server database. It also backs up and restores both databases,
 * imports the standalone data, configures SQL Server logins and TCP/IP, then writes an .xlsx and
 * reads it back. Exec, Scalar and Products each open and dispose their own connection per call.
 */
extern alias core;
using System;
using System.Collections.Generic;
using System.IO;
using core::Melvalix.Core;
using core::Microsoft.SqlServer.Management.Common;
using core::Microsoft.SqlServer.Management.Smo.Wmi;
using Server = core::Microsoft.SqlServer.Management.Smo.Server;
using SqlCommand = core::System.Data.SqlClient.SqlCommand;
using SqlConnection = core::System.Data.SqlClient.SqlConnection;

// Melvalix.Core's public calls, as a project uses them. Run it as the server PC (default), then
// with the argument Client to connect as a client PC with the saved sa login.
static class Example
{
    /// <summary>
    /// These are the master catalogs on LocalDB and on the SQLEXPRESS instance, both with Windows
    /// authentication; other catalogs are reached by text replacement on these strings.
    /// </summary>
    const string StandaloneMaster = @"Data Source=(localdb)\MSSQLLocalDB;Initial Catalog=master;Integrated Security=True";
    const string ServerMaster = @"Data Source=.\SQLEXPRESS;Initial Catalog=master;Integrated Security=True";

    static void Main(string[] args)
    {
        // No argument means Server; the PcType lambda captures this variable, so the library sees
        // the chosen type.
        string pcType = args.Length > 0 ? args[0] : "Server";
        // All backups and the workbook go under this temp folder, which StorageLocation also
        // returns.
        string storage = Path.Combine(Path.GetTempPath(), "melvalix-example");
        CoreConfig.Initialize(new CoreSettings
        {
            DatabaseName = "BottleLogDB",
            StandaloneConnectionName = "Standalone",
            MultiPcConnectionName = "Server",
            CredentialFileName = "sqlcred_example.dat",
            SchemaScriptFileName = "BottleLogDB.sql",
            PcType = () => pcType,
            ServerPcName = () => Environment.MachineName,
            StorageLocation = () => storage,
        });
        Console.WriteLine(pcType + " PC connects with: " + ConnectionHelper.GetConnectionString());
        if (pcType == "Client")
        {
            Console.WriteLine("Products seen through the sa login: " + Products(ConnectionHelper.GetConnectionString()));
            return;
        }

        // A standalone database with one product, made from the same schema script.
        var standalone = new Server(new ServerConnection(new SqlConnection(StandaloneMaster)));
        // The schema script runs only when the database is missing, so later runs reuse the
        // existing one.
        if (standalone.Databases["BottleLogDB"] == null)
            standalone.ConnectionContext.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Files", "BottleLogDB.sql")));
        // Swaps the catalog name; this works because "master" appears only once in
        // StandaloneMaster.
        string standaloneDb = StandaloneMaster.Replace("master", "BottleLogDB");
        // Deleting first leaves exactly one product row, whatever earlier runs left behind.
        Exec(standaloneDb, "delete from Products; insert into Products (ProductId,ProductName,CurrentStock) values (1,'Standalone Rum',10)");

        Console.WriteLine("Server database created now: " + DatabaseRestore.EnsureServerDatabaseExists());
        string serverDb = ConnectionHelper.GetConnectionString();
        // The migration body guards its CREATE TABLE with OBJECT_ID, so running it on a database
        // that already has the table does nothing.
        bool migrated = SchemaMigrator.TryRunPending(new SortedList<int, Action<SqlConnection>>
        {
            { 6, con => SchemaMigrator.Exec(con, "IF OBJECT_ID('dbo.ExampleNotes', 'U') IS NULL CREATE TABLE ExampleNotes (Note NVARCHAR(100))") },
        });
        Console.WriteLine("Migrations ran: " + migrated + ", schema version now " + Scalar(serverDb, "SELECT TOP 1 Version FROM SchemaVersion"));

        // Backup, change, restore: the server database.
        Exec(serverDb, "delete from Products; insert into Products (ProductId,ProductName,CurrentStock) values (1,'Server Gin',5)");
        string serverBackup = DatabaseBackup.BackupServerDatabase(Path.Combine(storage, "Backups"));
        // Changing the name after the backup lets the two prints show whether the restore brought
        // back 'Server Gin'.
        Exec(serverDb, "update Products set ProductName='Changed after backup'");
        Console.WriteLine("Server products before restore: " + Products(serverDb));
        DatabaseRestore.RestoreServerDatabase(serverBackup);
        Console.WriteLine("Server products after restore:  " + Products(serverDb));

        // The same for the standalone database.
        string standaloneBackup = DatabaseBackup.BackupStandaloneDatabase(Path.Combine(storage, "StandaloneBackups"));
        // Zeroing the stock after the backup makes the printed value show whether the restore
        // returned the stock of 10.
        Exec(standaloneDb, "update Products set CurrentStock=0");
        DatabaseRestore.RestoreStandaloneDatabase(standaloneBackup);
        Console.WriteLine("Standalone stock after restore: " + Scalar(standaloneDb, "select CurrentStock from Products"));

        // The standalone data moves to the server database.
        DatabaseRestore.ImportStandaloneDataToServer(() => Console.WriteLine("Standalone database backed up for the import."));
        Console.WriteLine("Server products after the import: " + Products(serverDb));

        // SQL Server setup: mixed mode, a new sa password, TCP/IP on port 1433. (The firewall rule
        // needs Windows COM and is not called here.)
        SqlServerSetup.EnableMixedMode();
        // The returned password is compared with the one SqlCredentialStore holds, then used in an
        // sa login built by replacing Integrated Security in ServerMaster.
        string saPassword = SqlServerSetup.ResetSaPassword();
        SqlServerSetup.EnableTcpIp("64bit");
        // Reads the TCP protocol of the SQLEXPRESS instance through WMI, so the program can print
        // whether it is enabled, its IPAll port settings and the service state.
        var tcp = new ManagedComputer().ServerInstances["SQLEXPRESS"].ServerProtocols["Tcp"];
        Console.WriteLine("Login mode: " + new Server(".\\SQLEXPRESS").Settings.LoginMode);
        Console.WriteLine("sa login with the saved password works: " + (saPassword == SqlCredentialStore.Load())
            + " / " + Scalar(ServerMaster.Replace("Integrated Security=True", "User ID=sa;Password=" + saPassword), "select @@ServerName"));
        Console.WriteLine("TCP/IP enabled: " + tcp.IsEnabled + ", port " + tcp.IPAddresses["IPAll"].IPAddressProperties["TcpPort"].Value
            + ", dynamic ports '" + tcp.IPAddresses["IPAll"].IPAddressProperties["TcpDynamicPorts"].Value + "'"
            + ", service " + new ManagedComputer().Services["MSSQL$SQLEXPRESS"].ServiceState);

        // An .xlsx written with XlsxWriter and read back with XlsxReader.
        var workbook = new XlsxWriter();
        XlsxSheet sheet = workbook.AddSheet("Stock");
        // Row 1 holds a title, row 2 the headers, and row 3 one value of each kind the writer
        // handles: text, int, decimal, date, bool and a null.
        sheet.Set(1, 1, "Stock on " + DateTime.Today.ToString("d"), XlsxStyle.Title);
        sheet.SetHeader(2, 1, "Item");
        sheet.SetHeader(2, 2, "Bottles");
        sheet.SetHeader(2, 3, "Price");
        sheet.SetHeader(2, 4, "Counted on");
        sheet.SetHeader(2, 5, "Low");
        sheet.Set(3, 1, "Server Gin", XlsxStyle.Bordered);
        sheet.Set(3, 2, 5, XlsxStyle.Bordered);
        sheet.Set(3, 3, 349.5m, XlsxStyle.Bold);
        sheet.Set(3, 4, DateTime.Today, XlsxStyle.BoldBordered);
        sheet.Set(3, 5, true);
        sheet.Set(3, 6, null);
        // Widths are given in characters as Excel shows them; the writer adds the cell padding.
        sheet.SetColumnWidth(1, 24);
        sheet.SetColumnWidth(4, 14);
        string xlsx = Path.Combine(storage, "Stock.xlsx");
        workbook.Save(xlsx);
        XlsxReader read = XlsxReader.Open(xlsx);
        // Prints every cell up to RowCount and ColumnCount, joined by bars.
        for (int row = 1; row <= read.RowCount; row++)
        {
            var cells = new List<string>();
            for (int col = 1; col <= read.ColumnCount; col++) cells.Add(read.Text(row, col));
            Console.WriteLine("Row " + row + " of " + xlsx + ": " + string.Join(" | ", cells));
        }
        // The date cell is read back as its serial number and cast to double, which FromOADate
        // converts back to a date.
        Console.WriteLine("Counted on reads back as " + DateTime.FromOADate((double)read.Value(3, 4)).ToString("d"));
    }

    static void Exec(string connectionString, string sql)
    {
        using (var con = new SqlConnection(connectionString))
        {
            con.Open();
            using (var cmd = new SqlCommand(sql, con)) cmd.ExecuteNonQuery();
        }
    }

    static object Scalar(string connectionString, string sql)
    {
        using (var con = new SqlConnection(connectionString))
        {
            con.Open();
            using (var cmd = new SqlCommand(sql, con)) return cmd.ExecuteScalar();
        }
    }

    static string Products(string connectionString)
    {
        var names = new List<string>();
        using (var con = new SqlConnection(connectionString))
        {
            con.Open();
            using (var cmd = new SqlCommand("select ProductName from Products order by ProductId", con))
            using (var rd = cmd.ExecuteReader())
                while (rd.Read()) names.Add(rd.GetString(0));
        }
        return string.Join(", ", names);
    }
}
