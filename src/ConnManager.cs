using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.OracleClient;

namespace DBUpdater
{
    /// <summary>
    /// Owns the one connection of the current database, SQL Server through OLE DB or Oracle, and
    /// its transaction. Oracle commits each DDL statement by itself, so the statements that undo a
    /// patch are queued here and run by a rollback.
    /// </summary>
    public class ConnManager
    {
        private List<string> _oraRollbackScript = new List<string>();

        public SupportedDbTypes  ConnType      { get; private set; }
        public OleDbConnection   SqlConnection { get; private set; }
        public OracleConnection  OraConnection { get; private set; }
        public OleDbTransaction  SqlTrans      { get; private set; }
        public OracleTransaction OraTrans      { get; private set; }

        private DbConnection Connection
        {
            get { return ConnType == SupportedDbTypes.oracle ? (DbConnection)OraConnection : SqlConnection; }
        }

        /// <summary>
        /// Takes a string as frm_open_db_dialog builds it: the Type key (sqlserver or oracle),
        /// then the provider's own keys, which make the new connection.
        /// </summary>
        public void Reconnect(string connectionString)
        {
            DbConnectionStringBuilder csb = new DbConnectionStringBuilder();
            csb.ConnectionString = connectionString;
            ConnType = csb.ContainsKey("Type") && csb["Type"].ToString() == "oracle" ? SupportedDbTypes.oracle : SupportedDbTypes.sqlserver;
            csb.Remove("Type");
            SqlTrans = null;
            OraTrans = null;
            SqlConnection = ConnType == SupportedDbTypes.sqlserver ? new OleDbConnection(csb.ConnectionString) : null;
            OraConnection = ConnType == SupportedDbTypes.oracle ? new OracleConnection(csb.ConnectionString) : null;
        }

        /// <summary>
        /// Opens or closes the current connection so that it is in the given state.
        /// </summary>
        public void CheckConnection(ConnectionState state)
        {
            if (Connection == null || Connection.State == state) return;
            if (state == ConnectionState.Open)
            {
                Connection.Open();
            }
            else
            {
                Connection.Close();
            }
        }

        public void BeginTransaction()
        {
            if (ConnType == SupportedDbTypes.oracle)
            {
                OraTrans = OraConnection.BeginTransaction();
            }
            else
            {
                SqlTrans = SqlConnection.BeginTransaction();
            }
        }

        /// <summary>
        /// Once committed, nothing is left for a rollback to undo, so the Oracle script is cleared.
        /// </summary>
        public void CommitTransaction()
        {
            if (SqlTrans != null) { SqlTrans.Commit(); }
            if (OraTrans != null) { OraTrans.Commit(); }
            SqlTrans = null;
            OraTrans = null;
            ClearOraRollbackScript();
        }

        /// <summary>
        /// Rolls back the open transaction, if any. On Oracle the queued statements then run, last
        /// first, to undo the DDL that committed itself.
        /// </summary>
        public void RollbackTransaction()
        {
            if (SqlTrans != null) { SqlTrans.Rollback(); }
            if (OraTrans != null) { OraTrans.Rollback(); }
            SqlTrans = null;
            OraTrans = null;
            for (int i = _oraRollbackScript.Count - 1; i >= 0; i--)
            {
                Helpers.ExecuteNonQuery(_oraRollbackScript[i], OraConnection, false);
            }
            ClearOraRollbackScript();
        }

        public void AddOraRollbackScript(string sql)
        {
            _oraRollbackScript.Add(sql);
        }

        public void ClearOraRollbackScript()
        {
            _oraRollbackScript.Clear();
        }
    }
}
