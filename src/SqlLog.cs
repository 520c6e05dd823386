/*
 * Keeps log records in one static StringBuilder shared by all callers: AppendLine adds at the end,
 * and Insert puts a whole block at the front.
 */
using System.Text;

namespace DBUpdater
{
    static public class SqlLog
    {
        static private StringBuilder _sqlLog = new StringBuilder();

        static public StringBuilder ClearLog()
        {
            // Replaces the builder rather than emptying it, so builders returned earlier by
            // GetBuilder keep their old text.
            return _sqlLog = new StringBuilder();
        }

        static public void AppendLine(string record)
        {
            _sqlLog.AppendLine(record);
        }

        static public StringBuilder Insert(StringBuilder records)
        {
            return _sqlLog.Insert(0, records);
        }

        static public StringBuilder GetBuilder()
        {
            return _sqlLog;
        }

        static public string GetLog()
        {
            return _sqlLog.ToString();
        }
    }
}
