// Stand-in for System.Data.SqlServerCe (Microsoft SQL Server Compact), which does not run here.
// It hands every call on to SQLite through Mono.Data.Sqlite, after TSql.Rewrite has turned the
// T-SQL the program's queries use into SQLite's dialect. Only the members the program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe {

    public class SqlCeConnection : DbConnection {
        internal readonly SqliteConnection Inner = new SqliteConnection();
        string connectionString = "";

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString {
            get { return connectionString; }
            set { connectionString = value ?? ""; Inner.ConnectionString = ToSqlite(connectionString); }
        }

        // "Data Source=|DataDirectory|\x.sdf" becomes an SQLite file path; other SQL CE keys are dropped.
        static string ToSqlite(string ce) {
            var b = new DbConnectionStringBuilder { ConnectionString = ce };
            object source;
            if (!b.TryGetValue("Data Source", out source)) return "";
            string path = source.ToString();
            string dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? "";
            path = path.Replace("|DataDirectory|", dir).Replace('\\', '/');
            return "Data Source=" + path + ";Version=3;Default Timeout=30;FailIfMissing=True;Journal Mode=WAL";
        }

        public override void Open() {
            try {
                Inner.Open();
                using (var c = Inner.CreateCommand()) { c.CommandText = "PRAGMA busy_timeout=30000;"; c.ExecuteNonQuery(); }
            }
            catch (SqliteException ex) { throw SqlCeException.From(ex); }
        }
        public override void Close() { Inner.Close(); }
        public override ConnectionState State { get { return Inner.State; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        /// <summary>
        /// A fixed string, where SQL CE reports the version of the engine it runs, build number
        /// included.
        /// </summary>
        public override string ServerVersion { get { return "4.0"; } }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        /// <summary>
        /// The isolation level is dropped and SQLite's own transaction is begun, where SQL CE sets
        /// the level it is asked for.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(); }
        protected override DbCommand CreateDbCommand() { return new SqlCeCommand { Connection = this }; }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }

    public class SqlCeCommand : DbCommand {
        readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();
        SqlCeConnection connection;

        public SqlCeCommand() { }
        public SqlCeCommand(string commandText) { CommandText = commandText; }
        public SqlCeCommand(string commandText, SqlCeConnection connection) { CommandText = commandText; this.connection = connection; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        /// <summary>
        /// Build never reads CommandType, so CommandText is always run as SQL; SQL CE also accepts
        /// TableDirect, where the text names a table to open.
        /// </summary>
        public override CommandType CommandType { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public override bool DesignTimeVisible { get; set; }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (SqlCeConnection)value; } }
        public new SqlCeParameterCollection Parameters { get { return parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbTransaction DbTransaction { get; set; }
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new SqlCeParameter(); }

        SqliteCommand Build() {
            var c = connection.Inner.CreateCommand();
            c.CommandText = TSql.Rewrite(CommandText);
            foreach (SqlCeParameter p in parameters) {
                string name = p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName;
                c.Parameters.Add(new SqliteParameter(name, p.Value ?? DBNull.Value));
            }
            return c;
        }

        public override int ExecuteNonQuery() {
            try { using (var c = Build()) return c.ExecuteNonQuery(); }
            catch (SqliteException ex) { throw SqlCeException.From(ex); }
        }
        public override object ExecuteScalar() {
            try { using (var c = Build()) using (var r = new SqlCeDataReader(c.ExecuteReader())) return r.Read() ? r.GetValue(0) : null; }
            catch (SqliteException ex) { throw SqlCeException.From(ex); }
        }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) {
            // Clearing SchemaOnly makes such a request run the query and give its rows, where SQL
            // CE returns column information only.
            try { using (var c = Build()) return new SqlCeDataReader(c.ExecuteReader(behavior & ~CommandBehavior.SchemaOnly)); }
            catch (SqliteException ex) { throw SqlCeException.From(ex); }
        }
    }

    public class SqlCeParameter : DbParameter {
        public SqlCeParameter() { }
        /// <summary>
        /// The SqlDbType is dropped and DbType stays at its default, while SQL CE keeps the given
        /// type as the parameter's type.
        /// </summary>
        public SqlCeParameter(string name, SqlDbType type) { ParameterName = name; }
        public SqlCeParameter(string name, object value) { ParameterName = name; Value = value; }

        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override int Size { get; set; }
        public override void ResetDbType() { }
    }

    public class SqlCeParameterCollection : DbParameterCollection {
        readonly List<SqlCeParameter> items = new List<SqlCeParameter>();

        public SqlCeParameter Add(SqlCeParameter value) { items.Add(value); return value; }
        public SqlCeParameter AddWithValue(string name, object value) { return Add(new SqlCeParameter(name, value)); }
        public override int Add(object value) { items.Add((SqlCeParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (var v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value as SqlCeParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override int Count { get { return items.Count; } }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf(value as SqlCeParameter); }
        public override int IndexOf(string name) { return items.FindIndex(p => string.Equals(p.ParameterName, name, StringComparison.OrdinalIgnoreCase)); }
        public override void Insert(int index, object value) { items.Insert(index, (SqlCeParameter)value); }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        // SqlParameterCollection.Remove takes the very object; the program passes a new one of the same name.
        public override void Remove(object value) { int i = IndexOf(value) >= 0 ? IndexOf(value) : IndexOf(((SqlCeParameter)value).ParameterName); if (i >= 0) items.RemoveAt(i); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string name) { RemoveAt(IndexOf(name)); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string name) { return items[IndexOf(name)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (SqlCeParameter)value; }
        protected override void SetParameter(string name, DbParameter value) { items[IndexOf(name)] = (SqlCeParameter)value; }
        public override object SyncRoot { get { return items; } }
    }

    public class SqlCeDataAdapter : DbDataAdapter {
        public SqlCeDataAdapter() { }
        public SqlCeDataAdapter(SqlCeCommand selectCommand) { SelectCommand = selectCommand; }
    }

    // SQL Server's int is 32 bits, SQLite's integers are 64: a value is read back as Int32 unless its
    // column is declared BIGINT, so the program's (int) casts hold. SQLite keeps dates as text: a
    // computed column (no declared type, e.g. GETDATE() AS datenow) whose value is a date is read
    // back as a DateTime, as SQL Server types it.
    class SqlCeDataReader : DbDataReader {
        static readonly System.Text.RegularExpressions.Regex DateText = new System.Text.RegularExpressions.Regex(@"^\d{4}-\d{2}-\d{2}( \d{2}:\d{2}(:\d{2}(\.\d+)?)?)?$");
        readonly DbDataReader inner;
        public SqlCeDataReader(DbDataReader inner) { this.inner = inner; }

        bool IsDate(int i, object v) {
            return v is string && inner.GetDataTypeName(i) == "" && DateText.IsMatch((string)v);
        }

        bool Narrow(int i) {
            return inner.GetFieldType(i) == typeof(long) && !inner.GetDataTypeName(i).Equals("bigint", StringComparison.OrdinalIgnoreCase);
        }
        public override object GetValue(int i) {
            object v = inner.GetValue(i);
            if (v is long && Narrow(i) && (long)v >= int.MinValue && (long)v <= int.MaxValue) return (int)(long)v;
            if (IsDate(i, v)) return DateTime.Parse((string)v, System.Globalization.CultureInfo.InvariantCulture);
            // A UNION member's '' in a column typed by its number rows: T-SQL reads it as 0.
            if (v is string && (string)v == "" && typed != null && typed[i] == typeof(int)) return 0;
            if (v is string && (string)v == "" && typed != null && typed[i] == typeof(long)) return 0L;
            return v;
        }
        Type[] typed;
        public override Type GetFieldType(int i) {
            if (typed == null) typed = new Type[FieldCount];
            return typed[i] = FieldType(i);
        }
        Type FieldType(int i) {
            if (Narrow(i)) return typeof(int);
            try { if (IsDate(i, inner.GetValue(i))) return typeof(DateTime); } catch (InvalidOperationException) { }
            return inner.GetFieldType(i);
        }
        public override int GetValues(object[] values) { int n = Math.Min(values.Length, FieldCount); for (int i = 0; i < n; i++) values[i] = GetValue(i); return n; }
        /// <summary>
        /// This and the other getters below that go through Convert turn whatever SQLite holds (a
        /// long, a double, a numeric string) into the type asked for, where SQL CE throws
        /// InvalidCastException for a column of another type.
        /// </summary>
        public override int GetInt32(int i) { return Convert.ToInt32(inner.GetValue(i)); }
        public override object this[int i] { get { return GetValue(i); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override bool GetBoolean(int i) { return Convert.ToBoolean(inner.GetValue(i)); }
        public override byte GetByte(int i) { return inner.GetByte(i); }
        public override long GetBytes(int i, long o, byte[] b, int bo, int l) { return inner.GetBytes(i, o, b, bo, l); }
        public override char GetChar(int i) { return inner.GetChar(i); }
        public override long GetChars(int i, long o, char[] b, int bo, int l) { return inner.GetChars(i, o, b, bo, l); }
        public override string GetDataTypeName(int i) { return inner.GetDataTypeName(i); }
        public override DateTime GetDateTime(int i) { return inner.GetDateTime(i); }
        public override decimal GetDecimal(int i) { return Convert.ToDecimal(inner.GetValue(i)); }
        public override double GetDouble(int i) { return Convert.ToDouble(inner.GetValue(i)); }
        public override float GetFloat(int i) { return Convert.ToSingle(inner.GetValue(i)); }
        public override Guid GetGuid(int i) { return inner.GetGuid(i); }
        public override short GetInt16(int i) { return Convert.ToInt16(inner.GetValue(i)); }
        public override long GetInt64(int i) { return Convert.ToInt64(inner.GetValue(i)); }
        // SQLite names a column of a parenthesized join "teamid:2" where the join holds two teamids.
        public override string GetName(int i) { return System.Text.RegularExpressions.Regex.Replace(inner.GetName(i), @":\d+$", ""); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
        public override string GetString(int i) { return Convert.ToString(inner.GetValue(i)); }
        public override bool IsDBNull(int i) { return inner.IsDBNull(i); }
        public override bool NextResult() { return inner.NextResult(); }
        public override bool Read() { return inner.Read(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override void Close() { inner.Close(); }
    }

    [Serializable]
    public class SqlCeException : DbException {
        public SqlCeException(string message, int nativeError, Exception inner) : base(message, inner) { NativeError = nativeError; }
        public int NativeError { get; private set; }
        /// <summary>
        /// Always one error, built anew on each read from this exception's code and message and
        /// given as an array, where SQL CE gives a SqlCeErrorCollection that can hold several.
        /// </summary>
        public SqlCeError[] Errors { get { return new[] { new SqlCeError { NativeError = NativeError, Message = Message } }; } }

        // SQLite's result codes told as SQL CE's native errors: 25016 a duplicate key, 25090 a lock timeout.
        internal static SqlCeException From(SqliteException ex) {
            switch (ex.ErrorCode) {
                case SQLiteErrorCode.Constraint: return new SqlCeException(ex.Message, 25016, ex);
                case SQLiteErrorCode.Busy:
                case SQLiteErrorCode.Locked: return new SqlCeLockTimeoutException(ex.Message, ex);
                // Any other SQLite result code becomes the native error number as it is, so it
                // does not follow SQL CE's own numbering.
                default: return new SqlCeException(ex.Message, (int)ex.ErrorCode, ex);
            }
        }
    }

    public class SqlCeError {
        public int NativeError { get; internal set; }
        public string Message { get; internal set; }
    }

    [Serializable]
    public class SqlCeLockTimeoutException : SqlCeException {
        public SqlCeLockTimeoutException(string message, Exception inner) : base(message, 25090, inner) { }
    }
}
