/*
 * Rebuilds one table's branch of either the XML or the database schema tree from the schema
 * manager's DataSet, and shows the manager's error list and SQL log in the form's grid and rich
 * text box. FillTv reads named DataTables ("column", "primary_key", "foreign_key", "index",
 * "unique", "identity", the Oracle "ident_sequence" and "ident_trigger", and "trigger"), filtering
 * most of them by table_name. It builds a table node under the "Tables" root with Columns,
 * Constraints and Indexes groups, adds identity, sequence and trigger nodes under column nodes,
 * and refreshes this table's entries under a top-level Triggers root. FillErrorList and FillSql
 * either reset or fill their views, and check the matching menu item when there is something to
 * show. Exceptions are caught in each: FillTv shows a message box, and the other two put a one-row
 * error table into the error grid.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace DBUpdater
{
  public partial class frmMain : Form
  {
    /// <summary>
    /// A source of "xml" picks the XML tree and schema, and any other value picks the database
    /// ones; nothing happens when the DataSet is null, lacks a "column" table, or the tree has no
    /// "Tables" root.
    /// </summary>
    private void FillTv (string source, string tableName)
    {
      TreeView tv = source == "xml" ? tvXmlSchema : tvDbSchema;
      System.Data.DataSet ds = source == "xml" ? _schemaManager.XMLSchema : _schemaManager.DBSchema;
      if (ds == null || ds.Tables.IndexOf("column") < 0 || tv.Nodes.IndexOfKey("Tables") < 0)
        return;

      try
      {
        TreeNode tnParentNode = null;
        // Every table of the schema is filtered by this table's name, its quotes doubled.
        string tableFilter = string.Format ("table_name='{0}'", tableName.Replace ("'", "''"));
        // Removing the table node first drops its whole subtree, so every group is rebuilt from
        // scratch; if the table has no column rows, no node is recreated and the constraint, index
        // and identity sections find nothing to attach to.
        tv.Nodes["Tables"].Nodes.RemoveByKey("table: " + tableName);
        foreach (System.Data.DataRow dr in ds.Tables["column"].Select (tableFilter))
        {
          int data_len = 0;
          int.TryParse (dr["data_len"].ToString (), out data_len);

          // tnParentNode is the Columns group, whose Parent is the table node, so this compares
          // the row's table against that node's key ignoring case and surrounding spaces; with the
          // filter applied it is normally true only on the first row.
          if (tnParentNode == null || tnParentNode.Parent.Name.ToString ().Trim ().ToLower () != ("table: " + dr["table_name"]).Trim ().ToLower ())
          {
            // Counts siblings whose key sorts before the new key with culture-aware
            // string.Compare, so the insert keeps the list sorted: with "table: A" and "table: C"
            // present, "table: B" gets order 1 and lands between them.
            int order = 0;
            foreach (TreeNode node in tv.Nodes["Tables"].Nodes)
            {
              if (string.Compare(node.Name, "table: " + tableName) < 0)
                order++;
            }    

            tnParentNode = tv.Nodes["Tables"].Nodes.Insert (order, ("table: " + tableName), tableName, 2, 2);
            // The Columns group's key "columns: <table>" is what the Oracle sequence and trigger
            // sections look up later.
            tnParentNode = tnParentNode.Nodes.Add ("columns: " + tableName, "Columns");
          }

          // Key "column: table|column" is found by the identity section and stripped by the hash
          // sections; a row for id, int, nullable "NO", null default reads "id (int, not null)".
          tnParentNode.Nodes.Add ("column: " + dr["table_name"].ToString () + "|" + dr["column_name"].ToString (),
             dr["column_name"].ToString () + " (" + dr["data_type"].ToString ()
             + (dr["nullable"].ToString () == "YES" ? ", " : ", not ") + "null"
             + (dr.IsNull ("column_default") ? "" : ", default " + dr["column_default"])
             + ")", 3, 3);
        }

        TreeNode[] arNode;
        TreeNode tnChildNode;

        if (ds.Tables.IndexOf("primary_key") >= 0)
        {
          foreach (System.Data.DataRow dr in ds.Tables["primary_key"].Select (tableFilter))
          {
            arNode = tv.Nodes["Tables"].Nodes.Find ("table: " + dr["table_name"].ToString (), false);
            if (arNode != null && arNode.Length > 0)
            {
              // Like the foreign key and unique sections below, an existing Constraints group is
              // reused, and a key spanning several columns gets one node.
              if (!arNode[0].Nodes.ContainsKey ("constraints " + dr["table_name"].ToString ().Trim()))
                tnParentNode = arNode[0].Nodes.Add ("constraints " + dr["table_name"].ToString ().Trim(), "Constraints");
              else
                tnParentNode = arNode[0].Nodes["constraints " + dr["table_name"].ToString ().Trim()];
              // When a key spans several rows, only the first row's column ends up in the Tag and
              // tooltip.
              if (tnParentNode.Nodes.ContainsKey ("primary_key: " + dr["table_name"] + "|" + dr["primary_key_name"]))
                continue;
              tnChildNode = tnParentNode.Nodes.Add ("primary_key: " + dr["table_name"] + "|" + dr["primary_key_name"],
                 dr["primary_key_name"].ToString (), 4, 4);
              tnChildNode.Tag = dr["table_name"] + "|" + dr["column_name"] + "|" + dr["primary_key_name"];
              tnChildNode.ToolTipText = "Primary Key " + dr["table_name"] + "(" + dr["column_name"] + ")";
            }
          }
        }
        if (ds.Tables.IndexOf("foreign_key") >= 0)
        {
          foreach (System.Data.DataRow dr in ds.Tables["foreign_key"].Select (tableFilter))
          {
            arNode = tv.Nodes["Tables"].Nodes.Find ("table: " + dr["table_name"].ToString (), false);
            if (arNode != null && arNode.Length > 0)
            {
              if (!arNode[0].Nodes.ContainsKey ("constraints " + dr["table_name"]))
              {
                tnParentNode = arNode[0].Nodes.Add ("constraints " + dr["table_name"], "Constraints");
              }
              else
              {
                tnParentNode = arNode[0].Nodes["constraints " + dr["table_name"]];
              }
              // Unlike the primary key section, there is no duplicate check here, so each foreign
              // key row adds its own node; the Tag is "table|column|name".
              tnChildNode = tnParentNode.Nodes.Add ("foreign_key: " + dr["table_name"] + "|" + dr["foreign_key_name"],
                 dr["foreign_key_name"].ToString (), 5, 5);
              tnChildNode.Tag = dr["table_name"] + "|" + dr["column_name"] + "|" + dr["foreign_key_name"];
              tnChildNode.ToolTipText = "Foreign Key " + dr["table_name"] + "(" + dr["column_name"]
                 + ") references " + dr["primary_table_name"] + "(" + dr["primary_column_name"] + ")";
            }
          }
        }
        if (ds.Tables.IndexOf("index") >= 0)
        {
          foreach (System.Data.DataRow dr in ds.Tables["index"].Select (tableFilter))
          {
            arNode = tv.Nodes["Tables"].Nodes.Find ("table: " + dr["table_name"], false);
            if (arNode != null && arNode.Length > 0)
            {
              if (!arNode[0].Nodes.ContainsKey ("indexes " + dr["table_name"]))
              {
                tnParentNode = arNode[0].Nodes.Add ("indexes " + dr["table_name"], "Indexes");
              }
              else
              {
                tnParentNode = arNode[0].Nodes["indexes " + dr["table_name"]];
              }
              tnChildNode = tnParentNode.Nodes.Add ("index: " + dr["table_name"] + "|" + dr["index_name"],
                 dr["index_name"].ToString (), 6, 6);
              tnChildNode.Tag = dr["table_name"] + "|" + dr["column_name"] + "|" + dr["index_name"];
              // is_unique and is_clustered are pasted into the tooltip as stored, around the table
              // and column.
              tnChildNode.ToolTipText = dr["is_unique"] + " Index " + dr["table_name"] + "(" + dr["column_name"] + ") " + dr["is_clustered"];
            }
          }
        }
        if (ds.Tables.IndexOf("unique") >= 0)
        {
          foreach (System.Data.DataRow dr in ds.Tables["unique"].Select (tableFilter))
          {
            arNode = tv.Nodes["Tables"].Nodes.Find ("table: " + dr["table_name"], false);
            if (arNode != null && arNode.Length > 0)
            {
              if (!arNode[0].Nodes.ContainsKey ("constraints " + dr["table_name"]))
              {
                tnParentNode = arNode[0].Nodes.Add ("constraints " + dr["table_name"], "Constraints");
              }
              else
              {
                tnParentNode = arNode[0].Nodes["constraints " + dr["table_name"]];
              }
              tnChildNode = tnParentNode.Nodes.Add ("unique: " + dr["table_name"] + "|" + dr["unique_name"],
                 dr["unique_name"].ToString (), 6, 6);
              tnChildNode.Tag = dr["table_name"] + "|" + dr["column_name"] + "|" + dr["unique_name"];
              tnChildNode.ToolTipText = "Unique constraint " + dr["table_name"] + "(" + dr["column_name"] + ")";
            }
          }
        }
        if (ds.Tables.IndexOf("identity") >= 0)
        {
          foreach (System.Data.DataRow dr in ds.Tables["identity"].Select (tableFilter))
          {
            // The search covers all descendants, since column nodes sit two levels down (table,
            // then Columns); for seed 1, increment 1 and not-for-replication false the text is
            // "Identity(1, 1)".
            arNode = tv.Nodes["Tables"].Nodes.Find ("column: " + dr["table_name"] + "|" + dr["column_name"], true);
            if (arNode != null && arNode.Length > 0)
            {
              arNode[0].Nodes.Add ("identity: " + dr["table_name"] + "|" + dr["column_name"],
                string.Format ("Identity({0}, {1}){2}", dr["seed"], dr["increment"], Convert.ToBoolean (dr["is_not_for_replication"]) ? " NOT FOR REPLICATION" : ""), 6, 6);
            }
          }
        }
        // Oracle only: a sequence is tied to a column when the integer after the first four
        // characters of its name equals the absolute hash code of the upper-cased "table|column";
        // names too short for Substring throw into the outer catch.
        if (_schemaManager.ConnType == SupportedDbTypes.oracle && ds.Tables.IndexOf("ident_sequence") >= 0 && tv.Nodes["Tables"].Nodes.ContainsKey ("table: " + tableName))
        {
          foreach (System.Data.DataRow drSeq in ds.Tables["ident_sequence"].Rows)
          {
            // This walks the column nodes under the table's Columns group; a table without column
            // rows has no node and is skipped above.
            foreach (TreeNode tnCol in tv.Nodes["Tables"].Nodes["table: " + tableName].Nodes["columns: " + tableName].Nodes)
            {
              int hash = tnCol.Name.Remove (0, "column: ".Length).ToUpper ().GetHashCode ();
              int nameHash;
              if (Int32.TryParse (drSeq["sequence_name"].ToString ().Substring (4), out nameHash))
              {
                // Folding both signs makes -123 and 123 match; int.MinValue stays negative because
                // negation overflows silently in an unchecked context.
                hash *= hash > 0 ? 1 : -1;
                nameHash *= nameHash > 0 ? 1 : -1;
                if (hash == nameHash)
                {
                  tnCol.Nodes.Add ("sequence: " + drSeq["sequence_name"],
                    string.Format ("{0}({1}, {2})", drSeq["sequence_name"], drSeq["min_value"], drSeq["increment_by"]), 7, 7);
                }
              }
            }
          }
        }
        // Same matching as the sequences, but the name is read after five characters and the
        // column key is hashed without upper-casing.
        if (_schemaManager.ConnType == SupportedDbTypes.oracle && ds.Tables.IndexOf("ident_trigger") >= 0)
        {
          foreach (System.Data.DataRow drTrg in ds.Tables["ident_trigger"].Rows)
          {
            arNode = tv.Nodes["Tables"].Nodes.Find ("table: " + tableName, false);
            if (arNode != null && arNode.Length > 0)
            {
              foreach (TreeNode tnCol in arNode[0].Nodes["columns: " + tableName].Nodes)
              {
                int hash = tnCol.Name.Remove (0, "column: ".Length).GetHashCode ();
                int nameHash;
                if (Int32.TryParse (drTrg["trigger_name"].ToString ().Substring (5), out nameHash))
                {
                  hash *= hash > 0 ? 1 : -1;
                  nameHash *= nameHash > 0 ? 1 : -1;
                  if (hash == nameHash)
                  {
                    tnChildNode = tnCol.Nodes.Add ("ident_trigger: " + drTrg["trigger_name"],
                      drTrg["trigger_name"].ToString (), 8, 8);
                    // The full trigger body becomes the tooltip, with no length cap here.
                    tnChildNode.ToolTipText = drTrg["trigger_body"].ToString ();
                  }
                }
              }
            }
          }
        }
        // Trigger nodes live under a top-level Triggers node keyed by trigger name, so this
        // table's old entries are removed before being re-added. A schema without a "trigger"
        // table gives no rows.
        System.Data.DataRow[] drTriggers = ds.Tables.IndexOf("trigger") < 0 ? new System.Data.DataRow[0] : ds.Tables["trigger"].Select (tableFilter);
        if (tv.Nodes.IndexOfKey ("Triggers") >= 0)
        {
          foreach (System.Data.DataRow dr in drTriggers)
          {
            tv.Nodes["Triggers"].Nodes.RemoveByKey ("trigger: " + dr["trigger_name"]);
          }
        }
        // The Triggers root is created when the "trigger" table has any rows, even if none belong
        // to this table.
        if (ds.Tables.IndexOf("trigger") >= 0 && ds.Tables["trigger"].Rows.Count > 0)
        {
          if (tv.Nodes.IndexOfKey ("Triggers") < 0)
          {
            tv.Nodes.Add ("Triggers", "Triggers");
          }
          foreach (System.Data.DataRow dr in drTriggers)
          {
            // Same sorted insertion as for table nodes, comparing "trigger: <name>" keys.
            int order = 0;
            foreach (TreeNode node in tv.Nodes["Triggers"].Nodes)
            {
              if (string.Compare(node.Name, "trigger: " + dr["trigger_name"]) < 0)
                order++;
            }
            tnChildNode = tv.Nodes["Triggers"].Nodes.Insert (order, "trigger: " + dr["trigger_name"],
               string.Format ("{0}({1})", dr["trigger_name"], dr["table_name"]), 8, 8);
            // Tooltips are capped at 1024 characters of body, followed by a blank line and "..."
            // to mark the cut.
            if (dr["trigger_body"].ToString ().Length > 1024)
            {
              tnChildNode.ToolTipText = dr["trigger_body"].ToString ().Substring (0, 1024) + "\n\n...";
            }
            else
            {
              tnChildNode.ToolTipText = dr["trigger_body"].ToString ();
            }
          }
        }
      }
      catch (Exception ex)
      {
        // An exception ends the fill where it happened, and the nodes built up to then stay in the
        // tree.
        MessageBox.Show (ex.Message, "Error at the filling of a tree", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }

      // Reached only after the early-return check, which guarantees a "Tables" root, so Nodes[0]
      // exists; it also runs after a caught error.
      tv.SelectedNode = tv.Nodes[0];
    }

    /// <summary>
    /// With clearList the grid is bound to a Clone of ErrorList, which has the same columns but no
    /// rows, giving an empty grid; otherwise it is bound to the live table.
    /// </summary>
    private void FillErrorList (bool clearList, bool showMessage)
    {
      try
      {
        if (clearList)
        {
          dgvErrorList.DataSource = _schemaManager.ErrorList.Clone ();
          return;
        }

        if (_schemaManager.ErrorList.Rows.Count > 0)
        {
          if (showMessage)
          {
            MessageBox.Show ("There is an error occured. See Error List to fix this manually.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
          // The menu item is checked only when there are errors, and is never unchecked here.
          errorListToolStripMenuItem.Checked = true;
        }

        dgvErrorList.DataSource = _schemaManager.ErrorList;
      }
      catch (Exception ex)
      {
        // The fallback table has a single "error_description" column holding one row with the
        // exception message, and it replaces whatever the grid showed.
        DataTable dt = new DataTable ();
        dt.Columns.Add ("error_description");

        DataRow row = dt.NewRow ();
        row["error_description"] = "Can't display error list. Error: " + ex.Message;
        dt.Rows.Add (row);
        dgvErrorList.DataSource = dt;
      }
    }

    private void FillSql (bool clearList)
    {
      try
      {
        if (clearList)
        {
          rtbSql.Clear ();
        }

        // Without clearList the log is appended after the text already in the box, so calling
        // twice without clearing shows the same log twice.
        if (_schemaManager.SQLLog.Length > 0)
        {
          rtbSql.AppendText(_schemaManager.SQLLog);
          sQLLogToolStripMenuItem.Checked = true;
        }
      }
      catch (Exception ex)
      {
        // Failures are reported in the error grid rather than the SQL box, replacing that grid's
        // current source.
        DataTable dt = new DataTable ();
        dt.Columns.Add ("error_description");

        DataRow row = dt.NewRow ();
        row["error_description"] = "Can't display sql log. Error: " + ex.Message;
        dt.Rows.Add (row);
        dgvErrorList.DataSource = dt;
      }
    }

  }
}
