// Stand-in for the SQL Server instance itself: where its databases live (one SQLite file each,
// under SQLSERVER_STANDIN_ROOT), the state the server keeps (login mode, sa password, service and
// TCP settings), and the rewriting of the T-SQL the program sends into SQLite. Only the forms that
// occur in the program are handled.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    internal static class SqlServerStandIn
    {
        internal sealed class Result
        {
            public readonly List<DataTable> Tables = new List<DataTable>();
            public int RecordsAffected = -1;
        }

        private static readonly List<WeakReference> openConnections = new List<WeakReference>();

        static SqlServerStandIn()
        {
            SqliteFunction.RegisterFunction(typeof(TryIntFunction));
        }

        // ---- where the instance keeps its files -------------------------------------------

        internal static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_ROOT");
                return string.IsNullOrEmpty(root)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SqlServerStandIn")
                    : root;
            }
        }

        internal static string InstanceName(string dataSource)
        {
            string ds = (dataSource ?? "").Trim();
            int slash = ds.IndexOf('\\');
            return slash < 0 ? "MSSQLSERVER" : ds.Substring(slash + 1).ToUpperInvariant();
        }

        internal static string InstanceFolder(string dataSource)
        {
            string ds = (dataSource ?? "").Trim();
            int slash = ds.IndexOf('\\');
            string host = slash < 0 ? ds : ds.Substring(0, slash);
            // '.', '(local)', 'localhost' and this machine's name all name the local instance.
            bool local = host == "." || host == "(local)"
                || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)
                || string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
            // A named remote host only gets its own folder on this machine; no network connection
            // is made.
            return Path.Combine(Root, (local ? "" : host + "_") + InstanceName(dataSource));
        }

        internal static bool IsMaster(string database)
        {
            return string.Equals(database, "master", StringComparison.OrdinalIgnoreCase);
        }

        internal static string DatabaseFile(string dataSource, string database)
        {
            return Path.Combine(InstanceFolder(dataSource), database + ".db");
        }

        // ---- server state ------------------------------------------------------------------

        internal static Dictionary<string, string> LoadState(string dataSource)
        {
            var state = new Dictionary<string, string>
            {
                { "LoginMode", "Integrated" }, { "SaPassword", "" }, { "ServiceState", "Running" },
                { "TcpEnabled", "False" }, { "IPAll.TcpPort", "" }, { "IPAll.TcpDynamicPorts", "0" },
            };
            string file = Path.Combine(InstanceFolder(dataSource), "instance.state");
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) state[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            return state;
        }

        internal static void SaveState(string dataSource, Dictionary<string, string> state)
        {
            string folder = InstanceFolder(dataSource);
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "instance.state"), state.Select(kv => kv.Key + "=" + kv.Value).ToArray());
        }

        internal static void SetState(string dataSource, string key, string value)
        {
            var state = LoadState(dataSource);
            state[key] = value;
            SaveState(dataSource, state);
        }

        /// <summary>The service must run; a SQL login (sa) needs mixed mode and the password the server holds.</summary>
        internal static void CheckLogin(SqlConnectionStringBuilder csb)
        {
            var state = LoadState(csb.DataSource);
            if (state["ServiceState"] != "Running")
                throw new SqlException("A network-related or instance-specific error occurred while establishing a connection to SQL Server. The server was not found or was not accessible.");
            if (string.IsNullOrEmpty(csb.UserID)) return;
            // Only sa can sign in with SQL authentication, and a connection without a user ID
            // passes as Windows authentication. SQL Server checks any SQL login it holds.
            if (state["LoginMode"] != "Mixed" || !string.Equals(csb.UserID, "sa", StringComparison.OrdinalIgnoreCase)
                || state["SaPassword"] != csb.Password)
                throw new SqlException("Login failed for user '" + csb.UserID + "'.");
        }

        internal static void Track(SqlConnection con)
        {
            lock (openConnections)
            {
                openConnections.RemoveAll(w => !w.IsAlive);
                openConnections.Add(new WeakReference(con));
            }
        }

        /// <summary>Closes every open connection to one database, as KILL does for its sessions.</summary>
        internal static void KillConnections(string dataSource, string database)
        {
            // Only connections opened in this process are found, unlike KILL, which reaches every
            // session on the server.
            string file = DatabaseFile(dataSource, database);
            List<SqlConnection> victims;
            lock (openConnections)
                victims = openConnections.Select(w => w.Target as SqlConnection)
                    .Where(c => c != null && c.Inner != null && DatabaseFile(c.DataSource, c.Database) == file).ToList();
            foreach (SqlConnection c in victims) c.Close();
        }

        internal static void CreateCatalogViews(SqliteConnection inner)
        {
            const string views =
                "CREATE TEMP VIEW IF NOT EXISTS INFORMATION_SCHEMA_TABLES AS SELECT name AS TABLE_NAME, 'BASE TABLE' AS TABLE_TYPE " +
                "FROM main.sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite%' AND name NOT LIKE '\\_standin%' ESCAPE '\\';" +
                "CREATE TEMP VIEW IF NOT EXISTS INFORMATION_SCHEMA_COLUMNS AS SELECT m.name AS TABLE_NAME, p.name AS COLUMN_NAME, " +
                "p.type AS DATA_TYPE, CASE WHEN instr(p.type,'(')>0 THEN CAST(substr(p.type,instr(p.type,'(')+1) AS INTEGER) END " +
                "AS CHARACTER_MAXIMUM_LENGTH FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type='table';" +
                "CREATE TEMP VIEW IF NOT EXISTS sys_columns AS SELECT m.name AS object_id, p.name AS name " +
                "FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type='table';";
            using (var cmd = new SqliteCommand(views, inner)) cmd.ExecuteNonQuery();
        }

        // ---- running a batch -----------------------------------------------------------------

        internal static Result Execute(SqlConnection con, string sql, List<SqlParameter> ps)
        {
            var r = new Result();
            try
            {
                RunBatch(con, StripComments(sql ?? ""), ps, r);
            }
            catch (SqliteException ex)
            {
                // The message is SQLite's own, so it differs from SQL Server's error text and
                // carries no error number.
                throw new SqlException(ex.Message, ex);
            }
            return r;
        }

        private static readonly HashSet<string> StatementWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "BEGIN", "CREATE", "ALTER", "EXEC", "EXECUTE", "INSERT", "UPDATE", "DELETE", "DROP", "SELECT", "SET", "PRINT", "USE" };

        private static void RunBatch(SqlConnection con, string text, List<SqlParameter> ps, Result r)
        {
            int p = 0;
            while (true)
            {
                while (p < text.Length && (char.IsWhiteSpace(text[p]) || text[p] == ';')) p++;
                if (p >= text.Length) return;
                string word = WordAt(text, p);
                if (word.Equals("IF", StringComparison.OrdinalIgnoreCase))
                {
                    // No ELSE branch is read after the body, unlike T-SQL's IF ... ELSE.
                    int bodyStart = FindWord(text, p + 2, w => StatementWords.Contains(w));
                    bool truth = Evaluate(con, text.Substring(p + 2, bodyStart - p - 2), ps);
                    int end = BlockOrStatementEnd(text, bodyStart, out string body);
                    if (truth) RunBatch(con, body, ps, r);
                    p = end;
                }
                else if (word.Equals("BEGIN", StringComparison.OrdinalIgnoreCase))
                {
                    p = BlockOrStatementEnd(text, p, out string body);
                    RunBatch(con, body, ps, r);
                }
                else
                {
                    int end = Scan(text, p, true);
                    RunStatement(con, text.Substring(p, end - p).Trim(), ps, r);
                    p = end;
                }
            }
        }

        /// <summary>At BEGIN, the block up to its END; else one statement up to ';'.</summary>
        private static int BlockOrStatementEnd(string text, int start, out string body)
        {
            if (WordAt(text, start).Equals("BEGIN", StringComparison.OrdinalIgnoreCase))
            {
                int depth = 0;
                int endWord = FindWord(text, start, w =>
                {
                    if (w.Equals("BEGIN", StringComparison.OrdinalIgnoreCase) || w.Equals("CASE", StringComparison.OrdinalIgnoreCase)) depth++;
                    else if (w.Equals("END", StringComparison.OrdinalIgnoreCase)) depth--;
                    return depth == 0;
                });
                body = text.Substring(start + 5, Math.Max(0, endWord - start - 5));
                return Math.Min(text.Length, endWord + 3);
            }
            int end = Scan(text, start, true);
            body = text.Substring(start, end - start);
            return end;
        }

        private static bool Evaluate(SqlConnection con, string condition, List<SqlParameter> ps)
        {
            var r = new Result();
            RunSqlite(con, "SELECT CASE WHEN (" + Translate(con, condition) + ") THEN 1 ELSE 0 END", ps, r);
            return Convert.ToInt32(r.Tables[0].Rows[0][0]) == 1;
        }

        private static void RunStatement(SqlConnection con, string stmt, List<SqlParameter> ps, Result r)
        {
            Match m;
            // A lone GO statement is skipped here, whereas SQL Server reports a syntax error,
            // since GO is only a client batch separator.
            if (stmt.Length == 0 || Regex.IsMatch(stmt, @"^GO$", RegexOptions.IgnoreCase)) return;
            // Each form below is matched by its start only, so options after it are ignored, such
            // as a BACKUP's WITH clause or CREATE DATABASE's file and collation options. The new
            // database is an empty SQLite file, and ALTER LOGIN sets the sa password with no
            // password policy check.
            if ((m = Regex.Match(stmt, @"^USE\s+(.+)$", RegexOptions.IgnoreCase)).Success)
                con.ChangeDatabase(Unbracket(m.Groups[1].Value));
            else if ((m = Regex.Match(stmt, @"^CREATE\s+DATABASE\s+(\S+)", RegexOptions.IgnoreCase)).Success)
                CreateDatabase(con, Unbracket(m.Groups[1].Value));
            else if ((m = Regex.Match(stmt, @"^BACKUP\s+DATABASE\s+(\S+)\s+TO\s+DISK\s*=\s*N?'((?:[^']|'')*)'", RegexOptions.IgnoreCase)).Success)
                CopyDatabase(con.DataSource, Unbracket(m.Groups[1].Value), m.Groups[2].Value.Replace("''", "'"));
            else if ((m = Regex.Match(stmt, @"^EXEC(UTE)?\s*\(\s*N?'((?:[^']|'')*)'\s*\)$", RegexOptions.IgnoreCase | RegexOptions.Singleline)).Success)
                RunBatch(con, m.Groups[2].Value.Replace("''", "'"), ps, r);
            else if ((m = Regex.Match(stmt, @"^EXEC(UTE)?\s+sp_rename\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline)).Success)
                Rename(con, Literals(m.Groups[2].Value), r);
            else if ((m = Regex.Match(stmt, @"^ALTER\s+LOGIN\s+\[?sa\]?\s+WITH\s+PASSWORD\s*=\s*N?'((?:[^']|'')*)'", RegexOptions.IgnoreCase)).Success)
                SetState(con.DataSource, "SaPassword", m.Groups[1].Value.Replace("''", "'"));
            else if ((m = Regex.Match(stmt, @"^ALTER\s+TABLE\s+(\S+)\s+ADD\s+(?!COLUMN\b|CONSTRAINT\b)(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline)).Success)
                AddColumns(con, Unbracket(StripDbo(m.Groups[1].Value)), m.Groups[2].Value, ps, r);
            else
                RunSqlite(con, Translate(con, stmt), ps, r);
        }

        private static void CreateDatabase(SqlConnection con, string name)
        {
            string file = DatabaseFile(con.DataSource, name);
            if (File.Exists(file)) throw new SqlException("Database '" + name + "' already exists. Choose a different database name.");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (var c = new SqliteConnection("Data Source=" + file + ";Version=3;")) c.Open();
        }

        /// <summary>Writes a consistent copy of one database file (a BACKUP to disk).</summary>
        internal static void CopyDatabase(string dataSource, string database, string target)
        {
            string file = DatabaseFile(dataSource, database);
            if (!File.Exists(file)) throw new SqlException("Database '" + database + "' does not exist.");
            // A Windows path names the same file here; SQLite opens it by its native name.
            target = Path.GetFullPath(target.Replace('\\', Path.DirectorySeparatorChar));
            // An existing target is replaced by a fresh copy, whereas SQL Server's BACKUP appends
            // a backup set unless INIT is given; the copy is a SQLite file, not a backup set.
            if (File.Exists(target)) File.Delete(target);
            using (var c = new SqliteConnection("Data Source=" + file + ";Version=3;"))
            {
                c.Open();
                using (var cmd = new SqliteCommand("VACUUM INTO '" + target.Replace("'", "''") + "'", c)) cmd.ExecuteNonQuery();
            }
        }

        private static void Rename(SqlConnection con, List<string> args, Result r)
        {
            string from = StripDbo(args[0]), to = args[1];
            string kind = args.Count > 2 ? args[2].ToUpperInvariant() : "";
            if (kind == "COLUMN")
            {
                int dot = from.LastIndexOf('.');
                RunSqlite(con, "ALTER TABLE [" + from.Substring(0, dot) + "] RENAME COLUMN [" + from.Substring(dot + 1) + "] TO [" + to + "]", null, r);
            }
            else if (kind == "OBJECT")
                RunSqlite(con, "UPDATE _standin_objects SET name='" + to.Replace("'", "''") + "' WHERE name='" + from.Replace("'", "''") + "'", null, r);
            else
                RunSqlite(con, "ALTER TABLE [" + from + "] RENAME TO [" + to + "]", null, r);
        }

        /// <summary>ALTER TABLE t ADD a .., b ..: one ADD COLUMN each; a named DEFAULT is remembered.</summary>
        private static void AddColumns(SqlConnection con, string table, string defs, List<SqlParameter> ps, Result r)
        {
            foreach (string def in SplitTopLevel(defs, ','))
            {
                string column = def.Trim();
                Match c = Regex.Match(column, @"\bCONSTRAINT\s+(\S+)\s+", RegexOptions.IgnoreCase);
                if (c.Success)
                {
                    RunSqlite(con, "CREATE TABLE IF NOT EXISTS _standin_objects (name TEXT PRIMARY KEY, type TEXT, parent TEXT)", null, r);
                    RunSqlite(con, "INSERT OR REPLACE INTO _standin_objects VALUES ('" + Unbracket(c.Groups[1].Value).Replace("'", "''") + "', 'D', '" + table + "')", null, r);
                    column = column.Remove(c.Index, c.Length);
                }
                RunSqlite(con, "ALTER TABLE [" + table + "] ADD COLUMN " + Translate(con, column), ps, r);
            }
        }

        private static void RunSqlite(SqlConnection con, string sql, List<SqlParameter> ps, Result r)
        {
            using (var cmd = new SqliteCommand(sql, con.Inner))
            {
                if (ps != null)
                    foreach (SqlParameter p in ps)
                    {
                        Match used = Regex.Match(sql, Regex.Escape(p.ParameterName) + @"\b", RegexOptions.IgnoreCase);
                        if (used.Success && !cmd.Parameters.Contains(used.Value))
                            cmd.Parameters.Add(new SqliteParameter(used.Value, ParameterValue(p.Value)));
                    }
                using (SqliteDataReader rd = cmd.ExecuteReader())
                {
                    do
                    {
                        if (rd.FieldCount > 0) r.Tables.Add(ReadTable(rd));
                    } while (rd.NextResult());
                    rd.Close();
                    if (rd.RecordsAffected >= 0) r.RecordsAffected = Math.Max(0, r.RecordsAffected) + rd.RecordsAffected;
                }
            }
        }

        /// <summary>Dates are kept to the day as 'yyyy-MM-dd'; 'MM/dd/yyyy' text is such a date.</summary>
        private static object ParameterValue(object v)
        {
            if (v == null) return DBNull.Value;
            // The time of day is dropped and a decimal becomes a double, whereas SQL Server keeps
            // the full datetime and the exact decimal value.
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            if (v is decimal) return (double)(decimal)v;
            if (v is bool) return (bool)v ? 1 : 0;
            string s = v as string;
            // Every string parameter in month/day/year form becomes yyyy-MM-dd, even when it goes
            // into a text column, where SQL Server would store it unchanged.
            return s != null ? UsDateToIso(s) : v;
        }

        private static string UsDateToIso(string s)
        {
            Match m = Regex.Match(s, @"^(\d{1,2})[/.-](\d{1,2})[/.-](\d{4})$");
            return m.Success ? m.Groups[3].Value + "-" + m.Groups[1].Value.PadLeft(2, '0') + "-" + m.Groups[2].Value.PadLeft(2, '0') : s;
        }

        /// <summary>Reads one result set with SQL Server's types: integers as Int32.</summary>
        private static DataTable ReadTable(SqliteDataReader rd)
        {
            var table = new DataTable();
            int n = rd.FieldCount;
            var rows = new List<object[]>();
            while (rd.Read())
            {
                var row = new object[n];
                for (int i = 0; i < n; i++)
                {
                    object v = rd.IsDBNull(i) ? DBNull.Value : rd.GetValue(i);
                    // Any integer that fits in Int32 comes back as int, even from a bigint column.
                    // A column's type is taken from its values, so mixed values give object. SQL
                    // Server types each column by its declaration.
                    if (v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue) v = (int)(long)v;
                    row[i] = v;
                }
                rows.Add(row);
            }
            for (int i = 0; i < n; i++)
            {
                var types = rows.Select(row => row[i]).Where(v => v != DBNull.Value).Select(v => v.GetType()).Distinct().ToList();
                Type t = types.Count == 1 ? types[0] : typeof(object);
                if (types.Count == 0)
                {
                    try { t = rd.GetFieldType(i); } catch (Exception) { t = typeof(object); }
                    if (t == typeof(long)) t = typeof(int);
                }
                string name = rd.GetName(i);
                // A repeated column name gets a number appended, e.g. a second id becomes id1,
                // whereas SQL Server's readers keep duplicate names.
                for (int k = 1; table.Columns.Contains(name); k++) name = rd.GetName(i) + k;
                table.Columns.Add(name, t);
            }
            foreach (object[] row in rows) table.Rows.Add(row);
            return table;
        }

        // ---- T-SQL to SQLite -----------------------------------------------------------------

        internal static string Translate(SqlConnection con, string sql)
        {
            // Literal and code pieces alternate; only code is rewritten, and literals keep their text
            // but for 'MM/dd/yyyy' dates.
            List<string> parts = SplitLiterals(sql);
            var sb = new StringBuilder();
            for (int i = 0; i < parts.Count; i++)
            {
                string part = parts[i];
                if (i % 2 == 1)
                {
                    sb.Append("'" + UsDateToIso(part.Substring(1, part.Length - 2).Replace("''", "'")).Replace("'", "''") + "'");
                    continue;
                }
                if (i + 1 < parts.Count) part = Regex.Replace(part, @"(?<![\w])N$", "");
                part = Regex.Replace(part, @"(\[dbo\]|\bdbo)\.", "", RegexOptions.IgnoreCase);
                part = Regex.Replace(part, @"\bisnull\s*\(", "ifnull(", RegexOptions.IgnoreCase);
                part = Regex.Replace(part, @"\bCOLLATE\s+Latin1_General_BIN2\b", "COLLATE BINARY", RegexOptions.IgnoreCase);
                part = Regex.Replace(part, @"\bsys\.columns\b", "sys_columns", RegexOptions.IgnoreCase);
                part = Regex.Replace(part, @"\bINFORMATION_SCHEMA\.(TABLES|COLUMNS)\b", "INFORMATION_SCHEMA_$1", RegexOptions.IgnoreCase);
                part = Regex.Replace(part, @"varchar\s*\(\s*max\s*\)", "varchar", RegexOptions.IgnoreCase);
                part = Regex.Replace(part, @"\bDB_NAME\s*\(\s*\)", "'" + con.Database.Replace("'", "''") + "'", RegexOptions.IgnoreCase);
                // This gives machine\instance even for the default instance MSSQLSERVER, whereas
                // SQL Server's @@SERVERNAME is just the machine name there.
                part = Regex.Replace(part, @"@@SERVERNAME\b", "'" + Environment.MachineName + "\\" + InstanceName(con.DataSource) + "'", RegexOptions.IgnoreCase);
                // '+' next to a string literal joins strings.
                if (i > 0) part = Regex.Replace(part, @"^\s*\+", "||");
                if (i + 1 < parts.Count) part = Regex.Replace(part, @"\+\s*$", "||");
                sb.Append(part);
            }
            string s = sb.ToString();
            // A third style argument of CONVERT is dropped, so date formatting styles have no
            // effect, and any char type becomes TEXT.
            s = RewriteCalls(s, "CONVERT", a => "CAST(" + a[1] + " AS " + (Regex.IsMatch(a[0], "char", RegexOptions.IgnoreCase) ? "TEXT" : a[0]) + ")");
            // TRY_CONVERT always converts to an integer through try_int, whatever target type it
            // names.
            s = RewriteCalls(s, "TRY_CONVERT", a => "try_int(" + a[1] + ")");
            s = RewriteCalls(s, "OBJECT_ID", a => ObjectId(con, LiteralValue(a[0]), a.Count > 1 ? LiteralValue(a[1]) : ""));
            s = RewriteCalls(s, "COL_LENGTH", a => ColumnLength(con, StripDbo(LiteralValue(a[0])), LiteralValue(a[1])));
            Match top = Regex.Match(s, @"^\s*SELECT\s+TOP\s*\(?\s*(\d+)\s*\)?\s+", RegexOptions.IgnoreCase);
            // TOP becomes LIMIT only when the statement starts with SELECT TOP; elsewhere, such as
            // in a subquery, it is passed on unchanged.
            if (top.Success) s = "SELECT " + s.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            return s;
        }

        private static string ObjectId(SqlConnection con, string name, string type)
        {
            name = StripDbo(name);
            string sql = type.Equals("D", StringComparison.OrdinalIgnoreCase)
                ? "SELECT name FROM _standin_objects WHERE name=@n AND type='D'"
                : "SELECT name FROM sqlite_master WHERE type IN ('table','view') AND name=@n COLLATE NOCASE";
            if (type.Equals("D", StringComparison.OrdinalIgnoreCase) && ObjectId(con, "_standin_objects", "U") == "NULL") return "NULL";
            using (var cmd = new SqliteCommand(sql, con.Inner))
            {
                cmd.Parameters.Add(new SqliteParameter("@n", name));
                object v = cmd.ExecuteScalar();
                // OBJECT_ID yields the object's name as a quoted literal, not an integer id as in
                // SQL Server, so only a test for NULL gives the same outcome.
                return v == null || v == DBNull.Value ? "NULL" : "'" + v.ToString().Replace("'", "''") + "'";
            }
        }

        private static string ColumnLength(SqlConnection con, string table, string column)
        {
            using (var cmd = new SqliteCommand("SELECT type FROM pragma_table_info(@t) WHERE name=@c COLLATE NOCASE", con.Inner))
            {
                cmd.Parameters.Add(new SqliteParameter("@t", table));
                cmd.Parameters.Add(new SqliteParameter("@c", column));
                object v = cmd.ExecuteScalar();
                if (v == null || v == DBNull.Value) return "NULL";
                Match len = Regex.Match(v.ToString(), @"\((\d+)\)");
                // This gives the declared length in characters, and 4 when no length is declared,
                // e.g. varchar(50) gives 50. SQL Server gives bytes, so nvarchar(50) gives 100 and
                // a max type gives -1.
                return len.Success ? len.Groups[1].Value : "4";
            }
        }

        // ---- small parsing helpers ------------------------------------------------------------

        private static string StripDbo(string name) { return Regex.Replace(name.Trim(), @"^(\[dbo\]|dbo)\.", "", RegexOptions.IgnoreCase); }

        private static string Unbracket(string name)
        {
            name = name.Trim().TrimEnd(';');
            return name.StartsWith("[") && name.EndsWith("]") ? name.Substring(1, name.Length - 2) : name;
        }

        private static string LiteralValue(string arg)
        {
            arg = arg.Trim();
            if (arg.StartsWith("N'")) arg = arg.Substring(1);
            return arg.StartsWith("'") ? arg.Substring(1, arg.Length - 2).Replace("''", "'") : arg;
        }

        private static List<string> Literals(string args)
        {
            return SplitTopLevel(args, ',').Select(LiteralValue).ToList();
        }

        /// <summary>Cuts text into code and '...' literal pieces, in order.</summary>
        private static List<string> SplitLiterals(string s)
        {
            var parts = new List<string>();
            int start = 0, i = 0;
            while (i < s.Length)
            {
                if (s[i] != '\'') { i++; continue; }
                parts.Add(s.Substring(start, i - start));
                int j = LiteralEnd(s, i);
                parts.Add(s.Substring(i, Math.Min(s.Length, j + 1) - i));
                start = i = j + 1;
            }
            parts.Add(start < s.Length ? s.Substring(start) : "");
            return parts;
        }

        /// <summary>
        /// Walks from start past literals and [names]; with stopAtSemicolon, returns the index of the
        /// first ';' outside parentheses (or the end); otherwise the index of the ')' that closes the
        /// parenthesis open at start.
        /// </summary>
        private static int Scan(string s, int start, bool stopAtSemicolon)
        {
            int depth = 0;
            for (int i = start; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\'') i = LiteralEnd(s, i);
                else if (c == '[') { while (i < s.Length && s[i] != ']') i++; }
                else if (c == '(') depth++;
                else if (c == ')') { depth--; if (!stopAtSemicolon && depth == 0) return i; }
                else if (c == ';' && depth == 0 && stopAtSemicolon) return i;
            }
            return s.Length;
        }

        private static List<string> SplitTopLevel(string s, char sep)
        {
            var list = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\'') i = LiteralEnd(s, i);
                else if (c == '(') depth++;
                else if (c == ')') depth--;
                else if (c == sep && depth == 0) { list.Add(s.Substring(start, i - start)); start = i + 1; }
            }
            list.Add(s.Substring(start));
            return list;
        }

        /// <summary>The index of the quote that closes the literal opening at start ('' is a quote inside it).</summary>
        private static int LiteralEnd(string s, int start)
        {
            int j = start + 1;
            while (j < s.Length && !(s[j] == '\'' && (j + 1 >= s.Length || s[j + 1] != '\''))) j += s[j] == '\'' ? 2 : 1;
            return j;
        }

        private static string StripComments(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\'')
                {
                    int j = LiteralEnd(s, i);
                    sb.Append(s, i, Math.Min(s.Length, j + 1) - i);
                    i = j;
                }
                else if (s[i] == '-' && i + 1 < s.Length && s[i + 1] == '-')
                    while (i + 1 < s.Length && s[i + 1] != '\n') i++;
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        private static string WordAt(string s, int p)
        {
            int e = p;
            while (e < s.Length && (char.IsLetterOrDigit(s[e]) || s[e] == '_')) e++;
            return s.Substring(p, e - p);
        }

        /// <summary>Index of the first whole word from start, outside literals and parentheses, that fits.</summary>
        private static int FindWord(string s, int start, Func<string, bool> fits)
        {
            int depth = 0;
            for (int i = start; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\'') i = LiteralEnd(s, i);
                else if (c == '[') { while (i < s.Length && s[i] != ']') i++; }
                else if (c == '(') depth++;
                else if (c == ')') depth--;
                else if (depth == 0 && char.IsLetter(c) && (i == 0 || !(char.IsLetterOrDigit(s[i - 1]) || s[i - 1] == '_' || s[i - 1] == '@' || s[i - 1] == '.')))
                {
                    string w = WordAt(s, i);
                    if (fits(w)) return i;
                    i += w.Length - 1;
                }
            }
            return s.Length;
        }

        /// <summary>Replaces each call name(args) outside literals with what rewrite makes of its arguments.</summary>
        private static string RewriteCalls(string s, string name, Func<List<string>, string> rewrite)
        {
            var re = new Regex(@"(?<![\w.])" + name + @"\s*\(", RegexOptions.IgnoreCase);
            int from = 0;
            while (true)
            {
                Match m = re.Match(s, from);
                if (!m.Success) return s;
                if (s.Substring(0, m.Index).Count(c => c == '\'') % 2 == 1) { from = m.Index + m.Length; continue; }
                int open = m.Index + m.Length - 1;
                int close = Scan(s, open, false);
                List<string> args = SplitTopLevel(s.Substring(open + 1, close - open - 1), ',').Select(a => a.Trim()).ToList();
                string replacement = rewrite(args);
                s = s.Substring(0, m.Index) + replacement + s.Substring(Math.Min(s.Length, close + 1));
                from = m.Index + replacement.Length;
            }
        }

        [SqliteFunction(Name = "try_int", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class TryIntFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                int v;
                return args[0] != null && args[0] != DBNull.Value
                    && int.TryParse(Convert.ToString(args[0], CultureInfo.InvariantCulture).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v)
                    ? (object)v : DBNull.Value;
            }
        }
    }
}
