/*
 * Keeps the main window in step with a schema manager that holds a database schema and an XML
 * schema as DataSets, both kept in the shared _schemaManager field. CreateSchema builds a new
 * manager from a patch path and a connection string, then fills both trees, the error list and the
 * SQL view. LoadDefaultPatch reloads only the XML side from app settings. FillTv turns a DataSet's
 * named tables into a TreeView whose node keys encode kind, table and column, so that later passes
 * can find their parent nodes by key. SetButtonStatus enables controls according to which schemas
 * are loaded.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;

namespace DBUpdater
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// The first group, including the XML load buttons, depends only on the database schema.
        /// The second group needs both schemas, because HasXMLSchemaLoaded also checks DBSchema.
        /// Calling this after CreateSchema enables tsbUseAsPatch and tsbSaveDbSchemaToXml whenever
        /// a DB schema exists, whatever connection type CreateSchema checked.
        /// </summary>
        private void SetButtonStatus()
        {
            tsbSaveDbSchemaToXml.Enabled = HasDBSchemaLoaded();
            tsbUseAsPatch.Enabled = HasDBSchemaLoaded();
            btnScrollDownDb.Enabled = HasDBSchemaLoaded();
            btnScrollUpDb.Enabled = HasDBSchemaLoaded();
            saveDBSchemaAsXMLToolStripMenuItem.Enabled = HasDBSchemaLoaded();
            useSchemaAsPatchToolStripMenuItem.Enabled = HasDBSchemaLoaded();
            showOnlyObjectsWithDifferencesToolStripMenuItem.Enabled = HasDBSchemaLoaded();
            showAllToolStripMenuItem.Enabled = HasDBSchemaLoaded();
            scrollDownDBMenuItem.Enabled = HasDBSchemaLoaded();
            scrollUpDBMenuItem.Enabled = HasDBSchemaLoaded();
            loadXMLSchemaToolStripMenuItem.Enabled = HasDBSchemaLoaded();
            tsbtnLoadXml.Enabled = HasDBSchemaLoaded();

            tssbCompare.Enabled = HasXMLSchemaLoaded();
            tssbPatch.Enabled = HasXMLSchemaLoaded();
            btnScrollDownXml.Enabled = HasXMLSchemaLoaded();
            btnScrollUpXml.Enabled = HasXMLSchemaLoaded();
            compareToolStripMenuItem.Enabled = HasXMLSchemaLoaded();
            applyPatchToolStripMenuItem.Enabled = HasXMLSchemaLoaded();
            showOnlyObjectsWithDifferencesToolStripMenuItemXml.Enabled = HasXMLSchemaLoaded();
            showAllToolStripMenuItemXml.Enabled = HasXMLSchemaLoaded();
            scrollDownXMLMenuItem.Enabled = HasXMLSchemaLoaded();
            scrollUpXMLMenuItem.Enabled = HasXMLSchemaLoaded();
            tsbtnLoadXmlCaption.Enabled = HasXMLSchemaLoaded();
        }

        /// <summary>
        /// Returns true only when the manager, XMLSchema and DBSchema are all non-null, so an XML
        /// schema without a DB schema counts as not loaded.
        /// </summary>
        private bool HasXMLSchemaLoaded()
        {
            if (_schemaManager != null && _schemaManager.XMLSchema != null && _schemaManager.DBSchema != null)
                return true;
            return false;
        }

        private bool HasDBSchemaLoaded()
        {
            if (_schemaManager != null && _schemaManager.DBSchema != null)
                return true;
            return false;
        }

        /// <summary>
        /// Replaces any previous manager and rebuilds both trees from it, XML first. The caption is
        /// the last backslash-separated segment of patchPath: "C:\patches\app.xml" gives "app.xml",
        /// while a path using forward slashes is shown whole.
        /// </summary>
        private void CreateSchema(string patchPath, string connectionString)
        {
            _schemaManager = new SchemaManager(patchPath, connectionString);
            FillTv("xml");
            FillTv("sql");
            FillErrorList(false, false);
            FillSql(true);
            tsbtnLoadDbCaption.Text = _schemaManager.GetConnectionName();
            string[] arr = patchPath.Split('\\');
            tsbtnLoadXmlCaption.Text = arr[arr.Length - 1];

            // The schema export and use-as-patch buttons stay enabled only for sqlserver
            // connections.
            tsbUseAsPatch.Enabled = _schemaManager.ConnType == SupportedDbTypes.sqlserver;
            tsbSaveDbSchemaToXml.Enabled = _schemaManager.ConnType == SupportedDbTypes.sqlserver;
        }

        /// <summary>
        /// A missing key makes the ConnectionStrings indexer return null, so reading
        /// ConnectionString throws. The catch then shows the message and the method returns "". An
        /// empty string found in the config also comes back as "".
        /// </summary>
        private string GetConnectionString(string key)
        {
            try
            {
                string connString = ConfigurationManager.ConnectionStrings[key].ConnectionString;
                return string.IsNullOrEmpty(connString) ? "" : connString;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            return "";
        }

        /// <summary>
        /// Needs _schemaManager to be set already; otherwise the resulting exception is caught and
        /// shown. The caption is updated only after the load and the tree fill have run without
        /// throwing, so a failed load leaves the previous tree and caption in place.
        /// </summary>
        private void LoadDefaultPatch()
        {
            try
            {
                _schemaManager.LoadXmlSchema(ConfigurationManager.AppSettings["default_patch_path"]);
                FillTv("xml");

                string[] arr = ConfigurationManager.AppSettings["default_patch_path"].Split('\\');
                tsbtnLoadXmlCaption.Text = arr[arr.Length - 1];
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// A source of "xml" selects the XML tree and dataset; any other string selects the
        /// database side. The red, orange and brown counters are reset to "0" and the filter
        /// buttons are disabled before every rebuild.
        /// </summary>
        private void FillTv(string source)
        {
            TreeView tv = (source == "xml" ? tvXmlSchema : tvDbSchema);
            System.Data.DataSet ds = (source == "xml" ? _schemaManager.XMLSchema : _schemaManager.DBSchema);
            if (source == "xml")
            {
                tsslblXmlRed.Text = tsslblXmlOrange.Text = tsslblXmlBrown.Text = "0";

                tsbFilterXmlSchemaIn.Enabled = false;
                tsbFilterXmlSchemaOut.Enabled = false;
            }
            else
            {
                tsslblDbRed.Text = tsslblDbOrange.Text = tsslblDbBrown.Text = "0";

                tsbFilterDbSchemaIn.Enabled = false;
                tsbFilterDbSchemaOut.Enabled = false;
            }

            // A null dataset leaves an empty tree and returns before PaintTreeNodes and
            // EnsureVisible, which would otherwise index a root node that does not exist.
            if (ds == null)
            {
                tv.Nodes.Clear();
                return;
            }

            try
            {
                tv.Nodes.Clear();
                // The Tables root is added before the column check. When there is no "column"
                // table, the return inside try leaves only this root, unexpanded, and skips
                // painting.
                TreeNode root = tv.Nodes.Add("Tables", "Tables");
                TreeNode group = null;

                if (ds.Tables.IndexOf("column") < 0)
                    return;

                // Rows must arrive grouped by table. A new table node and its Columns child are
                // started whenever table_name differs from the current group's parent key,
                // compared trimmed and lower-cased. Rows for one table that are split apart would
                // produce a second node with the same key, and later Find calls use the first.
                foreach (DataRow row in ds.Tables["column"].Rows)
                {
                    int len = 0;
                    int.TryParse(row["data_len"].ToString(), out len);
                    if (group == null || group.Parent.Name.ToString().Trim().ToLower() != ("table: " + row["table_name"]).Trim().ToLower())
                    {
                        group = root.Nodes.Add("table: " + row["table_name"], row["table_name"].ToString(), 2, 2);
                        group = group.Nodes.Add("columns: " + row["table_name"], "Columns");
                    }

                    // The node key "column: table|column" is what the identity pass searches for.
                    // For example, column id of type int with nullable "NO" and a null default is
                    // labelled "id (int, not null)". With nullable "YES" and default 0 it becomes
                    // "id (int, null, default 0)".
                    group.Nodes.Add("column: " + row["table_name"].ToString() + "|" + row["column_name"].ToString(), row["column_name"].ToString() + " (" + row["data_type"].ToString() + (row["nullable"].ToString() == "YES" ? ", " : ", not ") + "null" + (row.IsNull("column_default") ? "" : ", default " + row["column_default"]) + ")", 3, 3);
                }

                if (ds.Tables.IndexOf("primary_key") >= 0)
                {
                    foreach (DataRow row in ds.Tables["primary_key"].Rows)
                    {
                        // With searchAllChildren set to false, Find looks only among the direct
                        // children of the Tables root. A constraint on a table that had no column
                        // rows is therefore skipped.
                        TreeNode[] nodes = tv.Nodes[0].Nodes.Find("table: " + row["table_name"].ToString(), false);
                        if (nodes != null && nodes.Length > 0)
                        {
                            // One Constraints node per table, which the foreign key and unique
                            // passes reuse by key; a key spanning several columns gets one node.
                            if (!nodes[0].Nodes.ContainsKey("constraints " + row["table_name"].ToString().Trim()))
                                group = nodes[0].Nodes.Add("constraints " + row["table_name"].ToString().Trim(), "Constraints");
                            else
                                group = nodes[0].Nodes["constraints " + row["table_name"].ToString().Trim()];
                            // Because the key holds only the table and constraint names, a
                            // multi-column key keeps just its first row's column in Tag and
                            // ToolTipText.
                            if (group.Nodes.ContainsKey("primary_key: " + row["table_name"] + "|" + row["primary_key_name"]))
                                continue;

                            TreeNode n = group.Nodes.Add("primary_key: " + row["table_name"] + "|" + row["primary_key_name"], row["primary_key_name"].ToString(), 4, 4);
                            n.Tag = row["table_name"] + "|" + row["column_name"] + "|" + row["primary_key_name"];
                            n.ToolTipText = "Primary Key " + row["table_name"] + "(" + row["column_name"] + ")";
                        }
                    }
                }

                if (ds.Tables.IndexOf("foreign_key") >= 0)
                {
                    foreach (DataRow row in ds.Tables["foreign_key"].Rows)
                    {
                        TreeNode[] nodes = tv.Nodes[0].Nodes.Find("table: " + row["table_name"].ToString(), false);
                        if (nodes != null && nodes.Length > 0)
                        {
                            if (!nodes[0].Nodes.ContainsKey("constraints " + row["table_name"]))
                                group = nodes[0].Nodes.Add("constraints " + row["table_name"], "Constraints");
                            else
                                group = nodes[0].Nodes["constraints " + row["table_name"]];

                            // This pass has no duplicate check, so a foreign key over two columns
                            // adds two nodes with the same key, each naming one column in its Tag
                            // and tooltip.
                            TreeNode n = group.Nodes.Add("foreign_key: " + row["table_name"] + "|" + row["foreign_key_name"], row["foreign_key_name"].ToString(), 5, 5);
                            n.Tag = row["table_name"] + "|" + row["column_name"] + "|" + row["foreign_key_name"];
                            n.ToolTipText = string.Format("Foreign Key {0}({1}) references {2}({3})", row["table_name"], row["column_name"], row["primary_table_name"], row["primary_column_name"]);
                        }
                    }
                }

                // Indexes go under their own "indexes <table>" group, separate from Constraints.
                // The tooltip embeds the is_unique and is_clustered values exactly as stored in
                // the row.
                if (ds.Tables.IndexOf("index") >= 0)
                {
                    foreach (DataRow row in ds.Tables["index"].Rows)
                    {
                        TreeNode[] nodes = tv.Nodes[0].Nodes.Find("table: " + row["table_name"], false);
                        if (nodes != null && nodes.Length > 0)
                        {
                            if (!nodes[0].Nodes.ContainsKey("indexes " + row["table_name"]))
                                group = nodes[0].Nodes.Add("indexes " + row["table_name"], "Indexes");
                            else
                                group = nodes[0].Nodes["indexes " + row["table_name"]];

                            TreeNode n = group.Nodes.Add("index: " + row["table_name"] + "|" + row["index_name"], row["index_name"].ToString(), 6, 6);
                            n.Tag = row["table_name"] + "|" + row["column_name"] + "|" + row["index_name"];
                            n.ToolTipText = row["is_unique"] + " Index " + row["table_name"] + "(" + row["column_name"] + ") " + row["is_clustered"];
                        }
                    }
                }

                // Unique constraints join the same Constraints group as the key passes and use the
                // same image as indexes.
                if (ds.Tables.IndexOf("unique") >= 0)
                {
                    foreach (DataRow row in ds.Tables["unique"].Rows)
                    {
                        TreeNode[] nodes = tv.Nodes[0].Nodes.Find("table: " + row["table_name"], false);
                        if (nodes != null && nodes.Length > 0)
                        {
                            if (!nodes[0].Nodes.ContainsKey("constraints " + row["table_name"]))
                                group = nodes[0].Nodes.Add("constraints " + row["table_name"], "Constraints");
                            else
                                group = nodes[0].Nodes["constraints " + row["table_name"]];

                            TreeNode n = group.Nodes.Add("unique: " + row["table_name"] + "|" + row["unique_name"], row["unique_name"].ToString(), 6, 6);
                            n.Tag = row["table_name"] + "|" + row["column_name"] + "|" + row["unique_name"];
                            n.ToolTipText = "Unique constraint " + row["table_name"] + "(" + row["column_name"] + ")";
                        }
                    }
                }

                // Here Find searches the whole tree for the column key and attaches the identity
                // under that column node. A DBNull in is_not_for_replication makes
                // Convert.ToBoolean throw, which ends the build through the outer catch.
                if (ds.Tables.IndexOf("identity") >= 0)
                {
                    foreach (DataRow row in ds.Tables["identity"].Rows)
                    {
                        TreeNode[] nodes = tv.Nodes[0].Nodes.Find("column: " + row["table_name"] + "|" + row["column_name"], true);
                        if (nodes != null && nodes.Length > 0)
                        {
                            nodes[0].Nodes.Add("identity: " + row["table_name"] + "|" + row["column_name"],
                                string.Format("Identity({0}, {1}){2}", row["seed"], row["increment"], Convert.ToBoolean(row["is_not_for_replication"]) ? " NOT FOR REPLICATION" : ""), 6, 6);
                        }
                    }
                }

                // For Oracle, sequences are tied to columns by number. The text after the first
                // four characters of sequence_name is parsed as an int and compared with the hash
                // of the upper-cased "table|column" string, both taken as absolute values. A name
                // shorter than four characters throws and ends the build.
                if (_schemaManager.ConnType == SupportedDbTypes.oracle && ds.Tables.IndexOf("ident_sequence") >= 0)
                {
                    foreach (DataRow row in ds.Tables["ident_sequence"].Rows)
                    {
                        foreach (TreeNode node in tv.Nodes[0].Nodes)
                        {
                            bool isFound = false;
                            // Every table node has a Columns child, because table nodes are only
                            // created by the column pass. This lookup rebuilds that child's key
                            // from the table node's own name.
                            foreach (TreeNode childNode in node.Nodes["columns: " + node.Name.Remove(0, "table: ".Length)].Nodes)
                            {
                                int orgHash = childNode.Name.Remove(0, "column: ".Length).ToUpper().GetHashCode();
                                int nameHash;
                                if (Int32.TryParse(row["sequence_name"].ToString().Substring(4), out nameHash))
                                {
                                    // Signs are dropped before comparing, so a hash of -57 and a
                                    // parsed suffix of 57 match.
                                    orgHash *= orgHash > 0 ? 1 : -1;
                                    nameHash *= nameHash > 0 ? 1 : -1;

                                    if (orgHash == nameHash)
                                    {
                                        childNode.Nodes.Add("sequence: " + row["sequence_name"],
                                            string.Format("{0}({1}, {2})", row["sequence_name"], row["min_value"], row["increment_by"]), 7, 7);
                                        isFound = true;
                                        break;
                                    }
                                }
                            }
                            // Each sequence is attached to at most one column; the search stops at
                            // the first table where it matched.
                            if (isFound)
                                break;
                        }
                    }
                }

                // Triggers are searched only within their own table's columns. The number comes
                // from the text after the first five characters of trigger_name, and unlike the
                // sequence pass the column string is hashed without upper-casing.
                if (_schemaManager.ConnType == SupportedDbTypes.oracle && ds.Tables.IndexOf("ident_trigger") >= 0)
                {
                    foreach (DataRow row in ds.Tables["ident_trigger"].Rows)
                    {
                        TreeNode[] nodes = tv.Nodes[0].Nodes.Find("table: " + row["table_name"], false);
                        if (nodes != null && nodes.Length > 0)
                        {
                            foreach (TreeNode childNode in nodes[0].Nodes["columns: " + row["table_name"]].Nodes)
                            {
                                int orgHash = childNode.Name.Remove(0, "column: ".Length).GetHashCode();
                                int nameHash;
                                if (Int32.TryParse(row["trigger_name"].ToString().Substring(5), out nameHash))
                                {
                                    orgHash *= orgHash > 0 ? 1 : -1;
                                    nameHash *= nameHash > 0 ? 1 : -1;

                                    if (orgHash == nameHash)
                                    {
                                        TreeNode identTriggerNode = childNode.Nodes.Add("ident_trigger: " + row["trigger_name"], row["trigger_name"].ToString(), 8, 8);
                                        // The trigger body is shown only as the node's tooltip.
                                        identTriggerNode.ToolTipText = row["trigger_body"].ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                
                // Only the Tables root is expanded, before the other roots are added.
                root.Expand();

                // Views, procedures, functions and triggers each get a root node only when their
                // table exists and has rows. The root variable is reused for each of them.
                if (ds.Tables.IndexOf("view") >= 0 && ds.Tables["view"].Rows.Count > 0)
                {
                    root = tv.Nodes.Add("Views", "Views");
                    foreach (DataRow row in ds.Tables["view"].Rows)
                    {
                        root.Nodes.Add("view: " + row["view_name"], row["view_name"].ToString(), 13, 13);
                    }
                }

                if (ds.Tables.IndexOf("procedure") >= 0 && ds.Tables["procedure"].Rows.Count > 0)
                {
                    root = tv.Nodes.Add("Stored Procedures", "Stored Procedures");
                    foreach (DataRow row in ds.Tables["procedure"].Rows)
                    {
                        TreeNode node = root.Nodes.Add("procedure: " + row["procedure_name"], row["procedure_name"].ToString(), 9, 9);
                        if (ds.Tables.IndexOf("procedure_parameter") >= 0 && ds.Tables["procedure_parameter"].Rows.Count > 0)
                        {
                            // Single quotes in the name are doubled so the DataTable.Select filter
                            // stays valid; a name it's becomes procedure_name='it''s'.
                            DataRow[] rows = ds.Tables["procedure_parameter"].Select(string.Format("procedure_name='{0}'", row["procedure_name"].ToString().Replace("'", "''")));
                            foreach (DataRow prow in rows)
                            {
                                // A parameter name containing " OUT" gets image 11; every other
                                // parameter gets image 10.
                                int imageIndex = prow["parameter_name"].ToString().Contains(" OUT") ? 11 : 10;
                                node.Nodes.Add("procedure_parameter:" + prow["parameter_name"], prow["parameter_name"].ToString(), imageIndex, imageIndex);
                            }
                        }
                    }
                }

                if (ds.Tables.IndexOf("function") >= 0 && ds.Tables["function"].Rows.Count > 0)
                {
                    root = tv.Nodes.Add("Functions", "Functions");
                    foreach (DataRow row in ds.Tables["function"].Rows)
                    {
                        root.Nodes.Add("function: " + row["function_name"], row["function_name"].ToString(), 12, 12);
                    }
                }

                if (ds.Tables.IndexOf("trigger") >= 0 && ds.Tables["trigger"].Rows.Count > 0)
                {
                    root = tv.Nodes.Add("Triggers", "Triggers");
                    foreach (DataRow row in ds.Tables["trigger"].Rows)
                    {
                        // A trigger is labelled "name(table)", using the table it belongs to.
                        root.Nodes.Add("trigger: " + row["trigger_name"], string.Format("{0}({1})", row["trigger_name"], row["table_name"]), 8, 8);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception stops the remaining passes and leaves a partly built tree.
                // Painting and scrolling below still run on whatever was added.
                MessageBox.Show(e.Message, "Error at the filling of a tree", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            PaintTreeNodes(tv.Nodes, Color.Black);
            // Scrolls the Tables root into view. The early return on a null dataset is what keeps
            // this index valid on the normal path.
            tv.Nodes[0].EnsureVisible();
        }
    }
}
