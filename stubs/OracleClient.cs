// Stand-in for System.Data.OracleClient (Oracle), which needs Oracle's own client library: the provider
// classes the program calls, on top of the catalog-file server in CatalogServer.cs. The catalog
// is the connection's User id. Compiled into the program in place of the framework's.
using CatalogServer;

namespace System.Data.OracleClient
{
    public class OracleConnection : CatalogConnection
    {
        public OracleConnection(string connectionString) : base(connectionString, "User id") { }

        public new OracleTransaction BeginTransaction() { return new OracleTransaction(this); }

        protected override CatalogTransaction BeginCatalogTransaction() { return BeginTransaction(); }
    }

    public class OracleTransaction : CatalogTransaction
    {
        internal OracleTransaction(OracleConnection connection) : base(connection) { }
    }

    public class OracleCommand : CatalogCommand
    {
        public OracleCommand(string commandText, OracleConnection connection) : base(commandText, connection, null) { }

        public OracleCommand(string commandText, OracleConnection connection, OracleTransaction transaction) : base(commandText, connection, transaction) { }
    }

    public class OracleDataAdapter : CatalogDataAdapter
    {
        public OracleDataAdapter(OracleCommand command) : base(command) { }
    }

    public class OracleParameter : CatalogParameter
    {
        public OracleParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }
    }
}
