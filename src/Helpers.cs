using System.Data.Common;
using System.Data.OleDb;
using System.Data.OracleClient;

namespace DBUpdater
{
    /// <summary>
    /// Runs the statements of a patch. Every statement goes to the SQL log; with scriptOnly it is
    /// only logged, so the log becomes the patch script.
    /// </summary>
    public static class Helpers
    {
        public static void ExecuteAndLogSql(string sql, DbCommand command, bool scriptOnly)
        {
            SqlLog.AppendLine(sql);
            if (scriptOnly) return;
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }

        public static void ExecuteNonQuery(string sql, OleDbConnection connection, bool scriptOnly)
        {
            ExecuteAndLogSql(sql, new OleDbCommand("", connection), scriptOnly);
        }

        public static void ExecuteNonQuery(string sql, OleDbConnection connection, OleDbTransaction transaction, bool scriptOnly)
        {
            ExecuteAndLogSql(sql, new OleDbCommand("", connection, transaction), scriptOnly);
        }

        public static void ExecuteNonQuery(string sql, OracleConnection connection, bool scriptOnly)
        {
            ExecuteAndLogSql(sql, new OracleCommand("", connection), scriptOnly);
        }

        public static void ExecuteNonQuery(string sql, OracleConnection connection, OracleTransaction transaction, bool scriptOnly)
        {
            ExecuteAndLogSql(sql, new OracleCommand("", connection, transaction), scriptOnly);
        }

        /// <summary>
        /// The first column of the first row, or null when the statement returns no row.
        /// </summary>
        public static object ExecuteScalar(string sql, DbCommand command)
        {
            command.CommandText = sql;
            return command.ExecuteScalar();
        }

        /// <summary>
        /// The N of the Oracle identity names seq_N and trig_N: the hash of "TABLE|COLUMN" in upper
        /// case, made non-negative, as AddOraIdentity computes it.
        /// </summary>
        public static int GetHash(string tableName, string columnName)
        {
            int hashCode = string.Format("{0}|{1}", tableName, columnName).ToUpper().GetHashCode();
            return hashCode < 0 ? -hashCode : hashCode;
        }

        /// <summary>
        /// A length or precision cell as an int; 0 when it is empty or not a number.
        /// </summary>
        public static int ParseLen(object value)
        {
            int len;
            return int.TryParse(value.ToString(), out len) ? len : 0;
        }
    }
}
