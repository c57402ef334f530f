// Stand-in for SQL Server's client (System.Data.SqlClient). No SQL Server can be had on this
// machine, so each connection opens one SQLite file (Mono.Data.Sqlite) named by its Data Source
// (the instance) and Initial Catalog (the database), under the folder that the environment
// variable SQLSERVER_STANDIN_ROOT names. The T-SQL forms the program sends are rewritten for
// SQLite by SqlServerStandIn before they run, and values come back with SQL Server's types.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : DbConnection
    {
        private string connectionString = "";
        private string database = "";
        internal SqliteConnection Inner;

        public SqlConnection() { }
        public SqlConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? "";
                database = new SqlConnectionStringBuilder(connectionString).InitialCatalog;
            }
        }

        public override string Database { get { return database; } }
        public override string DataSource { get { return new SqlConnectionStringBuilder(connectionString).DataSource; } }
        /// <summary>
        /// This stub returns a fixed version, whereas the real property reports the version of the
        /// connected server.
        /// </summary>
        public override string ServerVersion { get { return "15.0"; } }
        public override ConnectionState State { get { return Inner == null ? ConnectionState.Closed : ConnectionState.Open; } }

        public override void Open()
        {
            var csb = new SqlConnectionStringBuilder(connectionString);
            SqlServerStandIn.CheckLogin(csb);
            OpenFile(string.IsNullOrEmpty(database) ? "master" : database);
        }

        private void OpenFile(string name)
        {
            string file = SqlServerStandIn.DatabaseFile(DataSource, name);
            if (!SqlServerStandIn.IsMaster(name) && !IO.File.Exists(file))
                throw new SqlException("Cannot open database \"" + name + "\" requested by the login. The login failed.");
            IO.Directory.CreateDirectory(IO.Path.GetDirectoryName(file));
            Inner = new SqliteConnection("Data Source=" + file + ";Version=3;");
            Inner.Open();
            database = name;
            SqlServerStandIn.Track(this);
            SqlServerStandIn.CreateCatalogViews(Inner);
        }

        public override void ChangeDatabase(string databaseName)
        {
            // This changes database by closing one file and opening another, so the old file's
            // transaction and temporary objects are gone and no login check runs again. SQL Server
            // keeps the same session.
            Close();
            OpenFile(databaseName);
        }

        public override void Close()
        {
            if (Inner == null) return;
            Inner.Close();
            Inner.Dispose();
            Inner = null;
        }

        public new SqlTransaction BeginTransaction() { return (SqlTransaction)BeginDbTransaction(IsolationLevel.Unspecified); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // The isolation level is ignored. On a closed connection Inner is null, so this throws
            // NullReferenceException where the real class throws InvalidOperationException.
            return new SqlTransaction(this, Inner.BeginTransaction());
        }

        public new SqlCommand CreateCommand() { return new SqlCommand("", this); }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlTransaction : DbTransaction
    {
        private readonly SqlConnection connection;
        internal readonly SqliteTransaction Inner;

        internal SqlTransaction(SqlConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        public new SqlConnection Connection { get { return connection; } }
        protected override DbConnection DbConnection { get { return connection; } }
        /// <summary>
        /// Always reports Serializable, whereas a real transaction begun without a level reports
        /// ReadCommitted.
        /// </summary>
        public override IsolationLevel IsolationLevel { get { return IsolationLevel.Serializable; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    public sealed class SqlException : DbException
    {
        /// <summary>
        /// Carries only a message and an inner exception; the real class also has Number, Errors
        /// and other server details.
        /// </summary>
        internal SqlException(string message, Exception inner = null) : base(message, inner) { }
    }

    public sealed class SqlParameter : DbParameter
    {
        public SqlParameter() { }
        public SqlParameter(string name, object value) { ParameterName = name; Value = value; }

        /// <summary>
        /// DbType and Size are kept but never read; values are converted by their runtime type when
        /// the command runs.
        /// </summary>
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.Object; }
    }

    public sealed class SqlParameterCollection : DbParameterCollection
    {
        private readonly List<SqlParameter> items = new List<SqlParameter>();

        public SqlParameter AddWithValue(string parameterName, object value)
        {
            var p = new SqlParameter(parameterName, value);
            items.Add(p);
            return p;
        }

        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return items; } }
        public override int Add(object value) { items.Add((SqlParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value as SqlParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf(value as SqlParameter); }
        public override int IndexOf(string parameterName) { return items.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { items.Insert(index, (SqlParameter)value); }
        public override void Remove(object value) { items.Remove(value as SqlParameter); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (SqlParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (SqlParameter)value; }
    }

    public sealed class SqlCommand : DbCommand
    {
        private readonly SqlParameterCollection parameters = new SqlParameterCollection();

        public SqlCommand() { }
        public SqlCommand(string cmdText) { CommandText = cmdText; }
        public SqlCommand(string cmdText, SqlConnection connection) { CommandText = cmdText; Connection = connection; }
        public SqlCommand(string cmdText, SqlConnection connection, SqlTransaction transaction)
            : this(cmdText, connection) { Transaction = transaction; }

        public override string CommandText { get; set; }
        /// <summary>
        /// CommandTimeout and CommandType are never read. No timeout is enforced, and every command
        /// text runs as a batch, so StoredProcedure does not call a procedure by name.
        /// </summary>
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new SqlConnection Connection { get; set; }
        public new SqlTransaction Transaction { get; set; }
        public new SqlParameterCollection Parameters { get { return parameters; } }

        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (SqlConnection)value; } }
        protected override DbTransaction DbTransaction { get { return Transaction; } set { Transaction = (SqlTransaction)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        /// <summary>
        /// Cancel does nothing in this stub, unlike the real class, which tries to stop a running
        /// command.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new SqlParameter(); }

        private SqlServerStandIn.Result Run()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
            // The whole batch runs and all its rows are read before a reader is returned, unlike
            // the real client, which streams rows from the server.
            return SqlServerStandIn.Execute(Connection, CommandText, parameters.Cast<SqlParameter>().ToList());
        }

        public override int ExecuteNonQuery() { return Run().RecordsAffected; }

        public override object ExecuteScalar()
        {
            DataTable t = Run().Tables.FirstOrDefault();
            return t == null || t.Rows.Count == 0 ? null : t.Rows[0][0];
        }

        public new SqlDataReader ExecuteReader() { return (SqlDataReader)ExecuteDbDataReader(CommandBehavior.Default); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SqlServerStandIn.Result r = Run();
            return new SqlDataReader(r.Tables.ToArray(), r.RecordsAffected);
        }
    }

    /// <summary>Reads the result sets that a command gave, already converted to SQL Server's types.</summary>
    public sealed class SqlDataReader : DbDataReader
    {
        private readonly DataTableReader inner;
        private readonly int recordsAffected;

        internal SqlDataReader(DataTable[] tables, int recordsAffected)
        {
            inner = new DataTableReader(tables.Length == 0 ? new[] { new DataTable() } : tables);
            this.recordsAffected = recordsAffected;
        }

        public override object this[int ordinal] { get { return inner[ordinal]; } }
        public override object this[string name] { get { return inner[name]; } }
        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return recordsAffected; } }
        public override bool GetBoolean(int ordinal) { return inner.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return inner.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return inner.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return inner.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return inner.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return inner.GetDouble(ordinal); }
        public override IEnumerator GetEnumerator() { return inner.GetEnumerator(); }
        public override Type GetFieldType(int ordinal) { return inner.GetFieldType(ordinal); }
        public override float GetFloat(int ordinal) { return inner.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return inner.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return inner.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return inner.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
        public override string GetString(int ordinal) { return inner.GetString(ordinal); }
        public override object GetValue(int ordinal) { return inner.GetValue(ordinal); }
        public override int GetValues(object[] values) { return inner.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override bool NextResult() { return inner.NextResult(); }
        public override bool Read() { return inner.Read(); }
        public override void Close() { inner.Close(); }
    }

    public sealed class SqlDataAdapter : DbDataAdapter
    {
        public SqlDataAdapter() { }
        public SqlDataAdapter(SqlCommand selectCommand) { SelectCommand = selectCommand; }
        public SqlDataAdapter(string selectCommandText, SqlConnection connection) { SelectCommand = new SqlCommand(selectCommandText, connection); }

        public new SqlCommand SelectCommand
        {
            get { return (SqlCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }
    }

    public sealed class SqlConnectionStringBuilder : DbConnectionStringBuilder
    {
        public SqlConnectionStringBuilder() { }
        public SqlConnectionStringBuilder(string connectionString) { ConnectionString = connectionString; }

        private string Get(params string[] keys)
        {
            object v;
            foreach (string k in keys)
                if (TryGetValue(k, out v)) return Convert.ToString(v);
            return "";
        }

        /// <summary>
        /// Only the names shown are read, while the real builder also accepts synonyms such as
        /// Address or Network Address for the data source.
        /// </summary>
        public string DataSource { get { return Get("Data Source", "Server"); } set { this["Data Source"] = value; } }
        public string InitialCatalog { get { return Get("Initial Catalog", "Database"); } set { this["Initial Catalog"] = value; } }
        public string UserID { get { return Get("User ID", "UID"); } set { this["User ID"] = value; } }
        public string Password { get { return Get("Password", "PWD"); } set { this["Password"] = value; } }
    }
}
