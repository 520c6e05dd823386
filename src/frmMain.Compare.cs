/*
 * Compares two schema snapshots held as DataSets, `data` and `etalon`, table by table, and marks
 * the differences by recolouring TreeView nodes whose Name keys follow the pattern "kind:
 * table|name". Red means the object exists on both sides with differing properties, Orange means
 * it has no counterpart in `etalon`, DarkRed marks a column-order difference on the "columns:
 * table" node, and DarkGray marks ancestors that contain marked items. CompareTree first resets
 * every node to Black and then runs the per-kind comparisons, each of which reports through
 * PaintTreeNode. CalculatePaintedNodes then turns those colours into status-bar counts, so it
 * gives meaningful numbers only after a compare. The navigation helpers walk expanded nodes in
 * display order to step between coloured nodes, and the constructor loads the first suitable
 * configured connection on startup.
 */
#region

using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

#endregion

namespace DBUpdater
{
    public partial class frmMain : Form
    {
        private string _connectionString = "";
        /// <summary>
        /// Set by the constructor from the default_patch_path app setting, but only when a
        /// SQLSERVER or ORACLE connection string is found; otherwise it stays empty.
        /// </summary>
        private string _patchPath = "";
        private FormSettings frmSettings = new FormSettings();
        
        /// <summary>
        /// Removes every CRLF pair, but a lone "\r" or "\n" is kept. Removing one pair can join
        /// neighbours into a new pair, which is why the check repeats: "\r\r\n\n" becomes "\r\n"
        /// after the first Replace and "" after the recursive call.
        /// </summary>
        private String RemoveEnter(string txt)
        {
            String result = txt.Replace("\r\n", string.Empty);
            if (result.Contains("\r\n"))
            {
                result = RemoveEnter(result);

            }
            return result;
        }

        /// <summary>
        /// A single Replace removes every tab, because deleting a one-character match cannot create
        /// a new one.
        /// </summary>
        private String RemoveTab(string txt)
        {
            String result = txt.Replace("\t", string.Empty);
            if (result.Contains("\t"))
            {
                RemoveTab(result);
            }
            return result;
        }

        /// <summary>
        /// One Replace removes every space. Other whitespace, such as a bare "\n", is left in
        /// place.
        /// </summary>
        private String RemoveSpace(string txt)
        {
            String result = txt.Replace(" ", string.Empty);
            if (result.Contains(" "))
            {
                RemoveSpace(result);
            }
            return result;
        }

        /// <summary>
        /// Strips CRLF, then tabs, then spaces, so "SELECT\r\n\t a" becomes "SELECTa". Text that
        /// uses bare "\n" keeps it, so "a\nb" and "a\r\nb" give "a\nb" and "ab" and compare as
        /// different.
        /// </summary>
        private String RemoveSeparator(string txt)
        {
            String result = RemoveEnter(txt);
            result = RemoveTab(result);
            result = RemoveSpace(result);
            return result;
        }

        /// <summary>
        /// Runs every comparison with column order switched off. It does nothing, and leaves the
        /// old colours in place, unless both schemas are loaded.
        /// </summary>
        private void CompareTree(TreeView tree, DataSet data, DataSet etalon)
        {
            //clear all formating
            if (SchemaManagerInstance.XMLSchema == null || SchemaManagerInstance.DBSchema == null) return;
            // The reset is needed because PaintTreeNode only greys ancestors that are still Black,
            // and the navigation and counting code treat any non-Black node as marked. Left-over
            // colours would carry into the new result.
            foreach (TreeNode node in tree.Nodes)
            {
                node.ForeColor = Color.Black;
                PaintTreeNodes(node, Color.Black);
            }
            CompareColumns(tree, data, etalon, false);
            ComparePrimaryKeys(tree, data, etalon);
            CompareForeignKeys(tree, data, etalon);
            CompareIndexes(tree, data, etalon);
            CompareUniques(tree, data, etalon);
            CompareIdentities(tree, data,etalon);
            CompareViews(tree, data, etalon);
            CompareProcedures(tree, data, etalon);
            CompareFunctions(tree, data, etalon);
            CompareTriggers(tree, data, etalon);
            // Expanding painted branches can scroll the view, so the first root is brought back
            // into view.
            if ((tree.Nodes != null) && (tree.Nodes.Count > 0)) tree.Nodes[0].EnsureVisible();
        }

        /// <summary>
        /// The same pass as the overload above, but each comparison runs only when its checked-list
        /// item is ticked. Items are found by exact text, so the list must contain each of these
        /// strings. "Compare Column Order" is read only when "Compare Columns" is ticked.
        /// </summary>
        private void CompareTree(TreeView tree, DataSet data, DataSet etalon, CheckedListBox clbCompareOptions)
        {
            //clear all formating
            if (SchemaManagerInstance.XMLSchema == null || SchemaManagerInstance.DBSchema == null) return;
            foreach (TreeNode node in tree.Nodes)
            {
                node.ForeColor = Color.Black;
                PaintTreeNodes(node, Color.Black);
            }

            if (clbCompareOptions.GetItemChecked((clbCompareOptions.Items.IndexOf("Compare Columns"))))
                CompareColumns(tree, data, etalon, clbCompareOptions.GetItemChecked((clbCompareOptions.Items.IndexOf("Compare Column Order"))));

            if (clbCompareOptions.GetItemChecked((clbCompareOptions.Items.IndexOf("Compare Primary Keys"))))
                ComparePrimaryKeys(tree, data, etalon);

            if (clbCompareOptions.GetItemChecked((clbCompareOptions.Items.IndexOf("Compare Foreign Keys"))))
                CompareForeignKeys(tree, data, etalon);

            if (clbCompareOptions.GetItemChecked((clbCompareOptions.Items.IndexOf("Compare Indexes"))))
                CompareIndexes(tree, data, etalon);

            if (clbCompareOptions.GetItemChecked((clbCompareOptions.Items.IndexOf("Compare Uniques"))))
                CompareUniques(tree, data, etalon);

            if (clbCompareOptions.GetItemChecked((clbCompareOptions.Items.IndexOf("Compare Identities"))))
                CompareIdentities(tree, data, etalon);

            if (clbCompareOptions.GetItemChecked((clbCompareOptions.Items.IndexOf("Compare Views"))))
                CompareViews(tree, data, etalon);

            if (clbCompareOptions.GetItemChecked((clbCompareOptions.Items.IndexOf("Compare Procedures"))))
                CompareProcedures(tree, data, etalon);

            if (clbCompareOptions.GetItemChecked((clbCompareOptions.Items.IndexOf("Compare Functions"))))
                CompareFunctions(tree, data, etalon);

            if (clbCompareOptions.GetItemChecked((clbCompareOptions.Items.IndexOf("Compare Triggers"))))
                CompareTriggers(tree, data, etalon);

            if ((tree.Nodes != null) && (tree.Nodes.Count > 0)) tree.Nodes[0].EnsureVisible();
        }

        /// <summary>
        /// For each column in `data`, the `etalon` column with the same table_name and column_name
        /// is looked up, and only the first match is compared. data_type and nullable are compared
        /// case-insensitively, while the normalised default text is compared case-sensitively.
        /// </summary>
        private void CompareColumns(TreeView tree, DataSet data, DataSet etalon, bool compareColumnOrder)
        {
            if (data.Tables.IndexOf("column") >= 0)
            {
                DataRow[] rows;
                foreach (DataRow dr in data.Tables["column"].Rows)
                {
                    rows = etalon.Tables["column"].Select(string.Format("table_name='{0}' AND column_name='{1}'",
                                                                         dr["table_name"], dr["column_name"]));
                    if (rows.Length > 0)
                    {
                        // Defaults have trailing spaces and all outer parentheses removed before
                        // comparison, so "((0))" and "(0)" both compare as "0".
                        // A clob on one side and a varchar2(4000) on the other counts as the same
                        // type; a nullability or default difference still counts.
                        if ((dr["data_type"].ToString().ToLower() != rows[0]["data_type"].ToString().ToLower()
                                && !HasEqualTypes(dr["data_type"].ToString(), rows[0]["data_type"].ToString()))
                            || (dr["nullable"].ToString().ToLower() != rows[0]["nullable"].ToString().ToLower())
                            || (dr["column_default"].ToString().TrimEnd(' ').Trim('(', ')') !=
                                rows[0]["column_default"].ToString().TrimEnd(' ').Trim('(', ')'))
                            )
                        {
                            // The key must match the Name given to column nodes, "column:
                            // table|column".
                            PaintTreeNode(tree, "column: " + dr["table_name"] + "|" + dr["column_name"], Color.Red);
                        }
                    }
                    
                    // A position mismatch marks the table's "columns: table" node, not the column
                    // itself. It can therefore sit alongside a Red mark on the column for a type
                    // difference.
                    if ((compareColumnOrder) && rows.Length>0)
                        if (dr["pos"].ToString().ToLower() != rows[0]["pos"].ToString().ToLower()) 
                            PaintTreeNode(tree, "columns: "+dr["table_name"], Color.DarkRed);
                        
                    // No column with this table and name exists in `etalon`.
                    if (rows.Length <= 0)
                        PaintTreeNode(tree, "column: " + dr["table_name"] + "|" + dr["column_name"], Color.Orange);
                }
            }
        }

        /// <summary>
        /// Symmetric and case-insensitive, but only these exact texts count as the same type, so
        /// "VARCHAR2(4000)" matches and "varchar2(4000 char)" does not.
        /// </summary>
        private bool HasEqualTypes(string data, string etalon)
        {
            return (((data.ToLower() == "clob")&&(etalon.ToLower() == "varchar2(4000)")) ||
                    ((data.ToLower() == "varchar2(4000)") && (etalon.ToLower() == "clob")));
        }  

        /// <summary>
        /// Looks for a key with the same constraint name and marks it Red when its table or column
        /// differs. If no key has that name, it looks again by table and column: a match there
        /// means the same key under another name, so Red; no match at all gives Orange. Only
        /// rows[0] of each lookup is checked.
        /// </summary>
        private void ComparePrimaryKeys(TreeView tree, DataSet data, DataSet etalon)
        {
            if (data.Tables.IndexOf("primary_key") >= 0)
            {
                DataRow[] rows;
                foreach (DataRow dr in data.Tables["primary_key"].Rows)
                {
                    // If `etalon` has no primary_key table at all, every key in `data` is Orange.
                    if (etalon.Tables.IndexOf("primary_key") < 0)
                    {
                        PaintTreeNode(tree,
                                      "primary_key: " + dr["table_name"] + "|" + dr["primary_key_name"],
                                      Color.Orange);
                        continue;
                    }

                    rows = etalon.Tables["primary_key"].Select(string.Format("primary_key_name='{0}'",
                                                                              dr["primary_key_name"]));
                    if (rows.Length > 0)
                    {
                        if (dr["table_name"].ToString().ToLower() != rows[0]["table_name"].ToString().ToLower() ||
                            dr["column_name"].ToString().ToLower() != rows[0]["column_name"].ToString().ToLower())
                            PaintTreeNode(tree,
                                          "primary_key: " + dr["table_name"] + "|" + dr["primary_key_name"],
                                          Color.Red);
                    }
                    // This fallback lookup runs only after the lookup by name found nothing.
                    if (rows.Length <= 0)
                    {
                        rows =
                            etalon.Tables["primary_key"].Select(string.Format("table_name='{0}' AND column_name='{1}'",
                                                                               dr["table_name"], dr["column_name"]));
                        if (rows.Length > 0)
                            PaintTreeNode(tree,
                                          "primary_key: " + dr["table_name"] + "|" + dr["primary_key_name"],
                                          Color.Red);
                        else
                            PaintTreeNode(tree,
                                          "primary_key: " + dr["table_name"] + "|" + dr["primary_key_name"],
                                          Color.Orange);
                    }
                }
            }
        }

        /// <summary>
        /// Foreign keys are matched by name alone, with no fallback lookup. on_update is compared
        /// only for SQL Server connections, while on_delete is compared for every connection type.
        /// </summary>
        private void CompareForeignKeys(TreeView tree, DataSet data, DataSet etalon)
        {
            if (data.Tables.IndexOf("foreign_key") >= 0)
            {
                DataRow[] rows;
                foreach (DataRow dr in data.Tables["foreign_key"].Rows)
                {
                    if (etalon.Tables.IndexOf("foreign_key") < 0)
                    {
                        PaintTreeNode(tree,
                                      "foreign_key: " + dr["table_name"] + "|" + dr["foreign_key_name"],
                                      Color.Orange);
                        continue;
                    }

                    rows = etalon.Tables["foreign_key"].Select(string.Format("foreign_key_name='{0}'",
                                                                              dr["foreign_key_name"]));
                    if (rows.Length > 0)
                    {
                        if (dr["table_name"].ToString().ToLower() != rows[0]["table_name"].ToString().ToLower() ||
                            dr["column_name"].ToString().ToLower() != rows[0]["column_name"].ToString().ToLower() ||
                            dr["primary_table_name"].ToString().ToLower() !=
                            rows[0]["primary_table_name"].ToString().ToLower() ||
                            dr["on_delete"].ToString().ToLower() != rows[0]["on_delete"].ToString().ToLower() ||
                            ((SchemaManagerInstance.ConnType == SupportedDbTypes.sqlserver) &&
                             (dr["on_update"].ToString().ToLower() != rows[0]["on_update"].ToString().ToLower()))
                                )
                            PaintTreeNode(tree,
                                          "foreign_key: " + dr["table_name"] + "|" + dr["foreign_key_name"],
                                          Color.Red);
                    }
                    if (rows.Length <= 0)
                    {
                        PaintTreeNode(tree,
                                      "foreign_key: " + dr["table_name"] + "|" + dr["foreign_key_name"],
                                      Color.Orange);
                    }
                }
            }
        }

        /// <summary>
        /// Indexes are matched by index name within the same table. column_name is always compared,
        /// but is_clustered only for SQL Server. As with primary keys, an unmatched index that has
        /// a same-column counterpart in `etalon` under another name is Red rather than Orange.
        /// </summary>
        private void CompareIndexes(TreeView tree, DataSet data, DataSet etalon)
        {
            if (data.Tables.IndexOf("index") >= 0)
            {
                DataRow[] rows;
                foreach (DataRow dr in data.Tables["index"].Rows)
                {
                    if (etalon.Tables.IndexOf("index") < 0)
                    {
                        PaintTreeNode(tree, "index: " + dr["table_name"] + "|" + dr["index_name"], Color.Orange);
                        continue;
                    }

                    rows = etalon.Tables["index"].Select(string.Format("index_name='{0}' AND table_name='{1}'",
                                                                        dr["index_name"], dr["table_name"]));
                    if (rows.Length > 0)
                    {
                        if (((SchemaManagerInstance.ConnType == SupportedDbTypes.sqlserver) &&
                             dr["is_clustered"].ToString().ToLower() != rows[0]["is_clustered"].ToString().ToLower()) ||
                            dr["column_name"].ToString().ToLower() != rows[0]["column_name"].ToString().ToLower())
                        {
                            PaintTreeNode(tree, string.Format("index: {0}|{1}", dr["table_name"], dr["index_name"]),
                                          Color.Red);
                        }
                    }
                    if (rows.Length <= 0)
                    {
                        // The lookup by table and column catches an index that was renamed but
                        // still covers the same column.
                        rows = etalon.Tables["index"].Select(string.Format("table_name='{0}' AND column_name='{1}'",
                                                                            dr["table_name"], dr["column_name"]));
                        if (rows.Length > 0)
                            PaintTreeNode(tree, "index: " + dr["table_name"] + "|" + dr["index_name"], Color.Red);
                        else
                            PaintTreeNode(tree, "index: " + dr["table_name"] + "|" + dr["index_name"], Color.Orange);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same two-step match as primary keys: by unique_name first, then by table and
        /// column.
        /// </summary>
        private void CompareUniques(TreeView tree, DataSet data, DataSet etalon)
        {
            if (data.Tables.IndexOf("unique") >= 0)
            {
                DataRow[] rows;
                foreach (DataRow dr in data.Tables["unique"].Rows)
                {
                    if (etalon.Tables.IndexOf("unique") < 0)
                    {
                        PaintTreeNode(tree, "unique: " + dr["table_name"] + "|" + dr["unique_name"], Color.Orange);
                        continue;
                    }

                    rows = etalon.Tables["unique"].Select(string.Format("unique_name='{0}'", dr["unique_name"]));
                    if (rows.Length > 0)
                    {
                        if (dr["table_name"].ToString().ToLower() != rows[0]["table_name"].ToString().ToLower() ||
                            dr["column_name"].ToString().ToLower() != rows[0]["column_name"].ToString().ToLower())
                            PaintTreeNode(tree, "unique: " + dr["table_name"] + "|" + dr["unique_name"], Color.Red);
                    }
                    if (rows.Length <= 0)
                    {
                        rows = etalon.Tables["unique"].Select(string.Format("table_name='{0}' AND column_name='{1}'",
                                                                             dr["table_name"], dr["column_name"]));
                        if (rows.Length > 0)
                            PaintTreeNode(tree, "unique: " + dr["table_name"] + "|" + dr["unique_name"], Color.Red);
                        else
                            PaintTreeNode(tree, "unique: " + dr["table_name"] + "|" + dr["unique_name"], Color.Orange);
                    }
                }
            }
        }

        /// <summary>
        /// Runs three passes. Identity rows are compared per connection type: for SQL Server by
        /// table and column on increment and is_not_for_replication (seed is not compared); for
        /// Oracle against a sequence and trigger in `etalon`. Then each sequence and identity
        /// trigger in `data` is checked back against the identities in `etalon`. For any other
        /// ConnType the first pass paints nothing.
        /// </summary>
        private void CompareIdentities(TreeView tree, DataSet data, DataSet etalon)
        {
            DataRow[] rows;
            if (data.Tables.IndexOf("identity") >= 0)
            {
                foreach (DataRow dr in data.Tables["identity"].Rows)
                {
                    if (SchemaManagerInstance.ConnType ==  SupportedDbTypes.sqlserver)
                    {
                        if (etalon.Tables.IndexOf("identity") < 0)
                        {
                            PaintTreeNode(tree,
                                          "identity: " + dr["table_name"] + "|" + dr["column_name"],
                                          Color.Orange);
                            continue;
                        }
                        rows = etalon.Tables["identity"].Select(string.Format("table_name='{0}' AND column_name='{1}'",
                                                                           dr["table_name"], dr["column_name"]));
                        if (rows.Length > 0)
                        {
                            if (dr["increment"].ToString() != rows[0]["increment"].ToString() ||
                                dr["is_not_for_replication"].ToString() != rows[0]["is_not_for_replication"].ToString())
                            {
                                PaintTreeNode(tree,
                                              "identity: " + dr["table_name"] + "|" + dr["column_name"], Color.Red);
                            }
                        }
                        if (rows.Length <= 0)
                        {
                            PaintTreeNode(tree,
                                          "identity: " + dr["table_name"] + "|" + dr["column_name"], Color.Orange);
                        }
                    }
                    else if (SchemaManagerInstance.ConnType == SupportedDbTypes.oracle)
                    {
                        // Under Oracle an identity exists in `etalon` only as a "seq_N" sequence
                        // plus a "trig_N" trigger, so both tables must be present.
                        if ((etalon.Tables.IndexOf("ident_sequence") < 0) || (etalon.Tables.IndexOf("ident_trigger") < 0))
                        {
                            PaintTreeNode(tree, "identity: " + dr["table_name"] + "|" + dr["column_name"],
                                          Color.Orange);
                            continue;
                        }

                        // N is the hash code of the upper-cased "TABLE|COLUMN" text, made
                        // non-negative on the next line. If the hash is -123, the names looked up
                        // are "seq_123" and "trig_123".
                        int hash = string.Format("{0}|{1}", dr["table_name"], dr["column_name"]).ToUpper().GetHashCode();
                        hash *= hash < 0 ? -1 : 1;


                        DataRow[] rows_seq = etalon.Tables["ident_sequence"].Select(string.Format("sequence_name='seq_{0}'", hash));
                        DataRow[] rows_trig = etalon.Tables["ident_trigger"].Select(string.Format("trigger_name='trig_{0}'", hash));
                        // Neither object was found, so the identity counts as missing.
                        if ((rows_seq.Length <= 0)&&(rows_trig.Length <= 0))
                        {
                            PaintTreeNode(tree, "identity: " + dr["table_name"] + "|" + dr["column_name"],
                                              Color.Orange);
                            continue;
                        }

                        // Only one of the pair exists, or the sequence's min_value or increment_by
                        // differs from the identity's seed or increment (compared as text). Any of
                        // these is Red.
                        if ((rows_trig.Length <= 0) || (rows_seq.Length <= 0) ||
                            ((rows_seq.Length > 0) &&
                            ((dr["seed"].ToString() != rows_seq[0]["min_value"].ToString()) ||
                            (dr["increment"].ToString() != rows_seq[0]["increment_by"].ToString()))))
                        {
                            PaintTreeNode(tree, "identity: " + dr["table_name"] + "|" + dr["column_name"], Color.Red);
                        }
                    }
                }
            }
            // Sequence names are matched back to `etalon` identities by recomputing each
            // identity's hash. This pass is not limited to Oracle and scans every identity row for
            // each sequence.
            if (data.Tables.IndexOf("ident_sequence") >= 0)
            {
                foreach (DataRow ident_sequence_row in data.Tables["ident_sequence"].Rows)
                {
                    if (etalon.Tables.IndexOf("identity") < 0)
                    {
                        PaintTreeNode(tree, "sequence: " + ident_sequence_row["sequence_name"], Color.Orange);
                        continue;
                    }
                    bool find = false;
                    foreach (DataRow identity_row in etalon.Tables["identity"].Rows)
                    {
                        int hash = string.Format("{0}|{1}", identity_row["table_name"], identity_row["column_name"]).ToUpper().GetHashCode();
                        hash *= hash < 0 ? -1 : 1;

                        // Substring(4) drops the first four characters, the "seq_" prefix, leaving
                        // the number to compare with the hash.
                        if (ident_sequence_row["sequence_name"].ToString().Substring(4) == hash.ToString())
                        {
                            if ((ident_sequence_row["min_value"].ToString() != identity_row["seed"].ToString()) ||
                            (ident_sequence_row["increment_by"].ToString() != identity_row["increment"].ToString()))
                            {
                                PaintTreeNode(tree, "sequence: " + ident_sequence_row["sequence_name"], Color.Red);
                            }
                            find = true;
                            break;
                        }
                    }
                    if (!find)
                    {
                        PaintTreeNode(tree, "sequence: " + ident_sequence_row["sequence_name"], Color.Orange);
                    }

                }
            }
            // Identity triggers are only checked for existence. Their key uses the "ident_trigger:
            // " prefix, not "trigger: ".
            if (data.Tables.IndexOf("ident_trigger") >= 0)
            {
                foreach (DataRow ident_trigger_row in data.Tables["ident_trigger"].Rows)
                {
                    if (etalon.Tables.IndexOf("identity") < 0)
                    {
                        PaintTreeNode(tree, "ident_trigger: " + ident_trigger_row["trigger_name"], Color.Orange);
                        continue;
                    }
                    bool find = false;
                    foreach (DataRow identity_row in etalon.Tables["identity"].Rows)
                    {
                        int hash = string.Format("{0}|{1}", identity_row["table_name"], identity_row["column_name"]).ToUpper().GetHashCode();
                        hash *= hash < 0 ? -1 : 1;

                        // Substring(5) drops the five-character "trig_" prefix.
                        if (ident_trigger_row["trigger_name"].ToString().Substring(5) == hash.ToString())
                        {
                            find = true;
                            break;
                        }

                    }
                    if (!find)
                    {
                        PaintTreeNode(tree, "ident_trigger: " + ident_trigger_row["trigger_name"], Color.Orange);
                    }
                }
            }
        }

        /// <summary>
        /// Procedures are matched by name. Bodies are compared after RemoveSeparator, so
        /// differences only in CRLFs, tabs or spaces are ignored, while any other change, including
        /// letter case, is Red.
        /// </summary>
        private void CompareProcedures(TreeView tree, DataSet data, DataSet etalon)
        {
            if (data.Tables.IndexOf("procedure") >= 0)
            {
                DataRow[] rows;
                foreach (DataRow dr in data.Tables["procedure"].Rows)
                {
                    if (etalon.Tables.IndexOf("procedure") < 0)
                    {
                        PaintTreeNode(tree, "procedure: " + dr["procedure_name"], Color.Orange);
                        continue;
                    }

                    rows =
                        etalon.Tables["procedure"].Select(string.Format("procedure_name='{0}'",
                                                                         dr["procedure_name"]));
                    if (rows.Length > 0)
                    {
                        if (RemoveSeparator(dr["procedure_body"].ToString()) !=
                                RemoveSeparator(rows[0]["procedure_body"].ToString()))
                            PaintTreeNode(tree, "procedure: " + dr["procedure_name"], Color.Red);
                    }
                    if (rows.Length <= 0)
                    {
                        PaintTreeNode(tree, "procedure: " + dr["procedure_name"],
                                          Color.Orange);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same name match and body rule as procedures, over function_name and
        /// function_body.
        /// </summary>
        private void CompareFunctions(TreeView tree, DataSet data, DataSet etalon)
        {
            if (data.Tables.IndexOf("function") >= 0)
            {
                DataRow[] rows;
                foreach (DataRow dr in data.Tables["function"].Rows)
                {
                    if (etalon.Tables.IndexOf("function") < 0)
                    {
                        PaintTreeNode(tree, "function: " + dr["function_name"], Color.Orange);
                        continue;
                    }

                    rows =
                        etalon.Tables["function"].Select(string.Format("function_name='{0}'",
                                                                         dr["function_name"]));
                    if (rows.Length > 0)
                    {
                        if (RemoveSeparator(dr["function_body"].ToString()) !=
                                RemoveSeparator(rows[0]["function_body"].ToString()))
                            PaintTreeNode(tree, "function: " + dr["function_name"], Color.Red);
                    }
                    if (rows.Length <= 0)
                    {
                        PaintTreeNode(tree, "function: " + dr["function_name"],
                                          Color.Orange);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same name match and body rule as procedures, over trigger_name and
        /// trigger_body. It does not cover the identity triggers checked in CompareIdentities.
        /// </summary>
        private void CompareTriggers(TreeView tree, DataSet data, DataSet etalon)
        {
            if (data.Tables.IndexOf("trigger") >= 0)
            {
                DataRow[] rows;
                foreach (DataRow dr in data.Tables["trigger"].Rows)
                {
                    if (etalon.Tables.IndexOf("trigger") < 0)
                    {
                        PaintTreeNode(tree, "trigger: " + dr["trigger_name"], Color.Orange);
                        continue;
                    }

                    rows =
                        etalon.Tables["trigger"].Select(string.Format("trigger_name='{0}'",
                                                                         dr["trigger_name"]));
                    if (rows.Length > 0)
                    {
                        if (RemoveSeparator(dr["trigger_body"].ToString()) !=
                                RemoveSeparator(rows[0]["trigger_body"].ToString()))
                            PaintTreeNode(tree, "trigger: " + dr["trigger_name"], Color.Red);
                    }
                    if (rows.Length <= 0)
                    {
                        PaintTreeNode(tree, "trigger: " + dr["trigger_name"],
                                          Color.Orange);
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same name match and body rule as procedures, over view_name and view_body.
        /// </summary>
        private void CompareViews(TreeView tree, DataSet data, DataSet etalon)
        {
            if (data.Tables.IndexOf("view") >= 0)
            {
                DataRow[] rows;
                foreach (DataRow dr in data.Tables["view"].Rows)
                {
                    if (etalon.Tables.IndexOf("view") < 0)
                    {
                        PaintTreeNode(tree, "view: " + dr["view_name"], Color.Orange);
                        continue;
                    }

                    rows =
                        etalon.Tables["view"].Select(string.Format("view_name='{0}'",
                                                                         dr["view_name"]));
                    if (rows.Length > 0)
                    {
                        if (RemoveSeparator(dr["view_body"].ToString()) !=
                                RemoveSeparator(rows[0]["view_body"].ToString()))
                            PaintTreeNode(tree, "view: " + dr["view_name"], Color.Red);
                    }
                    if (rows.Length <= 0)
                    {
                        PaintTreeNode(tree, "view: " + dr["view_name"],
                                          Color.Orange);
                    }
                }
            }
        }

        /// <summary>
        /// Nodes are found by their Name key, for example "column: T|C", searching all levels.
        /// Every match gets the colour, and its ancestors are expanded and those still Black turned
        /// DarkGray so the item can be seen; an ancestor's own marker is kept.
        /// </summary>
        private void PaintTreeNode(TreeView tree, string nodeKey, Color color)
        {
            // A key that matches no node, for example an object with no tree entry, is ignored.
            TreeNode[] nodes = tree.Nodes.Find(nodeKey, true);
            if (nodes.Length <= 0) return;
            if (nodes[0]==null) return;

            TreeNode node;
            foreach (TreeNode tn in nodes)
            {
                tn.ForeColor = color;
                node = tn.Parent;
                while (node != null)
                {
                    node.Expand();
                    if (node.ForeColor == Color.Black)
                        node.ForeColor = Color.DarkGray;
                    // The upward walk stops at a root, or where the next ancestor already carries
                    // a mark. Such a mark was set by an earlier walk that already expanded the
                    // ancestors above it.
                    if ((node.Parent == null)
                        || (node.Parent.ForeColor == Color.DarkRed)
                        || (node.Parent.ForeColor == Color.Red)
                        || (node.Parent.ForeColor == Color.Orange)
                        || (node.Parent.ForeColor == Color.DarkGray)
                        )
                        break;
                    node = node.Parent;
                }
                tn.ForeColor = color;
            }
        }
        /// <summary>
        /// Paints every node in the collection and all of its descendants.
        /// </summary>
        private void PaintTreeNodes(TreeNodeCollection nodes, Color color)
        {
            foreach (TreeNode node in nodes)
            {
                node.ForeColor = color;
                PaintTreeNodes(node.Nodes, color);
            }
        }
        /// <summary>
        /// Paints only the descendants of main_node and not main_node itself, which is why
        /// CompareTree sets the root's colour separately.
        /// </summary>
        private void PaintTreeNodes(TreeNode main_node, Color color)
        {
            foreach (TreeNode node in main_node.Nodes)
            {
                node.ForeColor = color;
                PaintTreeNodes(node, color);
            }
        }
        /// <summary>
        /// Resets the three counters of whichever view is passed in to "0" and then recounts by
        /// recursion. The totals live in the labels' Text and are parsed on every increment, so the
        /// labels must hold integer text. Update repaints both status strips at once.
        /// </summary>
        private void CalculatePaintedNodes(TreeView tree)
        {
            if (tree.Name == tvXmlSchema.Name)
            {
                tsslblXmlRed.Text = "0";
                tsslblXmlOrange.Text = "0";
                tsslblXmlBrown.Text = "0";
            }
            if (tree.Name == tvDbSchema.Name)
            {
                tsslblDbRed.Text = "0";
                tsslblDbOrange.Text = "0";
                tsslblDbBrown.Text = "0";
            }
            CalculatePaintedNodes(tree.Nodes);
            ssDb.Update();
            ssXml.Update();
        }

        /// <summary>
        /// Each node is counted by its exact colour. The "Brown" labels count DarkRed nodes, while
        /// DarkGray and Black are not counted. A tree that is neither view adds to no counter.
        /// </summary>
        private void CalculatePaintedNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if ((node.TreeView.Name == tvXmlSchema.Name) && (node.ForeColor == Color.Red))
                    tsslblXmlRed.Text = (Convert.ToInt32(tsslblXmlRed.Text) + 1).ToString();
                if ((node.TreeView.Name == tvXmlSchema.Name) && (node.ForeColor == Color.Orange))
                    tsslblXmlOrange.Text = (Convert.ToInt32(tsslblXmlOrange.Text) + 1).ToString();
                if ((node.TreeView.Name == tvXmlSchema.Name) && (node.ForeColor == Color.DarkRed))
                    tsslblXmlBrown.Text = (Convert.ToInt32(tsslblXmlBrown.Text) + 1).ToString();
                if ((node.TreeView.Name == tvDbSchema.Name) && (node.ForeColor == Color.Red))
                    tsslblDbRed.Text = (Convert.ToInt32(tsslblDbRed.Text) + 1).ToString();
                if ((node.TreeView.Name == tvDbSchema.Name) && (node.ForeColor == Color.Orange))
                    tsslblDbOrange.Text = (Convert.ToInt32(tsslblDbOrange.Text) + 1).ToString();
                if ((node.TreeView.Name == tvDbSchema.Name) && (node.ForeColor == Color.DarkRed))
                    tsslblDbBrown.Text = (Convert.ToInt32(tsslblDbBrown.Text) + 1).ToString();
                CalculatePaintedNodes(node.Nodes);
            }
        }

        private void CollapseAll(TreeNode node)
        {
            node.Collapse();
            foreach (TreeNode nd in node.Nodes)
            {
                CollapseAll(nd);
            }
        }

        /// <summary>
        /// Searches depth-first in display order, descending only into expanded nodes, and returns
        /// the first node whose IsVisible is true, or null if none is.
        /// </summary>
        private TreeNode FindTopVisibleNode(TreeNodeCollection nodes)
        {
            TreeNode node = null;
            foreach (TreeNode tn in nodes)
            {
                if (tn.IsVisible)
                {
                    node = tn;
                    break;
                }
                if (tn.IsExpanded) node = FindTopVisibleNode(tn.Nodes);
                if (node != null)
                {
                    break;
                }
            }
            return node;
        }

        /// <summary>
        /// Walks siblings from last to first. A node is returned if it is visible; otherwise its
        /// expanded children are searched.
        /// </summary>
        private TreeNode FindBottomVisibleNode(TreeNodeCollection nodes)
        {
            TreeNode node;
            for (int i = nodes.Count - 1; i >= 0; i--)
            {
                node = null;
                if (nodes[i].IsVisible) return nodes[i];
                if (nodes[i].IsExpanded) node = FindBottomVisibleNode(nodes[i].Nodes);
                if (node != null) return node;
            }
            return null;
        }

        /// <summary>
        /// Returns the first non-Black node after currentNode in display order, or the first
        /// coloured node when currentNode is null. Collapsed branches are skipped, and null means
        /// no later coloured node exists.
        /// </summary>
        private TreeNode FindNextColoredNode(TreeNodeCollection nodes, TreeNode currentNode)
        {
            TreeNode node;
            foreach (TreeNode tn in nodes)
            {
                node = null;
                if (tn.ForeColor != Color.Black)
                    if (currentNode == null || CompareIndex(tn, currentNode) > 0)
                    {
                        node = tn;
                        return node;
                    }
                if (tn.IsExpanded) node = FindNextColoredNode(tn.Nodes, currentNode);
                if (node != null)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Steps back one displayed node at a time until a non-Black node is found. It returns null
        /// after passing the first root.
        /// </summary>
        private TreeNode FindPrevColoredNode(TreeNode currentNode)
        {
            while ((currentNode = FindPrevNode(currentNode)) != null)
            {
                if (currentNode.ForeColor != Color.Black) return currentNode;
            }
            return null;
        }

        /// <summary>
        /// Returns the node displayed directly above. If there is a previous sibling, that is its
        /// deepest last descendant through expanded nodes, or the sibling itself. A first child
        /// gets its parent, and the first root gets null.
        /// </summary>
        private TreeNode FindPrevNode(TreeNode currentNode)
        {
            #region

            if (currentNode.PrevNode != null)
            {
                currentNode = currentNode.PrevNode;
            }
            else
            {
                if (currentNode.Parent != null)
                    return currentNode.Parent;
                return null;
            }
            TreeNode node = null;
            if (currentNode.IsExpanded)
                node = FindLastTreeNode(currentNode.Nodes);
            if (node != null) return node;
            return currentNode;

            #endregion
        }

        /// <summary>
        /// Follows the last child down through expanded nodes and returns the lowest one that is
        /// not expanded or has no children.
        /// </summary>
        private TreeNode FindLastTreeNode(TreeNodeCollection nodes)
        {
            if (nodes.Count == 0) return null;
            if (!nodes[nodes.Count - 1].IsExpanded || nodes[nodes.Count - 1].Nodes.Count == 0) return nodes[nodes.Count - 1];
            return FindLastTreeNode(nodes[nodes.Count - 1].Nodes);
        }

        /// <summary>
        /// Builds each node's path as four-digit indices from the root down, so root 1 then child
        /// 12 gives "00010012", and compares the two strings. A parent's path is a prefix of its
        /// children's and sorts first, which matches display order. The order holds only while
        /// every index fits in four digits.
        /// </summary>
        private int CompareIndex(TreeNode stepNode, TreeNode currentNode)
        {
            // currentIndex holds stepNode's path and nextIndex holds currentNode's, so a positive
            // result means stepNode comes after currentNode.
            var currentIndex = new StringBuilder(string.Format("{0:0000}", stepNode.Index));
            var nextIndex = new StringBuilder(string.Format("{0:0000}", currentNode.Index));
            while (currentNode.Parent != null)
            {
                currentNode = currentNode.Parent;
                nextIndex.Insert(0, string.Format("{0:0000}", currentNode.Index));
            }
            while (stepNode.Parent != null)
            {
                stepNode = stepNode.Parent;
                currentIndex.Insert(0, string.Format("{0:0000}", stepNode.Index));
            }

            return string.Compare(currentIndex.ToString(), nextIndex.ToString());
        }

        /// <summary>
        /// CompareTree reads XMLSchema and DBSchema from here, and the comparisons use ConnType to
        /// pick SQL Server or Oracle rules.
        /// </summary>
        public static SchemaManager SchemaManagerInstance
        {
            get { return _schemaManager; }
        }

        public frmMain()
        {
            // The splash is shown and refreshed before InitializeComponent, so it paints while the
            // form and schema load.
            frm_splash sp = new frm_splash();
            sp.TopLevel = true;
            sp.TopMost = true;
            sp.Show();
            sp.Focus();
            sp.Refresh();

            InitializeComponent(); //GUI   

            // Only the first connection string whose text contains SQLSERVER or ORACLE, in any
            // case, is loaded, and later ones are ignored. If none matches, CreateSchema is not
            // called and _patchPath stays empty.
            foreach (ConnectionStringSettings connectionString in ConfigurationManager.ConnectionStrings)
            {
                if ((connectionString.ConnectionString.ToUpper().Contains("SQLSERVER")) 
                    || (connectionString.ConnectionString.ToUpper().Contains("ORACLE"))
                    )
                {
                    CreateSchema(ConfigurationManager.AppSettings["default_patch_path"], connectionString.ConnectionString);
                    _patchPath = ConfigurationManager.AppSettings["default_patch_path"];
                    break;
                }
            }
            InitHighlighter(rtbSql);
            rtbSql.Clear();
            // The splash is hidden and disposed once loading ends. SetButtonStatus runs last, so
            // it sees whatever schema was loaded.
            sp.Visible = false;
            sp.Dispose();
            SetButtonStatus();
        }
    }
}
