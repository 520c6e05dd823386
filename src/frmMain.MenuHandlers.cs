/*
 * Handles the main form's toolbar, menu and grid events for a tool that loads one schema from a
 * database and one from an XML file, shows each in its own tree, compares them, patches the
 * database and keeps an error list and SQL log. Most handlers work in the same order: show the
 * busy picture for a tree, call the shared `_schemaManager`, refill or recolor the trees, refresh
 * the error list and SQL log, then hide the busy picture. The `_schemaManager` field must be set
 * by a database load before most handlers can run, and `_patchPath` carries the XML file path
 * between handlers. The compare step colors tree nodes, and the filter, scroll and error-list
 * handlers rely on those colors and on node keys.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace DBUpdater {
    public partial class frmMain : Form {

        /// <summary>
        /// Node types that allow a patch. Unlike the delete list, this includes the "columns" group
        /// but not "sequence" or "ident_trigger"; any other name, including null, gives false.
        /// </summary>
        private bool CanPatchNode(String name) {
            switch (name) {
                case ("table"):
                case ("column"):
                case ("index"):
                case ("unique"):
                case ("primary_key"):
                case ("foreign_key"):
                case ("identity"):
                case ("trigger"):
                case ("function"):
                case ("procedure"):
                case ("view"):
                case ("columns"):
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Node types that allow a delete. This is the only list with "sequence", and it also has
        /// "ident_trigger", but it lacks "columns".
        /// </summary>
        private bool CanDeleteNode(String name) {
            switch (name) {
                case ("table"):
                case ("column"):
                case ("index"):
                case ("unique"):
                case ("primary_key"):
                case ("foreign_key"):
                case ("identity"):
                case ("sequence"):
                case ("trigger"):
                case ("ident_trigger"):
                case ("function"):
                case ("procedure"):
                case ("view"):
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Node types whose code can be shown: only the code objects, including "ident_trigger".
        /// </summary>
        private bool CanViewCode(String name) {
            switch (name) {
                case ("trigger"):
                case ("ident_trigger"):
                case ("function"):
                case ("procedure"):
                case ("view"):
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Node types that allow a code compare. These are the same as CanViewCode except
        /// "ident_trigger".
        /// </summary>
        private bool CanCompareNode(String name) {
            switch (name) {
                case ("trigger"):
                case ("function"):
                case ("procedure"):
                case ("view"):
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Node types that allow a rename. Unlike the delete list, "identity", "sequence" and
        /// "ident_trigger" are left out.
        /// </summary>
        private bool CanRenameNode(String name) {
            switch (name) {
                case ("table"):
                case ("column"):
                case ("index"):
                case ("unique"):
                case ("primary_key"):
                case ("foreign_key"):
                case ("trigger"):
                case ("function"):
                case ("procedure"):
                case ("view"):
                    return true;
            }
            return false;
        }

        #region schema tree view show loading

        /// <summary>
        /// Swaps a tree with its busy picture: `show` true hides the tree and shows the picture,
        /// and false does the reverse. Update forces the visible control to repaint now, because
        /// the long work that follows runs on the UI thread and would otherwise leave the old
        /// screen in place. Any schema value other than "xml" or "db" does nothing.
        /// </summary>
        private void ShowLoad(String schema, bool show) {
            if (schema == "xml") {
                this.tvXmlSchema.Visible = !show;
                this.pictureWorkLeft.Visible = show;
                if (show)
                    this.pictureWorkLeft.Update();
                else
                    this.tvXmlSchema.Update();
            }
            if (schema == "db") {
                this.tvDbSchema.Visible = !show;
                this.pictureWorkRight.Visible = show;
                if (show)
                    this.pictureWorkRight.Update();
                else
                    this.tvDbSchema.Update();
            }
        }

        #endregion

        #region toolbar events

        /// <summary>
        /// The connection dialog is disposed whether or not OK was pressed.
        /// </summary>
        private void loadSqlSchema_Click(object sender, EventArgs e) {
            frm_open_db_dialog frmOpenDb = new frm_open_db_dialog();
            if (frmOpenDb.ShowDialog() == DialogResult.OK) {
                ShowLoad("db", true);
                _connectionString = frmOpenDb.connection_string;
                // A new manager replaces the old one, built from the current `_patchPath` and the
                // new connection. The XML is then reloaded from that same path so both trees come
                // from the new manager.
                _schemaManager = new SchemaManager(_patchPath, _connectionString);
                ShowLoad("xml", true);
                _schemaManager.LoadXmlSchema(this._patchPath);
                this.FillTv("sql");
                ShowLoad("db", false);
                this.FillTv("xml");
                // Both panel toggles are unchecked and the SQL log button is disabled, so the
                // views start fresh for the new connection.
                this.errorListToolStripMenuItem.Checked = false;
                this.sQLLogToolStripMenuItem.Checked = false;
                this.bShowSqlLog.Enabled = false;
                this.FillErrorList(false, false);
                this.FillSql(true);
                this.tsbtnLoadDbCaption.Text = _schemaManager.GetConnectionName();
                // The caption is the text after the last backslash. For example,
                // "C:\\patches\\base.xml" gives "base.xml", and a path with no backslash is shown
                // whole.
                String[] arr = _patchPath.Split('\\');
                this.tsbtnLoadXmlCaption.Text = arr[arr.Length - 1];
                // Using the database schema as a patch and saving it to XML are only offered for
                // SQL Server connections.
                this.tsbUseAsPatch.Enabled = (_schemaManager.ConnType == SupportedDbTypes.sqlserver);
                this.tsbSaveDbSchemaToXml.Enabled = (_schemaManager.ConnType == SupportedDbTypes.sqlserver);
                ShowLoad("xml", false);
                SetButtonStatus();
            }
            frmOpenDb.Dispose();
        }

        /// <summary>
        /// The dialog result is not checked. On cancel the FileName stays empty, so the length test
        /// skips the load. The method calls `_schemaManager` directly, so a database must have been
        /// loaded first.
        /// </summary>
        private void loadXmlSchema_Click(object sender, EventArgs e) {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            openFileDialog.ShowDialog();
            if (openFileDialog.FileName.Length > 0) {
                ShowLoad("xml", true);
                _schemaManager.LoadXmlSchema(openFileDialog.FileName);
                this._patchPath = openFileDialog.FileName;
                // Runs after the XML load and before the XML tree is filled, so the tree shows the
                // shortened Oracle index names.
                SetHashCodeIndexes();
                this.FillTv("xml");
                this.tsbtnLoadXmlCaption.Text = openFileDialog.SafeFileName;
                this.errorListToolStripMenuItem.Checked = false;
                this.sQLLogToolStripMenuItem.Checked = false;
                this.bShowSqlLog.Enabled = false;
                ShowLoad("xml", false);
                ShowLoad("db", true);
                this.FillTv("sql");
                this.FillErrorList(true, false);
                this.FillSql(true);
                ShowLoad("db", false);
                SetButtonStatus();
            }
        }

        /// <summary>
        /// For Oracle connections only, every XML index name longer than 30 characters is replaced
        /// by "HASH_CODE_" plus the decimal hash of the name. For example, a 31-character name
        /// becomes "HASH_CODE_" followed by a number, which may have a leading minus sign. Shorter
        /// names and other connection types are left unchanged.
        /// </summary>
        private void SetHashCodeIndexes() {
            if (_schemaManager.ConnType == SupportedDbTypes.oracle) {
                foreach (DataRow r in _schemaManager.XMLSchema.Tables["index"].Rows)
                    if (r["index_name"].ToString().Length > 30) {
                        r["index_name"] = "HASH_CODE_" + r["index_name"].GetHashCode().ToString();
                    }
            }
        }

        private bool HasPatch() {
            return true;
        }

        /// <summary>
        /// Runs the standard patch with both flags false. It then refills both trees, because the
        /// patch changes the database, and enables the SQL log button only if the patch produced
        /// SQL.
        /// </summary>
        private void patchSchema_Click(object sender, EventArgs e) {
            if (!HasPatch())
                return;
            this.rtbSql.Clear();
            ShowLoad("db", true);
            _schemaManager.PatchSchema(false, false);
            this.FillTv("xml");
            this.FillTv("sql");
            this.FillErrorList(false, true);
            if (_schemaManager.SQLLog.Length > 0)
                this.bShowSqlLog.Enabled = true;
            ShowLoad("db", false);
            if (_schemaManager.SQLLog.Length > 0)
                this.bShowSqlLog.Enabled = true;
        }

        /// <summary>
        /// Works the same as the standard patch, but passes true as the second flag, which this
        /// menu item names unsafe mode.
        /// </summary>
        private void patchUnsafeModeToolStripMenuItem_Click(object sender, EventArgs e) {
            if (!HasPatch())
                return;
            this.rtbSql.Clear();
            ShowLoad("db", true);
            _schemaManager.PatchSchema(false, true);
            this.FillTv("xml");
            this.FillTv("sql");
            this.FillErrorList(false, true);
            if (_schemaManager.SQLLog.Length > 0)
                this.bShowSqlLog.Enabled = true;
            ShowLoad("db", false);
        }

        /// <summary>
        /// Needs both schemas loaded. It passes the check list from the options dialog instead of
        /// the second flag, and the dialog is disposed on both OK and cancel.
        /// </summary>
        private void tssbCustomPatch_Click(object sender, EventArgs e) {
            if (!HasPatch())
                return;
            if (_schemaManager.DBSchema == null || _schemaManager.XMLSchema == null)
                return;
            frm_patch_options frmPatchOptions = new frm_patch_options();
            if (frmPatchOptions.ShowDialog() == DialogResult.OK) {
                this.rtbSql.Clear();
                ShowLoad("db", true);
                _schemaManager.PatchSchema(false, frmPatchOptions.check_list);
                this.FillTv("xml");
                this.FillTv("sql");
                this.FillErrorList(false, true);
                if (_schemaManager.SQLLog.Length > 0)
                    this.bShowSqlLog.Enabled = true;
                ShowLoad("db", false);
                // The trees were just refilled and carry no compare colors, so the filters, which
                // act on those colors, are turned off. Only a compare turns them back on.
                this.tsbFilterDbSchemaIn.Enabled = false;
                this.tsbFilterDbSchemaOut.Enabled = false;
                this.tsbFilterXmlSchemaIn.Enabled = false;
                this.tsbFilterXmlSchemaOut.Enabled = false;
            }
            frmPatchOptions.Dispose();
        }

        /// <summary>
        /// Calls the patch with the first flag true and the second false. Unlike the other patch
        /// handlers, it refreshes only the error list and the SQL text and leaves both trees as
        /// they are.
        /// </summary>
        private void tssbGenerateScript_Click(object sender, EventArgs e) {
            if (!HasPatch())
                return;
            this.rtbSql.Clear();
            ShowLoad("db", true);
            _schemaManager.PatchSchema(true, false);
            this.errorListToolStripMenuItem.Checked = false;
            this.FillErrorList(false, true);
            this.FillSql(true);
            ShowLoad("db", false);
        }

        /// <summary>
        /// Compares in both directions: the XML tree against the database schema, then the database
        /// tree against the XML schema. Each tree gets its own busy picture and painted-node count,
        /// and the filter buttons are enabled only after both passes.
        /// </summary>
        private void tsbCompare_Click(object sender, EventArgs e) {
            if (_schemaManager.DBSchema == null || _schemaManager.XMLSchema == null)
                return;
            ShowLoad("xml", true);
            this.CompareTree(this.tvXmlSchema, _schemaManager.XMLSchema, _schemaManager.DBSchema);
            this.CalculatePaintedNodes(this.tvXmlSchema);
            ShowLoad("xml", false);
            ShowLoad("db", true);
            this.CompareTree(this.tvDbSchema, _schemaManager.DBSchema, _schemaManager.XMLSchema);
            this.CalculatePaintedNodes(this.tvDbSchema);
            ShowLoad("db", false);
            this.tsbFilterDbSchemaIn.Enabled = true;
            this.tsbFilterDbSchemaOut.Enabled = true;
            this.tsbFilterXmlSchemaIn.Enabled = true;
            this.tsbFilterXmlSchemaOut.Enabled = true;
        }

        /// <summary>
        /// Same as the standard compare, but every pass is limited by the dialog's check list.
        /// Cancel changes nothing, and the dialog is disposed either way.
        /// </summary>
        private void tssbCustomCompare_Click(object sender, EventArgs e) {
            if (_schemaManager.DBSchema == null || _schemaManager.XMLSchema == null)
                return;
            frm_compare_options compareOptions = new frm_compare_options();
            if (compareOptions.ShowDialog() == DialogResult.OK) {
                ShowLoad("xml", true);
                this.CompareTree(this.tvXmlSchema, _schemaManager.XMLSchema, _schemaManager.DBSchema, compareOptions.CheckList);
                this.CalculatePaintedNodes(this.tvXmlSchema);
                ShowLoad("xml", false);
                ShowLoad("db", true);
                this.CompareTree(this.tvDbSchema, _schemaManager.DBSchema, _schemaManager.XMLSchema, compareOptions.CheckList);
                this.CalculatePaintedNodes(this.tvDbSchema);
                ShowLoad("db", false);
                this.tsbFilterDbSchemaIn.Enabled = true;
                this.tsbFilterDbSchemaOut.Enabled = true;
                this.tsbFilterXmlSchemaIn.Enabled = true;
                this.tsbFilterXmlSchemaOut.Enabled = true;
            }
            compareOptions.Dispose();
        }

        /// <summary>
        /// Writes the loaded database schema to the chosen file. Nothing happens if no schema is
        /// loaded or the dialog is cancelled.
        /// </summary>
        private void tsbSaveDbSchemaToXml_Click(object sender, EventArgs e) {
            if (_schemaManager == null || _schemaManager.DBSchema == null)
                return;
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            save.FilterIndex = 1;
            if (save.ShowDialog() == DialogResult.OK) {
                _schemaManager.SaveDbSchemaToXml(save.FileName);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Keeps only second-level nodes colored red, orange or dark gray, which the compare
        /// paints; top-level group nodes always stay. The child index only moves on when a node is
        /// kept, because Remove shifts the later siblings down. For example, with children [A red,
        /// B black, C orange], A is kept at index 0, B is removed at index 1, and C then moves to
        /// index 1 and is kept.
        /// </summary>
        private void tsbFilterDbSchemaOut_Click(object sender, EventArgs e) {
            if (tvDbSchema.Nodes.Count <= 0)
                return;
            ShowLoad("db", true);
            for (int i = 0; i < tvDbSchema.Nodes.Count; i++)
                for (int i1 = 0; i1 < tvDbSchema.Nodes[i].Nodes.Count; ) {
                    TreeNode tNode = tvDbSchema.Nodes[i].Nodes[i1];
                    if (tNode.ForeColor != Color.Red && tNode.ForeColor != Color.Orange && tNode.ForeColor != Color.DarkGray)
                        tNode.Remove();
                    else
                        i1++;
                }
            ShowLoad("db", false);
        }

        /// <summary>
        /// Undoes a filter by refilling the database tree and running the plain compare again. A
        /// custom compare's check list is not reapplied here.
        /// </summary>
        private void tsbFilterDbSchemaIn_Click(object sender, EventArgs e) {
            ShowLoad("db", true);
            FillTv("sql");
            this.CompareTree(this.tvDbSchema, _schemaManager.DBSchema, _schemaManager.XMLSchema);
            this.CalculatePaintedNodes(this.tvDbSchema);
            ShowLoad("db", false);
        }

        /// <summary>
        /// Same color filter as for the database tree, applied to the XML tree.
        /// </summary>
        private void tsbFilterXmlSchemaOut_Click(object sender, EventArgs e) {
            if (this.tvXmlSchema.Nodes.Count <= 0)
                return;
            ShowLoad("xml", true);
            for (int i1 = 0; i1 < this.tvXmlSchema.Nodes.Count; ++i1)
                for (int i2 = 0; i2 < tvXmlSchema.Nodes[i1].Nodes.Count; ) {
                    TreeNode tNode = tvXmlSchema.Nodes[i1].Nodes[i2];
                    if (tNode.ForeColor != Color.Red && tNode.ForeColor != Color.Orange && tNode.ForeColor != Color.DarkGray)
                        tNode.Remove();
                    else
                        i2++;
                }
            ShowLoad("xml", false);
        }

        /// <summary>
        /// Refills the XML tree and repaints it with the plain compare against the database schema.
        /// </summary>
        private void tsbFilterXmlSchemaIn_Click(object sender, EventArgs e) {
            ShowLoad("xml", true);
            FillTv("xml");
            this.CompareTree(this.tvXmlSchema, _schemaManager.XMLSchema, _schemaManager.DBSchema);
            this.CalculatePaintedNodes(this.tvXmlSchema);
            ShowLoad("xml", false);
        }

        /// <summary>
        /// Not allowed for Oracle. The manager returns the new patch path, which becomes
        /// `_patchPath`, so later loads and patches use it, and the caption uses the text after the
        /// last backslash.
        /// </summary>
        private void tsbUseAsPatch_Click(object sender, EventArgs e) {
            if (_schemaManager == null || _schemaManager.DBSchema == null || _schemaManager.ConnType == SupportedDbTypes.oracle)
                return;
            this._patchPath = _schemaManager.UseDbSchemaAsPatch();
            FillTv("xml");
            String[] arr = _patchPath.Split('\\');
            this.tsbtnLoadXmlCaption.Text = arr[arr.Length - 1];
        }

        #endregion

        /// <summary>
        /// Shows the legend as a modal dialog.
        /// </summary>
        private void legendToolStripMenuItem_Click(object sender, EventArgs e) {
            frm_legend frmLegend = new frm_legend();
            frmLegend.ShowDialog();
        }

        #region tree view scroller

        /// <summary>
        /// One handler serves eight items, and the target tree and direction are chosen by
        /// comparing the sender's Name. The sender must be a ToolStripItem or the cast throws, and
        /// an item that matches none of the names does nothing.
        /// </summary>
        private void btnScroll_Click(object sender, EventArgs e) {
            TreeView tv = null;
            bool isDown = true;
            ToolStripItem tItem = (ToolStripItem)sender;
            if ((tItem.Name == this.btnScrollDownXml.Name) || (tItem.Name == this.scrollDownXMLMenuItem.Name)) {
                tv = this.tvXmlSchema;
                isDown = true;
            }
            else if ((tItem.Name == this.btnScrollUpXml.Name) || (tItem.Name == this.scrollUpXMLMenuItem.Name)) {
                tv = this.tvXmlSchema;
                isDown = false;
            }
            else if ((tItem.Name == this.btnScrollDownDb.Name) || (tItem.Name == this.scrollDownDBMenuItem.Name)) {
                tv = this.tvDbSchema;
                isDown = true;
            }
            else if ((tItem.Name == this.btnScrollUpDb.Name) || (tItem.Name == this.scrollUpDBMenuItem.Name)) {
                tv = this.tvDbSchema;
                isDown = false;
            }
            else
                return;
            // The search starts from the node now at the top of the view: forward for down,
            // backward for up. If no colored node is found in that direction, the view stays as it
            // is.
            TreeNode node = null;
            if (isDown)
                node = this.FindNextColoredNode(tv.Nodes, this.FindTopVisibleNode(tv.Nodes));
            else
                node = this.FindPrevColoredNode(this.FindTopVisibleNode(tv.Nodes));
            if (node == null)
                return;
            node.EnsureVisible();
            // EnsureVisible scrolls only as far as needed. The tree first scrolls to its last node
            // while hidden, so the second EnsureVisible scrolls back up and leaves the target node
            // at the top of the view rather than at the bottom.
            TreeNode tempNode = this.FindLastTreeNode(tv.Nodes);
            if (tempNode != null) {
                tv.Visible = false;
                tempNode.EnsureVisible();
            }
            node.EnsureVisible();
            tv.Visible = true;
            // The scroll handler is called directly with null event args, because scrolling from
            // code does not raise it.
            this.tv_schema_Scroll(tv, null);
            tv.Select();
        }

        #endregion

        /// <summary>
        /// The objectName cell holds the source, "db: " or "xml: ", followed by the node key. For
        /// example, "db: ORDERS" selects the database tree for "ORDERS" and also marks the XML
        /// tree. Any other prefix, or none, treats the XML tree as the main one.
        /// </summary>
        private void dgvErrorList_DoubleClick(object sender, EventArgs e) {
            if (this.dgvErrorList.SelectedCells.Count <= 0)
                return;
            String objectName = this.dgvErrorList["objectName", this.dgvErrorList.CurrentRow.Index].Value.ToString();
            TreeView modificationNodes = (objectName.StartsWith("db: ")) ? this.tvDbSchema : this.tvXmlSchema;
            TreeView markNodes = (objectName.StartsWith("db: ")) ? this.tvXmlSchema : this.tvDbSchema;
            if (objectName.StartsWith("db: "))
                objectName = objectName.Substring("db: ".Length);
            if (objectName.StartsWith("xml: "))
                objectName = objectName.Substring("xml: ".Length);
            // Find searches all levels by node Name, and only the first match is used. If nothing
            // matches in the main tree, the other tree is not touched.
            TreeNode[] objNode = modificationNodes.Nodes.Find(objectName, true);
            if (objNode.Length <= 0)
                return;
            // Uses the same hidden scroll to the last node as the scroller, so the found node ends
            // up near the top of the view.
            TreeNode lastNode = this.FindLastTreeNode(modificationNodes.Nodes);
            if (lastNode != null) {
                modificationNodes.Visible = false;
                lastNode.EnsureVisible();
            }
            objNode[0].EnsureVisible();
            modificationNodes.SelectedNode = objNode[0];
            modificationNodes.Visible = true;
            modificationNodes.Select();
            // The other tree gets the same key selected and scrolled into view, but keeps its
            // focus state, so the main tree stays active.
            objNode = markNodes.Nodes.Find(objectName, true);
            if (objNode.Length <= 0)
                return;
            lastNode = this.FindLastTreeNode(markNodes.Nodes);
            if (lastNode != null) {
                markNodes.Visible = false;
                lastNode.EnsureVisible();
            }
            objNode[0].EnsureVisible();
            markNodes.SelectedNode = objNode[0];
            markNodes.Visible = true;
        }

        /// <summary>
        /// With both toggles off, the whole bottom panel collapses. Otherwise the bottom panel is
        /// shown, with the error list on the left and the SQL log on the right, each shown only
        /// when its toggle is checked.
        /// </summary>
        private void errorSqlListToolStripMenuItem_Click(object sender, EventArgs e) {
            if (!this.errorListToolStripMenuItem.Checked && !this.sQLLogToolStripMenuItem.Checked) {
                this.scMain.Panel2Collapsed = true;
                return;
            }
            this.scMain.Panel2Collapsed = false;
            if (this.errorListToolStripMenuItem.Checked)
                this.scNotifier.Panel1Collapsed = false;
            else
                this.scNotifier.Panel1Collapsed = true;
            if (this.sQLLogToolStripMenuItem.Checked)
                this.scNotifier.Panel2Collapsed = false;
            else
                this.scNotifier.Panel2Collapsed = true;
        }

        private void tsbClearSqlLog_Click(object sender, EventArgs e) {
            this.rtbSql.Clear();
        }

        private void tsbClearErrorList_Click(object sender, EventArgs e) {
            // Binds the grid to a clone of the manager's error list instead of clearing that list
            // itself. If the list is a DataTable, Clone copies its columns without rows, so the
            // grid empties but keeps its columns.
            this.dgvErrorList.DataSource = _schemaManager.ErrorList.Clone();
        }

        private void tsbSaveSqlLog_Click(object sender, EventArgs e) {
            // A log that is empty or only whitespace is not saved.
            if (this.rtbSql.Text.Trim() == "")
                return;
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "SQL Files (*.sql)|*.sql|All files (*.*)|*.*";
            save.FilterIndex = 1;
            if (save.ShowDialog() == DialogResult.OK) {
                // StreamWriter with a path overwrites an existing file.
                StreamWriter logWriter = new StreamWriter(save.FileName);
                logWriter.Write(this.rtbSql.Text);
                logWriter.Close();
            }
        }

        private void tsbSaveErrorList_Click(object sender, EventArgs e) {
            if (this.dgvErrorList.Rows.Count == 0)
                return;
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "Log Files (*.log)|*.log|All files (*.*)|*.*";
            save.FilterIndex = 1;
            if (save.ShowDialog() == DialogResult.OK) {
                StreamWriter logWriter = new StreamWriter(save.FileName);
                // Each row is written as a separator line, then the second and third cells joined
                // by ". ". The cells are read by position, so changing the column order changes
                // the output.
                foreach (DataGridViewRow r in this.dgvErrorList.Rows) {
                    logWriter.WriteLine("--------------------------------------------------------------------------------------");
                    logWriter.WriteLine(r.Cells[1].Value + ". " + r.Cells[2].Value);
                }

                logWriter.Close();
            }
        }

        private void tsbHideErrorList_Click(object sender, EventArgs e) {
            // Only unchecks the menu toggle; the panel layout follows from that toggle.
            this.errorListToolStripMenuItem.Checked = false;
        }

        private void tsbHideSqlLog_Click(object sender, EventArgs e) {
            this.sQLLogToolStripMenuItem.Checked = false;
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e) {
            frm_about frmAbout = new frm_about();
            frmAbout.ShowDialog();
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e) {
            // The relative file name resolves against the current working directory, and the shell
            // opens it with the program associated with that file type.
            Process.Start("WelvaVio_En.chm");
        }
    }
}
