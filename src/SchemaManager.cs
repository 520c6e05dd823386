/*
 * Compares a live SQL Server or Oracle schema with a target schema read from an XML patch file,
 * and issues DDL to bring the database in line with it. Both sides load into DataSets of tables
 * named column, primary_key, index, procedure and so on. ReorderDsTables and TransformSchema then
 * reshape them so each key or index is one row with a joined column list and each type carries its
 * size, which lets the patch steps compare rows as strings. PatchSchema runs the steps in a fixed
 * order, and the steps edit DBSchema as they go so later steps see the new state.
 */
using System;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Diagnostics;
using System.Data.OracleClient;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DBUpdater
{
    /// <summary>
    /// One instance owns both schemas, the connection manager and the patch options. It reports
    /// problems through MessageBox and modal dialogs as well as ErrorList, so its methods need a
    /// thread that can show windows. Most methods that touch the database bracket their work with
    /// CheckConnection(Open) and CheckConnection(Closed) rather than keep the connection open.
    /// </summary>
    public class SchemaManager
    { 
        /// <summary>
        /// Oracle-only map from a source type name to the name TransformSchema writes instead,
        /// filled from types.xml by LoadDictionary. It stays null on SQL Server, where
        /// TransformSchema never reads it. NameValueCollection keys compare without regard to case,
        /// so the lower-cased lookup in TransformSchema finds entries written in any case.
        /// </summary>
        private NameValueCollection _dictionary;
        /// <summary>
        /// The single connection manager behind every database call in this class. Its ConnType
        /// decides which SQL dialect and which loader each method uses, and Reconnect replaces its
        /// connection when LoadDbSchema switches databases.
        /// </summary>
        private ConnManager         _cm = new ConnManager();
        /// <summary>
        /// Copy of the SQL Server schema taken before ReorderDsTables and TransformSchema run, so
        /// it still has one row per key column and types without sizes; SaveDbSchemaToXml exports
        /// this copy. Only LoadSqlServerSchema assigns it, so on an Oracle connection it keeps its
        /// earlier value, and the export methods return early while it is null.
        /// </summary>
        private DataSet             _initialSchema = null;
        private DataSet             _initialSchemaWithDescription = null;
        /// <summary>
        /// Maps each patch option's text to its checked state, as copied from the checked list box.
        /// PatchSchema treats a key that is not in the dictionary as enabled, so an empty
        /// dictionary patches everything. At the end of PatchSchema every value is reset to true,
        /// so an unchecked option lasts for one run only.
        /// </summary>
        private Dictionary<string, bool> _patchOptions = new Dictionary<string, bool>();

        public SupportedDbTypes ConnType        { get { return _cm.ConnType; } }
        /// <summary>
        /// Null after a failed load; PatchSchema and PatchTable return early while either schema is
        /// null.
        /// </summary>
        public DataSet          DBSchema        { get; private set; }
        /// <summary>
        /// Target schema read from the patch file. Its Namespace is set to "XML", which
        /// TransformSchema and ParseProcHeader test to tell it apart from a database schema.
        /// </summary>
        public DataSet          XMLSchema       { get; private set; }
        /// <summary>
        /// Holds three columns, error_num, error_description and object_name, filled by AddError.
        /// It is cleared at the start of LoadDbSchema, LoadXmlSchema and PatchSchema, so it lists
        /// the errors of the latest of those calls.
        /// </summary>
        public DataTable        ErrorList       { get; private set; }
        /// <summary>
        /// Passed as the last argument of the Helpers execute calls. PatchSchema sets it from its
        /// scriptOnly argument and the single-object Patch methods reset it to false; the Drop and
        /// Rename methods use whatever value the previous call left.
        /// </summary>
        private bool            _generateScriptOnly;
        /// <summary>
        /// Reads the text collected in the shared SqlLog; the entry points clear it before they
        /// start, so it holds the statements of the latest operation.
        /// </summary>
        public string           SQLLog          { get { return SqlLog.GetLog(); } }

        /// <summary>
        /// Order matters: ErrorList needs its columns before any loader can call AddError, and the
        /// connection must exist before anything is queried. On Oracle the type dictionary must be
        /// read before LoadDBSchema, because TransformSchema maps column types through it.
        /// LoadXmlSchema then clears ErrorList and the log again as its first step, before it
        /// checks whether the patch file exists.
        /// </summary>
        public SchemaManager(string patchPath, string connectionString)
        {
            ErrorList = new DataTable();
            // ClearLog clears the shared SQL log of earlier runs.
            SqlLog.ClearLog();
            // The columns are given no type, so DataColumn makes them strings and error_num is
            // stored as text.
            ErrorList.Columns.Add(new DataColumn("error_num"));
            ErrorList.Columns.Add(new DataColumn("error_description"));
            ErrorList.Columns.Add(new DataColumn("object_name"));            
            // ConnType is read only after Reconnect, and every branch below depends on it.
            _cm.Reconnect(connectionString);
            if (_cm.ConnType == SupportedDbTypes.oracle) { LoadDictionary(); }
            LoadDBSchema();
            LoadXmlSchema(patchPath);
        }

        /// <summary>
        /// Builds a display label for the current connection. On Oracle the connection string is
        /// parsed with DbConnectionStringBuilder, whose key lookups ignore case, so "Data
        /// Source=orcl;User Id=app" gives "orcl\app"; when either key is absent, the connection's
        /// DataSource is used alone. On SQL Server the server and the database are joined the same
        /// way, e.g. "srv01\Shop".
        /// </summary>
        public string GetConnectionName()
        {
            if (_cm.ConnType == SupportedDbTypes.oracle)
            {
                System.Data.Common.DbConnectionStringBuilder csb = new System.Data.Common.DbConnectionStringBuilder();
                csb.ConnectionString = _cm.OraConnection.ConnectionString;

                if (csb.ContainsKey("data source") && csb.ContainsKey("user id"))
                {
                    return csb["data source"] + "\\" + csb["user id"];
                }
                else
                {
                    return _cm.OraConnection.DataSource;
                }
            }
            return _cm.SqlConnection.DataSource + "\\" + _cm.SqlConnection.Database;
        }        

        /// <summary>
        /// Loads and normalises DBSchema for the current connection. The two loaders catch their
        /// own failures and leave DBSchema null, which the null check turns into a quiet return.
        /// ReorderDsTables must run before TransformSchema: the joining there keeps the first row
        /// found for each key, and Select returns rows in stored order, so sorting first makes that
        /// row the lowest position. FixedIndexColumnName comes last because it parses the joined
        /// index lists that TransformSchema builds.
        /// </summary>
        public void LoadDBSchema()
        {
            try
            {
                if (_cm.ConnType == SupportedDbTypes.sqlserver)
                {
                    LoadSqlServerSchema();
                }
                else
                {
                    LoadOracleSchema();
                }
                if (DBSchema == null) { return; }               

                ReorderDsTables(DBSchema);
                TransformSchema(DBSchema);
                // On non-SQL Server connections the index lists are checked for SYS_ names, which
                // FixedIndexColumnName replaces with the expressions stored for the index.
                if(ConnType != SupportedDbTypes.sqlserver){  FixedIndexColumnName();}
            }
            catch (Exception ex)
            {
                // A failure in ReorderDsTables or FixedIndexColumnName ends up here;
                // TransformSchema catches and reports its own errors and does not throw.
                DBSchema = null;
                AddError("Error at loading DB schema:" + "\n" + ex.Message, "xml: ");
                MessageBox.Show("Error at loading DB schema:" + "\n" + ex.Message, "Error load DB schema", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Switches to another connection string and reloads DBSchema from it, clearing ErrorList
        /// and the log first. On Oracle the type dictionary is read again before the load, because
        /// TransformSchema maps column types through it. XMLSchema is not reloaded, so it keeps the
        /// form TransformSchema gave it under the connection type in force when the file was read.
        /// </summary>
        public void LoadDbSchema(string connection_string)
        {
            try
            {
                ErrorList.Clear();
                SqlLog.ClearLog();
                _cm.Reconnect(connection_string);
                if (_cm.ConnType == SupportedDbTypes.oracle) { LoadDictionary(); }

                DBSchema = null;
                LoadDBSchema();
            }
            catch (Exception ex)
            {
                DBSchema = null;
                AddError("Error at loading DB schema:" + "\n" + ex.Message, "xml: ");
                MessageBox.Show("Error at loading DB schema:" + "\n" + ex.Message, "Error load DB schema", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rewrites index rows whose joined column list contains a system-generated SYS_ name,
        /// replacing each such name with an expression that dba_ind_expressions records for the
        /// index. It runs once per load, after TransformSchema has joined each index's columns into
        /// one "name direction, name direction" string. It calls GetIndexColumnName once per
        /// affected row, and each call opens and closes the connection.
        /// </summary>
        public void FixedIndexColumnName()
        {
            List<string> currentColumnStringsOfIndexes = new List<string>();
            List<string> realColumnNamesOfIndexes = new List<string>();
            List<string> sysNamesOfIndexes = new List<string>();
            string finalIndexColumnString = null;
            // This repeats the caller's test, so the method does nothing on SQL Server even when
            // called directly.
            if (ConnType != SupportedDbTypes.sqlserver)
            {
                foreach (DataRow dr in DBSchema.Tables["index"].Rows)
                {
                    if (dr["column_name"].ToString().IndexOf("SYS_") > -1)
                    {                    
                        finalIndexColumnString = null;
                        // Splitting on spaces keeps the commas attached: "A ASC, SYS_X DESC" gives
                        // A, "ASC,", SYS_X and DESC. The loop below rebuilds the same text plus
                        // one trailing space, which TrimEnd removes at the end.
                        currentColumnStringsOfIndexes = dr["column_name"].ToString().Split(' ').ToList();
                        foreach (string column in currentColumnStringsOfIndexes)
                        {
                            finalIndexColumnString = finalIndexColumnString + column + " ";
                        }
                        realColumnNamesOfIndexes = GetIndexColumnName(dr["index_name"].ToString());
                        // The expression list is reversed before pairing, so the i-th SYS_ name in
                        // the string takes the i-th expression counted from the last row returned.
                        // With SYS_X then SYS_Y and rows E1, E2, SYS_X becomes E2 and SYS_Y
                        // becomes E1.
                        realColumnNamesOfIndexes.Reverse();
                        sysNamesOfIndexes = currentColumnStringsOfIndexes.Where(x => x.Contains("SYS_")).ToList();
                        int i;
                        for(i = 0; i < sysNamesOfIndexes.Count; i++)
                        {
                            // Replace substitutes every occurrence of that SYS_ name in the
                            // rebuilt string.
                            finalIndexColumnString = finalIndexColumnString.Replace(sysNamesOfIndexes[i], realColumnNamesOfIndexes[i]);
                        }
                        // Double quotes in the expressions are removed, e.g. "B" becomes B, so the
                        // list has the unquoted form the other index rows use and
                        // SetQuotesForIndex can add its own quotes.
                        finalIndexColumnString = finalIndexColumnString.Replace("\"", "");
                        dr["column_name"] = finalIndexColumnString.TrimEnd();
                    }                 
                }               
            }
          
        }

        /// <summary>
        /// Reads the patch file into a new XMLSchema. A file written by SaveDbSchemaToXml carries
        /// its XSD inline, so ReadXml restores its table and column definitions rather than
        /// inferring them. If the path does not exist, the method returns after clearing ErrorList
        /// and the log, leaving any earlier XMLSchema in place. Reordering and transforming match
        /// what is done to the database side, so rows compare as strings; on any error XMLSchema
        /// becomes null.
        /// </summary>
        public void LoadXmlSchema(string path)
        {
            try
            {
                ErrorList.Clear();
                SqlLog.ClearLog();
                if (!File.Exists(path)) return;

                XMLSchema = new DataSet();
                XMLSchema.ReadXml(path);

                ReorderDsTables(XMLSchema);
                // The namespace must be set before TransformSchema runs. It makes TransformSchema
                // skip the Oracle-only joining of procedure lines and trigger descriptions for
                // this schema and remove its Description column on Oracle, and it routes
                // ParseProcHeader to its SQL Server parser.
                XMLSchema.Namespace = "XML";
                TransformSchema(XMLSchema);
            }
            catch (Exception ex)
            {
                AddError("Error at loading XML schema:" + "\n" + ex.Message, "xml: ");
                MessageBox.Show("Error at loading XML schema:" + "\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                XMLSchema = null;
            }
        }

        /// <summary>
        /// Exports the current SQL Server schema to a new file in the patches folder of the working
        /// directory, then loads that file back as XMLSchema, so the database becomes its own
        /// patch. Returns the file path, or an empty string when there is no initial schema to
        /// export or when a step in this method throws.
        /// </summary>
        public string UseDbSchemaAsPatch()
        {
            try
            {
                // Only the SQL Server loader sets _initialSchema, so on an Oracle connection this
                // returns an empty string at once.
                if (_initialSchema == null) return "";
                if (!Directory.Exists("patches"))
                {
                    Directory.CreateDirectory("patches");
                }
                // The file name is database name plus the local time to the minute in 12-hour
                // form, for example "patches\Shop_2024-03-05_02-30.xml"; two exports in the same
                // minute write the same file. Path.Combine gives the separator of the platform.
                string path = Path.Combine("patches", (_cm.ConnType == SupportedDbTypes.sqlserver ? _cm.SqlConnection.Database : _cm.OraConnection.Database) + DateTime.Now.ToString("_yyyy-MM-dd_hh-mm") + ".xml");
                SaveDbSchemaToXml(path);

                // Loading the file just written makes XMLSchema a transformed copy of the
                // database's own definitions.
                LoadXmlSchema(path);
                return path; 
            }
            catch (Exception ex)
            {
                AddError("Cannot apply DB schema to patch: \n" + ex.Message, "xml: ");
                MessageBox.Show("Cannot apply DB schema to patch: \n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                XMLSchema = null;
            }
            return "";
        }

        /// <summary>
        /// Writes _initialSchema, the untransformed SQL Server query results, with
        /// XmlWriteMode.WriteSchema so the XSD travels with the data and LoadXmlSchema can rebuild
        /// the same columns and types. ReplaceXmlVersion runs first, so the version embedded in the
        /// KK_version_value procedure body equals the database's KK_version value. It edits
        /// _initialSchema itself, so the change also stays in memory for later exports.
        /// </summary>
        public void SaveDbSchemaToXml(string path)
        {
            try
            {
                if (_initialSchema == null) return;

                ReplaceXmlVersion();
                _initialSchema.WriteXml(path, XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                AddError("Can't save DB schema:" + "\n" + ex.Message, "xml: ");
                MessageBox.Show("Can't save DB schema:" + "\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads KK_version.ix through a command of the active provider, opening the connection
        /// before the read and closing it after. The command carries the connection manager's
        /// current transaction handle. When Helpers.ExecuteScalar returns null the result is "0";
        /// any other value is returned as its string form.
        /// </summary>
        private string GetDbVersion()
        {
            _cm.CheckConnection(ConnectionState.Open);
            System.Data.Common.DbCommand cmd;
            if (_cm.ConnType == SupportedDbTypes.oracle)
            {
                cmd = new OracleCommand("", _cm.OraConnection, _cm.OraTrans);
            }
            else
            {
                cmd = new OleDbCommand("", _cm.SqlConnection, _cm.SqlTrans);
            }
            string commandText = string.Format("SELECT ix FROM KK_version");
            object ver = Helpers.ExecuteScalar(commandText, cmd);
            _cm.CheckConnection(ConnectionState.Closed);
            return (ver != null ? ver.ToString() : "0");
        }

        /// <summary>
        /// Sets ix on every row of KK_version to ver. The statement has no WHERE clause and inserts
        /// nothing, so an empty table stays empty. It uses the Helpers overload without a
        /// transaction handle, and PatchVersion calls it after PatchSchema has committed.
        /// </summary>
        private void SetDbVersion(int ver)
        {
            _cm.CheckConnection(ConnectionState.Open);
            string commandText = string.Format("UPDATE KK_version SET ix={0}", ver);
            if (_cm.ConnType == SupportedDbTypes.oracle)
            {
                Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _generateScriptOnly);
            }
            else
            {
                Helpers.ExecuteNonQuery(commandText, _cm.SqlConnection, _generateScriptOnly);
            }
            _cm.CheckConnection(ConnectionState.Closed);
        }

        private string GetXmlVersion(string str)
        {            
            if (str.Contains("set @__KK_version_ix__=") && str.Contains((System.Environment.NewLine +"END")))
            {
                str=str.Substring(str.LastIndexOf("set @__KK_version_ix__=") + "set @__KK_version_ix__=".Length);
                str = str.Substring(0, str.LastIndexOf(System.Environment.NewLine + "END"));
            }
            return str;
        }
        private void ReplaceXmlVersion()
        {
            foreach (DataRow dr in _initialSchema.Tables["procedure"].Rows)
            {
                if (dr["procedure_name"].ToString().Equals("KK_version_value"))
                {
                    string xmlVer = GetXmlVersion(dr["procedure_body"].ToString());
                    string dbVer = GetDbVersion();
                    string proc_body = dr["procedure_body"].ToString();
                    if (xmlVer != null && dbVer != null)
                        dr["procedure_body"] = proc_body.Replace(xmlVer, dbVer);                    
                }
            }
        }

        /// <summary>
        /// Runs the full patch from XMLSchema onto the database. In normal mode the steps in the
        /// region below share one outer transaction, and a failed object asks the user whether to
        /// continue or roll back. In unsafe mode each object opens and commits its own transaction
        /// and failures are only recorded. Columns come first because keys, indexes and uniques
        /// refer to them, and procedures, functions, triggers and views are patched only on SQL
        /// Server. SQL Server identities and the version number follow the commit, and DBSchema is
        /// reloaded after the steps.
        /// </summary>
        public void PatchSchema(bool scriptOnly, bool unsafe_mode)
        {
            _generateScriptOnly = scriptOnly;
            ErrorList.Clear();
            SqlLog.ClearLog();
            
            // Returns before touching the connection when either schema failed to load; ErrorList
            // and the log are already cleared by this point.
            if (XMLSchema == null || DBSchema == null) return;
            if (_cm.ConnType == SupportedDbTypes.oracle)
            {
                // Runs before any step calls AddOraRollbackScript, so the Oracle rollback script
                // is reset ahead of this run's statements.
                _cm.ClearOraRollbackScript();
            }
            _cm.CheckConnection(ConnectionState.Open);
            // Unsafe mode opens no outer transaction; each per-object loop below begins and
            // commits its own instead, so a later failure cannot undo objects already patched.
            if(!unsafe_mode) { _cm.BeginTransaction(); }
            
            try
            {
                #region IMPORTANT!!! EXECUTION ORDER
                // Columns have no option and run first, since tables and columns must exist before
                // indexes, keys and uniques can name them. Each option test below treats a key
                // that is not in _patchOptions as checked, which is how the option-less overload
                // patches everything.
                PatchColumns("", true, unsafe_mode);
                if (!_patchOptions.ContainsKey("Patch Indexes") || _patchOptions["Patch Indexes"])
                {   PatchIndexes("", true, unsafe_mode); }
                if (!_patchOptions.ContainsKey("Patch Primary Keys") || _patchOptions["Patch Primary Keys"])
                {   PatchPrimaryKeys("", true, unsafe_mode); }
                // Foreign keys come after primary keys because a foreign key needs the key it
                // references to exist when it is created.
                if (!_patchOptions.ContainsKey("Patch Foreign Keys") || _patchOptions["Patch Foreign Keys"])
                {   PatchForeignKeys("", true, unsafe_mode); }
                if (!_patchOptions.ContainsKey("Patch Uniques") || _patchOptions["Patch Uniques"])
                {   PatchUniques("", true, unsafe_mode); }
                // PatchOraIdentities does nothing on SQL Server; there, identities are handled by
                // PatchSqlIdentities after the commit.
                if (!_patchOptions.ContainsKey("Patch Identities") || _patchOptions["Patch Identities"])
                {   PatchOraIdentities(true, unsafe_mode); }
                // This group runs only on SQL Server connections, after every table-level step, so
                // view bodies that select new columns find them.
                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    if (!_patchOptions.ContainsKey("Patch Procedures") || _patchOptions["Patch Procedures"])
                    {   PatchProcedures(true, unsafe_mode); }
                    if (!_patchOptions.ContainsKey("Patch Functions") || _patchOptions["Patch Functions"])
                    {   PatchFunctions(true, unsafe_mode); }
                    if (!_patchOptions.ContainsKey("Patch Triggers") || _patchOptions["Patch Triggers"])
                    {   PatchTriggers("", true, unsafe_mode); }
                    if (!_patchOptions.ContainsKey("Patch Views") || _patchOptions["Patch Views"])
                    {   PatchViews(true, unsafe_mode); }
                }
                #endregion

                // The outer transaction is committed before PatchSqlIdentities because that method
                // begins and commits one transaction per identity column on the same connection
                // manager.
                if (!unsafe_mode) { _cm.CommitTransaction(); }
                _cm.CheckConnection(ConnectionState.Closed);
                // The schema is reloaded after the commit so PatchSqlIdentities compares against
                // the columns, keys and indexes that now exist; in script-only mode nothing was
                // run, so it compares against the copy the steps above kept up to date.
                if (!scriptOnly) { LoadDBSchema(); }
                // Asks once before its first change and uses one transaction per identity column,
                // so a failed table rebuild does not undo the others.
                PatchSqlIdentities();
               
                // The version is written last, by PatchVersion, which records a failure in
                // ErrorList rather than throwing.
                if (!_patchOptions.ContainsKey("Patch Version") || _patchOptions["Patch Version"])
                {
                    PatchVersion();
                }
            }
            catch (Exception ex)
            {
                // Reached when a step throws past PatchException, mainly the "Patch aborted"
                // exception raised after the user chooses Cancel; on that path the outer
                // transaction has already been rolled back.
                AddError(string.Format("Patch error: {0}", ex.Message), "xml: ");
                MessageBox.Show(string.Format("Patch error: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The schema is reloaded again so the in-memory DB copy matches the database even if
            // the patch threw part way, and after a script-only run, whose steps kept the copy
            // as if their statements had run.
            LoadDBSchema();
            // Built as a copy with every value set to true, so the next run patches everything
            // unless the options are copied in again.
            Dictionary<string, bool> options = new Dictionary<string, bool>();
            foreach (KeyValuePair<string, bool> pair in _patchOptions)
            {               
                options.Add(pair.Key, true);
            }
            _patchOptions = options;
        }

        /// <summary>
        /// Copies each checked-list item text and checked state into _patchOptions, so the item
        /// texts must match the keys tested in PatchSchema, such as "Patch Indexes".
        /// </summary>
        public void PatchSchema(bool script_only, CheckedListBox clb_patch_options)
        {
            // A new dictionary is filled on each call, in list order; two items with the same text
            // make Dictionary.Add throw before anything is patched.
            _patchOptions = new Dictionary<string, bool>();
            for (int i = 0; i < clb_patch_options.Items.Count; i++)
            {
                _patchOptions.Add(clb_patch_options.Items[i].ToString(),clb_patch_options.GetItemChecked(i));
            }
            // This overload always runs in normal mode: one outer transaction, and a
            // continue-or-roll-back prompt on failure.
            PatchSchema(script_only, false);            
        }

        #region Patch specific items
        /// <summary>
        /// Patches one table: its columns, and unless columnsOnly is set, also its indexes, keys,
        /// uniques and triggers, then its identity. No outer transaction is opened. Passing
        /// unsafe_mode true makes each step open and commit one transaction per object, and
        /// patch_exceptions false makes the first failure roll that object back and rethrow instead
        /// of prompting. On failure, PatchException() rolls back and closes before the exception
        /// goes back to the caller.
        /// </summary>
        internal void PatchTable(string tableName, bool columnsOnly)
        {
            _generateScriptOnly = false;
            SqlLog.ClearLog();
            if (XMLSchema == null || DBSchema == null) return;
            if (_cm.ConnType == SupportedDbTypes.oracle)
            {
                _cm.ClearOraRollbackScript();
            }
            _cm.CheckConnection(ConnectionState.Open);
            try
            {
                // Columns come first, so the later steps find the table and its columns both in
                // the database and in DBSchema.
                PatchColumns(tableName, false, true);
                if (!columnsOnly)
                {
                    PatchIndexes(tableName, false, true);
                    PatchPrimaryKeys(tableName, false, true);
                    PatchForeignKeys(tableName, false, true);
                    PatchUniques(tableName, false, true);
                    PatchTriggers(tableName, false, true);
                }
                // PatchIdentity begins by clearing the shared log, so the builder fetched here is
                // handed back to SqlLog.Insert afterwards to keep the earlier steps' statements in
                // SQLLog.
                System.Text.StringBuilder logBeforeIdentity = SqlLog.GetBuilder();
                // With forceNewConnect true the identity step opens, commits and closes its own
                // transaction, since no outer one exists here.
                PatchIdentity(tableName, true);
                SqlLog.Insert(logBeforeIdentity);
                _cm.CheckConnection(ConnectionState.Closed);

            }
            catch (Exception ex)
            {
                PatchException();
                throw ex;
            }
        }

        #endregion

        #region Loading schemas

        /// <summary>
        /// Load all DB schema.
        /// </summary>
        private void LoadSqlServerSchema()
        {
            try
            {
                _cm.CheckConnection(ConnectionState.Open);
                // One batch of ten SELECTs; Fill turns each result into a table named Table,
                // Table1 and so on, and the renames below depend on this exact order. The results
                // are: columns (with an extended property value joined as Description), primary
                // keys, foreign keys, indexes, unique constraints, identity columns, then
                // procedure, function, trigger and view definitions. Keyed results are ordered by
                // name and position. Several queries leave out shipped objects and objects flagged
                // by the tool-support extended property.
                OleDbDataAdapter da = new OleDbDataAdapter(new OleDbCommand(@"SELECT c.table_name, c.column_name, c.data_type, c.character_maximum_length data_len, c.numeric_precision precision, c.numeric_scale scale, c.is_nullable nullable, c.column_default, c.ordinal_position pos, ep.Value [Description]
                FROM INFORMATION_SCHEMA.COLUMNS c
				INNER JOIN sys.columns sc
                ON OBJECT_ID(c.table_name) = sc.[object_id]
                AND c.column_name = sc.name
                LEFT OUTER JOIN sys.extended_properties ep
                ON sc.[object_id] = ep.major_id
                AND sc.[column_id] = ep.minor_id 
                WHERE table_name IN (SELECT name --filter out views and sys tables
										FROM sys.objects o
										WHERE o.type_desc = 'USER_TABLE' AND o.is_ms_shipped!=1
										AND o.object_id NOT IN (SELECT major_id FROM sys.extended_properties ep WHERE ep.[name] = 'microsoft_database_tools_support' AND ep.value=1))
                ORDER BY table_name, pos;

                SELECT OBJECT_NAME(ix.object_id) table_name, COL_NAME(ix.object_id, ixc.column_id) column_name, ix.[name] primary_key_name, ixc.key_ordinal pos
                FROM sys.indexes ix LEFT JOIN sys.index_columns ixc ON (ix.object_id = ixc.object_id AND ix.index_id = ixc.index_id)
                WHERE is_primary_key = 1 AND OBJECT_NAME(ix.object_id) IN (SELECT table_name FROM INFORMATION_SCHEMA.TABLES) AND ix.[name] IS NOT NULL
	                AND ix.object_id NOT IN (SELECT major_id FROM sys.extended_properties ep WHERE ep.[name] = 'microsoft_database_tools_support' AND ep.value=1)
                ORDER BY primary_key_name, pos;
                /*SELECT ccu.table_name, ccu.column_name, ccu.constraint_name primary_key_name 
                FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS tc LEFT JOIN INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE ccu ON (tc.constraint_name = ccu.constraint_name)
                WHERE constraint_type = 'PRIMARY KEY' 
                ORDER BY primary_key_name, column_name;*/

                SELECT name foreign_key_name
	                , OBJECT_NAME(fkc.parent_object_id) table_name
	                , COL_NAME(fkc.parent_object_id, fkc.parent_column_id) column_name
	                , OBJECT_NAME(fkc.referenced_object_id) primary_table_name
	                , COL_NAME(fkc.referenced_object_id, fkc.referenced_column_id) primary_column_name
                , delete_referential_action_desc on_delete, update_referential_action_desc on_update, constraint_column_id pos
                FROM sys.foreign_keys fk LEFT JOIN sys.foreign_key_columns fkc ON (fk.object_id = fkc.constraint_object_id) 
                ORDER BY foreign_key_name, pos;
                
                SELECT ix.[name] index_name, OBJECT_NAME(ix.object_id) table_name, COL_NAME(ix.object_id, ixc.column_id) column_name
	                , CASE WHEN ix.is_unique=1 THEN 'UNIQUE' ELSE '' END is_unique
	                , CASE WHEN ixc.is_descending_key=1 THEN 'DESC' ELSE 'ASC' END descend
	                , type_desc is_clustered
                FROM sys.indexes ix LEFT JOIN sys.index_columns ixc ON (ix.object_id = ixc.object_id AND ix.index_id = ixc.index_id)
                WHERE is_primary_key = 0 
	                AND OBJECT_NAME(ix.object_id) IN (SELECT table_name FROM INFORMATION_SCHEMA.TABLES) 
	                AND ix.[name] NOT IN (SELECT constraint_name FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS WHERE constraint_type='UNIQUE')
	                AND ix.[name] IS NOT NULL
                ORDER BY table_name, ix.index_id, key_ordinal;

                SELECT ccu.constraint_name unique_name, ccu.table_name, ccu.column_name
                FROM INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE ccu
                WHERE ccu.constraint_name IN (SELECT constraint_name FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS WHERE constraint_type='UNIQUE') 
	                AND object_id(ccu.table_name) NOT IN (SELECT major_id FROM sys.extended_properties ep WHERE ep.[name] = 'microsoft_database_tools_support' AND ep.value=1)
	              --AND ccu.constraint_name NOT IN (SELECT sys.indexes.name FROM sys.indexes)
                ORDER BY constraint_name;

                SELECT object_name(object_id) table_name, name column_name, seed_value seed, increment_value increment, is_not_for_replication FROM sys.identity_columns
                WHERE object_name(object_id) IN (SELECT table_name FROM INFORMATION_SCHEMA.TABLES)
                    AND object_id NOT IN (SELECT major_id FROM sys.extended_properties ep WHERE ep.[name] = 'microsoft_database_tools_support' AND ep.value=1)
                ORDER BY table_name;
                /*SELECT sys.tables.name table_name, sys.columns.name column_name, IDENT_SEED(sys.tables.name) seed, IDENT_INCR(sys.tables.name) increment
                FROM sys.tables LEFT JOIN sys.columns ON (sys.tables.object_id = sys.columns.object_id)
                WHERE is_identity = 1
                ORDER BY table_name;*/

                SELECT o.[name] procedure_name, m.definition procedure_body
                FROM sys.sql_modules AS m LEFT JOIN sys.objects AS o ON (m.object_id = o.object_id)
                WHERE m.definition LIKE '%' AND o.type_desc LIKE '%PROCEDURE%' AND o.is_ms_shipped!=1
	                AND object_id(o.[name]) NOT IN (SELECT major_id FROM sys.extended_properties ep WHERE ep.[name] = 'microsoft_database_tools_support' AND ep.value=1)
                ORDER BY procedure_name;
                /*SELECT routine_name procedure_name, routine_definition procedure_body
                FROM INFORMATION_SCHEMA.ROUTINES 
                WHERE ROUTINE_DEFINITION LIKE '%' AND ROUTINE_TYPE='PROCEDURE'
                ORDER BY procedure_name;*/

                SELECT o.[name] function_name, m.definition function_body
                FROM sys.sql_modules AS m LEFT JOIN sys.objects AS o ON (m.object_id = o.object_id)
                WHERE m.definition LIKE '%' AND o.type_desc LIKE '%FUNCTION%'
					AND object_id(o.[name]) NOT IN (SELECT major_id FROM sys.extended_properties ep WHERE ep.[name] = 'microsoft_database_tools_support' AND ep.value=1)
                ORDER BY function_name;

                SELECT o.[name] trigger_name, object_name(o.parent_object_id) table_name, m.definition trigger_body
                FROM sys.sql_modules AS m LEFT JOIN sys.objects AS o ON (m.object_id = o.object_id)
                WHERE m.definition LIKE '%' AND o.type_desc LIKE '%TRIGGER%'
                ORDER BY trigger_name;

                SELECT o.[name] view_name, m.definition view_body
                FROM sys.sql_modules AS m LEFT JOIN sys.objects AS o ON (m.object_id = o.object_id)
                WHERE m.definition LIKE '%' AND o.type_desc LIKE '%VIEW%'
                ORDER BY view_name;", _cm.SqlConnection));
               
                DBSchema = new DataSet();
                da.Fill(DBSchema);

                // Renaming by position gives both database types the same table names, which every
                // later lookup by name relies on.
                DBSchema.Tables[0].TableName = "column";
                DBSchema.Tables[1].TableName = "primary_key";
                DBSchema.Tables[2].TableName = "foreign_key";
                // Index rows carry is_unique as "UNIQUE" or "", descend as ASC or DESC, and
                // is_clustered as the catalog's type_desc, e.g. NONCLUSTERED. AddIndex pastes
                // is_unique and is_clustered straight into its CREATE ... INDEX statement. Indexes
                // of unique constraints are left out of this table and appear only in unique.
                DBSchema.Tables[3].TableName = "index";
                DBSchema.Tables[4].TableName = "unique";
                // identity holds seed, increment and is_not_for_replication for each column; the
                // patch steps compare table, column and the replication flag.
                DBSchema.Tables[5].TableName = "identity";
                DBSchema.Tables[6].TableName = "procedure";
                DBSchema.Tables[7].TableName = "function";
                DBSchema.Tables[8].TableName = "trigger";
                DBSchema.Tables[9].TableName = "view";
                // DataSetName and Namespace end up in the XML that SaveDbSchemaToXml writes; the
                // namespace "sql" also sends ParseProcHeader to its SQL Server parser.
                DBSchema.DataSetName = "schema";
                DBSchema.Namespace = "sql";

                // The copy is taken before ReorderDsTables and TransformSchema, so the exported
                // patch holds raw rows that can be transformed once when loaded. A transformed
                // copy would get its sizes appended a second time, e.g. nvarchar(50) would become
                // nvarchar(50)(50).
                _initialSchema = DBSchema.Copy();
            }
            catch (Exception ex)
            {
                DBSchema = null;
                AddError("Could not load DB schema: \n" + ex.Message, "xml: ");
                MessageBox.Show("Could not load DB schema: \n" + ex.Message, "Error load schema", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs whether or not the load succeeded, so the connection is closed before
                // LoadDBSchema goes on to transform the result.
                _cm.CheckConnection(ConnectionState.Closed);
            }

        }

        /// <summary>
        /// Fills DBSchema from the user_* dictionary views of the connected Oracle user, one query
        /// per table, through a single adapter whose command text is swapped. The table names match
        /// those of the SQL Server loader except for identities: there is no identity table here,
        /// only ident_sequence (sequences named SEQ_%) and ident_trigger (triggers named TRIG_%),
        /// which match the names AddOraIdentity creates once Oracle stores them in upper case.
        /// Procedure and function text arrives one row per source line. _initialSchema is not set.
        /// </summary>
        private void LoadOracleSchema()
        {
            try
            {
                _cm.CheckConnection(ConnectionState.Open);
                DBSchema = new DataSet();
                OracleCommand     cmd = new OracleCommand("", _cm.OraConnection);
                OracleDataAdapter da = new OracleDataAdapter(cmd);

                
                //Columns
                cmd.CommandText = "SELECT table_name, column_name, data_type, char_length data_len, data_precision precision, data_scale scale, CASE WHEN nullable='Y' THEN 'YES' ELSE 'NO' END nullable, data_default column_default, column_id pos"
                    + @" FROM user_tab_columns 
                    WHERE table_name NOT LIKE 'BIN%'
                    ORDER BY table_name, pos";

                // The query maps nullable to YES or NO, the values SQL Server's is_nullable
                // reports, and uses char_length as data_len, so both sides build and compare types
                // the same way. Tables named BIN% are left out, which covers the recycle bin's
                // BIN$ names.
                DBSchema.Tables.Add(new DataTable("column"));
                da.Fill(DBSchema.Tables["column"]);

                //Primary Keys
                cmd.CommandText = "SELECT table_name, column_name, constraint_name primary_key_name, position pos"
                    + @" FROM user_cons_columns 
                    WHERE table_name not like 'BIN%' AND constraint_name IN (SELECT constraint_name FROM user_constraints WHERE constraint_type = 'P') 
                    ORDER BY primary_key_name, pos";

                // Primary key rows come one per column, with position as pos, ready for the
                // per-key joining in TransformSchema.
                DBSchema.Tables.Add(new DataTable("primary_key"));
                da.Fill(DBSchema.Tables["primary_key"]);

                //Foreign Keys
                cmd.CommandText = "SELECT uc.constraint_name foreign_key_name, uccf.table_name table_name, uccf.column_name column_name, "
                    + @"                      uccp.table_name primary_table_name, uccp.column_name primary_column_name, uc.delete_rule on_delete, 'NO ACTION' on_update, uccf.position pos
                    FROM user_constraints uc
                      LEFT JOIN user_cons_columns uccf ON (uc.constraint_name = uccf.constraint_name)
                      LEFT JOIN user_cons_columns uccp ON (uc.r_constraint_name = uccp.constraint_name)
                    WHERE constraint_type = 'R' AND uccf.position = uccp.position
                    ORDER BY uc.constraint_name";

                // Child and parent columns are paired by matching position. on_update is the
                // literal NO ACTION because user_constraints holds only a delete rule, and
                // PatchForeignKeys compares against that same literal.
                DBSchema.Tables.Add(new DataTable("foreign_key"));
                da.Fill(DBSchema.Tables["foreign_key"]);

                //Indexes
                cmd.CommandText = "SELECT user_ind_columns.index_name, user_ind_columns.table_name, user_ind_columns.column_name, CASE WHEN user_indexes.uniqueness!='UNIQUE' THEN '' ELSE 'UNIQUE' END is_unique, descend, '' is_clustered"
                    + @"
                    FROM user_ind_columns LEFT JOIN user_indexes ON (user_ind_columns.index_name = user_indexes.index_name) 
                    WHERE user_indexes.index_name NOT IN (SELECT constraint_name FROM user_constraints WHERE constraint_type IN ('P'))
                    ORDER BY user_ind_columns.index_name, user_ind_columns.column_position";

                // Indexes that back primary keys are excluded, as on SQL Server. is_clustered is
                // empty here, and only SQL Server compares it. Indexes of unique constraints are
                // not excluded, so they appear both here and in unique.
                DBSchema.Tables.Add(new DataTable("index"));
                da.Fill(DBSchema.Tables["index"]);

                //Uniques
                cmd.CommandText = "SELECT constraint_name unique_name, table_name, column_name"
                    + @"
                    FROM user_cons_columns
                    WHERE constraint_name IN (SELECT constraint_name FROM user_constraints WHERE constraint_type='U')
                    ORDER BY constraint_name";

                DBSchema.Tables.Add(new DataTable("unique"));
                da.Fill(DBSchema.Tables["unique"]);

                //Identities               
                cmd.CommandText = "SELECT sequence_name, min_value, increment_by, last_number FROM user_sequences WHERE sequence_name like 'SEQ_%'";

                // SEQ_% and TRIG_% select the sequences and triggers that emulate identities.
                // DataTable.Select ignores case by default, so the lower-case names built in
                // PatchOraIdentities still match these upper-case ones.
                DBSchema.Tables.Add(new DataTable("ident_sequence"));
                da.Fill(DBSchema.Tables["ident_sequence"]);
               
                cmd.CommandText = "SELECT trigger_name, table_name, description, trigger_body FROM user_triggers  WHERE trigger_name like 'TRIG_%'";

                DBSchema.Tables.Add(new DataTable("ident_trigger"));
                da.Fill(DBSchema.Tables["ident_trigger"]); 

                //Procedures
                cmd.CommandText = @"SELECT user_source.name procedure_name, user_source.text procedure_body FROM user_source
                    WHERE user_source.type = 'PROCEDURE' ORDER BY  user_source.name,  user_source.line";

                // Rows are ordered by name and line so that TransformSchema, which joins rows in
                // stored order, rebuilds each source text line by line.
                DBSchema.Tables.Add(new DataTable("procedure"));
                da.Fill(DBSchema.Tables["procedure"]);

                //Functions
                cmd.CommandText = @"SELECT user_source.name function_name, user_source.text function_body FROM user_source
                    WHERE user_source.type = 'FUNCTION' ORDER BY  user_source.name,  user_source.line";

                DBSchema.Tables.Add(new DataTable("function"));
                da.Fill(DBSchema.Tables["function"]);

                //Triggers
                cmd.CommandText = "SELECT trigger_name, table_name, description, trigger_body FROM user_triggers WHERE trigger_name NOT LIKE 'BIN$%' ORDER BY trigger_name";

                // description is kept separate here. TransformSchema puts it in front of
                // trigger_body and removes the column, so this table ends with the same columns as
                // the SQL Server and XML trigger tables.
                DBSchema.Tables.Add(new DataTable("trigger"));
                da.Fill(DBSchema.Tables["trigger"]);

                //Views
                cmd.CommandText = "SELECT view_name, text view_body FROM user_views";

                // user_views.text holds only the view query, without a CREATE statement.
                DBSchema.Tables.Add(new DataTable("view"));
                da.Fill(DBSchema.Tables["view"]);

                // Namespace "ora" selects the parenthesis-counting parser in ParseProcHeader.
                DBSchema.Namespace = "ora";
            }
            catch (Exception ex)
            {
                DBSchema = null;
                AddError("Could not load DB schema: \n" + ex.Message, "xml: ");
                MessageBox.Show("Could not load DB schema: \n" + ex.Message, "Error load schema", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _cm.CheckConnection(ConnectionState.Closed);
            }
        }

        /// <summary>
        /// Returns the column_expression of each dba_ind_expressions row for the named index, in
        /// the order the query returns them; the name is bound as the :index_name parameter. A
        /// failure is recorded and shown, and whatever was collected is returned. The connection is
        /// opened and closed around the query.
        /// </summary>
        public List<string> GetIndexColumnName(string indexName)
        {           
            List<string> columnNames = new List<string>();
            
            try
            {
                _cm.CheckConnection(ConnectionState.Open);
                DataSet ds = new DataSet();
                OracleCommand cmd = new OracleCommand("", _cm.OraConnection);
                OracleDataAdapter da = new OracleDataAdapter(cmd);
                cmd.CommandText = "SELECT column_expression FROM dba_ind_expressions where index_name=:index_name";
                cmd.Parameters.AddWithValue("index_name", indexName);
                da.Fill(ds);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    columnNames.Add(dr["column_expression"].ToString());                   
                }                 
            }
            catch (Exception ex)
            {
                AddError("Could not load Index Column Name: \n" + ex.Message, "xml: ");
                MessageBox.Show("Could not load Index Column Name: \n" + ex.Message, "Error load index column name", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _cm.CheckConnection(ConnectionState.Closed);
            }
            return columnNames;
        }

        /// <summary>
        /// error_num is the row count before the insert plus one, so numbering restarts at 1 after
        /// ErrorList.Clear. objectName is "xml: " from the load methods and "xml: kind: table|name"
        /// from the patch steps.
        /// </summary>
        public void AddError(string errorText, string objectName)
        { 
            DataRow newRow=ErrorList.NewRow();

            newRow["error_num"] = ErrorList.Rows.Count + 1;
            newRow["error_description"] = errorText;
            newRow["object_name"] = objectName;
            
            ErrorList.Rows.Add(newRow);
        }
        #endregion

        #region Schemes initialization

        /// <summary>
        /// Replaces each present table with a sorted physical copy made by DataView.ToTable, so
        /// later Select calls without a sort return rows in key order. ToTable keeps the table
        /// name; the old table is removed first because a DataSet cannot hold two tables with the
        /// same name. The copy is appended at the end, so tables must be found by name, not
        /// position. Indexes are sorted by index_name only; procedure and the other tables are left
        /// unsorted.
        /// </summary>
        private void ReorderDsTables(DataSet source)
        {
            DataView dv = null;


            // Columns sort by table, then pos, e.g. rows (T, 2), (S, 1), (T, 1) become (S, 1), (T,
            // 1), (T, 2).
            if (source.Tables.IndexOf("column") >= 0)
            {
                dv = source.Tables["column"].DefaultView;
                dv.Sort = "table_name, pos";

                source.Tables.Remove("column");
                source.Tables.Add(dv.ToTable());
            }

            // Keys sort by name, then pos, so the first row of each key, which TransformSchema
            // keeps, holds its first column.
            if (source.Tables.IndexOf("primary_key") >= 0)
            {
                dv = source.Tables["primary_key"].DefaultView;
                dv.Sort = "primary_key_name, pos";

                source.Tables.Remove("primary_key");
                source.Tables.Add(dv.ToTable());
            }

            if (source.Tables.IndexOf("foreign_key") >= 0)
            {
                dv = source.Tables["foreign_key"].DefaultView;
                dv.Sort = "foreign_key_name, pos";

                source.Tables.Remove("foreign_key");
                source.Tables.Add(dv.ToTable());
            }

            if (source.Tables.IndexOf("index") >= 0)
            {
                dv = source.Tables["index"].DefaultView;
                dv.Sort = "index_name";

                source.Tables.Remove("index");
                source.Tables.Add(dv.ToTable());
            }

            if (source.Tables.IndexOf("unique") >= 0)
            {
                dv = source.Tables["unique"].DefaultView;
                dv.Sort = "unique_name, column_name";

                source.Tables.Remove("unique");
                source.Tables.Add(dv.ToTable());
            }
         }
    

        
        /// <summary>
        /// Normalises a loaded schema in place so that XML and database rows compare as plain
        /// strings. Column types get their size appended. The rows of one primary key, foreign key,
        /// index or unique are joined into the first row with comma-separated columns, and the
        /// other rows are blanked, then removed. On Oracle, the source lines of each procedure and
        /// function are joined and trigger descriptions are folded into the body. A
        /// procedure_parameter table is derived. An exception stops the remaining steps and is
        /// recorded and shown, not thrown.
        /// </summary>
        private void TransformSchema(DataSet schema)
        {
            try
            {
                #region Columns
                if (schema.Tables.IndexOf("column") >= 0)
                {
                    foreach (DataRow dr in schema.Tables["column"].Rows)
                    {
                        // type is the lower-cased name used for the tests; dr["data_type"] is
                        // rewritten from it below, with the size appended.
                        string type = dr["data_type"].ToString().Trim().ToLower();
                        //строковые и некоторые числовые типы данных могут иметь длину
                        if (ConnType == SupportedDbTypes.sqlserver)
                        {
                            // ntext gets no size: data_len becomes 0, so CheckDataLen returns 0,
                            // nothing is appended, and the type stays plain "ntext".
                            if (type == "ntext")
                            {
                                dr["data_len"] = 0;
                            }
                            // decimal and numeric take precision and scale, e.g. precision 18 and
                            // scale 2 give "decimal(18, 2)"; the XML side goes through the same
                            // format, so the comma and space match.
                            if (type == "decimal" || type == "numeric")
                            {
                                dr["data_type"] += String.Format("({0}, {1})", dr["precision"], dr["scale"]);
                            }
                            else
                            {
                                // Other types take data_len: 50 gives "nvarchar(50)", -1 gives
                                // "nvarchar(max)", and an empty length such as int's parses to 0
                                // and leaves "int".
                                int dataLen = CheckDataLen(dr);

                                if (dataLen > 0 || dataLen == -1)
                                {
                                    dr["data_type"] += String.Format("({0})", dataLen > 0 ? dr["data_len"] : "max");
                                }
                            }
                        }
                        else
                        {
                            // On Oracle the name is first mapped through types.xml, so a type name
                            // from a SQL Server export can be turned into its Oracle counterpart;
                            // names without an entry pass through unchanged.
                            if (_dictionary[type] != null) { type = _dictionary[type]; }
                            // int becomes number with precision 8, so a data_type of "int" ends as
                            // "NUMBER(8)" after the precision branch and the final ToUpper.
                            if (type.ToLower() == "int")
                            {
                                dr["precision"] = 8; //а ты как хотел? там нет инта                            
                                type = "number";
                            }
                            // Precision is capped at 38 after Helpers.ParseLen, so a value such as
                            // 53 is written as 38 before it goes into the type string.
                            dr["precision"] = Helpers.ParseLen(dr["precision"]) > 38 ? 38 : Helpers.ParseLen(dr["precision"]);

                            // BLOB and CLOB get no size.
                            if (type.ToLower() == "blob" | type.ToLower() == "clob")
                            {
                                dr["data_type"] = type;
                            }
                            else if (Helpers.ParseLen(dr["precision"]) > 0 && Helpers.ParseLen(dr["scale"]) > 0)
                            {
                                // Precision with a positive scale gives e.g. "number(10, 2)"; a
                                // scale of 0 falls through to the next branch and gives
                                // "number(10)".
                                dr["data_type"] = type + string.Format("({0}, {1})", dr["precision"], dr["scale"]);
                            }
                            else if (Helpers.ParseLen(dr["precision"]) > 0)
                            {
                                // Precision alone is written in parentheses, e.g. "number(10)".
                                dr["data_type"] = type + string.Format("({0})", dr["precision"]);
                            }
                            else
                            {
                                // Without a precision, the character length is used: data_len 100
                                // on varchar2 gives "varchar2(100)", and CheckDataLen turns a -1
                                // from a SQL Server max type into 4000 or 2000.
                                int dataLen = CheckDataLen(dr);

                                if (dataLen > 0)
                                {
                                    dr["data_type"] = type + "(" + dataLen + ")";
                                }
                                else
                                {
                                    dr["data_type"] = type;
                                }
                            }
                            // Oracle types are upper-cased, so "varchar2(100)" and "VARCHAR2(100)"
                            // compare equal; SQL Server types keep their case.
                            dr["data_type"] = dr["data_type"].ToString().ToUpper();

                            // A SQL Server getdate() default is rewritten to SYSTIMESTAMP, e.g.
                            // "(getdate())" becomes "(SYSTIMESTAMP)".
                            if (dr["column_default"].ToString().Contains("getdate()"))
                            {
                                dr["column_default"] = dr["column_default"].ToString().Replace("getdate()", "SYSTIMESTAMP");
                            }
                            
                        }
                    }
                }
                #endregion

                #region Primary Keys
                // Joins primary key rows. For example, PK_Order with rows (OrderId, pos 1) and
                // (LineNo, pos 2) becomes one row with column_name "OrderId, LineNo". The second
                // row's name is set to "", so this loop skips it and RemoveBlankRows deletes it.
                if (schema.Tables.IndexOf("primary_key") >= 0)
                {
                    foreach (DataRow dr in schema.Tables["primary_key"].Rows)
                    {
                        // Rows blanked by an earlier pass are skipped, so each key is joined once.
                        if (dr["primary_key_name"].ToString() == "") continue;

                        //Объединение полей в ключах
                        DataRow[] drs = schema.Tables["primary_key"].Select(string.Format("primary_key_name='{0}'", dr["primary_key_name"]));
                        if (drs.Length > 1)
                        {
                            StringBuilder fieldNames = new StringBuilder();

                            foreach (DataRow drKey in drs)
                            {
                                fieldNames.Append((fieldNames.Length > 0 ? ", " : "") + drKey["column_name"]);
                            }
                            dr["column_name"] = fieldNames.ToString();

                            for (int i = 1; i < drs.Length; i++)
                            {
                                drs[i]["primary_key_name"] = "";
                            }
                        }

                        //Oracle требует чтобы имя первичного ключа было <= 30 символов
                        if (ConnType == SupportedDbTypes.oracle && dr["primary_key_name"].ToString().Length > 30)
                        {
                            // On Oracle, a long name becomes "PK0x" plus the string hash as 16 hex
                            // digits, 20 characters in all; X16 pads with zeros, so 0x1A2B3C4D
                            // gives "PK0x000000001A2B3C4D". Both schemas are transformed in the
                            // same process, so equal long names get equal short ones.
                            dr["primary_key_name"] = String.Format("PK0x{0:X16}", dr["primary_key_name"].GetHashCode());
                        }
                    }
                    RemoveBlankRows(schema.Tables["primary_key"], "primary_key_name");
                }
                #endregion

                #region Foreign Keys
                // Joins foreign key rows, pairing child and parent lists in the same order, e.g.
                // columns A, B referencing X, Y give column_name "A, B" and primary_column_name
                // "X, Y".
                if (schema.Tables.IndexOf("foreign_key") >= 0)
                {
                    foreach (DataRow dr in schema.Tables["foreign_key"].Rows)
                    {
                        if (dr["foreign_key_name"].ToString() == "") continue;

                        //Объединение полей в ключах
                        DataRow[] drs = schema.Tables["foreign_key"].Select(string.Format("foreign_key_name='{0}'", dr["foreign_key_name"]));
                        if (drs.Length > 1)
                        {
                            StringBuilder fieldNames = new StringBuilder();
                            StringBuilder pFieldNames = new StringBuilder();

                            foreach (DataRow drKey in drs)
                            {
                                fieldNames.Append((fieldNames.Length > 0 ? ", " : "") + drKey["column_name"]);
                                pFieldNames.Append((pFieldNames.Length > 0 ? ", " : "") + drKey["primary_column_name"]);
                            }
                            dr["column_name"] = fieldNames.ToString();
                            dr["primary_column_name"] = pFieldNames.ToString();

                            for (int i = 1; i < drs.Length; i++)
                            {
                                drs[i]["foreign_key_name"] = "";
                            }
                        }

                        // SQL Server reports rules as NO_ACTION. The spaced form NO ACTION is what
                        // goes into ON DELETE and ON UPDATE clauses, and it is what the Oracle
                        // loader and PatchForeignKeys use.
                        if (dr["on_delete"].ToString().ToLower() == "no_action")
                        {
                            dr["on_delete"] = "NO ACTION";
                        }

                        if (dr["on_update"].ToString().ToLower() == "no_action")
                        {
                            dr["on_update"] = "NO ACTION";
                        }

                        //Oracle требует чтобы имя внешнего ключа было <= 30 символов
                        if (ConnType == SupportedDbTypes.oracle && dr["foreign_key_name"].ToString().Length > 30)
                        {
                            // On Oracle, a long name becomes "FK_", then at most 18 characters of
                            // the table name, "_" and the hash as 8 hex digits, so at most 30
                            // characters. For example, table OrderLinesArchiveHistory gives
                            // "FK_OrderLinesArchiveH_" followed by the eight digits.
                            dr["foreign_key_name"] = string.Format("FK_{0}_{1:X8}", dr["table_name"].ToString().Length > 18 ? dr["table_name"].ToString().Remove(18) : dr["table_name"], dr["foreign_key_name"].GetHashCode());
                        }
                    }
                    RemoveBlankRows(schema.Tables["foreign_key"], "foreign_key_name");
                }
                #endregion

                #region Indexes
                if (schema.Tables.IndexOf("index") >= 0)
                {
                    foreach (DataRow dr in schema.Tables["index"].Rows)
                    {
                        if (dr["index_name"].ToString() == "") continue;

                        //Объединение полей в индексах
                        DataRow[] drs = schema.Tables["index"].Select(string.Format("index_name='{0}'", dr["index_name"]));
                        // The test is >= 1, so single-column indexes are also rewritten: one row
                        // (Name, DESC) gives "Name DESC", and two rows give "Name ASC, Code DESC".
                        // The direction is part of the string that both sides compare.
                        if (drs.Length >= 1)
                        {
                            StringBuilder fieldNames = new StringBuilder();

                            foreach (DataRow drKey in drs)
                            {//Type of index doesn't matter(word DESC and ASC will be present)
                                fieldNames.Append(string.Format("{0}{1} {2}", fieldNames.Length > 0 ? ", " : "", drKey["column_name"], drKey["descend"]));
                            }
                            dr["column_name"] = fieldNames.ToString();

                            for (int i = 1; i < drs.Length; i++)
                            {
                                drs[i]["index_name"] = "";
                            }
                        }
                    }
                    RemoveBlankRows(schema.Tables["index"], "index_name");
                }
                #endregion

                #region Uniques
                if (schema.Tables.IndexOf("unique") >= 0)
                {
                    foreach (DataRow dr in schema.Tables["unique"].Rows)
                    {
                        if (dr["unique_name"].ToString() == "") continue;

                        //Объединение полей в уникальных индексах
                        DataRow[] drs = schema.Tables["unique"].Select(string.Format("unique_name='{0}'", dr["unique_name"]));
                        // Works like the primary key join. Rows were sorted by unique_name and
                        // then column_name, so the columns end up in alphabetical order on both
                        // sides, e.g. B, A becomes "A, B".
                        if (drs.Length > 1)
                        {
                            StringBuilder fieldNames = new StringBuilder();

                            foreach (DataRow drField in drs)
                            {
                                fieldNames.Append((fieldNames.Length > 0 ? ", " : "") + drField["column_name"]);
                            }
                            dr["column_name"] = fieldNames.ToString();

                            for (int i = 1; i < drs.Length; i++)
                            {
                                drs[i]["unique_name"] = "";
                            }
                        }
                    }
                    RemoveBlankRows(schema.Tables["unique"], "unique_name");
                }
                #endregion

                #region Oracle convert ALL_ARGUMENT-like procedure
                // Oracle returns procedure source one row per line. The rows of one name are
                // appended with no separator, in the stored order the loader set by line. The XML
                // schema already holds one row per procedure, so it is skipped.
                if (schema.Namespace != "XML" && ConnType == SupportedDbTypes.oracle && schema.Tables.IndexOf("procedure") >= 0)
                {
                    foreach (DataRow dr in schema.Tables["procedure"].Rows)
                    {
                        if (dr["procedure_name"].ToString() == "") continue;

                        //Объединение полей в процедурах
                        DataRow[] drs = schema.Tables["procedure"].Select(string.Format("procedure_name='{0}'", dr["procedure_name"]));
                        if (drs.Length > 1)
                        {
                            StringBuilder fieldNames = new StringBuilder();

                            foreach (DataRow drProc in drs)
                            {
                                fieldNames.Append(drProc["procedure_body"]);
                            }
                            dr["procedure_body"] = fieldNames.ToString();

                            for (int i = 1; i < drs.Length; i++)
                            {
                                drs[i]["procedure_name"] = "";
                            }
                        }
                    }
                    RemoveBlankRows(schema.Tables["procedure"], "procedure_name");
                }
                #endregion

                #region Add procedure-params table
                // Runs after the Oracle line join, so the header parser sees the whole source
                // text; the table is added only when at least one parameter row was produced.
                if (schema.Tables.IndexOf("procedure") >= 0)
                {
                    DataTable parameter_table = ParseProcHeader(schema.Namespace, schema.Tables["procedure"]);
                    if (parameter_table != null && parameter_table.Rows.Count > 0)
                    {
                        schema.Tables.Add(parameter_table);
                    }
                }
                #endregion

                #region Oracle convert ALL_ARGUMENT-like function
                if (schema.Namespace != "XML" && ConnType == SupportedDbTypes.oracle && schema.Tables.IndexOf("function") >= 0)
                {
                    foreach (DataRow dr in schema.Tables["function"].Rows)
                    {
                        if (dr["function_name"].ToString() == "") continue;

                        //Объединение полей в функциях
                        DataRow[] drs = schema.Tables["function"].Select(string.Format("function_name='{0}'", dr["function_name"]));
                        if (drs.Length > 1)
                        {
                            StringBuilder fieldNames = new StringBuilder();

                            foreach (DataRow drFunc in drs)
                            {
                                fieldNames.Append(drFunc["function_body"]);
                            }
                            dr["function_body"] = fieldNames.ToString();

                            for (int i = 1; i < drs.Length; i++)
                            {
                                drs[i]["function_name"] = "";
                            }
                        }
                    }
                    RemoveBlankRows(schema.Tables["function"], "function_name");
                }
                #endregion

               #region Oracle concatenate description && trigger body
                // trigger_body becomes "description body", so the stored text carries the
                // trigger's description before its code. description is then dropped, so the
                // trigger table has the same columns as the SQL Server and XML ones, which the
                // ItemArray copies between them need.
                if (schema.Namespace != "XML" && ConnType == SupportedDbTypes.oracle && schema.Tables.IndexOf("ident_trigger") >= 0)
                {
                    foreach (DataRow dr in schema.Tables["ident_trigger"].Rows)
                    {
                        dr["trigger_body"] = dr["description"] + " " + dr["trigger_body"];
                    }

                    schema.Tables["ident_trigger"].Columns.Remove("description");
                }
                if (schema.Namespace != "XML" && ConnType == SupportedDbTypes.oracle && schema.Tables.IndexOf("trigger") >= 0)
                {
                    foreach (DataRow dr in schema.Tables["trigger"].Rows)
                    {
                        dr["trigger_body"] = dr["description"] + " " + dr["trigger_body"];
                    }

                    schema.Tables["trigger"].Columns.Remove("description");
                }
                // Column descriptions are SQL Server extended properties, so an Oracle patch drops
                // them.
                if (schema.Namespace == "XML" && ConnType == SupportedDbTypes.oracle && schema.Tables.IndexOf("column") >= 0
                    && schema.Tables["column"].Columns.Contains("Description"))
                    schema.Tables["column"].Columns.Remove("Description");
                #endregion
            }
            catch (Exception ex)
            {
                AddError("Cannot initiate schema:" + "\n" + ex.Message, "xml: ");
                MessageBox.Show("Cannot initiate schema:" + "\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes rows whose column equals the empty string, which are the ones blanked while
        /// joining; a DBNull value does not equal '' in a Select filter, so such rows stay. The
        /// matches are collected into an array first, so deleting them does not disturb the search.
        /// </summary>
        private void RemoveBlankRows(DataTable table, string columnName)
        {
            DataRow[] drs = table.Select(columnName + "=''");
            foreach (DataRow dr in drs)
                table.Rows.Remove(dr);
        }

        /// <summary>
        /// Handle comment blocks removing.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        private string RemoveComments(string input, string start, string end)
        {   
            string output = input;
            int start_pos, end_pos, length_end;
            length_end = end == Environment.NewLine ? 0 : end.Length;
            start_pos = 0; end_pos = 0;

            while (true)
            {
                // Each pass searches from the start of the text again and removes the first
                // comment, until no start marker with an end after it remains.
                start_pos = output.IndexOf(start);
                if (start_pos != -1)
                {
                    end_pos = output.IndexOf(end, start_pos);
                }
                else
                {   end_pos = -1; }
                
                if (start_pos != -1 && end_pos != -1)
                {
                    output = output.Remove(start_pos, end_pos + length_end - start_pos);
                }
                else
                {
                    // A line comment on the last line has no newline after it, so the rest of the
                    // text is cut. An unclosed block comment ends the loop and stays in place.
                    if (start_pos != -1 && (end == Environment.NewLine))
                    {
                        output = output.Remove(start_pos);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            
            return output;
        }

        /// <summary>
        /// Parse header of procedure.
        /// </summary>
        /// <param name="namesp"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        private DataTable ParseProcHeader(string namesp, DataTable source)
        {
            // Produces one (procedure_name, parameter_name) row for each comma-separated piece of
            // each procedure's parameter list, taken from the body once comments are removed. A
            // procedure whose list cannot be located produces no rows; this includes procedures
            // without parameters.
            DataTable header = new DataTable("procedure_parameter");

            header.Columns.Add("procedure_name");
            header.Columns.Add("parameter_name");

            int start = -1, end = -1;
            foreach (DataRow row in source.Rows)
            {
                start = -1;
                end = -1;
                string proc_body = row["procedure_body"].ToString();//name & parameters
                proc_body = RemoveComments(proc_body, "--", Environment.NewLine);
                proc_body = RemoveComments(proc_body, "/*", "*/");
                //f. parameters
                if (namesp == "ora")
                {
                    // Oracle: start is just after the first "(", and the scan stops where the
                    // closing parentheses catch up with the opening ones, so a nested NUMBER(10)
                    // does not end the list. Example "PROCEDURE P(a IN NUMBER, b OUT VARCHAR2)
                    // IS": "(" at 11 gives start 12, and the matching ")" at 39 gives end 27, the
                    // length of the text between them.
                    int par_count = 0, end_count = 0;
                    //manual parse
                    for (int i = 0; i < proc_body.Length; i++)
                    {
                        if (proc_body[i] == '(')
                        {
                            if (par_count == 0)
                            {
                                start = i + 1;
                            }
                            par_count++;
                        }
                        if (proc_body[i] == ')')
                        {
                            end_count++;
                        }
                        if (par_count == end_count && par_count != 0)
                        {
                            end = i - start;
                            break;
                        }
                    }
                }
                else
                {
                    // SQL Server and XML: start is the index of the "(" or whitespace before the
                    // first parameter's "@", and end is the distance to the "(" or whitespace
                    // before the first upper-case WITH, FOR or AS. Example "CREATE PROCEDURE P @a
                    // int, @b varchar(10) AS BEGIN": start is 18, the space before AS is at 41, so
                    // end is 23 and the cut is " @a int, @b varchar(10)".
                    Regex startPattern = new Regex(@"[(\s]@.");
                    Regex endPattern = new Regex(@"[)\s]WITH\s|[)\s]FOR\s|[)\s]AS\s");

                    // A failed Match has Index 0, so a body without an "@" gets start 0 and is
                    // skipped by the start > 0 test.
                    start = startPattern.Match(proc_body).Index;
                    end = endPattern.Match(proc_body).Index - start;
                }
                //add <parameter_name, procedure_name> to parameter_table

                if (start > 0 && end > 0)
                {
                    // Each piece loses its line breaks, its leading spaces, tabs and "(", and its
                    // trailing spaces and tabs, giving e.g. "@a int" and "@b varchar(10)".
                    string[] parameters = proc_body.Substring(start, end).Split(new char[] { ',' });
                    foreach (string parameter in parameters)
                    {
                        header.Rows.Add(new object[] { row["procedure_name"].ToString(), parameter.Replace("\r\n", "").TrimStart(new char[] { ' ', '\t', '(' }).TrimEnd(new char[] { ' ', '\t' }) });
                    }
                }
            }

            return header;
        }


        /// <summary>
        /// Builds _dictionary from types.xml in the application folder. Under the root element
        /// named types, each child's type attribute maps to its equals attribute, except float and
        /// int, which map to themselves so TransformSchema leaves them unchanged and can reach its
        /// int branch. A child without the attribute read for it throws NullReferenceException;
        /// that ends loading, keeps the entries read so far and records the error.
        /// </summary>
        private void LoadDictionary()
        {
            try
            {
                _dictionary = new NameValueCollection();
                XmlDocument xml = new XmlDocument();
                XmlReader reader = XmlReader.Create(Application.StartupPath + @"\types.xml");
                xml.Load(reader);

                // The document's children can include the XML declaration, so the loop looks for
                // the element named types and stops after the first one.
                foreach (XmlNode xnode in xml.ChildNodes)
                {
                    if (xnode.Name == "types")
                    {
                        foreach (XmlNode types in xnode.ChildNodes)
                        {
                            if (types.Attributes["type"].Value.ToLower() == "float" || types.Attributes["type"].Value.ToLower() == "int")
                            {
                                _dictionary.Add(types.Attributes["type"].Value, types.Attributes["type"].Value); //пришлось сделать эту функцию
                            }
                            else
                            {
                                _dictionary.Add(types.Attributes["type"].Value, types.Attributes["equals"].Value);
                            }
                        }
                        break;
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                AddError("Cannot load dictionary:" + "\n" + ex.Message, "xml: ");
                MessageBox.Show("Cannot load dictionary:" + "\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the integer data_len, or 0 when it is empty or not a number, since TryParse
        /// leaves 0 on failure. text and image are forced to 0 so no size is appended. On Oracle, a
        /// -1 (the length SQL Server reports for max types, carried over by an XML export) becomes
        /// 4000 when the row's data_type contains varchar and 2000 otherwise. The test reads the
        /// row's own data_type, not the mapped name, so nvarchar with -1 gives 4000.
        /// </summary>
        private int CheckDataLen(DataRow row)
        {
            int dataLen = 0;
            int.TryParse(row["data_len"].ToString(), out dataLen);

            if (row["data_type"].ToString().ToLower() == "text" || row["data_type"].ToString().ToLower() == "image")
            {
                dataLen = 0;
            }
            if (ConnType == SupportedDbTypes.oracle && dataLen == -1)
            {
                if (row["data_type"].ToString().ToLower().Contains("varchar"))
                    dataLen = 4000;
                else
                    dataLen = 2000;
            }

            return dataLen;
        }

        #endregion
               

        /// <summary>
        /// For single-object callers that rethrow afterwards: rolls back the current transaction
        /// and closes the connection. A failure of the rollback itself is recorded and shown, not
        /// thrown, so the exception the caller holds is the one that propagates.
        /// </summary>
        private void PatchException()
        {
            try
            {
                _cm.RollbackTransaction();
                _cm.CheckConnection(ConnectionState.Closed);
            }
            catch (Exception ex1)
            {
                string error = "Rollback error " + "\n" + "Error: " + ex1.Message;
                AddError(error, "xml: ");
                MessageBox.Show(error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Decides what happens after a patch object fails. In unsafe mode that object's own
        /// transaction is rolled back first. With patchExceptions false the exception is rethrown
        /// to the single-object caller. Otherwise the error is recorded. Unsafe mode then returns
        /// and the loop goes on; normal mode asks the user, and OK continues inside the still-open
        /// outer transaction.
        /// </summary>
        private void PatchException(Exception ex, string strError, string strSource, bool patchExceptions, bool unsafeMode)
        {
            if (unsafeMode)
            {
                _cm.RollbackTransaction(); 
            }

            if (!patchExceptions) throw ex;

            AddError(strError, "xml: " + strSource);
            // The && short-circuits, so unsafe mode never shows the prompt.
            if (!unsafeMode && MessageBox.Show(strError + "\\n"
                    + "\\n"
                    + "Would you like to continue?" + "\\n"
                    + " " + "\r\n"
                      + "                                                           When you click OK there is a possibility that patch will start incorrect." + "\\n"
                      + " " + "\r\n"
                      + "                                                           In that case you can use patch unsafe mode." + "\\n"
                    + "Click Cancel to Rollback", "Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
            {
                try
                {
                    _cm.RollbackTransaction();
                    _cm.CheckConnection(ConnectionState.Closed);
                }
                catch (Exception ex1)
                {
                    strError = "Rollback error " + "\n" + "Error: " + ex1.Message;
                    AddError(strError, "xml: ");
                    MessageBox.Show(strError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Reloading after the rollback discards the DBSchema rows that earlier steps added
                // or changed, which no longer match the database.
                LoadDBSchema();
                // The original error is kept as InnerException; PatchSchema catches this and
                // reports "Patch aborted".
                throw new Exception("Patch aborted", ex);
            }
        }

        #region Patch Indexes

        /// <summary>
        /// For each XML index, of all tables or of tableName only, finds the database index with
        /// the same name on the same table. If there is none and no unique constraint of that name
        /// exists on the table either, the index is created and the XML row is copied into
        /// DBSchema. The unique check is needed because the SQL Server index query leaves out
        /// indexes of unique constraints. An index whose column list (ignoring case), uniqueness
        /// or, on SQL Server, clustering differs is rebuilt by ReplaceIndex.
        /// </summary>
        private void PatchIndexes(string tableName, bool patch_exceptions, bool unsafe_mode)
        {            
            if (XMLSchema.Tables.IndexOf("index") >= 0 && DBSchema.Tables.IndexOf("index") >= 0)
            {
                DataRow[] initTable = null;
                if (tableName != "") { initTable = XMLSchema.Tables["index"].Select(string.Format("table_name='{0}'", tableName)); }
                foreach (DataRow row in tableName == "" ? XMLSchema.Tables["index"].Select() : initTable)
                {
                    try
                    {
                        // In unsafe mode each index is its own transaction, committed at the end
                        // of the iteration.
                        if (unsafe_mode) { _cm.BeginTransaction(); }
                        DataRow[] drFindIndex = DBSchema.Tables["index"].Select(
                            string.Format("index_name='{0}' AND table_name='{1}'", row["index_name"], row["table_name"]));

                        if (drFindIndex.Length <= 0)
                        {
                            drFindIndex = DBSchema.Tables["unique"].Select( 
                                string.Format("unique_name='{0}' AND table_name='{1}'", row["index_name"], row["table_name"]));

                            if (drFindIndex.Length <= 0)
                            {
                                AddIndex(row);
                                // The ItemArray copy relies on the XML and database index tables
                                // having the same column order, which both loaders and the export
                                // share.
                                DBSchema.Tables["index"].Rows.Add(row.ItemArray);
                            }
                        }
                        else if (drFindIndex[0]["column_name"].ToString().ToUpper() != row["column_name"].ToString().ToUpper()
                                || drFindIndex[0]["is_unique"].ToString() != row["is_unique"].ToString()
                                || (ConnType == SupportedDbTypes.sqlserver && drFindIndex[0]["is_clustered"].ToString() != row["is_clustered"].ToString()))
                        {
                            ReplaceIndex(row);
                        }
                        if(unsafe_mode){_cm.CommitTransaction();}
                    }
                    catch (Exception ex)
                    {
                        string strError = string.Format("Index '{0}' cannot not be created. \nError: {1}", row["index_name"], ex.Message);
                        string strSource = "index: " + row["table_name"] + "|" + row["index_name"];

                        PatchException(ex, strError, strSource, patch_exceptions, unsafe_mode);
                    }
                }
            }
        }

        /// <summary>
        /// Patches one named index outside any transaction. Throws ArgumentOutOfRangeException when
        /// the XML has no index table or no such index. Returns when the database index already has
        /// the same column list, the same uniqueness and, except on Oracle, the same clustering. On
        /// SQL Server, any index of that name is dropped and the index created in one batch. On
        /// Oracle, it is dropped only when DBSchema has it, then created with quoted upper-case
        /// names. DBSchema is updated afterwards.
        /// </summary>
        internal void PatchIndex(string tableName, string indexName)
        {
            _generateScriptOnly = false;
            SqlLog.ClearLog();
            if (XMLSchema.Tables.IndexOf("index") < 0) throw new ArgumentOutOfRangeException();
            try
            {
                DataRow[] drsDb = DBSchema.Tables["index"].Select(string.Format("index_name='{0}' AND table_name='{1}'", indexName, tableName));
                DataRow[] drsXml = XMLSchema.Tables["index"].Select(string.Format("index_name='{0}' AND table_name='{1}'", indexName, tableName));

                if (drsXml.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                if ((drsDb.Length > 0 && drsXml.Length > 0 && drsDb[0]["column_name"].ToString() == drsXml[0]["column_name"].ToString() && drsDb[0]["is_unique"].ToString() == drsXml[0]["is_unique"].ToString() && (drsDb[0]["is_clustered"].ToString() == drsXml[0]["is_clustered"].ToString() || ConnType == SupportedDbTypes.oracle)))
                {
                    return;
                }

                DataRow dr = drsXml[0];

                _cm.CheckConnection(ConnectionState.Open);

                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    string sqlReplace = string.Format(@"IF EXISTS (SELECT * FROM sys.indexes WHERE [name]='{2}')
        	                    DROP INDEX [{2}] ON [{3}];
                                CREATE {0} {1} INDEX [{2}] ON [{3}] ({4});"
                        , dr["is_unique"], dr["is_clustered"], dr["index_name"], dr["table_name"], dr["column_name"]);
                    Helpers.ExecuteNonQuery(sqlReplace, _cm.SqlConnection, _generateScriptOnly);
                }
                else
                {
                    OracleCommand cmd = new OracleCommand("", _cm.OraConnection);
                    

                    if (drsDb.Length > 0)
                    {
                        Helpers.ExecuteAndLogSql(String.Format("DROP INDEX \"{0}\"", dr["index_name"].ToString().ToUpper()), cmd, _generateScriptOnly);
                    }
                    // SetQuotesForIndex quotes each column of the upper-cased list, e.g. "NAME
                    // ASC, CODE DESC" becomes "\"NAME\" ASC, \"CODE\" DESC".
                    Helpers.ExecuteAndLogSql(String.Format("CREATE {0} INDEX \"{1}\" ON {2} ({3})", dr["is_unique"], dr["index_name"].ToString().ToUpper(), dr["table_name"], SetQuotesForIndex(dr["column_name"].ToString().ToUpper())), cmd, _generateScriptOnly);
                }

                if (drsDb.Length <= 0)
                {
                    DBSchema.Tables["index"].Rows.Add(dr.ItemArray);
                }
                else
                {
                    drsDb[0]["column_name"] = dr["column_name"];
                    drsDb[0]["is_unique"] = dr["is_unique"];
                }
                _cm.CheckConnection(ConnectionState.Closed);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        private string SetQuotesForIndex(string s)
        {
            //column1 DESC, column2 ASC
            string[] value=s.Split(' ');
            s = null;
            for (int i = 0; i < value.Length; i++)
            {
                if((i==0)||(i%2==0)){
                    value[i]='"'+value[i]+'"'; 
                }
                s += value[i];
                if (i != value.Length - 1) { s += " "; }
            }
            return s;
        }

        private void AddIndex(DataRow row)
        {
            string commandText;
            if (ConnType == SupportedDbTypes.sqlserver)
            {
                commandText = String.Format(@"CREATE {0} {1} INDEX [{2}] ON [{3}] ({4});"
                        , row["is_unique"], row["is_clustered"], row["index_name"], row["table_name"], row["column_name"]);
                Helpers.ExecuteNonQuery(commandText, _cm.SqlConnection, _cm.SqlTrans, _generateScriptOnly);
            }
            else
            {
                commandText = String.Format(@"CREATE {0} INDEX ""{1}"" ON {2} ({3})", row["is_unique"], row["index_name"].ToString().ToUpper(), row["table_name"],SetQuotesForIndex(row["column_name"].ToString().ToUpper()));
                Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _cm.OraTrans, _generateScriptOnly);
                _cm.AddOraRollbackScript(String.Format(@"DROP INDEX ""{0}""", row["index_name"].ToString().ToUpper()));                                                                                                      
            }
        }

        private void ReplaceIndex(DataRow row)
        {
            if (ConnType == SupportedDbTypes.sqlserver)
            {
                Helpers.ExecuteNonQuery(String.Format(@"IF EXISTS (SELECT * FROM sys.indexes WHERE [name]='{2}')
        	        DROP INDEX [{2}] ON [{3}];
                    CREATE {0} {1} INDEX [{2}] ON [{3}] ({4});"
                        , row["is_unique"], row["is_clustered"], row["index_name"], row["table_name"], row["column_name"]),
                        _cm.SqlConnection, _cm.SqlTrans, _generateScriptOnly);
            }
            else
            {
                DataTable oldindex = new DataTable();
                OracleCommand cmd1 = new OracleCommand("", _cm.OraConnection, _cm.OraTrans);
                cmd1.CommandText = String.Format(@"SELECT user_ind_columns.index_name, user_ind_columns.table_name, user_ind_columns.column_name, CASE WHEN user_indexes.uniqueness!='UNIQUE' THEN '' ELSE 'UNIQUE' END is_unique
                    FROM user_ind_columns LEFT JOIN user_indexes ON (user_ind_columns.index_name = user_indexes.index_name) 
                    WHERE user_ind_columns.index_name = UPPER('{0}')
                    ORDER BY user_ind_columns.index_name, user_ind_columns.column_position", row["index_name"]);


                OracleDataAdapter da1 = new OracleDataAdapter(cmd1);
                da1.Fill(oldindex);
                if (oldindex.Rows.Count > 0)
                {
                    if (oldindex.Rows.Count > 1)
                    {
                        StringBuilder fieldNames = new StringBuilder();

                        foreach (DataRow drKey in oldindex.Rows)
                        {
                            fieldNames.Append((fieldNames.Length > 0 ? ", " : "") + drKey["column_name"]);
                        }
                        oldindex.Rows[0]["column_name"] = fieldNames.ToString();
                    }
                    _cm.AddOraRollbackScript(String.Format(@"CREATE {0} INDEX {1} ON {2} ({3})", oldindex.Rows[0]["is_unique"], oldindex.Rows[0]["index_name"], oldindex.Rows[0]["table_name"], SetQuotesForIndex(oldindex.Rows[0]["column_name"].ToString().ToUpper())));
                    Helpers.ExecuteNonQuery(String.Format("DROP INDEX {0}", row["index_name"]), _cm.OraConnection, _cm.OraTrans, _generateScriptOnly);
                }
                Helpers.ExecuteNonQuery(String.Format(@"CREATE {0} INDEX {1} ON {2} ({3})", row["is_unique"], row["index_name"], row["table_name"], SetQuotesForIndex(row["column_name"].ToString().ToUpper())), _cm.OraConnection, _cm.OraTrans, _generateScriptOnly);
                _cm.AddOraRollbackScript(String.Format("DROP INDEX {0}", row["index_name"]));
            }
        }

        internal void DropIndex(string tableName, string indexName, bool forceNewConnect)
        {
            try
            {
                DataRow[] drsDb = null;
                if (forceNewConnect)
                {
                    SqlLog.ClearLog();
                }
                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    drsDb = DBSchema.Tables["index"].Select(string.Format("index_name='{0}' AND table_name='{1}'", indexName, tableName));
                }
                else
                {
                    drsDb = DBSchema.Tables["index"].Select(string.Format("index_name='{0}'", indexName));
                }

                if (drsDb.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException(indexName, "Object is missing in database");
                }

                if (forceNewConnect)
                {
                    _cm.CheckConnection(ConnectionState.Open);
                }

                string commandText;

                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    commandText = String.Format("DROP INDEX [{0}] ON {1}", indexName, tableName);
                }
                else
                {
                    commandText = String.Format("DROP INDEX {0}", indexName);
                }
                if (forceNewConnect)
                {
                    if (ConnType == SupportedDbTypes.sqlserver)
                    {
                        Helpers.ExecuteNonQuery(commandText, _cm.SqlConnection, _generateScriptOnly);
                    }
                    else
                    {
                        Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _generateScriptOnly);
                    }
                    _cm.CheckConnection(ConnectionState.Closed);
                }
                else
                {
                    if (ConnType == SupportedDbTypes.sqlserver)
                    {
                        Helpers.ExecuteNonQuery(commandText, _cm.SqlConnection, _cm.SqlTrans, _generateScriptOnly);
                    }
                    else
                    {
                        Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _cm.OraTrans, _generateScriptOnly);
                    }  
                }

                DBSchema.Tables["index"].Rows.Remove(drsDb[0]);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }

        }

        internal void RenameIndex(string tableName, string name, string newName)
        {
            try
            {
                SqlLog.ClearLog();
                DataRow[] drsDb = null;

                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    drsDb = DBSchema.Tables["index"].Select(string.Format("index_name='{0}' AND table_name='{1}'", name, tableName));
                }
                else
                {
                    drsDb = DBSchema.Tables["index"].Select(string.Format("index_name='{0}'", name));
                }
                if (drsDb.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }


                _cm.CheckConnection(ConnectionState.Open);
                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    Helpers.ExecuteNonQuery(string.Format("sp_rename '{0}.{1}', '{2}'", tableName, name, newName), _cm.SqlConnection, _generateScriptOnly);
                }
                else
                {
                    Helpers.ExecuteNonQuery(string.Format("ALTER INDEX {0} RENAME TO {1}", name, newName), _cm.OraConnection, _generateScriptOnly);
                }
                _cm.CheckConnection(ConnectionState.Closed);
                drsDb[0]["index_name"] = newName;
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        #endregion

        #region Patch Procedures
        private void PatchProcedures(bool patch_exceptions, bool unsafe_mode)
        {
            if (XMLSchema.Tables.IndexOf("procedure") < 0) return;

            foreach (DataRow dr in XMLSchema.Tables["procedure"].Rows)
            {
                try
                {
                    if (dr["procedure_body"].ToString().IndexOf("***custom***", StringComparison.InvariantCultureIgnoreCase) > -1) continue;
                    if (unsafe_mode) { _cm.BeginTransaction(); }
                    DataRow[] drFind = DBSchema.Tables["procedure"].Select(string.Format("procedure_name='{0}'", dr["procedure_name"]));
                    
                    if (drFind.Length <= 0)
                    {
                        AddProcedure(dr, null);
                        DBSchema.Tables["procedure"].Rows.Add(dr.ItemArray);
                    }
                    else
                    {
                        if (drFind[0]["procedure_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' })
                            != dr["procedure_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' }))
                        {
                            AddProcedure(dr, drFind[0]);
                            drFind[0]["procedure_body"] = dr["procedure_body"];
                        }
                    }
                    if (unsafe_mode) { _cm.CommitTransaction(); }
                }
                catch (Exception ex)
                {
                    string strError = string.Format("Stored Procedure '{0}' cannot not be created. \nError: {1}", dr["procedure_name"], ex.Message);
                    string strSource = "procedure: " + dr["procedure_name"];

                    PatchException(ex, strError, strSource, patch_exceptions, unsafe_mode);
                }
            }
        }

        private void AddProcedure(DataRow row, DataRow initialRow)
        {
            if (ConnType == SupportedDbTypes.sqlserver)
            {
                string commandText = String.Format(@"IF (SELECT count(*) FROM INFORMATION_SCHEMA.ROUTINES WHERE routine_name='{0}' AND ROUTINE_TYPE='PROCEDURE') > 0
                                            DROP PROCEDURE [{0}];", row["procedure_name"]);
                OleDbCommand cmd = new OleDbCommand("", _cm.SqlConnection, _cm.SqlTrans);
                Helpers.ExecuteAndLogSql(commandText, cmd, _generateScriptOnly);
                Helpers.ExecuteAndLogSql(row["procedure_body"].ToString(), cmd, _generateScriptOnly);
            }
            else
            {
                if (row["procedure_body"].ToString().ToUpper().Contains("CREATE PROCEDURE "))
                {
                     if (MessageBox.Show("Probably procedure script is in SqlServer format, would you like to skip it?", "Create Procedure Script Error", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        return;
                    }
                }
                string commandText = String.Format("CREATE OR REPLACE {0}", row["procedure_body"]);
                Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _cm.OraTrans, _generateScriptOnly);

                if (initialRow == null)
                {
                    _cm.AddOraRollbackScript(String.Format("DROP PROCEDURE {0}", row["procedure_name"]));
                }
                else
                {
                    _cm.AddOraRollbackScript(String.Format("CREATE OR REPLACE {0}", initialRow["procedure_body"]));
                }                
            }
        }

        internal void WinMergeTargetBody(string name, string typeName)
        {
            string initialBody = string.Empty;
            string finalBody = string.Empty;

            if (DBSchema == null || XMLSchema == null) return;
            if(DBSchema.Tables[typeName].Select(string.Format(typeName+"_name='{0}'", name)).Length!=0)
            initialBody = DBSchema.Tables[typeName].Select(string.Format(typeName + "_name='{0}'", name))[0][typeName+"_body"].ToString();
            if(XMLSchema.Tables[typeName].Select(string.Format(typeName + "_name='{0}'", name)).Length!=0)
            finalBody = XMLSchema.Tables[typeName].Select(string.Format(typeName + "_name='{0}'", name))[0][typeName + "_body"].ToString();

            
            string path = System.IO.Directory.GetCurrentDirectory();
            // The file name uses the database name of the current connection.
            string fileName = (_cm.ConnType == SupportedDbTypes.sqlserver ? _cm.SqlConnection.Database : _cm.OraConnection.Database) + "_" + name + ".txt";
            System.IO.File.WriteAllText(path + "\\DB_" + fileName, initialBody);
            System.IO.File.WriteAllText(path + "\\XML_" + fileName, finalBody);
            RunWinMerge(path,fileName);
           
        }

        private static void RunWinMerge(string path, string fileName)
        {
            Process winMerge = new Process();
            winMerge.StartInfo.FileName = path + "\\WinMerge\\WinMergeU.exe";
            winMerge.StartInfo.Arguments = "\"" + path + "\\XML_" + fileName + "\" \"" + path + "\\DB_" + fileName + "\"";
            winMerge.Start();
            winMerge.WaitForExit();
            winMerge.Close();
            System.IO.File.Delete(path + "\\XML_" + fileName);
            System.IO.File.Delete(path + "\\DB_" + fileName);
        }

        internal void PatchProcedure(string name)
        {
            _generateScriptOnly = false;
            SqlLog.ClearLog();
            if (XMLSchema.Tables.IndexOf("procedure") < 0) throw new ArgumentOutOfRangeException();
            try
            {
                DataRow[] drsDb = DBSchema.Tables["procedure"].Select(string.Format("procedure_name='{0}'", name));
                DataRow[] drsXml = XMLSchema.Tables["procedure"].Select(string.Format("procedure_name='{0}'", name));

                if (drsXml.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                DataRow dr = drsXml[0];

                _cm.CheckConnection(ConnectionState.Open);

                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    if (drsDb.Length <= 0)
                    {
                        string sqlDrop = String.Format(@"IF (SELECT count(*) FROM INFORMATION_SCHEMA.ROUTINES WHERE routine_name='{0}' AND ROUTINE_TYPE='PROCEDURE') > 0
                                            DROP PROCEDURE [{0}];", dr["procedure_name"]);
                        OleDbCommand cmd1 = new OleDbCommand("", _cm.SqlConnection);
                        Helpers.ExecuteAndLogSql(sqlDrop, cmd1, _generateScriptOnly);
                        Helpers.ExecuteAndLogSql(dr["procedure_body"].ToString(), cmd1, _generateScriptOnly);
                        DBSchema.Tables["procedure"].Rows.Add(dr.ItemArray);
                    }
                    else
                    {
                        if (drsDb[0]["procedure_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' })
                            != dr["procedure_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' }))
                        {
                            string sqlDrop = String.Format(@"IF (SELECT count(*) FROM INFORMATION_SCHEMA.ROUTINES WHERE routine_name='{0}' AND ROUTINE_TYPE='PROCEDURE') > 0
                                            DROP PROCEDURE [{0}];", dr["procedure_name"]);
                            OleDbCommand cmd2 = new OleDbCommand("", _cm.SqlConnection);
                            Helpers.ExecuteAndLogSql(sqlDrop, cmd2, _generateScriptOnly);
                            Helpers.ExecuteAndLogSql(dr["procedure_body"].ToString(), cmd2, _generateScriptOnly);
                            drsDb[0]["procedure_body"] = dr["procedure_body"];
                        }
                    }
                }
                else
                {
                    if (drsDb.Length <= 0)
                    {
                        Helpers.ExecuteNonQuery(dr["procedure_body"].ToString().ToUpper().Contains("CREATE PROCEDURE ") ? dr["procedure_body"].ToString() : String.Format("CREATE OR REPLACE {0}", dr["procedure_body"]), _cm.OraConnection, _generateScriptOnly);
                        DBSchema.Tables["procedure"].Rows.Add(dr.ItemArray);
                    }
                    else
                    {
                        if (drsDb[0]["procedure_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' })
                            != dr["procedure_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' }))
                        {
                            Helpers.ExecuteNonQuery(dr["procedure_body"].ToString().ToUpper().Contains("CREATE PROCEDURE ") ? dr["procedure_body"].ToString() : String.Format("CREATE OR REPLACE {0}", dr["procedure_body"]), _cm.OraConnection, _generateScriptOnly);
                            drsDb[0]["procedure_body"] = dr["procedure_body"];
                        }
                    }
                }
                _cm.CheckConnection(ConnectionState.Closed);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        internal void DropProcedure(string name)
        {
            try
            {
                SqlLog.ClearLog();
                DataRow[] drsDb = DBSchema.Tables["procedure"].Select(string.Format("procedure_name='{0}'", name));

                if (drsDb.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _cm.CheckConnection(ConnectionState.Open);
                string commandText = String.Format("DROP PROCEDURE [{0}]", name);
                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    Helpers.ExecuteNonQuery(commandText, _cm.SqlConnection, _generateScriptOnly);
                }
                else
                {
                    Helpers.ExecuteNonQuery(String.Format("DROP PROCEDURE {0}", name), _cm.OraConnection, _generateScriptOnly); 
                }
                _cm.CheckConnection(ConnectionState.Closed);

                DBSchema.Tables["procedure"].Rows.Remove(drsDb[0]);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        internal void RenameProcedure(string name, string new_name)
        {
            try
            {
                SqlLog.ClearLog();
                DataRow[] drsDb = DBSchema.Tables["procedure"].Select(string.Format("procedure_name='{0}'", name));
                if (drsDb.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                
                _cm.CheckConnection(ConnectionState.Open);
                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    Helpers.ExecuteNonQuery(string.Format("sp_rename '{0}', '{1}'", name, new_name), _cm.SqlConnection, _generateScriptOnly);
                }
                else
                {
                    Helpers.ExecuteNonQuery(string.Format("ALTER PROCEDURE {0} RENAME TO {1}", name, new_name), _cm.OraConnection, _generateScriptOnly); 
                }
                
                _cm.CheckConnection(ConnectionState.Closed);
                drsDb[0]["procedure_name"] = new_name;
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        #endregion

        #region Patch Functions

        private void PatchFunctions(bool patchExceptions, bool unsafeMode)
        {
            if (XMLSchema.Tables.IndexOf("function") < 0) return;

            foreach (DataRow dr in XMLSchema.Tables["function"].Rows)
            {
                try
                {
                    if (unsafeMode) { _cm.BeginTransaction(); }
                    DataRow[] drFind = DBSchema.Tables["function"].Select(string.Format("function_name='{0}'", dr["function_name"]));
                    
                    if (drFind.Length <= 0)
                    {
                        AddFunction(dr, null);
                        DBSchema.Tables["function"].Rows.Add(dr.ItemArray);
                    }
                    else
                    {
                        if (drFind[0]["function_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' })
                            != dr["function_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' }))
                        {
                            AddFunction(dr, drFind[0]);
                            drFind[0]["function_body"] = dr["function_body"];
                        }
                    }
                    if (unsafeMode) { _cm.CommitTransaction(); }
                }
                catch (Exception ex)
                {
                    string strError = String.Format("Function '{0}' cannot not be created. \nError: {1}", dr["function_name"], ex.Message);
                    string strSource = "function: " + dr["function_name"];

                    PatchException(ex, strError, strSource, patchExceptions, unsafeMode);
                }
            }
        }

        private void AddFunction(DataRow row, DataRow initialRow)
        {
            if (ConnType == SupportedDbTypes.sqlserver)
            {
                string commandText = String.Format(@"IF (SELECT count(*) FROM INFORMATION_SCHEMA.ROUTINES WHERE routine_name='{0}' AND ROUTINE_TYPE='FUNCTION') > 0
                                            DROP FUNCTION [{0}];", (row["function_name"]));
                OleDbCommand cmd = new OleDbCommand("", _cm.SqlConnection, _cm.SqlTrans);
                Helpers.ExecuteNonQuery(commandText, _cm.SqlConnection, _cm.SqlTrans, _generateScriptOnly);
                Helpers.ExecuteAndLogSql(row["function_body"].ToString(), cmd, _generateScriptOnly);
            }
            else
            {
                if (row["function_body"].ToString().ToUpper().Contains("CREATE FUNCTION "))
                {
                    if (MessageBox.Show("Probably function script is in SqlServer format, would you like to skip it?", "Create Function Script Error", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        return;
                    }
                }

                string commandText = String.Format("CREATE OR REPLACE {0}", row["function_body"]);
                Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _cm.OraTrans, _generateScriptOnly);

                if (initialRow == null)
                {
                    _cm.AddOraRollbackScript(String.Format("DROP FUNCTION {0}", row["function_name"]));
                }
                else
                {
                    _cm.AddOraRollbackScript(String.Format("CREATE OR REPLACE {0}", initialRow["function_body"]));
                }
            }
        }

        internal void PatchFunction(string name)
        {
            _generateScriptOnly = false;
            SqlLog.ClearLog();
            if (XMLSchema.Tables.IndexOf("function") < 0) throw new ArgumentOutOfRangeException();
            try
            {
                DataRow[] drsDb = DBSchema.Tables["function"].Select(string.Format("function_name='{0}'", name));
                DataRow[] drsXml = XMLSchema.Tables["function"].Select(string.Format("function_name='{0}'", name));

                if (drsXml.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                DataRow dr = drsXml[0];

                _cm.CheckConnection(ConnectionState.Open);

                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    if (drsDb.Length <= 0)
                    {
                        string sqlDrop = String.Format(@"IF (SELECT count(*) FROM INFORMATION_SCHEMA.ROUTINES WHERE routine_name='{0}' AND ROUTINE_TYPE='FUNCTION') > 0
                                            DROP FUNCTION [{0}];", dr["function_name"]);
                        OleDbCommand cmd1 = new OleDbCommand("", _cm.SqlConnection);
                        Helpers.ExecuteAndLogSql(sqlDrop, cmd1, _generateScriptOnly);
                        Helpers.ExecuteAndLogSql(dr["function_body"].ToString(), cmd1, _generateScriptOnly);
                        DBSchema.Tables["function"].Rows.Add(dr.ItemArray);
                    }
                    else
                    {
                        if (drsDb[0]["function_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' })
                            != dr["function_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' }))
                        {
                            string sqlDrop = String.Format(@"IF (SELECT count(*) FROM INFORMATION_SCHEMA.ROUTINES WHERE routine_name='{0}' AND ROUTINE_TYPE='FUNCTION') > 0
                                            DROP FUNCTION {0};", dr["function_name"]);
                            OleDbCommand cmd2 = new OleDbCommand("", _cm.SqlConnection);
                            Helpers.ExecuteAndLogSql(sqlDrop, cmd2, _generateScriptOnly);
                            Helpers.ExecuteAndLogSql(dr["function_body"].ToString(), cmd2, _generateScriptOnly);
                            drsDb[0]["function_body"] = dr["function_body"];
                        }
                    }
                }
                else
                {
                    if (drsDb.Length <= 0)
                    {
                        Helpers.ExecuteNonQuery(dr["function_body"].ToString().ToUpper().Contains("CREATE FUNCTION ") ? dr["function_body"].ToString() : String.Format("CREATE OR REPLACE {0}", dr["function_body"]), _cm.OraConnection, _generateScriptOnly);
                        DBSchema.Tables["function"].Rows.Add(dr.ItemArray);
                    }
                    else
                    {
                        if (drsDb[0]["function_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' })
                            != dr["function_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' }))
                        {
                            Helpers.ExecuteNonQuery(dr["function_body"].ToString().ToUpper().Contains("CREATE FUNCTION ") ? dr["function_body"].ToString() : String.Format("CREATE OR REPLACE {0}", dr["function_body"]), _cm.OraConnection, _generateScriptOnly);


                            drsDb[0]["function_body"] = dr["function_body"];
                        }
                    }
                }
                _cm.CheckConnection(ConnectionState.Closed);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        internal void DropFunction(string name)
        {
            try
            {
                SqlLog.ClearLog();
                DataRow[] drsDb = DBSchema.Tables["function"].Select(string.Format("function_name='{0}'", name));

                if (drsDb.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _cm.CheckConnection(ConnectionState.Open);
                string commandText = String.Format("DROP FUNCTION {0}", name);

                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    Helpers.ExecuteNonQuery(commandText, _cm.SqlConnection, _generateScriptOnly);
                }
                else
                {
                    Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _generateScriptOnly);
                }
                _cm.CheckConnection(ConnectionState.Closed);
                DBSchema.Tables["function"].Rows.Remove(drsDb[0]);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        internal void RenameFunction(string name, string newName)
        {
            try
            {
                SqlLog.ClearLog();
                DataRow[] drsDb = DBSchema.Tables["function"].Select(string.Format("function_name='{0}'", name));
                if (drsDb.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _cm.CheckConnection(ConnectionState.Open);

                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    Helpers.ExecuteNonQuery(string.Format("sp_rename '{0}', '{1}'", name, newName), _cm.SqlConnection, _generateScriptOnly); 
                }
                else
                {
                    Helpers.ExecuteNonQuery(string.Format("ALTER FUNCTION {0} RENAME TO {1}", name, newName), _cm.OraConnection, _generateScriptOnly); 
                }
                _cm.CheckConnection(ConnectionState.Closed);
                drsDb[0]["function_name"] = newName;
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        #endregion

        #region Patch Views

        private void PatchViews(bool patchExceptions, bool unsafeMode)
        {
            if (XMLSchema.Tables.IndexOf("view") < 0) return;

            foreach (DataRow dr in XMLSchema.Tables["view"].Rows)
            {
                try
                {
                    if (unsafeMode) { _cm.BeginTransaction(); }
                    DataRow[] drFind = DBSchema.Tables["view"].Select(string.Format("view_name='{0}'", dr["view_name"]));

                    if (drFind.Length <= 0)
                    {
                        AddView(dr, null); 
                        DBSchema.Tables["view"].Rows.Add(dr.ItemArray);
                    }
                    else
                    {
                        if (drFind[0]["view_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' })
                            != dr["view_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' }))
                        {
                            AddView(dr, drFind[0]);
                            drFind[0]["view_body"] = dr["view_body"];
                        }
                    }
                    if (unsafeMode) { _cm.CommitTransaction(); }
                }
                catch (Exception ex)
                {
                    string strError = String.Format("View '{0}' cannot not be created. \nError: {1}", dr["view_name"], ex.Message);
                    string strSource = "view: " + dr["view_name"];

                    PatchException(ex, strError, strSource, patchExceptions, unsafeMode);
                }
            }
        }


        /// <summary>
        /// Patch DB version.
        /// </summary>
        private void PatchVersion()
        {
            if (XMLSchema.Tables.IndexOf("procedure") < 0) return;

            foreach (DataRow dr in XMLSchema.Tables["procedure"].Rows)
            {
                try
                {
                    if (dr["procedure_name"].ToString().Equals("KK_version_value"))
                    {
                        int ver =Convert.ToInt32(GetXmlVersion(dr["procedure_body"].ToString()));
                        SetDbVersion(ver);
                    }
                }
                catch (Exception ex)
                {
                    string strError = String.Format("Version cannot not be updated. \nError: {0}", ex.Message);
                    AddError(strError, "xml: procedure: " + dr["procedure_name"]);
                }
            }
        }

        private void AddView(DataRow row, DataRow initialRow)
        {
            if (ConnType == SupportedDbTypes.sqlserver)
            {
                OleDbCommand cmd = new OleDbCommand("", _cm.SqlConnection, _cm.SqlTrans);
                Helpers.ExecuteAndLogSql(String.Format(@"IF (SELECT count(*) FROM sys.sql_modules AS m LEFT JOIN sys.objects AS o ON (m.object_id = o.object_id)
                                           WHERE o.name = '{0}' AND o.type_desc LIKE '%VIEW%') > 0
                                            DROP VIEW [{0}];", row["view_name"]), cmd, _generateScriptOnly);
                Helpers.ExecuteAndLogSql(row["view_body"].ToString(), cmd, _generateScriptOnly);
            }
            else
            {
                string commandText="";
                if (row["view_body"].ToString().ToUpper().Contains("CREATE VIEW "))
                {
                    if (MessageBox.Show("Probably view script is in SqlServer format, would you like to skip it?", "Create View Script Error", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        return;
                    }
                    commandText = row["view_body"].ToString(); 
                }
                else
                {
                    commandText = string.Format("CREATE OR REPLACE VIEW {0} AS {1}", row["view_name"],row["view_body"]);
                }
            
                Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _cm.OraTrans, _generateScriptOnly);

                if (initialRow == null)
                {
                    _cm.AddOraRollbackScript(String.Format("DROP VIEW {0}", row["view_name"]));
                }
                else
                {
                    _cm.AddOraRollbackScript(String.Format("CREATE OR REPLACE VIEW {0} AS {1}", row["view_name"], initialRow["view_body"]));
                }
            }
        }

        internal void PatchView(string name)
        {
            _generateScriptOnly = false;
            SqlLog.ClearLog();
            if (XMLSchema.Tables.IndexOf("view") < 0) throw new ArgumentOutOfRangeException();
            try
            {
                DataRow[] drsDb = DBSchema.Tables["view"].Select(string.Format("view_name='{0}'", name));
                DataRow[] drsXml = XMLSchema.Tables["view"].Select(string.Format("view_name='{0}'", name));

                if (drsXml.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                DataRow dr = drsXml[0];

                _cm.CheckConnection(ConnectionState.Open);

                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    if (drsDb.Length <= 0)
                    {
                        OleDbCommand cmd1 = new OleDbCommand("", _cm.SqlConnection);
                        Helpers.ExecuteAndLogSql(String.Format(@"IF (SELECT count(*) FROM sys.sql_modules AS m LEFT JOIN sys.objects AS o ON (m.object_id = o.object_id)
                                           WHERE o.name = '{0}' AND o.type_desc LIKE '%VIEW%') > 0
                                            DROP VIEW {0};", dr["view_name"]), cmd1, _generateScriptOnly);
                        Helpers.ExecuteAndLogSql(dr["view_body"].ToString(), cmd1, _generateScriptOnly);
                        DBSchema.Tables["view"].Rows.Add(dr.ItemArray);
                    }
                    else
                    {
                        if (drsDb[0]["view_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' })
                            != dr["view_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' }))
                        {
                            OleDbCommand cmd2 = new OleDbCommand("", _cm.SqlConnection);
                            Helpers.ExecuteAndLogSql(String.Format(@"IF (SELECT count(*) FROM sys.sql_modules AS m LEFT JOIN sys.objects AS o ON (m.object_id = o.object_id)
                                           WHERE o.name = '{0}' AND o.type_desc LIKE '%VIEW%') > 0
                                            DROP VIEW {0};", dr["view_name"]), cmd2, _generateScriptOnly);
                            Helpers.ExecuteAndLogSql(dr["view_body"].ToString(), cmd2, _generateScriptOnly);
                            drsDb[0]["view_body"] = dr["view_body"];
                        }
                    }
                }
                else
                {
                    if (drsDb.Length <= 0)
                    {
                        Helpers.ExecuteNonQuery(dr["view_body"].ToString().ToUpper().Contains("CREATE VIEW ") ? dr["view_body"].ToString() : String.Format("CREATE OR REPLACE {0}", dr["view_body"]), _cm.OraConnection, _generateScriptOnly);
                        DBSchema.Tables["view"].Rows.Add(dr.ItemArray);
                    }
                    else
                    {
                        if (drsDb[0]["view_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' })
                            != dr["view_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' }))
                        {
                            Helpers.ExecuteNonQuery(dr["view_body"].ToString().ToUpper().Contains("CREATE VIEW ") ? dr["view_body"].ToString() : String.Format("CREATE OR REPLACE {0}", dr["view_body"]), _cm.OraConnection, _generateScriptOnly);
                            drsDb[0]["view_body"] = dr["view_body"];
                        }
                    }
                }
                _cm.CheckConnection(ConnectionState.Closed);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        internal void DropView(string name)
        {
            try
            {
                SqlLog.ClearLog();
                DataRow[] drsDb = DBSchema.Tables["view"].Select(string.Format("view_name='{0}'", name));

                if (drsDb.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _cm.CheckConnection(ConnectionState.Open);
                string commandText = String.Format("DROP VIEW {0}", name);
                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    Helpers.ExecuteNonQuery(commandText, _cm.SqlConnection, _generateScriptOnly);
                }
                else
                {
                    Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _generateScriptOnly);
                }
                _cm.CheckConnection(ConnectionState.Closed);

                DBSchema.Tables["view"].Rows.Remove(drsDb[0]);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        internal void RenameView(string name, string new_name)
        {
            try
            {
                SqlLog.ClearLog();
                DataRow[] drsDb = DBSchema.Tables["view"].Select(string.Format("view_name='{0}'", name));
                if (drsDb.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _cm.CheckConnection(ConnectionState.Open);

                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    Helpers.ExecuteNonQuery(string.Format("sp_rename '{0}', '{1}'", name, new_name), _cm.SqlConnection, _generateScriptOnly);
                }
                else
                {
                    Helpers.ExecuteNonQuery(string.Format("RENAME {0} TO {1}", name, new_name), _cm.OraConnection, _generateScriptOnly); 
                }
                
                
                _cm.CheckConnection(ConnectionState.Closed);
                drsDb[0]["view_name"] = new_name;
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        #endregion

        #region Patch Triggers

        private void PatchTriggers(string tableName, bool patch_exceptions, bool unsafe_mode)
        {
            if (XMLSchema.Tables.IndexOf("trigger") < 0) return;

            DataRow[] initialTable = null;
            if (tableName != "") { initialTable = XMLSchema.Tables["trigger"].Select(string.Format("table_name='{0}'", tableName)); }
            foreach (DataRow dr in tableName == "" ? XMLSchema.Tables["trigger"].Select() : initialTable)
            {
                try
                {
                    if (unsafe_mode) { _cm.BeginTransaction(); }
                    DataRow[] dr_db = DBSchema.Tables["trigger"].Select(string.Format("trigger_name='{0}'", dr["trigger_name"]));

                    if (dr_db.Length <= 0)
                    {
                        AddTrigger(dr, null); 
                        DBSchema.Tables["trigger"].Rows.Add(dr.ItemArray);
                    }
                    else
                    {
                        if (dr_db[0]["trigger_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' })
                            != dr["trigger_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' }))
                        {
                            AddTrigger(dr, dr_db[0]);
                            dr_db[0]["trigger_body"] = dr["trigger_body"];
                        }
                    }
                    if (unsafe_mode) { _cm.CommitTransaction(); }
                }
                catch (Exception ex)
                {
                    string strError = String.Format("Trigger '{0}' cannot not be created. \nError: {1}", dr["trigger_name"], ex.Message);
                    string strSource = "trigger: " + dr["trigger_name"];

                    PatchException(ex, strError, strSource, patch_exceptions, unsafe_mode);
                }
            }
        }

        private void AddTrigger(DataRow row, DataRow initialRow)
        {

            if (ConnType == SupportedDbTypes.sqlserver)
            {
                string commandText = string.Format(@"IF (SELECT count(*) FROM sys.sql_modules AS m LEFT JOIN sys.objects AS o ON (m.object_id = o.object_id)
                                           WHERE o.name = '{0}' AND o.type_desc LIKE '%TRIGGER%') > 0
                                            DROP TRIGGER {0};", row["trigger_name"]);
                OleDbCommand cmd = new OleDbCommand("", _cm.SqlConnection, _cm.SqlTrans);
                Helpers.ExecuteAndLogSql(commandText, cmd, _generateScriptOnly);
                Helpers.ExecuteAndLogSql(row["trigger_body"].ToString(), cmd, _generateScriptOnly);
            }
            else
            {
                if (row["trigger_body"].ToString().ToUpper().Contains("CREATE TRIGGER "))
                {
                    if (MessageBox.Show("Probably trigger script is in SqlServer format, would you like to skip it?", "Create Trigger Script Error", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        return;
                    }
                }

                string commandText = String.Format("CREATE OR REPLACE {0}", row["trigger_body"]);
                Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _cm.OraTrans, _generateScriptOnly);

                if (initialRow == null)
                {
                    _cm.AddOraRollbackScript(String.Format("DROP TRIGGER {0}", row["trigger_name"]));
                }
                else
                {
                    _cm.AddOraRollbackScript(String.Format("CREATE OR REPLACE {0}", initialRow["trigger_body"]));
                }
            }
        }

        internal void PatchTrigger(string name)
        {
            _generateScriptOnly = false;
            SqlLog.ClearLog();
            if (XMLSchema.Tables.IndexOf("trigger") < 0) throw new ArgumentOutOfRangeException();
            try
            {
                DataRow[] drsDb = DBSchema.Tables["trigger"].Select(string.Format("trigger_name='{0}'", name));
                DataRow[] drsXml = XMLSchema.Tables["trigger"].Select(string.Format("trigger_name='{0}'", name));

                if (drsXml.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                DataRow dr = drsXml[0];

                _cm.CheckConnection(ConnectionState.Open);

                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    if (drsDb.Length <= 0)
                    {
                        OleDbCommand cmd1 = new OleDbCommand("", _cm.SqlConnection);
                        Helpers.ExecuteAndLogSql(string.Format(@"IF (SELECT count(*) FROM sys.sql_modules AS m LEFT JOIN sys.objects AS o ON (m.object_id = o.object_id) 
                                           WHERE o.name = '{0}' AND o.type_desc LIKE '%TRIGGER%') > 0 
                                           DROP TRIGGER {0} ;", dr["trigger_name"]), cmd1, _generateScriptOnly);
                        Helpers.ExecuteAndLogSql(dr["trigger_body"].ToString(), cmd1, _generateScriptOnly);
                        DBSchema.Tables["trigger"].Rows.Add(dr.ItemArray);
                    }
                    else
                    {
                        if (drsDb[0]["trigger_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' })
                            != dr["trigger_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' }))
                        {
                            OleDbCommand cmd2 = new OleDbCommand("", _cm.SqlConnection);
                            Helpers.ExecuteAndLogSql(string.Format(@"IF (SELECT count(*) FROM sys.sql_modules AS m LEFT JOIN sys.objects AS o ON (m.object_id = o.object_id)
                                           WHERE o.name = '{0}' AND o.type_desc LIKE '%TRIGGER%') > 0
                                            DROP TRIGGER {0};", dr["trigger_name"]), cmd2, _generateScriptOnly);
                            Helpers.ExecuteAndLogSql(dr["trigger_body"].ToString(), cmd2, _generateScriptOnly);
                            drsDb[0]["trigger_body"] = dr["trigger_body"];
                        }
                    }
                }
                else
                {
                    if (drsDb.Length <= 0)
                    {
                        Helpers.ExecuteNonQuery(dr["trigger_body"].ToString().ToUpper().Contains("CREATE TRIGGER ") ? dr["trigger_body"].ToString() : String.Format("CREATE OR REPLACE {0}", dr["trigger_body"]), _cm.OraConnection, _generateScriptOnly);
                        DBSchema.Tables["trigger"].Rows.Add(dr.ItemArray);
                    }
                    else
                    {
                        if (drsDb[0]["trigger_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' })
                            != dr["trigger_body"].ToString().Trim(new char[] { ' ', '\t', '\n', '\r' }))
                        {
                            Helpers.ExecuteNonQuery(dr["trigger_body"].ToString().ToUpper().Contains("CREATE TRIGGER ") ? dr["trigger_body"].ToString() : String.Format("CREATE OR REPLACE {0}", dr["trigger_body"]), _cm.OraConnection, _generateScriptOnly);
                            drsDb[0]["trigger_body"] = dr["trigger_body"];
                        }
                    }
                }
                _cm.CheckConnection(ConnectionState.Closed);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        internal void DropTrigger(string name)
        {
            try
            {
                SqlLog.ClearLog();
                DataRow[] drsDb = DBSchema.Tables["trigger"].Select(string.Format("trigger_name='{0}'", name));

                if (drsDb.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                _cm.CheckConnection(ConnectionState.Open);
                string commandText = String.Format("DROP TRIGGER {0}", name);
                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    Helpers.ExecuteNonQuery(commandText, _cm.SqlConnection, _generateScriptOnly);
                }
                else
                {
                    Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _generateScriptOnly);
                }

                _cm.CheckConnection(ConnectionState.Closed);

                DBSchema.Tables["trigger"].Rows.Remove(drsDb[0]);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }
        internal void RenameTrigger(string name, string new_name)
        {
            try
            {
                SqlLog.ClearLog();
                DataRow[] drsDb = DBSchema.Tables["trigger"].Select(string.Format("trigger_name='{0}'", name));
                if (drsDb.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }


                _cm.CheckConnection(ConnectionState.Open);

                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    Helpers.ExecuteNonQuery(string.Format("sp_rename '{0}', '{1}'", name, new_name), _cm.SqlConnection, _generateScriptOnly);
                }
                else
                {
                    Helpers.ExecuteNonQuery(string.Format("ALTER TRIGGER {0} RENAME TO {1}", name, new_name), _cm.OraConnection, _generateScriptOnly); 
                }

                _cm.CheckConnection(ConnectionState.Closed);
                drsDb[0]["trigger_name"] = new_name;
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }
        #endregion

        #region Patch Keys and Uniques

        #region Every Key

        internal void DropConstraint(string constraint, string tableName, string constraintName)
        {
            try
            {
                SqlLog.ClearLog();
                DataRow[] drsDb = DBSchema.Tables[constraint].Select(string.Format("table_name='{0}' AND {1}_name='{2}'", tableName, constraint, constraintName));
                if (drsDb.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _cm.CheckConnection(ConnectionState.Open);
                string commandText = String.Format("ALTER TABLE [{0}] DROP CONSTRAINT [{1}]", tableName, constraintName);
                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    Helpers.ExecuteNonQuery(commandText, _cm.SqlConnection, _generateScriptOnly); 
                }
                else
                {
                    Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _generateScriptOnly);
                }
                _cm.CheckConnection(ConnectionState.Closed);

                DBSchema.Tables[constraint].Rows.Remove(drsDb[0]);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        internal void RenameConstraint(string constraint, string tableName, string name, string newName)
        {
            try
            {
                SqlLog.ClearLog();
                DataRow[] drsDb = DBSchema.Tables[constraint].Select(string.Format("table_name='{0}' AND {1}_name='{2}'", tableName, constraint, name));
                if (drsDb.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }


                _cm.CheckConnection(ConnectionState.Open);
                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    Helpers.ExecuteNonQuery(string.Format("sp_rename '{0}', '{1}'", name, newName), _cm.SqlConnection, _generateScriptOnly); 
                }
                else
                {
                    Helpers.ExecuteNonQuery(string.Format("ALTER TABLE {0} RENAME CONSTRAINT {1} TO {2}"
                        , tableName, name, newName), _cm.OraConnection, _generateScriptOnly); 
                }
                _cm.CheckConnection(ConnectionState.Closed);
                drsDb[0][constraint + "_name"] = newName;
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        #endregion

        #region Primary Keys

        internal void PatchPrimaryKeys(string tableName, bool patch_exceptions, bool unsafe_mode)
        {
            if (XMLSchema.Tables.IndexOf("primary_key") < 0 || DBSchema.Tables.IndexOf("primary_key") < 0) return;

            DataRow[] initialTable = null;
            if (tableName != "") { initialTable = XMLSchema.Tables["primary_key"].Select(string.Format("table_name='{0}'", tableName)); }
            foreach (DataRow dr in tableName == "" ? XMLSchema.Tables["primary_key"].Select() : initialTable)
            {
                try
                {
                    if (unsafe_mode) { _cm.BeginTransaction(); }
                    DataRow[] dr_db = DBSchema.Tables["primary_key"].Select(string.Format("table_name='{0}'", dr["table_name"]));

                    if (dr_db.Length <= 0)
                    {
                        CreatePrimaryKey(dr);
                        DBSchema.Tables["primary_key"].Rows.Add(dr.ItemArray);
                    }
                    else
                    {
                        if (dr_db[0]["primary_key_name"].ToString().ToUpper() != dr["primary_key_name"].ToString().ToUpper())
                        {
                            if (!_patchOptions.ContainsKey("Patch Primary Keys Names") || _patchOptions["Patch Primary Keys Names"])
                            {
                                RenamePrimaryKey(dr, dr_db[0]);
                                dr_db[0]["primary_key_name"] = dr["primary_key_name"].ToString();
                            }
                         }
                    }
                    if (unsafe_mode) { _cm.CommitTransaction(); }
                }
                catch (Exception ex)
                {
                    string strError = String.Format("Primary Key '{0}' cannot not be created. \nError: {1}", dr["primary_key_name"], ex.Message);
                    string strSource = "primary_key: " + dr["table_name"] + "|" + dr["primary_key_name"];

                    PatchException(ex, strError, strSource, patch_exceptions, unsafe_mode);
                }
            }
        }


        internal void PatchPrimaryKey(string tableName, string primary_key_name)
        {
            _generateScriptOnly = false;
            SqlLog.ClearLog();
            if (XMLSchema.Tables.IndexOf("primary_key") < 0) throw new ArgumentOutOfRangeException();
            try
            {
                DataRow[] drXml = XMLSchema.Tables["primary_key"].Select(string.Format("table_name='{0}'", tableName));
                DataRow[] drDb = DBSchema.Tables["primary_key"].Select(string.Format("table_name='{0}'", drXml[0]["table_name"]));

                _cm.CheckConnection(ConnectionState.Open);
                if (drDb.Length <= 0)
                {
                    CreatePrimaryKey(drXml[0]);
                    DBSchema.Tables["primary_key"].Rows.Add(drXml[0].ItemArray);
                }
                else
                {
                    if (drDb[0]["primary_key_name"].ToString().ToUpper() != drXml[0]["primary_key_name"].ToString().ToUpper())
                    {
                        RenamePrimaryKey(drXml[0], drDb[0]);
                        drDb[0]["primary_key_name"] = drXml[0]["primary_key_name"].ToString();
                    }
                    else
                    {
                        AlterPrimaryKey(drXml[0]);
                        drDb[0]["primary_key_name"] = drXml[0]["primary_key_name"].ToString();
                        drDb[0]["column_name"] = drXml[0]["column_name"].ToString();
                    }
                }
                _cm.CheckConnection(ConnectionState.Closed);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        private void AlterPrimaryKey(DataRow row)
        {
            DataRow[] drMainTable = DBSchema.Tables["primary_key"].Select(string.Format("table_name='{0}'", row["table_name"]));
            DataRow[] drForeign = DBSchema.Tables["foreign_key"].Select(string.Format("primary_table_name='{0}'", row["table_name"]));

            StringBuilder sbSQL = new StringBuilder();

            if (ConnType == SupportedDbTypes.sqlserver)
            {
                if (drMainTable.Length > 0 && row["table_name"].ToString().ToUpper() == drMainTable[0]["table_name"].ToString().ToUpper()
                    && row["column_name"].ToString().ToUpper() == drMainTable[0]["column_name"].ToString().ToUpper()
                    && row["primary_key_name"].ToString().ToUpper() != drMainTable[0]["primary_key_name"].ToString().ToUpper())
                {
                    sbSQL.AppendFormat("EXEC sp_rename '{0}', '{1}'", drMainTable[0]["primary_key_name"], row["primary_key_name"]);
                }
                else
                {
                    foreach (DataRow dr in drForeign)
                    {
                        sbSQL.AppendFormat(@"ALTER TABLE [{0}] DROP CONSTRAINT [{1}] --FK
                                    ", dr["table_name"], dr["foreign_key_name"]);
                    }
                    if (drMainTable.Length > 0)
                    {
                        sbSQL.AppendFormat(@"ALTER TABLE [{0}] DROP CONSTRAINT [{1}] --PK
                                    ", drMainTable[0]["table_name"], drMainTable[0]["primary_key_name"]);
                    }

                    sbSQL.AppendFormat(@"ALTER TABLE [{0}] ADD CONSTRAINT [{1}] PRIMARY KEY ({2})
                                    ", row["table_name"], row["primary_key_name"], row["column_name"]);

                    foreach (DataRow dr in drForeign)
                    {
                        sbSQL.AppendFormat(@"ALTER TABLE [{0}] ADD CONSTRAINT [{1}] FOREIGN KEY ({2}) REFERENCES [{3}] ({4}) ON DELETE {5} ON UPDATE {6}
                                    ", dr["table_name"], dr["foreign_key_name"], dr["column_name"], dr["primary_table_name"], row["column_name"], dr["on_delete"], dr["on_update"]);
                    }
                }

                Helpers.ExecuteNonQuery(sbSQL.ToString(), _cm.SqlConnection, _cm.SqlTrans, _generateScriptOnly);
            }
            else
            {
                OracleCommand cmd3 = new OracleCommand(sbSQL.ToString(), _cm.OraConnection, _cm.OraTrans);

                if (drMainTable.Length > 0 && row["table_name"].ToString().ToUpper() == drMainTable[0]["table_name"].ToString().ToUpper()
                   && row["column_name"].ToString().ToUpper() == drMainTable[0]["column_name"].ToString().ToUpper()
                   && row["primary_key_name"].ToString().ToUpper() != drMainTable[0]["primary_key_name"].ToString().ToUpper())
                {
                    Helpers.ExecuteAndLogSql(String.Format("ALTER TABLE {0} RENAME CONSTRAINT {1} TO {2}",
                        row["table_name"], drMainTable[0]["primary_key_name"], row["primary_key_name"]), cmd3, _generateScriptOnly);
                    _cm.AddOraRollbackScript(String.Format("ALTER TABLE {0} RENAME CONSTRAINT {1} TO {2}", 
                        row["table_name"], row["primary_key_name"], drMainTable[0]["primary_key_name"]));
                }
                else
                {
                    foreach (DataRow drFr in drForeign)
                    {
                        Helpers.ExecuteAndLogSql(String.Format("ALTER TABLE {0} DROP CONSTRAINT {1}",
                            drFr["table_name"], drFr["foreign_key_name"]), cmd3, _generateScriptOnly);
                        _cm.AddOraRollbackScript(String.Format("ALTER TABLE {0} ADD CONSTRAINT {1} FOREIGN KEY ({2})" + 
                            " REFERENCES {3} ({4}) {5}", drFr["table_name"], drFr["foreign_key_name"], drFr["column_name"],
                            drFr["primary_table_name"], drFr["primary_column_name"],
                            drFr["on_delete"].ToString() == "NO ACTION" ? "" : "ON DELETE " + drFr["on_delete"]));

                    }
                    if (drMainTable.Length > 0)
                    {
                        Helpers.ExecuteAndLogSql(String.Format("ALTER TABLE {0} DROP CONSTRAINT {1}",
                            drMainTable[0]["table_name"], drMainTable[0]["primary_key_name"]), cmd3, _generateScriptOnly);
                        _cm.AddOraRollbackScript(String.Format("ALTER TABLE {0} ADD CONSTRAINT {1} PRIMARY KEY ({2})", 
                            drMainTable[0]["table_name"], drMainTable[0]["primary_key_name"], drMainTable[0]["column_name"]));
                    }

                    Helpers.ExecuteAndLogSql(String.Format("ALTER TABLE {0} ADD CONSTRAINT {1} PRIMARY KEY ({2})",
                        row["table_name"], row["primary_key_name"], row["column_name"]), cmd3, _generateScriptOnly);
                    _cm.AddOraRollbackScript(String.Format("ALTER TABLE {0} DROP CONSTRAINT {1}", row["table_name"], row["primary_key_name"]));

                    foreach (DataRow drFr in drForeign)
                    {
                        Helpers.ExecuteAndLogSql(String.Format("ALTER TABLE {0} ADD CONSTRAINT {1} FOREIGN KEY ({2})" +
                            " REFERENCES {3} ({4}) {5}", drFr["table_name"], drFr["foreign_key_name"], drFr["column_name"],
                            drFr["primary_table_name"], row["column_name"],
                            drFr["on_delete"].ToString() == "NO ACTION" ? "" : "ON DELETE " + drFr["on_delete"]),
                            cmd3, _generateScriptOnly);
                        _cm.AddOraRollbackScript(String.Format("ALTER TABLE {0} DROP CONSTRAINT {1}", drFr["table_name"], drFr["foreign_key_name"]));

                    }
                }
            }

            foreach (DataRow dr in drForeign)
            {
                dr["primary_column_name"] = row["column_name"].ToString();
            }

            if (drMainTable.Length > 0)
            {
                DBSchema.Tables["primary_key"].Rows.Remove(drMainTable[0]);
            }
            DBSchema.Tables["primary_key"].Rows.Add(row.ItemArray);
        }

        private void CreatePrimaryKey(DataRow xmlRow)
        {
            if (ConnType == SupportedDbTypes.sqlserver)
            {
                Helpers.ExecuteNonQuery(string.Format("ALTER TABLE [{0}] ADD CONSTRAINT [{1}] PRIMARY KEY ({2})", xmlRow["table_name"], xmlRow["primary_key_name"], xmlRow["column_name"]),
                _cm.SqlConnection, _cm.SqlTrans, _generateScriptOnly); 
            }
            else
            {
                Helpers.ExecuteNonQuery(String.Format("ALTER TABLE {0} ADD CONSTRAINT {1} PRIMARY KEY ({2})", xmlRow["table_name"], xmlRow["primary_key_name"], 
                    SetQuotesForPrimaryKey(xmlRow["column_name"].ToString().ToUpper())), _cm.OraConnection, _cm.OraTrans, _generateScriptOnly);
                _cm.AddOraRollbackScript(String.Format("ALTER TABLE {0} DROP CONSTRAINT {1}", xmlRow["table_name"], xmlRow["primary_key_name"]));
            }
        }

        
        private string SetQuotesForPrimaryKey(string s)
        {//appx for : column1, column2  
            string[] value = s.Split(new char[] { ',', ' ' });
            s = null;
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i].Trim() != "")
                {
                    s = s + '"' + value[i] + '"';
                    if (i != value.Length - 1) { s += ", "; }
                }
            }
            return s;
        }

        private void RenamePrimaryKey(DataRow xmlRow, DataRow dbRow)
        {
            if (ConnType == SupportedDbTypes.sqlserver)
            {
                Helpers.ExecuteNonQuery(string.Format("EXEC sp_rename '{0}', '{1}'", dbRow["primary_key_name"],
                    xmlRow["primary_key_name"]), _cm.SqlConnection, _cm.SqlTrans, _generateScriptOnly);
            }
            else
            {
                Helpers.ExecuteNonQuery(String.Format("ALTER TABLE {0} RENAME CONSTRAINT {1} TO {2}", xmlRow["table_name"],
                    dbRow["primary_key_name"], xmlRow["primary_key_name"]), _cm.OraConnection, _cm.OraTrans, _generateScriptOnly);
                _cm.AddOraRollbackScript(String.Format("ALTER TABLE {0} RENAME CONSTRAINT {1} TO {2}", xmlRow["table_name"],
                    xmlRow["primary_key_name"], dbRow["primary_key_name"]));
           }
        }
        #endregion

        #region Foreign Keys

        private void PatchForeignKeys(string tableName, bool patch_exceptions, bool unsafe_mode)
        {
            if (XMLSchema.Tables.IndexOf("foreign_key") >= 0 && DBSchema.Tables.IndexOf("foreign_key") >= 0)
            {
                DataRow[] initialTable = null;
                if (tableName != "") { initialTable = XMLSchema.Tables["foreign_key"].Select(string.Format("table_name='{0}'", tableName)); }
                foreach (DataRow dr in tableName == "" ? XMLSchema.Tables["foreign_key"].Select() : initialTable)
                {
                    try
                    {
                        if (unsafe_mode) { _cm.BeginTransaction(); }
                        DataRow[] drFind = DBSchema.Tables["foreign_key"].Select(
                            string.Format("foreign_key_name='{0}' AND table_name='{1}' AND column_name='{2}' AND primary_table_name='{3}' AND primary_column_name='{4}' AND on_delete='{5}' AND on_update='{6}'",
                            dr["foreign_key_name"], dr["table_name"], dr["column_name"], dr["primary_table_name"], dr["primary_column_name"],
                            dr["on_delete"], ConnType == SupportedDbTypes.oracle ? "NO ACTION" : dr["on_update"]));

                        if (drFind.Length <= 0)
                        {
                            AddForeignKey(dr);
                            DBSchema.Tables["foreign_key"].Rows.Add(dr.ItemArray);
                        }
                        if (unsafe_mode) { _cm.CommitTransaction(); }
                    }
                    catch (Exception ex)
                    {
                        string strError = String.Format("Foreign Key '{0}' cannot not be created. \nError: {1}", dr["foreign_key_name"], ex.Message);
                        string strSource = "foreign_key: " + dr["table_name"] + "|" + dr["foreign_key_name"];

                        PatchException(ex, strError, strSource, patch_exceptions, unsafe_mode);
                    }
                }
            }
        }

        internal void PatchForeignKey(string tableName, string foreignKeyName)
        {            
            _generateScriptOnly = false;
            SqlLog.ClearLog();
            if (XMLSchema.Tables.IndexOf("foreign_key") < 0) throw new ArgumentOutOfRangeException();
            try
            {
                DataRow[] drsDb = DBSchema.Tables["foreign_key"].Select(string.Format("foreign_key_name='{0}' AND table_name='{1}'", foreignKeyName, tableName));
                DataRow[] drsXml = XMLSchema.Tables["foreign_key"].Select(string.Format("foreign_key_name='{0}' AND table_name='{1}'", foreignKeyName, tableName));

                if (drsXml.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                if (drsDb.Length > 0 && drsXml.Length > 0 && drsXml[0]["column_name"].ToString() == drsDb[0]["column_name"].ToString()
                       && drsXml[0]["primary_table_name"].ToString() == drsDb[0]["primary_table_name"].ToString()
                       && drsXml[0]["primary_column_name"].ToString() == drsDb[0]["primary_column_name"].ToString()
                       && drsXml[0]["on_delete"].ToString() == drsDb[0]["on_delete"].ToString()
                       && drsXml[0]["on_update"].ToString() == drsDb[0]["on_update"].ToString())
                {
                    return;
                }

                DataRow dr = drsXml[0];

                _cm.CheckConnection(ConnectionState.Open);


                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    Helpers.ExecuteNonQuery(String.Format(@"IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS WHERE constraint_name='{1}')
        	                    ALTER TABLE [{0}] DROP CONSTRAINT [{1}]
                                ALTER TABLE [{0}] ADD CONSTRAINT [{1}] FOREIGN KEY ({2}) REFERENCES [{3}] ({4}) ON DELETE {5} ON UPDATE {6};", 
                                dr["table_name"], dr["foreign_key_name"], dr["column_name"], dr["primary_table_name"],
                                dr["primary_column_name"], dr["on_delete"], dr["on_update"]), 
                                _cm.SqlConnection, _generateScriptOnly);
                }
                else
                {
                    OracleCommand cmd = new OracleCommand("", _cm.OraConnection);
                    

                    if (drsDb.Length > 0)
                    {
                        Helpers.ExecuteAndLogSql(String.Format("ALTER TABLE {0} DROP CONSTRAINT {1}",
                            dr["table_name"], dr["foreign_key_name"]), cmd, _generateScriptOnly);
                    }
                    Helpers.ExecuteAndLogSql(String.Format("ALTER TABLE {0} ADD CONSTRAINT {1} FOREIGN KEY ({2})" + 
                        " REFERENCES {3} ({4}) {5}", dr["table_name"], dr["foreign_key_name"], dr["column_name"], dr["primary_table_name"], 
                        dr["primary_column_name"], dr["on_delete"].ToString() == "NO ACTION" ? "" : "ON DELETE " + dr["on_delete"]),
                        cmd, _generateScriptOnly);
                }

                if (drsDb.Length <= 0)
                {
                    DBSchema.Tables["foreign_key"].Rows.Add(dr.ItemArray);
                }
                else
                {
                    drsDb[0]["column_name"] = dr["column_name"];
                    drsDb[0]["primary_table_name"] = dr["primary_table_name"];
                    drsDb[0]["primary_column_name"] = dr["primary_column_name"];
                    drsDb[0]["on_delete"] = dr["on_delete"];
                    drsDb[0]["on_update"] = dr["on_update"];
                }
                _cm.CheckConnection(ConnectionState.Closed);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        private void AddForeignKey(DataRow row)
        {
            if (ConnType == SupportedDbTypes.sqlserver)
            {
                Helpers.ExecuteNonQuery(String.Format(@"IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS WHERE constraint_name='{1}')
        	        ALTER TABLE [{0}] DROP CONSTRAINT [{1}]
                    ALTER TABLE [{0}] ADD CONSTRAINT [{1}] FOREIGN KEY ({2}) REFERENCES [{3}] ({4}) ON DELETE {5} ON UPDATE {6};",
                        row["table_name"], row["foreign_key_name"], row["column_name"], row["primary_table_name"], row["primary_column_name"],
                        row["on_delete"], row["on_update"]), _cm.SqlConnection, _cm.SqlTrans, _generateScriptOnly);
            }
            else
            {
                Helpers.ExecuteNonQuery(String.Format("ALTER TABLE {0} ADD CONSTRAINT {1} FOREIGN KEY ({2})" + 
                    " REFERENCES {3} ({4}) {5}", row["table_name"], row["foreign_key_name"], row["column_name"], row["primary_table_name"],
                     row["primary_column_name"], row["on_delete"].ToString() == "NO ACTION" ? "" : "ON DELETE " + row["on_delete"]),
                     _cm.OraConnection, _cm.OraTrans, _generateScriptOnly);
                _cm.AddOraRollbackScript(String.Format("ALTER TABLE {0} DROP CONSTRAINT {1}", row["table_name"], row["foreign_key_name"]));
            }
        }

        #endregion

        #region Uniques

        private void PatchUniques(string tableName, bool patch_exceptions, bool unsafe_mode)
        {
            if (XMLSchema.Tables.IndexOf("unique") >= 0 && DBSchema.Tables.IndexOf("unique") >= 0)
            {
                DataRow[] initialTable = null;
                if (tableName != "") { initialTable = XMLSchema.Tables["unique"].Select(string.Format("table_name='{0}'", tableName)); }
                foreach (DataRow dr in tableName == "" ? XMLSchema.Tables["unique"].Select() : initialTable)
                {
                    try
                    {
                        if (unsafe_mode) { _cm.BeginTransaction(); }
                        DataRow[] drFind = DBSchema.Tables["unique"].Select(
                            string.Format("table_name='{0}' AND column_name='{1}'", dr["table_name"], dr["column_name"]));

                        if (drFind.Length <= 0)
                        {
                            AddUnique(dr);
                            DBSchema.Tables["unique"].Rows.Add(dr.ItemArray);
                        }
                        else if (drFind.Length == 1 && drFind[0]["unique_name"].ToString().ToUpper() != dr["unique_name"].ToString().ToUpper())
                        {
                            if (!_patchOptions.ContainsKey("Patch Uniques Names") || _patchOptions["Patch Uniques Names"])
                            {
                                RenameUnique(dr, drFind[0]);
                                drFind[0]["unique_name"] = dr["unique_name"].ToString();
                            }
                        }
                        if (unsafe_mode) { _cm.CommitTransaction(); }
                    }
                    catch (Exception ex)
                    {
                        string strError = string.Format("Unique constraint '{0}' cannot not be created. \nError: {1}", dr["unique_name"], ex.Message);
                        string strSource = String.Format("unique: {0}|{1}", dr["table_name"], dr["unique_name"]);

                        PatchException(ex, strError, strSource, patch_exceptions, unsafe_mode);
                    }
                }
            }
        }

        internal void PatchUnique(string tableName, string uniqueName)
        {
            _generateScriptOnly = false;
            SqlLog.ClearLog();
            if (XMLSchema.Tables.IndexOf("unique") < 0) throw new ArgumentOutOfRangeException();
            try
            {
                DataRow[] drsDb = DBSchema.Tables["unique"].Select(string.Format("unique_name='{0}' AND table_name='{1}'", uniqueName, tableName));
                DataRow[] drsXml = XMLSchema.Tables["unique"].Select(string.Format("unique_name='{0}' AND table_name='{1}'", uniqueName, tableName));

                if (drsXml.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                if (drsDb.Length > 0 && drsXml.Length > 0 && drsXml[0]["column_name"].ToString() == drsDb[0]["column_name"].ToString())
                {
                    return;
                }

                DataRow dr = drsXml[0];

                _cm.CheckConnection(ConnectionState.Open);

                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    Helpers.ExecuteNonQuery(String.Format(@"ALTER TABLE [{0}] ADD CONSTRAINT [{1}] UNIQUE ({2});",
                        dr["table_name"], dr["unique_name"], dr["column_name"]), _cm.SqlConnection, _cm.SqlTrans, _generateScriptOnly); 
                }
                else
                {
                    OracleCommand cmd = new OracleCommand("", _cm.OraConnection);
                    

                    if (drsDb.Length > 0)
                    {
                        Helpers.ExecuteAndLogSql(String.Format("ALTER TABLE {0} DROP CONSTRAINT {1}", dr["table_name"],
                            dr["unique_name"]), cmd, _generateScriptOnly);
                    }
                    Helpers.ExecuteAndLogSql(String.Format("ALTER TABLE {0} ADD CONSTRAINT {1} UNIQUE ({2})",
                        dr["table_name"], dr["unique_name"], dr["column_name"]), cmd, _generateScriptOnly);
                }

                if (drsDb.Length <= 0)
                {
                    DBSchema.Tables["unique"].Rows.Add(dr.ItemArray);
                }
                else
                {
                    drsDb[0]["column_name"] = dr["column_name"];
                }
                _cm.CheckConnection(ConnectionState.Closed);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        private void AddUnique(DataRow row)
        {
            if (ConnType == SupportedDbTypes.sqlserver)
            {
                Helpers.ExecuteNonQuery(String.Format(@"ALTER TABLE [{0}] ADD CONSTRAINT [{1}] UNIQUE ({2});",
                    row["table_name"], row["unique_name"], row["column_name"]), _cm.SqlConnection, 
                    _cm.SqlTrans, _generateScriptOnly);
            }
            else
            {
                Helpers.ExecuteNonQuery(String.Format("ALTER TABLE {0} ADD CONSTRAINT {1} UNIQUE ({2})",
                    row["table_name"], row["unique_name"], row["column_name"]), _cm.OraConnection, 
                    _cm.OraTrans, _generateScriptOnly);
                _cm.AddOraRollbackScript(String.Format("ALTER TABLE {0} DROP CONSTRAINT {1}", row["table_name"], row["unique_name"]));
            }
        }

        private void RenameUnique(DataRow xmlRow, DataRow dbRow)
        {
            if (ConnType == SupportedDbTypes.sqlserver)
            {
                Helpers.ExecuteNonQuery(string.Format("EXEC sp_rename '{0}', '{1}'", dbRow["unique_name"],
                    xmlRow["unique_name"]), _cm.SqlConnection, _cm.SqlTrans, _generateScriptOnly);
            }
            else
            {
                Helpers.ExecuteNonQuery(String.Format("ALTER TABLE {0} RENAME CONSTRAINT {1} TO {2}", xmlRow["table_name"],
                    dbRow["unique_name"], xmlRow["unique_name"]), _cm.OraConnection, _cm.OraTrans, _generateScriptOnly);
                _cm.AddOraRollbackScript(String.Format("ALTER TABLE {0} RENAME CONSTRAINT {1} TO {2}", xmlRow["table_name"], 
                    xmlRow["unique_name"], dbRow["unique_name"]));
            }
        }

        #endregion

        #endregion

        #region Patch Identities

        private void AddSqlIdentity(DataRow row)
        {
            if (ConnType != SupportedDbTypes.sqlserver) return;

            DataRow[] drMainTable = DBSchema.Tables["primary_key"].Select(string.Format("table_name='{0}'", row["table_name"]));
            DataRow[] drForeign = DBSchema.Tables["foreign_key"].Select(string.Format("primary_table_name='{0}' AND primary_column_name='{1}'", row["table_name"], row["column_name"]));
            DataRow[] drIndexes = DBSchema.Tables["index"].Select(string.Format("table_name='{0}'", row["table_name"]));
            DataRow[] drColumns = DBSchema.Tables["column"].Select(string.Format("table_name='{0}'", row["table_name"]));

            StringBuilder columnList = new StringBuilder();
            foreach (DataRow dr in drColumns)
            {
                if (columnList.Length > 0)
                {
                    columnList.AppendFormat(",{0}", dr["column_name"]);
                }
                else
                {
                    columnList.Append(dr["column_name"]);
                }
            }

            StringBuilder sbSQL = new StringBuilder(string.Format("                  IF object_id('tempdb..##dbupdater_identity_table') IS NOT NULL\r\n\t\t                                        BEGIN DROP TABLE ##dbupdater_identity_table END\t \r\n\t                                            SELECT {0} INTO ##dbupdater_identity_table FROM {1}\r\n                                                ", columnList.ToString(), row["table_name"]));
            foreach (DataRow dr in drForeign)
            {
                sbSQL.AppendFormat("ALTER TABLE [{0}] DROP CONSTRAINT [{1}] --FK\r\n                                    ", dr["table_name"], dr["foreign_key_name"]);
            }
            if (drMainTable.Length > 0)
            {
                sbSQL.AppendFormat("ALTER TABLE [{0}] DROP CONSTRAINT [{1}] --PK\r\n                                    ", drMainTable[0]["table_name"], drMainTable[0]["primary_key_name"]);
            }
            foreach (DataRow dr in drIndexes)
            {
                sbSQL.AppendFormat("DROP INDEX [{0}] ON [{1}] --index\r\n                                    ", dr["index_name"], dr["table_name"]);
            }

            sbSQL.AppendFormat("             TRUNCATE TABLE [{0}]\r\n\r\n\t                                            ALTER TABLE [{0}] DROP COLUMN [{1}]\r\n\t                                            ALTER TABLE [{0}] ADD [{1}] int not null identity(1,1) {2}\r\n\r\n\t                                            SET IDENTITY_INSERT [{0}] ON\r\n\t                                            INSERT INTO [{0}] ({3}) SELECT {3} FROM ##dbupdater_identity_table\r\n\t                                            SET IDENTITY_INSERT [{0}] OFF\r\n                                                ",
                row["table_name"], row["column_name"], Convert.ToBoolean(row["is_not_for_replication"]) ? "NOT FOR REPLICATION" : "", columnList.ToString());

            if (drMainTable.Length > 0)
            {
                sbSQL.AppendFormat("ALTER TABLE [{0}] ADD CONSTRAINT [{1}] PRIMARY KEY ({2})\r\n                                      ", drMainTable[0]["table_name"], drMainTable[0]["primary_key_name"], drMainTable[0]["column_name"]);
            }
            foreach (DataRow dr in drForeign)
            {
                sbSQL.AppendFormat("ALTER TABLE [{0}] ADD CONSTRAINT [{1}] FOREIGN KEY ({2}) REFERENCES [{3}] ({4}) ON DELETE {5} ON UPDATE {6}\r\n                                    ",
                    dr["table_name"], dr["foreign_key_name"], dr["column_name"], dr["primary_table_name"], dr["primary_column_name"], dr["on_delete"], dr["on_update"]);
            }
            foreach (DataRow dr in drIndexes)
            {
                sbSQL.AppendFormat("CREATE {0} INDEX [{1}] ON [{2}] ({3});\r\n                                    ", dr["is_unique"], dr["index_name"], dr["table_name"], dr["column_name"]);
            }
            sbSQL.Append("           DROP TABLE ##dbupdater_identity_table");

            Helpers.ExecuteNonQuery(sbSQL.ToString(), _cm.SqlConnection, _cm.SqlTrans, _generateScriptOnly);
        }

        private void AddOraIdentity(DataRow row, DataRow[] rowsSeq, DataRow[] rowsTrig)
        {
            try
            {
                if (ConnType != SupportedDbTypes.oracle) return;

                int hashCode = string.Format("{0}|{1}", row["table_name"], row["column_name"]).ToUpper().GetHashCode();
                hashCode *= hashCode < 0 ? -1 : 1;

                OracleCommand cmd = new OracleCommand(string.Format("SELECT MAX({0}) FROM {1}", row["column_name"], row["table_name"]), _cm.OraConnection, _cm.OraTrans);
                object maxValue = cmd.ExecuteScalar();
                // The sequence starts one above the current maximum of the column, or at 1 for an
                // empty table or values below 1, so the trigger's first nextval is a new key.
                if (maxValue is DBNull || Convert.ToInt32(maxValue) < 1)
                {
                    maxValue = 0;
                }

                if (rowsSeq.Length > 0)
                {
                    cmd.CommandText = string.Format("SELECT seq_{0}.nextval FROM DUAL", hashCode);
                    int lastValue = Convert.ToInt32(cmd.ExecuteScalar()) - 1;
                    Helpers.ExecuteAndLogSql(string.Format("DROP SEQUENCE seq_{0}", hashCode), cmd, _generateScriptOnly);
                    _cm.AddOraRollbackScript(string.Format("CREATE SEQUENCE seq_{0} START WITH {1}", hashCode, lastValue >= 1 ? lastValue : 1));
                }

                Helpers.ExecuteAndLogSql(string.Format("CREATE SEQUENCE seq_{0} START WITH {1}", hashCode, Convert.ToInt32(maxValue) + 1), cmd, _generateScriptOnly);
                _cm.AddOraRollbackScript(string.Format("DROP SEQUENCE seq_{0}", hashCode));

                Helpers.ExecuteAndLogSql(string.Format("CREATE OR REPLACE TRIGGER trig_{0} BEFORE INSERT ON {1} FOR EACH ROW WHEN (new.{2} IS NULL) BEGIN SELECT seq_{0}.nextval INTO :new.{2} FROM dual; END;",
                    hashCode, row["table_name"], row["column_name"]), cmd, _generateScriptOnly);
                if (rowsTrig.Length > 0)
                {
                    _cm.AddOraRollbackScript(string.Format("CREATE OR REPLACE TRIGGER {0}", rowsTrig[0]["trigger_body"]));
                }
                else
                {
                    _cm.AddOraRollbackScript(string.Format("DROP TRIGGER trig_{0}", hashCode));
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal void DropIdentity(string tableName, string columnName)
        {
            try
            {
                SqlLog.ClearLog();
                DataRow[] drsDb = DBSchema.Tables["identity"].Select(string.Format("table_name='{0}' AND column_name='{1}'", tableName, columnName));
                if (drsDb.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _cm.CheckConnection(ConnectionState.Open);
                _cm.BeginTransaction();
                if (ConnType != SupportedDbTypes.sqlserver) return;

                DataRow[] drMainTable = DBSchema.Tables["primary_key"].Select(string.Format("table_name='{0}'", tableName));
                DataRow[] drForeign = DBSchema.Tables["foreign_key"].Select(string.Format("primary_table_name='{0}' AND primary_column_name='{1}'", tableName, columnName));
                DataRow[] drIndexes = DBSchema.Tables["index"].Select(string.Format("table_name='{0}'", tableName));
                DataRow[] drColumns = DBSchema.Tables["column"].Select(string.Format("table_name='{0}'", tableName));

                StringBuilder columnList = new StringBuilder();
                foreach (DataRow dr in drColumns)
                {
                    if (columnList.Length > 0)
                    {
                        columnList.AppendFormat(",{0}", dr["column_name"]);
                    }
                    else
                    {
                        columnList.Append(dr["column_name"]);
                    }
                }

                StringBuilder sbSQL = new StringBuilder(string.Format("                  IF object_id('tempdb..##dbupdater_identity_table') IS NOT NULL\r\n\t\t                                        BEGIN DROP TABLE ##dbupdater_identity_table END\t \r\n\t                                            SELECT {0} INTO ##dbupdater_identity_table FROM {1}\r\n                                                ", columnList.ToString(), tableName));
                foreach (DataRow dr in drForeign)
                {
                    sbSQL.AppendFormat("ALTER TABLE [{0}] DROP CONSTRAINT [{1}] --FK\r\n                                    ", dr["table_name"], dr["foreign_key_name"]);
                }
                if (drMainTable.Length > 0)
                {
                    sbSQL.AppendFormat("ALTER TABLE [{0}] DROP CONSTRAINT [{1}] --PK\r\n                                    ", drMainTable[0]["table_name"], drMainTable[0]["primary_key_name"]);
                }
                foreach (DataRow dr in drIndexes)
                {
                    sbSQL.AppendFormat("DROP INDEX [{0}] ON [{1}] --index\r\n                                    ", dr["index_name"], dr["table_name"]);
                }

                sbSQL.AppendFormat("             TRUNCATE TABLE [{0}]\r\n\r\n\t                                            ALTER TABLE [{0}] DROP COLUMN [{1}]\r\n\t                                            ALTER TABLE [{0}] ADD [{1}] int NOT NULL \r\n\r\n\t                                            INSERT INTO [{0}] ({2}) SELECT {2} FROM ##dbupdater_identity_table\r\n                                                ",
                    tableName, columnName, columnList.ToString());

                if (drMainTable.Length > 0)
                {
                    sbSQL.AppendFormat("ALTER TABLE [{0}] ADD CONSTRAINT [{1}] PRIMARY KEY ({2})\r\n                                      ", drMainTable[0]["table_name"], drMainTable[0]["primary_key_name"], drMainTable[0]["column_name"]);
                }
                foreach (DataRow dr in drForeign)
                {
                    sbSQL.AppendFormat("ALTER TABLE [{0}] ADD CONSTRAINT [{1}] FOREIGN KEY ({2}) REFERENCES [{3}] ({4}) ON DELETE {5} ON UPDATE {6}\r\n                                    ",
                        dr["table_name"], dr["foreign_key_name"], dr["column_name"], dr["primary_table_name"], dr["primary_column_name"], dr["on_delete"], dr["on_update"]);
                }
                foreach (DataRow dr in drIndexes)
                {
                    sbSQL.AppendFormat("CREATE {0} INDEX [{1}] ON [{2}] ({3});\r\n                                    ", dr["is_unique"], dr["index_name"], dr["table_name"], dr["column_name"]);
                }
                sbSQL.Append("           DROP TABLE ##dbupdater_identity_table");

                Helpers.ExecuteNonQuery(sbSQL.ToString(), _cm.SqlConnection, _cm.SqlTrans, _generateScriptOnly);
                _cm.SqlTrans.Commit();
                _cm.CheckConnection(ConnectionState.Closed);

                DBSchema.Tables["identity"].Rows.Remove(drsDb[0]);
            }
            catch (Exception ex)
            {
                if (_cm.SqlTrans != null) { _cm.SqlTrans.Rollback(); }
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        internal void DropSequence(string name)
        {
            try
            {
                SqlLog.ClearLog();
                if (ConnType != SupportedDbTypes.oracle) return;

                DataRow[] drsDb = DBSchema.Tables["ident_sequence"].Select(string.Format("sequence_name='{0}'", name));
                if (drsDb.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _cm.CheckConnection(ConnectionState.Open);
                string commandText = String.Format("DROP SEQUENCE {0}", name);
                Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _generateScriptOnly);
                _cm.CheckConnection(ConnectionState.Closed);

                DBSchema.Tables["ident_sequence"].Rows.Remove(drsDb[0]);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        private void PatchOraIdentities(bool patch_exceptions, bool unsafe_mode)
        {
            if (ConnType == SupportedDbTypes.oracle && XMLSchema.Tables.IndexOf("identity") >= 0
                && DBSchema.Tables.IndexOf("ident_sequence") >= 0 && DBSchema.Tables.IndexOf("ident_trigger") >= 0)
            {
                foreach (DataRow dr in XMLSchema.Tables["identity"].Rows)
                {
                    int hashCode = -1;
                    try
                    {
                        if (unsafe_mode) { _cm.BeginTransaction(); }
                        hashCode = string.Format("{0}|{1}", dr["table_name"], dr["column_name"]).ToUpper().GetHashCode();
                        hashCode *= hashCode < 0 ? -1 : 1;

                        DataRow[] drSeq = DBSchema.Tables["ident_sequence"].Select(string.Format("sequence_name='seq_{0}'", hashCode));
                        DataRow[] drTrig = DBSchema.Tables["ident_trigger"].Select(string.Format("trigger_name='trig_{0}'", hashCode));

                        if (drSeq.Length <= 0 || drTrig.Length <= 0)
                        {
                            AddOraIdentity(dr, drSeq, drTrig);
                            if (drSeq.Length > 0)
                            {
                                DBSchema.Tables["ident_sequence"].Rows.Remove(drSeq[0]);
                            }
                            DBSchema.Tables["ident_sequence"].Rows.Add(new object[] { string.Format("seq_{0}", hashCode) });
                            if (drTrig.Length > 0)
                            {
                                DBSchema.Tables["ident_trigger"].Rows.Remove(drTrig[0]);
                            }
                            DBSchema.Tables["ident_trigger"].Rows.Add(new object[] { string.Format("trig_{0}", hashCode) });
                        }
                        if (unsafe_mode) { _cm.CommitTransaction(); }
                    }
                    catch (Exception ex)
                    {
                        string strError = string.Format("Identity Trigger 'trig_{0}', Sequence 'seq_{0}' cannot not be created. \nError: {1}", hashCode, ex.Message);
                        string strSource = "identity: " + dr["table_name"] + "|" + dr["column_name"];

                        PatchException(ex, strError, strSource, patch_exceptions, unsafe_mode);
                    }
                }
            }
        }

        private void PatchSqlIdentities()
        {
            if (ConnType != SupportedDbTypes.sqlserver || XMLSchema.Tables.IndexOf("identity") < 0) return;

            bool askUser = true;
            _cm.CheckConnection(ConnectionState.Open);
            StringBuilder failedFields = new StringBuilder();

            foreach (DataRow dr in XMLSchema.Tables["identity"].Rows)
            {
                _cm.BeginTransaction();
                try
                {
                    DataRow[] drFind = DBSchema.Tables["identity"].Select(string.Format("table_name='{0}' AND column_name='{1}' AND is_not_for_replication={2}",
                        dr["table_name"], dr["column_name"], dr["is_not_for_replication"]));

                    if (drFind.Length <= 0)
                    {
                        if (askUser)
                        {
                            if (_generateScriptOnly || MessageBox.Show("Would you like to patch Identity?", "Patch Identity", MessageBoxButtons.OKCancel) == DialogResult.OK)
                            {
                                askUser = false;
                            }
                            else
                            {
                                break;
                            }
                        }
                        AddSqlIdentity(dr);
                        DBSchema.Tables["identity"].Rows.Add(dr.ItemArray);
                    }
                }
                catch (Exception ex)
                {
                    string strError = string.Format("Identity on '{0}.{1}' cannot not be created. \nError: {2}", dr["table_name"], dr["column_name"], ex.Message);
                    AddError(strError, "identity: " + dr["table_name"] + "|" + dr["column_name"]);
                    failedFields.Append((failedFields.Length > 0 ? ", " : "") + dr["table_name"] + "." + dr["column_name"]);
                    _cm.RollbackTransaction();
                    continue;
                }
                _cm.CommitTransaction();
            }
            _cm.CheckConnection(ConnectionState.Closed);

            if (failedFields.Length > 0)
            {
                failedFields.Insert(0, "Cannot add identity to fields: ");
                MessageBox.Show(failedFields.ToString().TrimEnd(new char[] { ',', ' ' }), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        internal void PatchSqlIdentity(string tableName, bool forceNewConnect)
        {
            if (XMLSchema.Tables.IndexOf("identity") < 0) throw new ArgumentOutOfRangeException();
            try
            {
                DataRow[] drsDb = DBSchema.Tables["identity"].Select(string.Format("table_name='{0}'", tableName));
                DataRow[] drsXml = XMLSchema.Tables["identity"].Select(string.Format("table_name='{0}'", tableName));

                if (drsXml.Length == 0) return;

                if (forceNewConnect)
                {
                    _cm.CheckConnection(ConnectionState.Open);
                    _cm.BeginTransaction();
                }

                if (drsDb.Length <= 0 || drsDb[0]["column_name"].ToString().ToUpper() != drsXml[0]["column_name"].ToString().ToUpper()
                    || drsDb[0]["is_not_for_replication"].ToString() != drsXml[0]["is_not_for_replication"].ToString())
                {
                    AddSqlIdentity(drsXml[0]);
                    DBSchema.Tables["identity"].Rows.Add(drsXml[0].ItemArray);
                }

                if (forceNewConnect)
                {
                    _cm.CommitTransaction();
                    _cm.CheckConnection(ConnectionState.Closed);
                }
            }
            catch (Exception ex)
            {
                _cm.RollbackTransaction();
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        internal void PatchOraIdentity(string tableName, bool forceNewConnect)
        {
            if (ConnType != SupportedDbTypes.oracle || XMLSchema.Tables.IndexOf("identity") < 0
                || DBSchema.Tables.IndexOf("ident_sequence") < 0 || DBSchema.Tables.IndexOf("ident_trigger") < 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            try
            {
                DataRow[] drsXml = XMLSchema.Tables["identity"].Select(string.Format("table_name='{0}'", tableName));
                if (drsXml.Length == 0) return;

                if (forceNewConnect)
                {
                    _cm.CheckConnection(ConnectionState.Open);
                    _cm.BeginTransaction();
                    _cm.ClearOraRollbackScript();
                }

                DataRow[] drSeq = DBSchema.Tables["ident_sequence"].Select(string.Format("sequence_name='seq_{0}'", Helpers.GetHash(tableName, drsXml[0]["column_name"].ToString())));
                DataRow[] drTrig = DBSchema.Tables["ident_trigger"].Select(string.Format("trigger_name='trig_{0}'", Helpers.GetHash(tableName, drsXml[0]["column_name"].ToString())));

                if (drSeq.Length <= 0 || drTrig.Length <= 0)
                {
                    AddOraIdentity(drsXml[0], drSeq, drTrig);
                    if (drSeq.Length > 0)
                    {
                        DBSchema.Tables["ident_sequence"].Rows.Remove(drSeq[0]);
                    }
                    DBSchema.Tables["ident_sequence"].Rows.Add(new object[] { string.Format("seq_{0}", Helpers.GetHash(tableName, drsXml[0]["column_name"].ToString())) });
                    if (drTrig.Length > 0)
                    {
                        DBSchema.Tables["ident_trigger"].Rows.Remove(drTrig[0]);
                    }
                    DBSchema.Tables["ident_trigger"].Rows.Add(new object[] { string.Format("trig_{0}", Helpers.GetHash(tableName, drsXml[0]["column_name"].ToString())) });
                }

                if (forceNewConnect)
                {
                    _cm.CommitTransaction();
                    _cm.CheckConnection(ConnectionState.Closed);
                }
            }
            catch (Exception ex)
            {
                if (forceNewConnect)
                {
                    PatchException();
                }
                throw ex;
            }
        }

        internal void PatchIdentity(string tableName, bool forceNewConnect)
        {
            _generateScriptOnly = false;
            SqlLog.ClearLog();
            if (ConnType == SupportedDbTypes.sqlserver)
            {
                PatchSqlIdentity(tableName, forceNewConnect);
                return;
            }
            PatchOraIdentity(tableName, forceNewConnect);
        }

        #endregion

        #region Patch Columns

        private void CreateTable(DataRow row, bool isIdentity, bool isNotForReplication)
        {
            if (ConnType == SupportedDbTypes.sqlserver)
            {
                string commandText = string.Format(@"CREATE TABLE [{0}]([{1}] {2} {3} {4} {5} NULL {6})",
                    row["table_name"], row["column_name"], row["data_type"], isIdentity ? "identity(1,1)" : "", isIdentity && isNotForReplication ? "NOT FOR REPLICATION" : "",
                        row["nullable"].ToString() == "YES" ? "" : "NOT ", row.IsNull("column_default") ? "" : "DEFAULT " + row["column_default"]);
                 Helpers.ExecuteNonQuery(commandText,
                    _cm.SqlConnection, _cm.SqlTrans, _generateScriptOnly);
            }
            else
            {
                string commandText = String.Format(@"CREATE TABLE ""{0}""(""{1}"" {2} {3} {4} NULL)",
                    row["table_name"].ToString().ToUpper(), row["column_name"].ToString().ToUpper(), row["data_type"],
                        row.IsNull("column_default") ? "" : "DEFAULT " + row["column_default"],
                        row["nullable"].ToString() == "YES" ? "" : "NOT ");
                Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _cm.OraTrans, _generateScriptOnly);
                _cm.AddOraRollbackScript(String.Format("DROP TABLE \"{0}\"", row["table_name"].ToString().ToUpper()));
            }
        }

        internal void DropTable(string tableName)
        {
            try
            {
                SqlLog.ClearLog();
                DataRow[] drs = DBSchema.Tables["column"].Select(string.Format("table_name='{0}'", tableName));
                if (drs.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _cm.CheckConnection(ConnectionState.Open);
                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    string commandText = string.Format("DROP TABLE [{0}]", tableName);
                    Helpers.ExecuteNonQuery(commandText, _cm.SqlConnection, _generateScriptOnly); 
                }
                else
                {
                    string commandText = String.Format("DROP TABLE {0}", tableName);

                    Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _generateScriptOnly); 
                }
                _cm.CheckConnection(ConnectionState.Closed);

                DataRow[] rowset = null;

                foreach (DataRow dr in drs)
                {
                    DBSchema.Tables["column"].Rows.Remove(dr);
                }

                rowset = DBSchema.Tables["primary_key"].Select(string.Format("table_name='{0}'", tableName));
                foreach (DataRow dr in rowset)
                {
                    DBSchema.Tables["primary_key"].Rows.Remove(dr);
                }

                rowset = DBSchema.Tables["foreign_key"].Select(string.Format("table_name='{0}'", tableName));
                foreach (DataRow dr in rowset)
                {
                    DBSchema.Tables["foreign_key"].Rows.Remove(dr);
                }

                rowset = DBSchema.Tables["unique"].Select(string.Format("table_name='{0}'", tableName));
                foreach (DataRow dr in rowset)
                {
                    DBSchema.Tables["unique"].Rows.Remove(dr);
                }

                rowset = DBSchema.Tables["index"].Select(string.Format("table_name='{0}'", tableName));
                foreach (DataRow dr in rowset)
                {
                    DBSchema.Tables["index"].Rows.Remove(dr);
                }

            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        internal void RenameTable(string name, string newName)
        {
            try
            {
                SqlLog.ClearLog();
                DataRow[] drs = DBSchema.Tables["column"].Select(string.Format("table_name='{0}'", name));
                if (drs.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }


                _cm.CheckConnection(ConnectionState.Open);
                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    Helpers.ExecuteNonQuery(string.Format("sp_rename '{0}', '{1}'", name, newName), _cm.SqlConnection, 
                        _generateScriptOnly);
                }
                else
                {
                    Helpers.ExecuteNonQuery(string.Format("ALTER TABLE {0} RENAME TO {1}", name, newName),
                       _cm.OraConnection, _generateScriptOnly);
                }
                _cm.CheckConnection(ConnectionState.Closed);

                foreach (DataRow dr in drs)
                {
                    dr["table_name"] = newName;
                }

                DataRow[] rowset = DBSchema.Tables["primary_key"].Select(string.Format("table_name='{0}'", name));
                foreach (DataRow dr in rowset)
                {
                    dr["table_name"] = newName;
                }

                rowset = DBSchema.Tables["foreign_key"].Select(string.Format("table_name='{0}'", name));
                foreach (DataRow dr in rowset)
                {
                    dr["table_name"] = newName;
                }

                rowset = DBSchema.Tables["unique"].Select(string.Format("table_name='{0}'", name));
                foreach (DataRow dr in rowset)
                {
                    dr["table_name"] = newName;
                }

                rowset = DBSchema.Tables["index"].Select(string.Format("table_name='{0}'", name));
                foreach (DataRow dr in rowset)
                {
                    dr["table_name"] = newName;
                }

                rowset = DBSchema.Tables["trigger"].Select(string.Format("table_name='{0}'", name));
                foreach (DataRow dr in rowset)
                {
                    dr["table_name"] = newName;
                }

                if (DBSchema.Tables.IndexOf("identity") >= 0)
                {
                    rowset = DBSchema.Tables["identity"].Select(string.Format("table_name='{0}'", name));
                    foreach (DataRow dr in rowset)
                    {
                        dr["table_name"] = newName;
                    }
                }

            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        private void UpdateColumnDescription(DataRow row)
        {
            string str= String.Format(@"IF NOT EXISTS(SELECT * FROM ::fn_listextendedproperty ('MS_Description','user', 'dbo','table', '{0}','Column','{1}'))
	                                BEGIN
		                                EXEC sp_addextendedproperty 
		                                @name = N'MS_Description'
		                                ,@value = N'{2}'
		                                ,@level0type = N'Schema', @level0name = dbo
		                                ,@level1type = N'Table',  @level1name = '{0}'
		                                ,@level2type = N'Column', @level2name = '{1}';
	                                END
                                ELSE
	                                BEGIN
		                                EXEC sp_updateextendedproperty
		                                @name = N'MS_Description'
		                                ,@value = N'{2}'
		                                ,@level0type = N'Schema', @level0name = dbo
		                                ,@level1type = N'Table',  @level1name = '{0}'
		                                ,@level2type = N'Column', @level2name = '{1}';
	                                END", row["table_name"], row["column_name"], row["Description"].ToString().Replace("'", "''")
                     );
            Helpers.ExecuteNonQuery(str,
                   _cm.SqlConnection, _cm.SqlTrans, _generateScriptOnly);
        }

        private void AddColumn(DataRow row, bool isIdentity, bool isNotForReplication)
        {
            if (ConnType == SupportedDbTypes.sqlserver)
            {
                string commandText = string.Format("ALTER TABLE [{0}] ADD [{1}] {2} {3} {4} {5} NULL {6}",
                    row["table_name"], row["column_name"], row["data_type"], isIdentity ? "identity(1,1)" : "", isIdentity && isNotForReplication ? "NOT FOR REPLICATION" : "",
                        row["nullable"].ToString() == "YES" ? "" : "NOT ", row.IsNull("column_default") ? "" : "DEFAULT " + row["column_default"]);
                Helpers.ExecuteNonQuery(commandText, _cm.SqlConnection, 
                    _cm.SqlTrans, _generateScriptOnly);
            }
            else
            {
                string commandText = String.Format(@"ALTER TABLE ""{0}"" ADD (""{1}"" {2} {3} {4} NULL)",
                    row["table_name"].ToString().ToUpper(), row["column_name"].ToString().ToUpper(), row["data_type"],
                        row.IsNull("column_default") ? "" : "DEFAULT " + row["column_default"],
                        row["nullable"].ToString() == "YES" ? "" : "NOT ");

                Helpers.ExecuteNonQuery(commandText,_cm.OraConnection, _cm.OraTrans, _generateScriptOnly);

                _cm.AddOraRollbackScript(String.Format("ALTER TABLE \"{0}\" DROP COLUMN \"{1}\"", row["table_name"].ToString().ToUpper(), row["column_name"].ToString().ToUpper()));
            }
        }

        private void AlterColumnTypeNullable(DataRow row, DataRow initialRow)
        {
            if (row["data_type"].ToString() == initialRow["data_type"].ToString()
                && row["nullable"].ToString() == initialRow["nullable"].ToString())
            {
                return;
            }

            if (ConnType != SupportedDbTypes.sqlserver) return;

            if (row["nullable"].ToString() == "NO" && initialRow["nullable"].ToString() == "YES")
            {
                CheckNulls(row);
            }

            string commandText = String.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] {2} {3} NULL", row["table_name"],
                    row["column_name"], row["data_type"], row["nullable"].ToString() == "YES" ? "" : "NOT ");
            Helpers.ExecuteNonQuery(commandText, _cm.SqlConnection, _cm.SqlTrans, _generateScriptOnly);
        }

        private void AlterColumnType(DataRow row, DataRow initialRow)
        {
            if (row["data_type"].ToString() == initialRow["data_type"].ToString()) { return; }
            if (ConnType != SupportedDbTypes.oracle) return;

            string commandText = String.Format("ALTER TABLE {0} MODIFY {1} {2}", row["table_name"], row["column_name"], row["data_type"]);            
            Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _cm.OraTrans, _generateScriptOnly);
            _cm.AddOraRollbackScript(String.Format("ALTER TABLE {0} MODIFY {1} {2}", row["table_name"], row["column_name"], initialRow["data_type"]));            
        }

        private void AlterColumnNullable(DataRow row, DataRow initialRow)
        {
            if (row["nullable"].ToString() == initialRow["nullable"].ToString()) { return; }
            if (ConnType != SupportedDbTypes.oracle) return;

            if (row["nullable"].ToString() == "NO" && initialRow["nullable"].ToString() == "YES")
            {
                CheckNulls(row);
            }

            string commandText = String.Format("ALTER TABLE {0} MODIFY {1} {2} NULL", row["table_name"],
                    row["column_name"], row["nullable"].ToString() == "YES" ? "" : "NOT ");
            Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _cm.OraTrans, _generateScriptOnly);
            _cm.AddOraRollbackScript(String.Format("ALTER TABLE {0} MODIFY {1} {2} NULL", row["table_name"],
                    row["column_name"], row["nullable"].ToString() != "YES" ? "" : "NOT "));
        }

        private void AlterColumnDefault(DataRow row, DataRow initialRow)
        {
            string formatted = row["column_default"].ToString().TrimEnd(new char[] { ' ' });//убирает пробелы в конце
            string formattedtemp = formatted.Trim(new char[] { '(', ')' });
            string formattedInit = initialRow["column_default"].ToString().TrimEnd(new char[] { ' ' });
            if (formattedtemp == (formattedInit.Trim(new char[] { '(', ')' }))) { return; }

            if (ConnType == SupportedDbTypes.sqlserver)
            {
                OleDbCommand cmd = new OleDbCommand("", _cm.SqlConnection, _cm.SqlTrans);
                cmd.CommandText = string.Format(@"SELECT o.name
                    FROM sysobjects o INNER JOIN syscolumns c ON (o.id = c.cdefault)
                    WHERE o.xtype = 'd' AND object_name(c.id) = '{0}' AND c.name = '{1}'", row["table_name"], row["column_name"]);

                object objName = cmd.ExecuteScalar();
                if (objName != null)
                {
                    Helpers.ExecuteAndLogSql(String.Format(@"ALTER TABLE [{0}] DROP CONSTRAINT [{1}]", row["table_name"], objName), cmd, _generateScriptOnly);
                }
                else
                {
                    int hash_code=string.Format("[{0}]|[{1}]", row["table_name"], row["column_name"]).ToUpper().GetHashCode();
                    hash_code *= hash_code < 0 ? -1 : 1;
                    objName = "def_" + hash_code.ToString();
                }

                if (!row.IsNull("column_default"))
                {
                   Helpers.ExecuteAndLogSql(String.Format(@"ALTER TABLE [{0}] ADD CONSTRAINT [{1}] DEFAULT {2} FOR [{3}]", row["table_name"], objName, row["column_default"], row["column_name"]), cmd, _generateScriptOnly);
                }
            }
            else
            {
                string commandText = "";
                if (row.IsNull("column_default"))
                {
                    commandText =String.Format("ALTER TABLE {0} MODIFY {1} DEFAULT NULL", row["table_name"], row["column_name"]);
                }
                else
                {
                    commandText =String.Format("ALTER TABLE {0} MODIFY {1} DEFAULT {2}", row["table_name"], row["column_name"], row["column_default"]);
                }

                Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _cm.OraTrans, _generateScriptOnly);
                if (initialRow.IsNull("column_default"))
                {
                    _cm.AddOraRollbackScript(String.Format("ALTER TABLE {0} MODIFY {1} DEFAULT NULL", 
                        initialRow["table_name"], initialRow["column_name"]));
                }
                else
                {
                    _cm.AddOraRollbackScript(String.Format("ALTER TABLE {0} MODIFY {1} DEFAULT {2}", 
                        initialRow["table_name"], initialRow["column_name"], initialRow["column_default"]));
                }
            }
        }  

        private void PatchColumnsDescription(bool patchExceptions, DataRow xmlRow){
            try{
                DataRow[] drs = DBSchema.Tables["column"].Select(string.Format("table_name='{0}' and column_name='{1}'", xmlRow["table_name"], xmlRow["column_name"]));

                if (XMLSchema.Tables["column"].Columns.Contains("Description") && 
                    xmlRow["Description"].ToString().ToUpper() != drs[0]["Description"].ToString().ToUpper() 
                    && xmlRow["Description"].ToString().Trim() != string.Empty)
                {
                    UpdateColumnDescription(xmlRow);
                }
            }
            catch (Exception ex)
            {
                                string strError = string.Format("Column '{0}.{1}' cannot not be patched. \nError: {2}", 
                    xmlRow["table_name"], xmlRow["column_name"], ex.Message);
                string strSource = "column: " + xmlRow["table_name"] + "|" + xmlRow["column_name"];

                PatchException(ex, strError, strSource, patchExceptions, false);
            }
        }
        
        private void PatchColumns(string tableName, bool patchExceptions, bool unsafeMode)
        {            
            if (XMLSchema.Tables.IndexOf("column") < 0 && DBSchema.Tables.IndexOf("column") < 0) return;
            
            DataRow[] initialTable = null;
            if (tableName != "") { initialTable = XMLSchema.Tables["column"].Select(string.Format("table_name='{0}'", tableName), "pos"); }
            foreach (DataRow dr in tableName == "" ? XMLSchema.Tables["column"].Select("", "pos") : initialTable)
            {
                try
                {
                    if (unsafeMode) { _cm.BeginTransaction(); }
                    bool toAdd = false;
                    bool isIdentity = false;
                    bool isNotForReplication = false;

                    DataRow[] drNotForReplication = null;
                    if (ConnType == SupportedDbTypes.sqlserver && XMLSchema.Tables.IndexOf("identity") >= 0)
                    {
                        drNotForReplication = XMLSchema.Tables["identity"].Select(string.Format("table_name='{0}' AND column_name='{1}'",
                            dr["table_name"], dr["column_name"]));
                        if (drNotForReplication.Length > 0)
                        {
                            isIdentity = true;
                            isNotForReplication = Convert.ToBoolean(drNotForReplication[0]["is_not_for_replication"]);

                        }
                    }

                    DataRow[] colListDB = DBSchema.Tables["column"].Select(string.Format("table_name='{0}'", dr["table_name"]));

                    if (colListDB.Length <= 0)
                    {
                        CreateTable(dr, isIdentity, isNotForReplication);
                        if (isIdentity)
                        {
                            DBSchema.Tables["identity"].Rows.Add(drNotForReplication[0].ItemArray);

                        }
                        toAdd = true;
                    }
                    else
                    {
                        int index = -1;
                        for (int i = 0; i < colListDB.Length; i++)
                        {
                            if (colListDB[i]["column_name"].ToString().ToUpper() == dr["column_name"].ToString().ToUpper())
                            {
                                index = i;
                                break;
                            }
                        }

                        if (index < 0)
                        {
                            AddColumn(dr, isIdentity, isNotForReplication);
                            if (isIdentity)
                            {
                                DBSchema.Tables["identity"].Rows.Add(drNotForReplication[0].ItemArray);
                            }
                            toAdd = true;
                        }
                        else
                        {
                            if (ColumnHaveDifferences(dr, colListDB[index]) == true)
                            {
                                if (!HasEqualTypes(dr["data_type"].ToString(), colListDB[index]["data_type"].ToString()))
                                {
                                    DataTable oldindex = DBSchema.Tables["index"].Clone(); ;
                                    foreach (DataRow index_dr in DBSchema.Tables["index"].Select(String.Format("table_name='{0}'", dr["table_name"])))
                                    {
                                        if (index_dr["column_name"].ToString().ToUpper().Contains(colListDB[index]["column_name"].ToString().ToUpper()))
                                        {
                                            oldindex.Rows.Add(index_dr.ItemArray);
                                            DropIndex(dr["table_name"].ToString(), index_dr["index_name"].ToString(), false);
                                        }
                                    }

                                    if (ConnType == SupportedDbTypes.sqlserver)
                                    {
                                        AlterColumnTypeNullable(dr, colListDB[index]);
                                    }
                                    else
                                    {
                                        AlterColumnType(dr, colListDB[index]);
                                        AlterColumnNullable(dr, colListDB[index]);
                                    }

                                    AlterColumnDefault(dr, colListDB[index]);
                                    colListDB[index]["data_type"] = dr["data_type"];
                                    colListDB[index]["nullable"] = dr["nullable"];
                                    colListDB[index]["column_default"] = dr["column_default"];

                                    foreach (DataRow index_dr in oldindex.Rows)
                                    {
                                        AddIndex(index_dr);
                                        DBSchema.Tables["index"].Rows.Add(index_dr.ItemArray);
                                    }
                                }
                            }
                        }
                    }

                    if (toAdd)
                    {
                        DBSchema.Tables["column"].Rows.Add(dr.ItemArray);
                    }

                    PatchColumnsDescription(patchExceptions, dr);

                    if (unsafeMode) { _cm.CommitTransaction(); }
                } // try END
                catch (Exception ex)
                {
                    string strError = string.Format("Column '{0}.{1}' cannot not be patched. \nError: {2}", dr["table_name"], dr["column_name"], ex.Message);
                    string strSource = "column: " + dr["table_name"] + "|" + dr["column_name"];

                    PatchException(ex, strError, strSource, patchExceptions, unsafeMode);
                }
            }
        }

        internal void PatchColumn(string tableName, string columnName)
        {
            _generateScriptOnly = false;
            SqlLog.ClearLog();
            if (XMLSchema.Tables.IndexOf("column") < 0 && DBSchema.Tables.IndexOf("column") < 0) return;
            bool toAdd = false;
            bool isIdentity = false;
            bool isNotForReplication = false;

            try
            {
                DataRow[] drs = XMLSchema.Tables["column"].Select(string.Format("table_name='{0}' AND column_name='{1}'", tableName, columnName));
                DataRow dr;
                if (drs.Length > 0)
                {
                    dr = drs[0];
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                }
                _cm.CheckConnection(ConnectionState.Open);
                _cm.BeginTransaction();

                DataRow[] drNotForReplication = null;
                if (XMLSchema.Tables.IndexOf("identity") >= 0)
                {
                    drNotForReplication = XMLSchema.Tables["identity"].Select(string.Format("table_name='{0}' AND column_name='{1}'",
                        tableName, columnName));
                    if (drNotForReplication.Length > 0)
                    {
                        isIdentity = true;
                        isNotForReplication = Convert.ToBoolean(drNotForReplication[0]["is_not_for_replication"]);

                    }
                }

                DataRow[] colListDB = DBSchema.Tables["column"].Select(string.Format("table_name='{0}'", dr["table_name"]));

                if (colListDB.Length <= 0)
                {
                    CreateTable(dr, isIdentity, isNotForReplication);
                    if (ConnType == SupportedDbTypes.sqlserver)
                    {
                        if (isIdentity)
                        {
                            DBSchema.Tables["identity"].Rows.Add(drNotForReplication[0].ItemArray);

                        }
                    }
                    toAdd = true;
                }
                else
                {
                    int index = -1;
                    for (int i = 0; i < colListDB.Length; i++)
                    {
                        if (colListDB[i]["column_name"].ToString().ToUpper() == dr["column_name"].ToString().ToUpper())
                        {
                            index = i;
                            break;
                        }
                    }

                    if (index < 0)
                    {
                        AddColumn(dr, isIdentity, isNotForReplication);
                        if (ConnType == SupportedDbTypes.sqlserver)
                        {
                            if (isIdentity)
                            {
                                DBSchema.Tables["identity"].Rows.Add(drNotForReplication[0].ItemArray);
                            }
                        }
                        toAdd = true;
                    }
                    else
                    {
                        if (ColumnHaveDifferences(dr, colListDB[index]) == true)
                        {
                            if (!HasEqualTypes(dr["data_type"].ToString(), colListDB[index]["data_type"].ToString()))
                            {
                                DataTable oldindex = DBSchema.Tables["index"].Clone(); ;
                                foreach (DataRow index_dr in DBSchema.Tables["index"].Select(String.Format("table_name='{0}'", tableName)))
                                {
                                    if (index_dr["column_name"].ToString().ToUpper().Contains(columnName.ToUpper()))
                                    {
                                        oldindex.Rows.Add(index_dr.ItemArray);
                                        DropIndex(tableName, index_dr["index_name"].ToString(), false);
                                    }
                                }

                                if (ConnType == SupportedDbTypes.sqlserver)
                                {
                                    AlterColumnTypeNullable(dr, colListDB[index]);
                                }
                                else
                                {
                                    AlterColumnType(dr, colListDB[index]);
                                    AlterColumnNullable(dr, colListDB[index]);
                                }
                                AlterColumnDefault(dr, colListDB[index]);

                                colListDB[index]["data_type"] = dr["data_type"];
                                colListDB[index]["nullable"] = dr["nullable"];
                                colListDB[index]["column_default"] = dr["column_default"];

                                foreach (DataRow index_dr in oldindex.Rows)
                                {
                                    AddIndex(index_dr);
                                    DBSchema.Tables["index"].Rows.Add(index_dr.ItemArray);
                                }
                            }
                        }
                    }
                }

                if (toAdd)
                {
                    DBSchema.Tables["column"].Rows.Add(dr.ItemArray);
                }

                if (ConnType == SupportedDbTypes.oracle)
                {
                    if (isIdentity)
                    {
                        PatchOraIdentity(tableName, false);
                    }
                }

                PatchColumnsDescription(true, dr);

                _cm.CommitTransaction();
                _cm.CheckConnection(ConnectionState.Closed);


            }
            catch (Exception ex)
            {
                PatchException();
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        internal void DropColumn(string tableName, string columnName)
        {
            try
            {
                SqlLog.ClearLog();
                DataRow[] drsDb = DBSchema.Tables["column"].Select(string.Format("table_name='{0}' AND column_name='{1}'", tableName, columnName));
                DataRow[] drsPkDb = DBSchema.Tables["primary_key"].Select(string.Format("table_name='{0}' AND column_name = '{1}'", tableName, columnName));
                DataRow[] drsFkDb = DBSchema.Tables["foreign_key"].Select(string.Format("table_name='{0}' AND column_name = '{1}'", tableName, columnName));
                DataRow[] drsIDb = DBSchema.Tables["index"].Select(string.Format("table_name='{0}' AND column_name = '{1}'", tableName, columnName));
                DataRow[] drsTDb = DBSchema.Tables["trigger"].Select(string.Format("trigger_name='{0}'", Helpers.GetHash(tableName, columnName)));

                if (drsDb.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _cm.CheckConnection(ConnectionState.Open);
                
                string commandText = String.Format("ALTER TABLE [{0}] DROP COLUMN [{1}]", tableName, columnName);
                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    Helpers.ExecuteNonQuery(commandText, _cm.SqlConnection, _generateScriptOnly); 
                }
                else
                {
                    commandText = String.Format("ALTER TABLE {0} DROP COLUMN {1}", tableName, columnName);
                    Helpers.ExecuteNonQuery(commandText, _cm.OraConnection, _generateScriptOnly); 
                }

                DBSchema.Tables["column"].Rows.Remove(drsDb[0]);

                foreach (DataRow dr in drsPkDb)
                {
                    DBSchema.Tables["primary_key"].Rows.Remove(dr);
                }

                foreach (DataRow dr in drsFkDb)
                {
                    DBSchema.Tables["foreign_key"].Rows.Remove(dr);
                }

                foreach (DataRow dr in drsIDb)
                {
                    DBSchema.Tables["index"].Rows.Remove(dr);
                }

                foreach (DataRow dr in drsTDb)
                {
                    DBSchema.Tables["trigger"].Rows.Remove(dr);
                }
                if (ConnType == SupportedDbTypes.oracle)
                {
                    DataRow[] drsIdTnDb = DBSchema.Tables["ident_trigger"].Select(string.Format("trigger_name='trig_{0}'", Helpers.GetHash(tableName, columnName)));
                    DataRow[] drsIdSDb = DBSchema.Tables["ident_sequence"].Select(string.Format("sequence_name='seq_{0}'", Helpers.GetHash(tableName, columnName)));

                    foreach (DataRow dr in drsIdTnDb)
                    {
                        DBSchema.Tables["ident_trigger"].Rows.Remove(dr);
                    }
                    foreach (DataRow dr in drsIdSDb)
                    {
                        Helpers.ExecuteNonQuery(String.Format("DROP SEQUENCE {0}", dr["sequence_name"]), _cm.OraConnection, _generateScriptOnly);
                        DBSchema.Tables["ident_sequence"].Rows.Remove(dr);
                    }
                }
                _cm.CheckConnection(ConnectionState.Closed);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }

        internal void RenameColumn(string tableName, string name, string newName)
        {
            try
            {
                SqlLog.ClearLog();
                DataRow[] drsDb = DBSchema.Tables["column"].Select(string.Format("table_name='{0}' AND column_name='{1}'", tableName, name));
                DataRow[] drsPkDb = DBSchema.Tables["primary_key"].Select(string.Format("table_name='{0}' AND column_name = '{1}'", tableName, name));
                DataRow[] drsFkDb = DBSchema.Tables["foreign_key"].Select(string.Format("table_name='{0}' AND column_name = '{1}'", tableName, name));
                DataRow[] drsIDb = DBSchema.Tables["index"].Select(string.Format("table_name='{0}' AND column_name = '{1}'", tableName, name));

                if (drsDb.Length <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _cm.CheckConnection(ConnectionState.Open);
                if (ConnType == SupportedDbTypes.sqlserver)
                {
                    Helpers.ExecuteNonQuery(string.Format("sp_rename '{0}.{1}', '{2}'", tableName, name, newName),
                    _cm.SqlConnection, _generateScriptOnly);
                }
                else
                {
                    Helpers.ExecuteNonQuery(String.Format("ALTER TABLE {0} RENAME COLUMN {1} TO {2}", tableName, name, newName), _cm.OraConnection, _generateScriptOnly); 
                }
                
                drsDb[0]["column_name"] = newName;

                foreach (DataRow dr in drsPkDb)
                {
                    dr["column_name"] = newName;
                }

                foreach (DataRow dr in drsFkDb)
                {
                    dr["column_name"] = newName;
                }

                foreach (DataRow dr in drsIDb)
                {
                    dr["column_name"] = newName;
                }
                _cm.CheckConnection(ConnectionState.Closed);
            }
            catch (Exception ex)
            {
                _cm.CheckConnection(ConnectionState.Closed);
                throw ex;
            }
        }
       
        #region Helper Functions

        private bool HasEqualTypes(string data, string etalon)
        {
           return (data.ToLower() == "clob" && etalon.ToLower() == "varchar2(4000)")
            || (data.ToLower() == "varchar2(4000)" && etalon.ToLower() == "clob");
        }

        private bool? ColumnHaveDifferences(DataRow drXml, DataRow drDb)
        {
            if (drXml == null || drDb == null)
            {
                return null;
            }

            string formattedData = drXml["column_default"].ToString().TrimEnd(new char[] { ' ' });
            string formattedTemp = formattedData.Trim(new char[] { '(', ')' });
            string formattedInitialData = drDb["column_default"].ToString().TrimEnd(new char[] { ' ' });

            if (drXml["data_type"].ToString() != drDb["data_type"].ToString()
                || drXml["nullable"].ToString() != drDb["nullable"].ToString())
            {
                return true;
            }
            if (drXml["data_type"].ToString() != drDb["data_type"].ToString())
            {
                return true;
            }
            if (drXml["nullable"].ToString() != drDb["nullable"].ToString())
            {
                return true;
            }
            if (formattedTemp != (formattedInitialData.Trim(new char[] { '(', ')' })))
            {
                return true;
            }

            return false;
        }

        private void CheckNulls(DataRow row)
        {
            System.Data.Common.DbCommand cmd; 
            if (ConnType == SupportedDbTypes.oracle)
            {
                cmd = new OracleCommand("", _cm.OraConnection, _cm.OraTrans);
            }
            else
            {
                cmd = new OleDbCommand("", _cm.SqlConnection, _cm.SqlTrans);
            }

            string commandTxt = string.Format(@"SELECT 1 nulls_exist {0} WHERE EXISTS (SELECT * FROM {1} WHERE {2} IS NULL)
                                        UNION ALL
                                        SELECT 0 {0} WHERE NOT EXISTS (SELECT * FROM {1} WHERE {2} IS NULL)"
                , ConnType == SupportedDbTypes.oracle ? "FROM DUAL" : "", row["table_name"], row["column_name"]);

            if (Convert.ToInt32(Helpers.ExecuteScalar(commandTxt, cmd)) == 0)
            {
                return;
            }

            string message = string.Format("Column {0}.{1} contains NULL values and can't be changed to NOT NULL.\r\nPlease provide the default value to update NULL fields:", row["table_name"], row["column_name"]);
            string formatted_data = row["column_default"].ToString().TrimEnd(new char[] { ' ' });
            string formatted_temp = formatted_data.Trim(new char[] { '(', ')' });
            frm_get_default frm = new frm_get_default(message, formatted_temp);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                System.Data.Common.DbParameter param;
                if (ConnType == SupportedDbTypes.oracle)
                {
                    param = new OracleParameter("default_value", frm.default_value);
                }
                else
                {
                    param = new OleDbParameter("@default_value", frm.default_value);
                }
                cmd.Parameters.Add(param);                

                // OLE DB binds the value through the positional "?" marker, by order; Oracle binds
                // it by name, through ":default_value".
                commandTxt = string.Format("UPDATE {0} SET {1}={2} WHERE {1} IS NULL",
                    row["table_name"], row["column_name"], ConnType == SupportedDbTypes.oracle ? ":default_value" : "?");

                if (ConnType == SupportedDbTypes.oracle)
                {
                    Helpers.ExecuteAndLogSql(commandTxt, cmd, _generateScriptOnly);
                }
                else
                {
                    Helpers.ExecuteAndLogSql(commandTxt, cmd, _generateScriptOnly);
                }
            }
        }

        #endregion

        #endregion
   
    }
}
