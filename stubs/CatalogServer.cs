// Stand-in for the two database servers the program talks to, SQL Server through OLE DB and
// Oracle through System.Data.OracleClient; neither server nor a working provider can be had here.
// The database is a catalog file: Data Source names a folder and <catalog>.xml in it is a DataSet
// holding the rows that SchemaManager's loaders read. Fill answers from that file, ExecuteScalar
// answers no row, and ExecuteNonQuery only appends the statement to <catalog>.sql once committed.
// No SQL is parsed or applied. OleDb.cs and OracleClient.cs name the provider classes on top of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;

namespace CatalogServer
{
    public abstract class CatalogConnection : DbConnection
    {
        private string _connectionString;
        private string _catalogKey;
        private ConnectionState _state = ConnectionState.Closed;

        protected CatalogConnection(string connectionString, string catalogKey)
        {
            _catalogKey = catalogKey;
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        private string Key(string key)
        {
            DbConnectionStringBuilder csb = new DbConnectionStringBuilder();
            csb.ConnectionString = _connectionString;
            return csb.ContainsKey(key) ? csb[key].ToString() : "";
        }

        public override string DataSource { get { return Key("Data Source"); } }
        public override string Database { get { return Key(_catalogKey); } }
        /// <summary>
        /// A fixed value in this stub; a real connection reports the server's version string.
        /// </summary>
        public override string ServerVersion { get { return "catalog"; } }
        public override ConnectionState State { get { return _state; } }

        internal string CatalogPath { get { return Path.Combine(Path.GetFullPath(DataSource), Database + ".xml"); } }

        /// <summary>
        /// Opening an already open connection just leaves it open here, whereas the provider
        /// connections throw InvalidOperationException.
        /// </summary>
        public override void Open()
        {
            if (!File.Exists(CatalogPath))
                throw new InvalidOperationException(string.Format("Cannot open database \"{0}\" on \"{1}\".", Database, DataSource));
            _state = ConnectionState.Open;
        }

        public override void Close() { _state = ConnectionState.Closed; }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        /// <summary>
        /// The requested isolation level is ignored here, and the transaction always reports
        /// ReadCommitted; provider transactions use the level asked for.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return BeginCatalogTransaction(); }

        protected abstract CatalogTransaction BeginCatalogTransaction();

        /// <summary>
        /// Throws here, so CreateCommand cannot be used; the provider connections return a new
        /// command bound to themselves.
        /// </summary>
        protected override DbCommand CreateDbCommand() { throw new NotSupportedException(); }

        internal DataSet ReadCatalog()
        {
            DataSet catalog = new DataSet();
            catalog.ReadXml(CatalogPath);
            return catalog;
        }

        /// <summary>Appends committed statements to the journal beside the catalog.</summary>
        internal void Journal(IEnumerable<string> statements)
        {
            File.AppendAllText(Path.ChangeExtension(CatalogPath, ".sql"), string.Join(Environment.NewLine, statements) + Environment.NewLine);
        }
    }

    public abstract class CatalogTransaction : DbTransaction
    {
        private CatalogConnection _connection;
        internal List<string> Pending = new List<string>();

        protected CatalogTransaction(CatalogConnection connection) { _connection = connection; }

        public override IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }
        protected override DbConnection DbConnection { get { return _connection; } }

        public override void Commit()
        {
            // The same transaction can be committed again and reused here; a provider transaction
            // throws once it has been committed or rolled back.
            if (Pending.Count > 0) _connection.Journal(Pending);
            Pending.Clear();
        }

        public override void Rollback() { Pending.Clear(); }
    }

    public abstract class CatalogCommand : DbCommand
    {
        private CatalogParameterCollection _parameters = new CatalogParameterCollection();

        protected CatalogCommand(string commandText, CatalogConnection connection, CatalogTransaction transaction)
        {
            CommandText = commandText;
            DbConnection = connection;
            DbTransaction = transaction;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }

        public new CatalogParameterCollection Parameters { get { return _parameters; } }

        internal CatalogConnection CatalogConnection { get { return (CatalogConnection)DbConnection; } }

        private void CheckOpen()
        {
            if (DbConnection == null || DbConnection.State != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");
        }

        /// <summary>Accepts the statement: journaled at once, or on Commit inside a transaction.</summary>
        public override int ExecuteNonQuery()
        {
            // Parameters are neither sent nor substituted, since only CommandText is kept, and the
            // result is always 0 instead of the number of rows affected.
            CheckOpen();
            if (DbTransaction != null)
                ((CatalogTransaction)DbTransaction).Pending.Add(CommandText);
            else
                CatalogConnection.Journal(new[] { CommandText });
            return 0;
        }

        /// <summary>The stand-in evaluates no query, so there is never a row.</summary>
        public override object ExecuteScalar()
        {
            CheckOpen();
            return null;
        }

        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new CatalogParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { throw new NotSupportedException(); }
    }

    public abstract class CatalogDataAdapter
    {
        private CatalogCommand _command;

        protected CatalogDataAdapter(CatalogCommand command) { _command = command; }

        /// <summary>Every table of the catalog, in its order.</summary>
        public int Fill(DataSet dataSet)
        {
            // The command text is never run and the connection's state is not checked. A
            // DbDataAdapter opens a closed connection itself and names the filled tables Table,
            // Table1 and so on, not after the catalog's tables.
            int rows = 0;
            foreach (DataTable source in _command.CatalogConnection.ReadCatalog().Tables)
            {
                DataTable table = new DataTable(source.TableName);
                table.Load(source.CreateDataReader());
                dataSet.Tables.Add(table);
                rows += table.Rows.Count;
            }
            return rows;
        }

        /// <summary>The catalog's table of the same name; none gives no rows.</summary>
        public int Fill(DataTable dataTable)
        {
            DataSet catalog = _command.CatalogConnection.ReadCatalog();
            if (catalog.Tables.IndexOf(dataTable.TableName) < 0) return 0;
            dataTable.Load(catalog.Tables[dataTable.TableName].CreateDataReader());
            return dataTable.Rows.Count;
        }
    }

    public class CatalogParameter : DbParameter
    {
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override int Size { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { }
    }

    public class CatalogParameterCollection : DbParameterCollection
    {
        private List<DbParameter> _items = new List<DbParameter>();

        public DbParameter AddWithValue(string parameterName, object value)
        {
            DbParameter parameter = new CatalogParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value;
            _items.Add(parameter);
            return parameter;
        }

        public override int Add(object value) { _items.Add((DbParameter)value); return _items.Count - 1; }
        public override void AddRange(Array values) { foreach (object value in values) Add(value); }
        public override void Clear() { _items.Clear(); }
        public override bool Contains(object value) { return _items.Contains((DbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }
        public override int Count { get { return _items.Count; } }
        public override IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        protected override DbParameter GetParameter(int index) { return _items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return _items[IndexOf(parameterName)]; }
        public override int IndexOf(object value) { return _items.IndexOf((DbParameter)value); }
        public override int IndexOf(string parameterName) { return _items.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { _items.Insert(index, (DbParameter)value); }
        public override void Remove(object value) { _items.Remove((DbParameter)value); }
        public override void RemoveAt(int index) { _items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { _items.RemoveAt(IndexOf(parameterName)); }
        protected override void SetParameter(int index, DbParameter value) { _items[index] = value; }
        protected override void SetParameter(string parameterName, DbParameter value) { _items[IndexOf(parameterName)] = value; }
        public override object SyncRoot { get { return _items; } }
    }
}
