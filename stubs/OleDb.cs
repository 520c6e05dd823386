// Stand-in for System.Data.OleDb (SQL Server), which Mono does not implement: the provider
// classes the program calls, on top of the catalog-file server in CatalogServer.cs. The catalog
// is the connection's Initial Catalog. Compiled into the program in place of the framework's.
using CatalogServer;

namespace System.Data.OleDb
{
    public class OleDbConnection : CatalogConnection
    {
        public OleDbConnection(string connectionString) : base(connectionString, "Initial Catalog") { }

        public new OleDbTransaction BeginTransaction() { return new OleDbTransaction(this); }

        protected override CatalogTransaction BeginCatalogTransaction() { return BeginTransaction(); }
    }

    public class OleDbTransaction : CatalogTransaction
    {
        internal OleDbTransaction(OleDbConnection connection) : base(connection) { }
    }

    public class OleDbCommand : CatalogCommand
    {
        public OleDbCommand(string commandText, OleDbConnection connection) : base(commandText, connection, null) { }

        public OleDbCommand(string commandText, OleDbConnection connection, OleDbTransaction transaction) : base(commandText, connection, transaction) { }
    }

    public class OleDbDataAdapter : CatalogDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand command) : base(command) { }
    }

    public class OleDbParameter : CatalogParameter
    {
        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }
    }
}
