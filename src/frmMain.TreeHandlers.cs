/*
 * Handles the tree events and context-menu commands of the main form, which compares a schema
 * loaded from XML (tvXmlSchema) with the live database schema (tvDbSchema). Each tree node has a
 * Name of the form "type: payload": the text before the first colon picks the action, and the
 * payload is an object name or a "table|object" pair. The MouseUp handlers store the right-clicked
 * node in the shared _selectedDbNode field and show only the menu items that suit its type. The
 * menu handlers then read that field to patch, drop, view or rename through _schemaManager, and
 * rebuild the affected part of the DB tree. Renaming takes two steps: F2 or the rename item starts
 * label editing, and tv_db_schema_AfterLabelEdit applies the change.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;


namespace DBUpdater
{
	public partial class frmMain : Form
	{
        /// <summary>
        /// Runs for a node picked in the XML tree, since only that tree's menu shows the patch
        /// item. It calls the schema manager's Patch method for the node's type and mirrors the
        /// node into the DB tree at its sorted place. It then reloads the DB schema and
        /// recalculates painting in both trees. An unknown type returns straight away, which also
        /// skips the error-list refresh at the end.
        /// </summary>
        private void context_menu_patch_Click(object sender, EventArgs e)
        {
            try
            {
                string[] par = null;
                int insNode = 0;
                TreeNode parentNode = null;
                TreeNode[] foundNodes = null;
                // insNode and parentNode are shared by all cases; only one case runs per click, so
                // insNode always starts at zero.
                string nodeType = _selectedDbNode.Name.Split(':')[0];
                // Dispatches on the prefix: for "column: ORDERS|ID" the case is "column".
                switch(nodeType)
                {
                    case "table":
                        // Stripping the prefix turns "table: ORDERS" into "ORDERS".
                        string tableName = _selectedDbNode.Name.Remove(0, "table: ".Length);
                        // False here and true in the "columns" case are the only difference
                        // between patching a whole table and patching only its columns.
                        _schemaManager.PatchTable(tableName, false);
                        
                        // Calls FillTv for the table instead of copying nodes by hand, as the
                        // per-object cases below do.
                        FillTv("sql", tableName);
                        // Finds the same-named node anywhere in the XML tree and paints it and its
                        // subtree black. The [0] index throws into the catch if no such node
                        // exists.
                        PaintTreeNodes(tvXmlSchema.Nodes.Find(_selectedDbNode.Name, true)[0], Color.Black);
                        // patch all triggers
                        foreach (DataRow trigger in _schemaManager.XMLSchema.Tables["trigger"].
                            Select(String.Format("table_name='{0}'", tableName)))
                                PaintTreeNode(tvXmlSchema, "trigger: " + trigger["trigger_name"], Color.Black);

                        break;
                    case "columns":
                        // patch the table columns
                        string tName = _selectedDbNode.Name.Remove(0, "columns: ".Length);
                        // Patches only the columns, then refreshes and repaints the same way as
                        // the table case.
                        _schemaManager.PatchTable(tName, true);
                        FillTv("sql", tName);
                        PaintTreeNodes(tvXmlSchema.Nodes.Find(_selectedDbNode.Name, true)[0], Color.Black);
                        break;
                    case "column":
                        // patch a column
                        par = _selectedDbNode.Name.Remove(0, "column: ".Length).Split('|');
                        // par[0] is the table and par[1] the column, so "column: ORDERS|ID" gives
                        // ORDERS and ID.
                        _schemaManager.PatchColumn(par[0], par[1]);
                        // Resets the XML node's colour to black, as each per-object case does
                        // after its Patch call succeeds.
                        _selectedDbNode.ForeColor = Color.Black;
                        // update columns node
                        foundNodes = tvDbSchema.Nodes.Find(_selectedDbNode.Parent.Parent.Name, true);
                        // Parent.Parent of a column node is its table node. If the DB tree has a
                        // node with that Name, its child keyed "columns: <table>" becomes the
                        // target.
                        if (foundNodes.Length > 0)
                        {
                            parentNode = foundNodes[0].Nodes["columns: " + par[0]];
                        }
                        else
                        {
                            // The table is missing from the DB tree, so a table node and its
                            // Columns child are built under the node keyed "Tables". The [0] index
                            // throws into the catch if that node does not exist.
                            foundNodes = tvDbSchema.Nodes.Find("Tables", true);
                            // insert the table node and the columns node
                            foreach (TreeNode node in foundNodes[0].Nodes)
                            {
                                // Counts existing table nodes whose Name sorts before the new one,
                                // which gives an alphabetical insert index. With "table: A" and
                                // "table: C" present, "table: B" goes to index 1.
                                if (String.Compare(node.Name, "table: " + par[0]) < 0)
                                    insNode++;
                            }
                            // Inserts the table node with the bare table name as its text and
                            // image index 2, then adds its Columns child and makes that child the
                            // target.
                            parentNode = foundNodes[0].Nodes.Insert(insNode, "table: " + par[0], par[0], 2, 2).Nodes.Add("columns: " + par[0], "Columns");
                        }

						// Removes any existing node with this column's key so the clone below does
						// not appear twice.
						parentNode.Nodes.RemoveByKey(_selectedDbNode.Name);

						// get the dataset
						DataRow[] dr =_schemaManager.DBSchema.Tables["column"].
								Select(String.Format("table_name='{0}'", par[0], par[1]));

						// colPos ends as the number of DB-schema rows for this table that come
						// before the patched column, compared case-insensitively. With rows ID,
						// NAME, PRICE and column NAME it is 1; if no row matches, it equals the
						// row count.
						int colPos = 0;
						// calculate an insert position
						foreach (DataRow _dr in dr)
						{
							if (_dr["column_name"].ToString().ToUpper() != par[1].ToUpper())
								++colPos;
							else
								break;
						}

                        // On SQL Server the cloned column keeps its child nodes. Otherwise the
                        // children are dropped and the sequence and identity trigger are re-added
                        // only when they are found in the freshly patched DB schema.
                        if (_schemaManager.ConnType == SupportedDbTypes.sqlserver)
                        {
                            // The clone carries the XML node's whole subtree, so its child nodes
                            // appear in the DB tree unchanged.
                            parentNode.Nodes.Insert(colPos, (TreeNode)_selectedDbNode.Clone());
                        }
                        else
                        {
                            // Children are cleared so that the column shows only the sequence and
                            // trigger found in the DB schema below.
                            TreeNode clonedNode = (TreeNode)_selectedDbNode.Clone();
                            clonedNode.Nodes.Clear();
                            parentNode.Nodes.Insert(colPos, clonedNode);

                            // Derives a number from the hash code of the upper-cased
                            // "table|column" text. The DB schema is then searched for a sequence
                            // named "seq_" and a trigger named "trig_" followed by that number.
                            Int32 hashCode = String.Format("{0}|{1}", par[0], par[1]).ToUpper().GetHashCode();
                            // A negative hash is flipped so the number in the object names has no
                            // minus sign.
                            hashCode = (hashCode < 0 ? hashCode * -1 : hashCode);
                            // A matching sequence is added as a child whose text shows its name
                            // with min_value and increment_by, in the form "seq_N(min, step)".
                            DataRow[] drsSeq = _schemaManager.DBSchema.Tables["ident_sequence"].Select(String.Format("sequence_name='seq_{0}'", hashCode));
                            if (drsSeq.Length > 0)
                                clonedNode.Nodes.Add("sequence: " + drsSeq[0]["sequence_name"], 
                                    String.Format("{0}({1}, {2})", drsSeq[0]["sequence_name"], drsSeq[0]["min_value"], drsSeq[0]["increment_by"]), 
                                    7, 7);


                            // The identity trigger is looked up with the same number in the
                            // ident_trigger table and added with image index 8.
                            drsSeq = _schemaManager.DBSchema.Tables["ident_trigger"].Select(String.Format("trigger_name='trig_{0}'", hashCode));
                            if (drsSeq.Length > 0)
                                clonedNode.Nodes.Add("ident_trigger: " + drsSeq[0]["trigger_name"], drsSeq[0]["trigger_name"].ToString(), 8, 8);
                        }
                        break;
					// Indexes, primary keys, foreign keys and unique constraints share one flow.
					// After the patch, the DB-tree group with the same Name as the XML node's
					// parent becomes the target, or a new group is created under the table node.
					// The object node is then replaced at its sorted place.
					case "index":
						par = _selectedDbNode.Name.Remove(0, "index: ".Length).Split('|');
						_schemaManager.PatchIndex(par[0], par[1]);
						_selectedDbNode.ForeColor = Color.Black;
						// update indexes node
						foundNodes = tvDbSchema.Nodes.Find(_selectedDbNode.Parent.Name, true);
						// If the group node has no DB-tree counterpart, the group is looked up
						// through its table node instead.
						if (foundNodes.Length > 0)
							parentNode = foundNodes[0];
						else
						{
							foundNodes = tvDbSchema.Nodes.Find("table: " + par[0].Trim(), true);
							// When the table itself is absent from the DB tree, the break skips
							// the tree update, but the schema reload after the switch still runs.
							if (foundNodes.Length <= 0)
								break;
							parentNode = foundNodes[0].Nodes.Add("indexes " + par[0].Trim(), "Indexes");
						}

						// Removes the old copy of the object by key before the fresh clone is
						// inserted.
						parentNode.Nodes.RemoveByKey(_selectedDbNode.Name);

						// calculate an insert position
						foreach (TreeNode node in parentNode.Nodes)
						{
							// insNode counts siblings whose Name sorts before this node. It is 2
							// when "index: T|A" and "index: T|B" come before "index: T|C".
							if (String.Compare(node.Name, _selectedDbNode.Name) < 0)
								insNode++;
						}
						// Inserts a copy of the XML node, with its black colour and any children.
						parentNode.Nodes.Insert(insNode, (TreeNode)_selectedDbNode.Clone());
						break;
					case "primary_key":
						par = _selectedDbNode.Name.Remove(0, "primary_key: ".Length).Split('|');
						_schemaManager.PatchPrimaryKey(par[0], par[1]);
						_selectedDbNode.ForeColor = Color.Black;
						// update primary keys node
						foundNodes = tvDbSchema.Nodes.Find(_selectedDbNode.Parent.Name, true);
						if (foundNodes.Length > 0)
							parentNode = foundNodes[0];
						else
						{
							foundNodes = tvDbSchema.Nodes.Find("table: " + par[0].Trim(), true);
							if (foundNodes.Length <= 0)
								break;
							// A missing group is created with the key "constraints <table>" and
							// the text Constraints; foreign keys and unique constraints create the
							// same group.
							parentNode = foundNodes[0].Nodes.Add("constraints " + par[0].Trim(), "Constraints");
						}
						
						parentNode.Nodes.RemoveByKey(_selectedDbNode.Name);

						// calculate an insert position
						foreach (TreeNode node in parentNode.Nodes)
						{
							if (String.Compare(node.Name, _selectedDbNode.Name) < 0)
								insNode++;
						}
						parentNode.Nodes.Insert(insNode, (TreeNode)_selectedDbNode.Clone());
						break;
					case "foreign_key":
						par = _selectedDbNode.Name.Remove(0, "foreign_key: ".Length).Split('|');
						_schemaManager.PatchForeignKey(par[0], par[1]);
						_selectedDbNode.ForeColor = Color.Black;
						// update foreign keys node
						foundNodes = tvDbSchema.Nodes.Find(_selectedDbNode.Parent.Name, true);
						if (foundNodes.Length > 0)
							parentNode = foundNodes[0];
						else
						{
							foundNodes = tvDbSchema.Nodes.Find("table: " + par[0].Trim(), true);
							if (foundNodes.Length <= 0)
								break;
							parentNode = foundNodes[0].Nodes.Add("constraints " + par[0].Trim(), "Constraints");
						}

						parentNode.Nodes.RemoveByKey(_selectedDbNode.Name);

						// calculate an insert position
						foreach (TreeNode node in parentNode.Nodes)
						{
							if (String.Compare(node.Name, _selectedDbNode.Name) < 0)
								insNode++;
						}
						parentNode.Nodes.Insert(insNode, (TreeNode)_selectedDbNode.Clone());
						break;
					case "unique":
						par = _selectedDbNode.Name.Remove(0, "unique: ".Length).Split('|');
						_schemaManager.PatchUnique(par[0], par[1]);
						_selectedDbNode.ForeColor = Color.Black;
						// update unique constraints node
						foundNodes = tvDbSchema.Nodes.Find(_selectedDbNode.Parent.Name, true);
						if (foundNodes.Length > 0)
							parentNode = foundNodes[0];
						else
						{
							foundNodes = tvDbSchema.Nodes.Find("table: " + par[0].Trim(), true);
							if (foundNodes.Length <= 0)
								break;
							parentNode = foundNodes[0].Nodes.Add("constraints " + par[0].Trim(), "Constraints");
						}
						
						parentNode.Nodes.RemoveByKey(_selectedDbNode.Name);

						// calculate an insert position
						foreach (TreeNode node in parentNode.Nodes)
						{
							if (String.Compare(node.Name, _selectedDbNode.Name) < 0)
								insNode++;
						}
						parentNode.Nodes.Insert(insNode, (TreeNode)_selectedDbNode.Clone());
						break;
					case "identity":
						par = _selectedDbNode.Name.Remove(0, "identity: ".Length).Split('|');
						// Only the table part is passed to PatchIdentity; the column part is used
						// below to build the generated names.
						_schemaManager.PatchIdentity(par[0], true);
						_selectedDbNode.ForeColor = Color.Black;

						// update the parent node
						foundNodes = tvDbSchema.Nodes.Find(_selectedDbNode.Parent.Name, true);
						// Nothing in the tree changes when the parent has no DB-tree counterpart.
						if (foundNodes.Length > 0)
						{
							parentNode = foundNodes[0];
							// On SQL Server the identity node is simply moved to the top. Otherwise
							// its children are rebuilt as the generated sequence and trigger, and
							// the node is also listed under the Triggers group.
							if (_schemaManager.ConnType == SupportedDbTypes.sqlserver)
							{
								// Replaces the node and puts the copy at index 0, so it comes
								// first among its siblings.
								parentNode.Nodes.RemoveByKey(_selectedDbNode.Name);
								parentNode.Nodes.Insert(0, (TreeNode)_selectedDbNode.Clone());
							} 
							else
							{
                                // Computes the same number as the column case, so the names added
                                // here are the ones that case searches for.
                                par = _selectedDbNode.Name.Remove(0, "identity: ".Length).Split('|');
                                Int32 hashCode = String.Format("{0}|{1}", par[0], par[1]).ToUpper().GetHashCode();
                                hashCode = (hashCode < 0 ? hashCode * -1 : hashCode);
                                // All children of the matched parent are replaced by a sequence
                                // node and an identity-trigger node named from the number.
                                parentNode.Nodes.Clear();
                                parentNode.Nodes.Add("sequence: seq_" + hashCode, "seq_" + hashCode, 7, 7);
                                parentNode.Nodes.Add("ident_trigger: trig_" + hashCode, "trig_" + hashCode, 8, 8);
                                // Find with false searches only root nodes, so the Triggers group
                                // is a top-level node, created here if missing.
                                if (tvDbSchema.Nodes.Find("Triggers", false).Length > 0)
                                    parentNode = tvDbSchema.Nodes["Triggers"];
                                else
								    parentNode = tvDbSchema.Nodes.Add("Triggers", "Triggers");

                                // The identity node itself is then filed under Triggers at its
                                // sorted place.
                                parentNode.Nodes.RemoveByKey(_selectedDbNode.Name);
								// calculate an insert position
								foreach (TreeNode node in parentNode.Nodes)
								{
									if (String.Compare(node.Name, _selectedDbNode.Name) < 0)
										insNode++;
								}
								parentNode.Nodes.Insert(insNode, (TreeNode)_selectedDbNode.Clone());
							}
						}
						break;
					// Procedures, functions, triggers and views use top-level groups. The group is
					// found by key among the root nodes or created, then the object node is
					// replaced at its sorted place.
					case "procedure":
						// The procedure name is the node Name without the "procedure: " prefix.
						_schemaManager.PatchProcedure(_selectedDbNode.Name.Remove(0, "procedure: ".Length));
						_selectedDbNode.ForeColor = Color.Black;
						// update a "Stored Procedures" node
						if (tvDbSchema.Nodes.Find("Stored Procedures", false).Length > 0)
							parentNode = tvDbSchema.Nodes["Stored Procedures"];
						else
							parentNode = tvDbSchema.Nodes.Add("Stored Procedures", "Stored Procedures");

						parentNode.Nodes.RemoveByKey(_selectedDbNode.Name);

						// calculate an insert position
						foreach (TreeNode node in parentNode.Nodes)
						{
							if (String.Compare(node.Name, _selectedDbNode.Name) < 0)
								insNode++;
						}
						parentNode.Nodes.Insert(insNode, (TreeNode)_selectedDbNode.Clone());
						break;
					case "function":
						_schemaManager.PatchFunction(_selectedDbNode.Name.Remove(0, "function: ".Length));
						_selectedDbNode.ForeColor = Color.Black;
						// update a "Functions" node
						if (tvDbSchema.Nodes.Find("Functions", false).Length > 0)
							parentNode = tvDbSchema.Nodes["Functions"];
						else
							parentNode = tvDbSchema.Nodes.Add("Functions", "Functions");

						parentNode.Nodes.RemoveByKey(_selectedDbNode.Name);

						// calculate an insert position
						foreach (TreeNode node in parentNode.Nodes)
						{
							if (String.Compare(node.Name, _selectedDbNode.Name) < 0)
								insNode++;
						}
						parentNode.Nodes.Insert(insNode, (TreeNode)_selectedDbNode.Clone());
						break;
					case "trigger":
						_schemaManager.PatchTrigger(_selectedDbNode.Name.Remove(0, "trigger: ".Length));
						_selectedDbNode.ForeColor = Color.Black;
						// update a "Triggers" node
						if (tvDbSchema.Nodes.Find("Triggers", false).Length > 0)
							parentNode = tvDbSchema.Nodes["Triggers"];
						else
							parentNode = tvDbSchema.Nodes.Add("Triggers", "Triggers");

						parentNode.Nodes.RemoveByKey(_selectedDbNode.Name);

						// calculate an insert position
						foreach (TreeNode node in parentNode.Nodes)
						{
							if (String.Compare(node.Name, _selectedDbNode.Name) < 0)
								insNode++;
						}
						parentNode.Nodes.Insert(insNode, (TreeNode)_selectedDbNode.Clone());
						break;
					case "view":
						_schemaManager.PatchView(_selectedDbNode.Name.Remove(0, "view: ".Length));
						_selectedDbNode.ForeColor = Color.Black;
						// update a "Views" node
						if (tvDbSchema.Nodes.Find("Views", false).Length > 0)
							parentNode = tvDbSchema.Nodes["Views"];
						else
							parentNode = tvDbSchema.Nodes.Add("Views", "Views");

						parentNode.Nodes.RemoveByKey(_selectedDbNode.Name);

						// calculate an insert position
						foreach (TreeNode node in parentNode.Nodes)
						{
							if (String.Compare(node.Name, _selectedDbNode.Name) < 0)
								insNode++;
						}
						parentNode.Nodes.Insert(insNode, (TreeNode)_selectedDbNode.Clone());
						break;
					default:
						return;
				}
                // Reloads the DB schema after the change, so later lookups and the painting pass
                // see the patched state.
                _schemaManager.LoadDBSchema();
                // Both trees are recalculated because the XML node was repainted and the DB tree
                // gained or changed nodes.
                CalculatePaintedNodes(tvDbSchema);
                CalculatePaintedNodes(tvXmlSchema);
                // The button is enabled once the log holds any text; this handler never disables
                // it.
                if (_schemaManager.SQLLog.Length > 0)
                    bShowSqlLog.Enabled = true;
            }
			catch (Exception bex)
			{
				// A failure is shown and also recorded with the key "db: " plus the node Name for
				// the error list.
				MessageBox.Show(String.Format("Could not patch an object '{0}'\nError: {1}", _selectedDbNode.Name, bex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				_schemaManager.AddError(String.Format("Could not drop an object '{0}'\nError: {1}", _selectedDbNode.Name, bex.Message), "db: " + _selectedDbNode.Name);
			}
            // Runs after both success and failure, but not after an unknown type returned early.
            FillErrorList(false, false);
		}


        /// <summary>
        /// Drops the DB-tree object held in _selectedDbNode through the schema manager and reloads
        /// the schema. It then removes the node along with any group nodes the removal leaves
        /// empty.
        /// </summary>
        private void context_menu_delete_Click(object sender, EventArgs e)
        {
            try
            {
                string[] par = null;
                string nodeType = _selectedDbNode.Name.Split(':')[0];
                TreeNode parentNode;
                switch (nodeType)
                {
                    case "table":
                        // drop the table
                        _schemaManager.DropTable(_selectedDbNode.Name.Remove(0, "table: ".Length));
                        break;
                    case "column":
                        // drop a column
                        par = _selectedDbNode.Name.Remove(0, "column: ".Length).Split('|');
                        // Table and column come from the "table|column" payload, as in the patch
                        // handler.
                        _schemaManager.DropColumn(par[0], par[1]);
                        break;
					case "index":
						// drop an index
						par = _selectedDbNode.Name.Remove(0, "index: ".Length).Split('|');
						_schemaManager.DropIndex(par[0], par[1], true);
						break;
					case "unique":
					case "primary_key":
					case "foreign_key":
						// drop a constraint
						string constraintType = _selectedDbNode.Name.Split(':')[0];
						// The prefix is the constraint type itself, so "foreign_key: ORDERS|FK1"
						// drops FK1 of ORDERS with the type foreign_key.
						par = _selectedDbNode.Name.Remove(0, (constraintType + ": ").Length).Split('|');
						_schemaManager.DropConstraint(constraintType, par[0], par[1]);
						break;
					case "identity":
						// drop an identity
						par = _selectedDbNode.Name.Remove(0, "identity: ".Length).Split('|');
						_schemaManager.DropIdentity(par[0], par[1]);
						break;
					case "sequence":
						// drop an sequence
						_schemaManager.DropSequence(_selectedDbNode.Name.Remove(0, "sequence: ".Length));
						break;
					case "trigger":
						// drop a trigger
                    case "ident_trigger":
                        // Both trigger kinds strip their own prefix, so "trigger: X" and
                        // "ident_trigger: X" both pass X.
                        _schemaManager.DropTrigger(_selectedDbNode.Name.Remove(0, (_selectedDbNode.Name.Split(':')[0] + ": ").Length));
						break;
					case "function":
						// drop a function
						_schemaManager.DropFunction(_selectedDbNode.Name.Remove(0, "function: ".Length));
						break;
					case "procedure":
						// drop a procedure
						_schemaManager.DropProcedure(_selectedDbNode.Name.Remove(0, "procedure: ".Length));
						break;
					case "view":
						// drop a view
						_schemaManager.DropView(_selectedDbNode.Name.Remove(0, "view: ".Length));
						break;
					default:
						return;
                }
                // The reload and SQL refresh come before any tree change, so a drop that throws
                // leaves the node in place.
                _schemaManager.LoadDBSchema();
                FillSql(false);
                // Walks upward while the current node is its parent's only child, removing it and
                // moving to the parent. Deleting the single view under "Views" removes the view,
                // then the root Views node. For an identity, identity-trigger or sequence node the
                // loop does not run, and only that node is removed.
                while (_selectedDbNode.Parent != null 
                    && _selectedDbNode.Parent.Nodes.Count == 1 
                    && _selectedDbNode.Name.Split(':')[0] != "identity" 
                    && _selectedDbNode.Name.Split(':')[0] != "ident_trigger"
                    && _selectedDbNode.Name.Split(':')[0] != "sequence")
                {
                    parentNode = _selectedDbNode.Parent;
                    _selectedDbNode.Remove();
                    _selectedDbNode = parentNode;
                }
                // Removes the last node reached; _selectedDbNode still refers to that removed node
                // afterwards.
                _selectedDbNode.Remove();
                CalculatePaintedNodes(tvDbSchema);
            }
			catch (Exception bex)
			{
				MessageBox.Show(String.Format("Could not drop an object '{0}'\nError: {1}", _selectedDbNode.Name, bex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				_schemaManager.AddError(String.Format("Could not drop an object '{0}'\nError: {1}", _selectedDbNode.Name, bex.Message), "db: " + _selectedDbNode.Name);
			}
            FillErrorList(false, false);
        }


        private void context_menu_rename_Click(object sender, EventArgs e)
        {
            // Selects the node first because tv_db_schema_BeforeLabelEdit checks SelectedNode.
            // tv_db_schema_AfterLabelEdit then applies the new name.
            tvDbSchema.SelectedNode = _selectedDbNode;
            tvDbSchema.LabelEdit = true;
            if (!_selectedDbNode.IsEditing)
            {
                _selectedDbNode.BeginEdit();
            }
        }


        /// <summary>
        /// Opens the stored body of a trigger, function, procedure or view in a code viewer. The
        /// body is read from the XML or DB schema depending on which tree holds the node.
        /// </summary>
        private void context_menuView_Click(object sender, EventArgs e)
        {
            try
            {
                string code = "";
                string nodeType = _selectedDbNode.Name.Split(':')[0];
                // Removes the type and the ": " after it, so "view: V_ORDERS" gives V_ORDERS.
                string objectName = _selectedDbNode.Name.Remove(0, nodeType.Length + 2);
                // The trees are told apart by Name: a node in the XML tree reads XMLSchema, and
                // any other node reads DBSchema.
                DataSet _schema = (_selectedDbNode.TreeView.Name == tvXmlSchema.Name ? _schemaManager.XMLSchema : _schemaManager.DBSchema);
                frm_code_viewer cViewer;
                switch (nodeType)
                {
                    // The DataSet table has the same name as the node type, so identity-trigger
                    // nodes read the ident_trigger table. The [0] on each Select throws into the
                    // catch when no row matches.
                    case "trigger":
                    case "ident_trigger":
                        // view the trigger
                        code = _schema.Tables[nodeType].Select(String.Format("trigger_name='{0}'", objectName))[0]["trigger_body"].ToString();
                        break;
					case "function":
						// view the function
                        code = _schema.Tables[nodeType].Select(String.Format("function_name='{0}'", objectName))[0]["function_body"].ToString();
						break;
					case "procedure":
						// view the procedure
                        code = _schema.Tables[nodeType].Select(String.Format("procedure_name='{0}'", objectName))[0]["procedure_body"].ToString();
						break;
					case "view":
						// view the view
                        code = _schema.Tables[nodeType].Select(String.Format("view_name='{0}'", objectName))[0]["view_body"].ToString();
						break;
                    default:
                        return;
                }
                // The viewer is shown non-modally, so several can be open at once.
                cViewer = new frm_code_viewer(objectName, code);
                cViewer.Show();
            }
			catch (Exception bex)
			{
				MessageBox.Show(String.Format("Could not view the code '{0}'\nError: {1}", _selectedDbNode.Name, bex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }


        private void context_menu_expand_all_Click(object sender, EventArgs e)
        {
            _selectedDbNode.ExpandAll();
        }


        private void context_menu_collapse_all_Click(object sender, EventArgs e)
        {
            CollapseAll(_selectedDbNode);
        }


        /// <summary>
        /// Keeps the two trees aligned: when one scrolls, the node with the same Name in the other
        /// tree is scrolled into view.
        /// </summary>
        private void tv_schema_Scroll(object sender, EventArgs e)
        {
            // determine wich tree was scrolled
            TreeView activeTreeView = null;
            // Any sender other than the XML tree is treated as the DB tree.
            TreeView targetTreeView = null;
            if (((TreeView)sender).Name == tvXmlSchema.Name)
            {
                activeTreeView = tvXmlSchema;
                targetTreeView = tvDbSchema;
            } 
            else
            {
                activeTreeView = tvDbSchema;
                targetTreeView = tvXmlSchema;
            }

            // Stops if either tree has no top visible node.
            TreeNode topNode = FindTopVisibleNode(activeTreeView.Nodes);
            if (topNode == null) return;
            TreeNode topTargetNode = FindTopVisibleNode(targetTreeView.Nodes);
            if (topTargetNode == null) return;
            // The comparison ignores case, so trees already showing the same top node are left
            // alone.
            if (topNode.Name.ToUpper() == topTargetNode.Name.ToUpper()) return;
            // Searches the whole target tree and syncs only when exactly one node has that Name.
            TreeNode[] targetNodes = targetTreeView.Nodes.Find(topNode.Name, true);
            if (targetNodes.Length != 1) return;

            targetNodes[0].EnsureVisible();
            // Scrolling to the last node and back makes the final EnsureVisible scroll up to the
            // target, so the target is reached from below. The tree is hidden during the jump to
            // the end.
            TreeNode lastNode = FindLastTreeNode(targetTreeView.Nodes);
            if (lastNode != null)
            {
                targetTreeView.Visible = false;
                lastNode.EnsureVisible();
            }

            targetNodes[0].EnsureVisible();
            // The tree is shown again on every path that gets this far, including when lastNode is
            // null.
            targetTreeView.Visible = true;
        }


        /// <summary>
        /// Applies a finished label edit on the DB tree: renames the object, updates the node key
        /// and selects the node again. Label editing is turned off at the end.
        /// </summary>
        private void tv_db_schema_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A null label means the edit ended without new text. For a column, the full text that
            // the F2 handler saved in Tag is put back.
            if (e.Label == null)
            {
                if (_selectedDbNode.Name.Split(':')[0] == "column")
                    _selectedDbNode.Text = _selectedDbNode.Tag.ToString();
                return;
            }
            // An empty label is refused below and editing starts again.
            if (e.Label.Length > 0)
            {
                try
                {
                    string[] par = null;
                    string nodeName = "";
                    string nodeType = _selectedDbNode.Name.Split(':')[0]; 
                    DataRow[] dr;
                    switch (nodeType)
                    {
                        case "table":
                            // rename the table
                            _schemaManager.RenameTable(_selectedDbNode.Name.Remove(0, "table: ".Length), e.Label);
                            nodeName = "table: " + e.Label;
                            // The node is removed, but its Name still holds the old table name,
                            // which the trigger lookup below uses.
                            _selectedDbNode.Remove();
                            // delete appropriate triggers
                            dr = _schemaManager.DBSchema.Tables["trigger"].Select(String.Format("table_name='{0}'", _selectedDbNode.Name.Remove(0, "table: ".Length)));
                            // The table's trigger nodes are removed from anywhere in the DB tree,
                            // then FillTv rebuilds the table under its new name.
                            foreach (DataRow _dr in dr)
                            {
                                TreeNode[] node_ar = tvDbSchema.Nodes.Find("trigger: " + _dr["trigger_name"], true);
                                if (node_ar.Length > 0)
                                    node_ar[0].Remove();
                            }
                            // reload the trigger node
                            FillTv("db", e.Label);
                            break;
						case "column":
							// rename a column
							par = _selectedDbNode.Name.Remove(0, "column: ".Length).Split('|');
							_schemaManager.RenameColumn(par[0], par[1], e.Label);
							nodeName = "column: " + par[0] + "|" + e.Label;
							// Parent.Parent is the table node, so the whole table branch is
							// removed, along with the table's trigger nodes, and rebuilt by
							// FillTv.
							_selectedDbNode.Parent.Parent.Remove();
                            // delete appropriate triggers
                            dr = _schemaManager.DBSchema.Tables["trigger"].Select(String.Format("table_name='{0}'", par[0]));
                            foreach (DataRow _dr in dr)
                            {
                                TreeNode[] node_ar = tvDbSchema.Nodes.Find("trigger: " + _dr["trigger_name"], true);
                                if (node_ar.Length > 0)
                                    node_ar[0].Remove();
                            }
                            // reload the trigger node
                            FillTv("db", par[0]);
							break;
						case "index":
							// rename an index
							par = _selectedDbNode.Name.Remove(0, "index: ".Length).Split('|');
							_schemaManager.RenameIndex(par[0], par[1], e.Label);
							nodeName = "index: " + par[0] + "|" + e.Label;
							// For these types only the node Name changes, keeping the table part;
							// the label text is already set by the edit.
							_selectedDbNode.Name = nodeName;
							break;
						case "unique":
						case "primary_key":
						case "foreign_key":
							// rename a constraints
							string constraintType = _selectedDbNode.Name.Split(':')[0];
							par = _selectedDbNode.Name.Remove(0, (constraintType + ": ").Length).Split('|');
							_schemaManager.RenameConstraint(constraintType, par[0], par[1], e.Label);
							nodeName = constraintType + ": " + par[0] + "|" + e.Label;
							_selectedDbNode.Name = nodeName;
							break;
						case "trigger":
							// rename a trigger
							_schemaManager.RenameTrigger(_selectedDbNode.Name.Remove(0, (_selectedDbNode.Name.Split(':')[0] + ": ").Length), e.Label);
							nodeName = "trigger: " + e.Label;
							_selectedDbNode.Name = nodeName;
							break;
						case "function":
							// rename a function
							_schemaManager.RenameFunction(_selectedDbNode.Name.Remove(0, "function: ".Length), e.Label);
							nodeName = "function: " + e.Label;
							_selectedDbNode.Name = nodeName;
							break;
						case "procedure":
							// rename a procedure
							_schemaManager.RenameProcedure(_selectedDbNode.Name.Remove(0, "procedure: ".Length), e.Label);
							nodeName = "procedure: " + e.Label;
							_selectedDbNode.Name = nodeName;
							break;
						case "view":
							// rename a view
							_schemaManager.RenameView(_selectedDbNode.Name.Remove(0, "view: ".Length), e.Label);
							nodeName = "view: " + e.Label;
							_selectedDbNode.Name = nodeName;
							break;
                        default:
                            e.CancelEdit = true;
                            return;
                    }
                    // Commits the edited text to the node before the SQL text is refreshed.
                    e.Node.EndEdit(false);
                    FillSql(false);
                    // Looks the node up again by its new key, because table and column renames
                    // replaced the node. Renaming ORDERS to SALES finds "table: SALES".
                    TreeNode[] nodes = tvDbSchema.Nodes.Find(nodeName, true);
                    if (nodes[0] != null)
                    {
                        nodes[0].EnsureVisible();
                        tvDbSchema.SelectedNode = nodes[0];
                    }
                    CalculatePaintedNodes(tvDbSchema);
                }
                catch (Exception bex)
                {
                    // Cancelling keeps the old label when the rename fails.
                    e.CancelEdit = true;
					MessageBox.Show(String.Format("Could not drop an object '{0}'\nError: {1}", _selectedDbNode.Name, bex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					_schemaManager.AddError(String.Format("Could not drop an object '{0}'\nError: {1}", _selectedDbNode.Name, bex.Message), "db: " + _selectedDbNode.Name);
                }
                // Runs after both success and failure, but not after an unknown type returned
                // early.
                FillErrorList(false, false);
            } 
            else
            {
                // A blank label is refused, and editing reopens on the same node.
                e.CancelEdit = true;
                MessageBox.Show("Invalid tree node label.\nThe label cannot be blank", "Node Label Edit");
                e.Node.BeginEdit();
            }
            // Label editing stays off until F2 or the rename item turns it on again.
            tvDbSchema.LabelEdit = false;
        }


        /// <summary>
        /// Builds the DB-tree context menu. Every item is hidden first and only the items that suit
        /// the clicked node's type are shown, so items meant for the XML tree stay hidden here.
        /// </summary>
        private void tv_db_schema_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) 
            {
                // Show menu only if the right mouse button is clicked.
                foreach (ToolStripItem item in contextMenuTree.Items)
                    item.Visible = false;

                // Hit-testing picks the node under the cursor, which need not be the selected
                // node.
                TreeViewHitTestInfo info = tvDbSchema.HitTest(new Point(e.X, e.Y));

                if (info.Node == null)
                    return;

                // The Can* checks receive only the type prefix of the node Name.
                contextMenuDelete.Visible = CanDeleteNode(info.Node.Name.Split(':')[0]); 
                contextMenuView.Visible = CanViewCode(info.Node.Name.Split(':')[0]); 
                contextMenuRename.Visible = CanRenameNode(info.Node.Name.Split(':')[0]);
                // Expand and collapse are offered only on nodes with children.
                contextMenuExpandAll.Visible = info.Node.Nodes.Count > 0;
                contextMenuCollapseAll.Visible = info.Node.Nodes.Count > 0;

                // Stores the clicked node, because every menu handler acts on _selectedDbNode.
                _selectedDbNode = info.Node;
                contextMenuTree.Show((Control)tvDbSchema, new Point(e.X, e.Y));
            }
        }


        /// <summary>
        /// Works like the DB-tree menu, but offers patch and compare instead of delete and rename.
        /// </summary>
        private void tv_xml_schema_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) 
            {
                // Show menu only if the right mouse button is clicked.
                foreach (ToolStripItem item in contextMenuTree.Items)
                    item.Visible = false;

                TreeViewHitTestInfo info = tvXmlSchema.HitTest(new Point(e.X, e.Y));

                if (info.Node == null)
                    return;

                // Patch needs a loaded DB schema; a null DBSchema hides the item.
                contextMenuPatch.Visible = CanPatchNode(info.Node.Name.Split(':')[0]) && _schemaManager.DBSchema != null; 
                contextMenuView.Visible = CanViewCode(info.Node.Name.Split(':')[0]); 
				// Without a DB schema, the compare item stays hidden from the reset above.
				if (_schemaManager.DBSchema != null)
				    contextMenuWinMerge.Visible = CanCompareNode(info.Node.Name.Split(':')[0]); 
                contextMenuExpandAll.Visible = info.Node.Nodes.Count > 0;
                contextMenuCollapseAll.Visible = info.Node.Nodes.Count > 0;

                _selectedDbNode = info.Node;
                contextMenuTree.Show((Control)tvXmlSchema, new Point(e.X, e.Y));
            }
        }


        private void tv_db_schema_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Cancels unless a node is selected and its type can be renamed.
            if (tvDbSchema.SelectedNode == null || !CanRenameNode(tvDbSchema.SelectedNode.Name.Split(':')[0]))
            {
                e.CancelEdit = true;
                return;
            }
            // Stores the node so that AfterLabelEdit works on the same one.
            _selectedDbNode = tvDbSchema.SelectedNode;
        }


        private void tv_db_schema_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2 && tvDbSchema.SelectedNode != null)
            {
                // For a column, the full text is kept in Tag and the editable text is cut at the
                // first "(", so "NAME (x)" becomes "NAME". AfterLabelEdit restores Tag if the edit
                // is abandoned.
                if (tvDbSchema.SelectedNode.Name.Split(':')[0] == "column")
                {
                    tvDbSchema.SelectedNode.Tag = tvDbSchema.SelectedNode.Text;
                    tvDbSchema.SelectedNode.Text = tvDbSchema.SelectedNode.Text.Split('(')[0].Trim();
                }
                // Label editing is turned on only for this edit; AfterLabelEdit turns it off
                // again.
                tvDbSchema.LabelEdit = true;
                if (!tvDbSchema.SelectedNode.IsEditing)
                    tvDbSchema.SelectedNode.BeginEdit();
            }
        }
    }
}
