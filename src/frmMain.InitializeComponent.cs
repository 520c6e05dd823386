/*
 * Builds the main form's menus, two schema trees, toolbars, and an error and SQL log pane that
 * starts hidden.
 */
namespace DBUpdater {
  public partial class frmMain {

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
      this.imageListTree = new System.Windows.Forms.ImageList(this.components);
      this.mainMenu = new System.Windows.Forms.MenuStrip();
      this.fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.patchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.loadXMLSchemaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.compareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.compareToolStripMMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.customCompareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.applyPatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.patchToolStripMMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.patchUnsafeModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.customPatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.generateScriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
      this.showOnlyObjectsWithDifferencesToolStripMenuItemXml = new System.Windows.Forms.ToolStripMenuItem();
      this.showAllToolStripMenuItemXml = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.scrollDownXMLMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.scrollUpXMLMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.databaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.loadDBSchemaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.saveDBSchemaAsXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.useSchemaAsPatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
      this.showOnlyObjectsWithDifferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.showAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.scrollDownDBMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.scrollUpDBMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.legendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
      this.errorListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.sQLLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.helpToolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.contextMenuExpandAll = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.contextMenuWinMerge = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuPatch = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuRename = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuView = new System.Windows.Forms.ToolStripMenuItem();
      this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.scMain = new System.Windows.Forms.SplitContainer();
      this.scTrees = new System.Windows.Forms.SplitContainer();
      this.ssXml = new System.Windows.Forms.StatusStrip();
      this.tsslblXmlRed = new System.Windows.Forms.ToolStripStatusLabel();
      this.tsslblXmlOrange = new System.Windows.Forms.ToolStripStatusLabel();
      this.tsslblXmlBrown = new System.Windows.Forms.ToolStripStatusLabel();
      this.pictureWorkLeft = new System.Windows.Forms.PictureBox();
      this.tsXml = new System.Windows.Forms.ToolStrip();
      this.tsbtnLoadXml = new System.Windows.Forms.ToolStripButton();
      this.tssbCompare = new System.Windows.Forms.ToolStripSplitButton();
      this.tssddbCompare = new System.Windows.Forms.ToolStripMenuItem();
      this.tssbCustomCompare = new System.Windows.Forms.ToolStripMenuItem();
      this.tssbPatch = new System.Windows.Forms.ToolStripSplitButton();
      this.tssddbPatch = new System.Windows.Forms.ToolStripMenuItem();
      this.patchUnsafeModeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.tssbCustomPatch = new System.Windows.Forms.ToolStripMenuItem();
      this.tssbGenerateScript = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbtnLoadXmlCaption = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbFilterXmlSchemaOut = new System.Windows.Forms.ToolStripButton();
      this.tsbFilterXmlSchemaIn = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.btnScrollDownXml = new System.Windows.Forms.ToolStripButton();
      this.btnScrollUpXml = new System.Windows.Forms.ToolStripButton();
      this.bShowSqlLog = new System.Windows.Forms.ToolStripButton();
      this.pictureWorkRight = new System.Windows.Forms.PictureBox();
      this.ssDb = new System.Windows.Forms.StatusStrip();
      this.tsslblDbRed = new System.Windows.Forms.ToolStripStatusLabel();
      this.tsslblDbOrange = new System.Windows.Forms.ToolStripStatusLabel();
      this.tsslblDbBrown = new System.Windows.Forms.ToolStripStatusLabel();
      this.tsDb = new System.Windows.Forms.ToolStrip();
      this.tsbtnLoadDb = new System.Windows.Forms.ToolStripButton();
      this.tsbSaveDbSchemaToXml = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbFilterDbSchemaOut = new System.Windows.Forms.ToolStripButton();
      this.tsbFilterDbSchemaIn = new System.Windows.Forms.ToolStripButton();
      this.tsbtnLoadDbCaption = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.btnScrollDownDb = new System.Windows.Forms.ToolStripButton();
      this.btnScrollUpDb = new System.Windows.Forms.ToolStripButton();
      this.scNotifier = new System.Windows.Forms.SplitContainer();
      this.tsErrorList = new System.Windows.Forms.ToolStrip();
      this.tsbHideErrorList = new System.Windows.Forms.ToolStripButton();
      this.tsbClearErrorList = new System.Windows.Forms.ToolStripButton();
      this.tsbSaveErrorList = new System.Windows.Forms.ToolStripButton();
      this.lblErrorList = new System.Windows.Forms.Label();
      this.rtbSql = new UrielGuy.SyntaxHighlightingTextBox.SyntaxHighlightingTextBox();
      this.lblSql = new System.Windows.Forms.Label();
      this.tsSql_log = new System.Windows.Forms.ToolStrip();
      this.tsbHideSqlLog = new System.Windows.Forms.ToolStripButton();
      this.tsbClearSqlLog = new System.Windows.Forms.ToolStripButton();
      this.tsbSaveSqlLog = new System.Windows.Forms.ToolStripButton();
      this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
      this.pbLogo = new System.Windows.Forms.PictureBox();
      this.tsbUseAsPatch = new System.Windows.Forms.ToolStripButton();
      this.tvXmlSchema = new System.Windows.Forms.ScrollNotifiedTreeView();
      this.tvDbSchema = new System.Windows.Forms.ScrollNotifiedTreeView();
      this.dgvErrorList = new System.Windows.Forms.DbuGridView();
      this.errorIcon = new System.Windows.Forms.DataGridViewImageColumn();
      this.errorNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.errorDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.objectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.mainMenu.SuspendLayout();
      this.contextMenuTree.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
      this.scMain.Panel1.SuspendLayout();
      this.scMain.Panel2.SuspendLayout();
      this.scMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.scTrees)).BeginInit();
      this.scTrees.Panel1.SuspendLayout();
      this.scTrees.Panel2.SuspendLayout();
      this.scTrees.SuspendLayout();
      this.ssXml.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureWorkLeft)).BeginInit();
      this.tsXml.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureWorkRight)).BeginInit();
      this.ssDb.SuspendLayout();
      this.tsDb.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.scNotifier)).BeginInit();
      this.scNotifier.Panel1.SuspendLayout();
      this.scNotifier.Panel2.SuspendLayout();
      this.scNotifier.SuspendLayout();
      this.tsErrorList.SuspendLayout();
      this.tsSql_log.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvErrorList)).BeginInit();
      this.SuspendLayout();
      // 
      // imageListTree
      // 
      this.imageListTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTree.ImageStream")));
      this.imageListTree.TransparentColor = System.Drawing.Color.Transparent;
      this.imageListTree.Images.SetKeyName(0, "folder.bmp");
      this.imageListTree.Images.SetKeyName(1, "open.bmp");
      this.imageListTree.Images.SetKeyName(2, "table.bmp");
      this.imageListTree.Images.SetKeyName(3, "column.bmp");
      this.imageListTree.Images.SetKeyName(4, "primary_key.bmp");
      this.imageListTree.Images.SetKeyName(5, "foreign_key.bmp");
      this.imageListTree.Images.SetKeyName(6, "index.bmp");
      this.imageListTree.Images.SetKeyName(7, "sequence.bmp");
      this.imageListTree.Images.SetKeyName(8, "trigger.bmp");
      this.imageListTree.Images.SetKeyName(9, "proc.bmp");
      this.imageListTree.Images.SetKeyName(10, "income_param.bmp");
      this.imageListTree.Images.SetKeyName(11, "outcome_param.bmp");
      this.imageListTree.Images.SetKeyName(12, "func.bmp");
      this.imageListTree.Images.SetKeyName(13, "view.png");
      // 
      // mainMenu
      // 
      this.mainMenu.BackColor = System.Drawing.Color.Transparent;
      this.mainMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem1,
            this.patchToolStripMenuItem,
            this.databaseToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenu});
      this.mainMenu.Location = new System.Drawing.Point(15, 0);
      this.mainMenu.Name = "mainMenu";
      this.mainMenu.Padding = new System.Windows.Forms.Padding(0, 5, 0, 12);
      this.mainMenu.Size = new System.Drawing.Size(864, 36);
      this.mainMenu.TabIndex = 6;
      this.mainMenu.Text = "menuStrip1";
      // 
      // fileToolStripMenuItem1
      // 
      this.fileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
      this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
      this.fileToolStripMenuItem1.Padding = new System.Windows.Forms.Padding(0);
      this.fileToolStripMenuItem1.Size = new System.Drawing.Size(29, 19);
      this.fileToolStripMenuItem1.Text = "File";
      // 
      // exitToolStripMenuItem
      // 
      this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
      this.exitToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.exitToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
      this.exitToolStripMenuItem.Text = "Exit";
      this.exitToolStripMenuItem.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
      this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // patchToolStripMenuItem
      // 
      this.patchToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadXMLSchemaToolStripMenuItem,
            this.compareToolStripMenuItem,
            this.applyPatchToolStripMenuItem,
            this.toolStripSeparator7,
            this.showOnlyObjectsWithDifferencesToolStripMenuItemXml,
            this.showAllToolStripMenuItemXml,
            this.toolStripMenuItem2,
            this.scrollDownXMLMenuItem,
            this.scrollUpXMLMenuItem});
      this.patchToolStripMenuItem.Name = "patchToolStripMenuItem";
      this.patchToolStripMenuItem.Size = new System.Drawing.Size(49, 19);
      this.patchToolStripMenuItem.Text = "Patch";
      // 
      // loadXMLSchemaToolStripMenuItem
      // 
      this.loadXMLSchemaToolStripMenuItem.Image = global::DBUpdater.Properties.Resources.load;
      this.loadXMLSchemaToolStripMenuItem.Name = "loadXMLSchemaToolStripMenuItem";
      this.loadXMLSchemaToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
      this.loadXMLSchemaToolStripMenuItem.Text = "Load XML Schema";
      this.loadXMLSchemaToolStripMenuItem.Click += new System.EventHandler(this.loadXmlSchema_Click);
      // 
      // compareToolStripMenuItem
      // 
      this.compareToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.compareToolStripMMenuItem,
            this.customCompareToolStripMenuItem});
      this.compareToolStripMenuItem.Image = global::DBUpdater.Properties.Resources.merge;
      this.compareToolStripMenuItem.Name = "compareToolStripMenuItem";
      this.compareToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
      this.compareToolStripMenuItem.Text = "Compare";
      this.compareToolStripMenuItem.Click += new System.EventHandler(this.tsbCompare_Click);
      // 
      // compareToolStripMMenuItem
      // 
      this.compareToolStripMMenuItem.Name = "compareToolStripMMenuItem";
      this.compareToolStripMMenuItem.Size = new System.Drawing.Size(177, 22);
      this.compareToolStripMMenuItem.Text = "Compare";
      this.compareToolStripMMenuItem.Click += new System.EventHandler(this.tsbCompare_Click);
      // 
      // customCompareToolStripMenuItem
      // 
      this.customCompareToolStripMenuItem.Name = "customCompareToolStripMenuItem";
      this.customCompareToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
      this.customCompareToolStripMenuItem.Text = "Custom Compare...";
      this.customCompareToolStripMenuItem.Click += new System.EventHandler(this.tssbCustomCompare_Click);
      // 
      // applyPatchToolStripMenuItem
      // 
      this.applyPatchToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.patchToolStripMMenuItem,
            this.patchUnsafeModeToolStripMenuItem,
            this.customPatchToolStripMenuItem,
            this.generateScriptToolStripMenuItem});
      this.applyPatchToolStripMenuItem.Image = global::DBUpdater.Properties.Resources.patch;
      this.applyPatchToolStripMenuItem.Name = "applyPatchToolStripMenuItem";
      this.applyPatchToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
      this.applyPatchToolStripMenuItem.Text = "Apply Patch";
      this.applyPatchToolStripMenuItem.Click += new System.EventHandler(this.patchSchema_Click);
      // 
      // patchToolStripMMenuItem
      // 
      this.patchToolStripMMenuItem.Name = "patchToolStripMMenuItem";
      this.patchToolStripMMenuItem.Size = new System.Drawing.Size(185, 22);
      this.patchToolStripMMenuItem.Text = "Patch";
      this.patchToolStripMMenuItem.ToolTipText = "Apply Patch";
      this.patchToolStripMMenuItem.Click += new System.EventHandler(this.patchSchema_Click);
      // 
      // patchUnsafeModeToolStripMenuItem
      // 
      this.patchUnsafeModeToolStripMenuItem.Name = "patchUnsafeModeToolStripMenuItem";
      this.patchUnsafeModeToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
      this.patchUnsafeModeToolStripMenuItem.Text = "Patch (Unsafe Mode)";
      this.patchUnsafeModeToolStripMenuItem.ToolTipText = "Patch without possibility to rollback applied changes";
      this.patchUnsafeModeToolStripMenuItem.Click += new System.EventHandler(this.patchUnsafeModeToolStripMenuItem_Click);
      // 
      // customPatchToolStripMenuItem
      // 
      this.customPatchToolStripMenuItem.Name = "customPatchToolStripMenuItem";
      this.customPatchToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
      this.customPatchToolStripMenuItem.Text = "Custom Patch...";
      this.customPatchToolStripMenuItem.ToolTipText = "Choose options and apply patch";
      this.customPatchToolStripMenuItem.Click += new System.EventHandler(this.tssbCustomPatch_Click);
      // 
      // generateScriptToolStripMenuItem
      // 
      this.generateScriptToolStripMenuItem.Name = "generateScriptToolStripMenuItem";
      this.generateScriptToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
      this.generateScriptToolStripMenuItem.Text = "Generate Script";
      this.generateScriptToolStripMenuItem.ToolTipText = "Generate script only";
      this.generateScriptToolStripMenuItem.Click += new System.EventHandler(this.tssbGenerateScript_Click);
      // 
      // toolStripSeparator7
      // 
      this.toolStripSeparator7.Name = "toolStripSeparator7";
      this.toolStripSeparator7.Size = new System.Drawing.Size(251, 6);
      // 
      // showOnlyObjectsWithDifferencesToolStripMenuItemXml
      // 
      this.showOnlyObjectsWithDifferencesToolStripMenuItemXml.Image = global::DBUpdater.Properties.Resources.filter_out;
      this.showOnlyObjectsWithDifferencesToolStripMenuItemXml.Name = "showOnlyObjectsWithDifferencesToolStripMenuItemXml";
      this.showOnlyObjectsWithDifferencesToolStripMenuItemXml.Size = new System.Drawing.Size(254, 22);
      this.showOnlyObjectsWithDifferencesToolStripMenuItemXml.Text = "Show only obects with differences";
      this.showOnlyObjectsWithDifferencesToolStripMenuItemXml.Click += new System.EventHandler(this.tsbFilterXmlSchemaOut_Click);
      // 
      // showAllToolStripMenuItemXml
      // 
      this.showAllToolStripMenuItemXml.Image = global::DBUpdater.Properties.Resources.filter_in;
      this.showAllToolStripMenuItemXml.Name = "showAllToolStripMenuItemXml";
      this.showAllToolStripMenuItemXml.Size = new System.Drawing.Size(254, 22);
      this.showAllToolStripMenuItemXml.Text = "Show all";
      this.showAllToolStripMenuItemXml.Click += new System.EventHandler(this.tsbFilterXmlSchemaIn_Click);
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      this.toolStripMenuItem2.Size = new System.Drawing.Size(251, 6);
      // 
      // scrollDownXMLMenuItem
      // 
      this.scrollDownXMLMenuItem.Image = global::DBUpdater.Properties.Resources.down;
      this.scrollDownXMLMenuItem.Name = "scrollDownXMLMenuItem";
      this.scrollDownXMLMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control;
      this.scrollDownXMLMenuItem.Size = new System.Drawing.Size(254, 22);
      this.scrollDownXMLMenuItem.Text = "Scroll Down";
      this.scrollDownXMLMenuItem.ToolTipText = "Scroll To Next Difference";
      this.scrollDownXMLMenuItem.Click += new System.EventHandler(this.btnScroll_Click);
      // 
      // scrollUpXMLMenuItem
      // 
      this.scrollUpXMLMenuItem.Image = global::DBUpdater.Properties.Resources.up;
      this.scrollUpXMLMenuItem.Name = "scrollUpXMLMenuItem";
      this.scrollUpXMLMenuItem.ShortcutKeys = System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control;
      this.scrollUpXMLMenuItem.Size = new System.Drawing.Size(254, 22);
      this.scrollUpXMLMenuItem.Text = "Scroll Up";
      this.scrollUpXMLMenuItem.ToolTipText = "Scroll To Previous Difference";
      this.scrollUpXMLMenuItem.Click += new System.EventHandler(this.btnScroll_Click);
      // 
      // databaseToolStripMenuItem
      // 
      this.databaseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadDBSchemaToolStripMenuItem,
            this.saveDBSchemaAsXMLToolStripMenuItem,
            this.useSchemaAsPatchToolStripMenuItem,
            this.toolStripSeparator6,
            this.showOnlyObjectsWithDifferencesToolStripMenuItem,
            this.showAllToolStripMenuItem,
            this.toolStripSeparator3,
            this.scrollDownDBMenuItem,
            this.scrollUpDBMenuItem});
      this.databaseToolStripMenuItem.Name = "databaseToolStripMenuItem";
      this.databaseToolStripMenuItem.Size = new System.Drawing.Size(67, 19);
      this.databaseToolStripMenuItem.Text = "Database";
      // 
      // loadDBSchemaToolStripMenuItem
      // 
      this.loadDBSchemaToolStripMenuItem.Image = global::DBUpdater.Properties.Resources.load;
      this.loadDBSchemaToolStripMenuItem.Name = "loadDBSchemaToolStripMenuItem";
      this.loadDBSchemaToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
      this.loadDBSchemaToolStripMenuItem.Text = "Load DB Schema";
      this.loadDBSchemaToolStripMenuItem.Click += new System.EventHandler(this.loadSqlSchema_Click);
      // 
      // saveDBSchemaAsXMLToolStripMenuItem
      // 
      this.saveDBSchemaAsXMLToolStripMenuItem.Image = global::DBUpdater.Properties.Resources.save;
      this.saveDBSchemaAsXMLToolStripMenuItem.Name = "saveDBSchemaAsXMLToolStripMenuItem";
      this.saveDBSchemaAsXMLToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
      this.saveDBSchemaAsXMLToolStripMenuItem.Text = "Save DB schema as XML";
      this.saveDBSchemaAsXMLToolStripMenuItem.Click += new System.EventHandler(this.tsbSaveDbSchemaToXml_Click);
      // 
      // useSchemaAsPatchToolStripMenuItem
      // 
      this.useSchemaAsPatchToolStripMenuItem.Image = global::DBUpdater.Properties.Resources.use_patch;
      this.useSchemaAsPatchToolStripMenuItem.Name = "useSchemaAsPatchToolStripMenuItem";
      this.useSchemaAsPatchToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
      this.useSchemaAsPatchToolStripMenuItem.Text = "Use schema as patch";
      this.useSchemaAsPatchToolStripMenuItem.Click += new System.EventHandler(this.tsbUseAsPatch_Click);
      // 
      // toolStripSeparator6
      // 
      this.toolStripSeparator6.Name = "toolStripSeparator6";
      this.toolStripSeparator6.Size = new System.Drawing.Size(251, 6);
      // 
      // showOnlyObjectsWithDifferencesToolStripMenuItem
      // 
      this.showOnlyObjectsWithDifferencesToolStripMenuItem.Image = global::DBUpdater.Properties.Resources.filter_out;
      this.showOnlyObjectsWithDifferencesToolStripMenuItem.Name = "showOnlyObjectsWithDifferencesToolStripMenuItem";
      this.showOnlyObjectsWithDifferencesToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
      this.showOnlyObjectsWithDifferencesToolStripMenuItem.Text = "Show only obects with differences";
      this.showOnlyObjectsWithDifferencesToolStripMenuItem.Click += new System.EventHandler(this.tsbFilterDbSchemaOut_Click);
      // 
      // showAllToolStripMenuItem
      // 
      this.showAllToolStripMenuItem.Image = global::DBUpdater.Properties.Resources.filter_in;
      this.showAllToolStripMenuItem.Name = "showAllToolStripMenuItem";
      this.showAllToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
      this.showAllToolStripMenuItem.Text = "Show all";
      this.showAllToolStripMenuItem.Click += new System.EventHandler(this.tsbFilterDbSchemaIn_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(251, 6);
      // 
      // scrollDownDBMenuItem
      // 
      this.scrollDownDBMenuItem.Image = global::DBUpdater.Properties.Resources.down;
      this.scrollDownDBMenuItem.Name = "scrollDownDBMenuItem";
      this.scrollDownDBMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control;
      this.scrollDownDBMenuItem.Size = new System.Drawing.Size(254, 22);
      this.scrollDownDBMenuItem.Text = "Scroll Down";
      this.scrollDownDBMenuItem.ToolTipText = "Scroll To Next Difference";
      this.scrollDownDBMenuItem.Click += new System.EventHandler(this.btnScroll_Click);
      // 
      // scrollUpDBMenuItem
      // 
      this.scrollUpDBMenuItem.Image = global::DBUpdater.Properties.Resources.up;
      this.scrollUpDBMenuItem.Name = "scrollUpDBMenuItem";
      this.scrollUpDBMenuItem.ShortcutKeys = System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control;
      this.scrollUpDBMenuItem.Size = new System.Drawing.Size(254, 22);
      this.scrollUpDBMenuItem.Text = "Scroll Up";
      this.scrollUpDBMenuItem.ToolTipText = "Scroll To Previous Difference";
      this.scrollUpDBMenuItem.Click += new System.EventHandler(this.btnScroll_Click);
      // 
      // viewToolStripMenuItem
      // 
      this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.legendToolStripMenuItem,
            this.toolStripMenuItem3,
            this.errorListToolStripMenuItem,
            this.sQLLogToolStripMenuItem});
      this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
      this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 19);
      this.viewToolStripMenuItem.Text = "View";
      // 
      // legendToolStripMenuItem
      // 
      this.legendToolStripMenuItem.Name = "legendToolStripMenuItem";
      this.legendToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
      this.legendToolStripMenuItem.Text = "Legend";
      this.legendToolStripMenuItem.Click += new System.EventHandler(this.legendToolStripMenuItem_Click);
      // 
      // toolStripMenuItem3
      // 
      this.toolStripMenuItem3.Name = "toolStripMenuItem3";
      this.toolStripMenuItem3.Size = new System.Drawing.Size(117, 6);
      // 
      // errorListToolStripMenuItem
      // 
      this.errorListToolStripMenuItem.CheckOnClick = true;
      this.errorListToolStripMenuItem.Name = "errorListToolStripMenuItem";
      this.errorListToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
      this.errorListToolStripMenuItem.Text = "Error List";
      this.errorListToolStripMenuItem.CheckedChanged += new System.EventHandler(this.errorSqlListToolStripMenuItem_Click);
      // 
      // sQLLogToolStripMenuItem
      // 
      this.sQLLogToolStripMenuItem.CheckOnClick = true;
      this.sQLLogToolStripMenuItem.Name = "sQLLogToolStripMenuItem";
      this.sQLLogToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
      this.sQLLogToolStripMenuItem.Text = "SQL Log";
      this.sQLLogToolStripMenuItem.CheckedChanged += new System.EventHandler(this.errorSqlListToolStripMenuItem_Click);
      // 
      // helpToolStripMenu
      // 
      this.helpToolStripMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.aboutToolStripMenuItem});
      this.helpToolStripMenu.Name = "helpToolStripMenu";
      this.helpToolStripMenu.Size = new System.Drawing.Size(44, 19);
      this.helpToolStripMenu.Text = "Help";
      // 
      // helpToolStripMenuItem
      // 
      this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
      this.helpToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
      this.helpToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
      this.helpToolStripMenuItem.Text = "Help";
      this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
      // 
      // aboutToolStripMenuItem
      // 
      this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
      this.aboutToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
      this.aboutToolStripMenuItem.Text = "About";
      this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
      // 
      // contextMenuTree
      // 
      this.contextMenuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuExpandAll,
            this.contextMenuCollapseAll,
            this.toolStripMenuItem1,
            this.contextMenuWinMerge,
            this.contextMenuPatch,
            this.contextMenuRename,
            this.contextMenuDelete,
            this.contextMenuView});
      this.contextMenuTree.Name = "context_menu_tree";
      this.contextMenuTree.Size = new System.Drawing.Size(153, 164);
      // 
      // contextMenuExpandAll
      // 
      this.contextMenuExpandAll.Name = "contextMenuExpandAll";
      this.contextMenuExpandAll.Size = new System.Drawing.Size(152, 22);
      this.contextMenuExpandAll.Text = "Expand All";
      this.contextMenuExpandAll.Click += new System.EventHandler(this.context_menu_expand_all_Click);
      // 
      // contextMenuCollapseAll
      // 
      this.contextMenuCollapseAll.Name = "contextMenuCollapseAll";
      this.contextMenuCollapseAll.Size = new System.Drawing.Size(152, 22);
      this.contextMenuCollapseAll.Text = "Collapse All";
      this.contextMenuCollapseAll.Click += new System.EventHandler(this.context_menu_collapse_all_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
      // 
      // contextMenuWinMerge
      // 
      this.contextMenuWinMerge.Name = "contextMenuWinMerge";
      this.contextMenuWinMerge.Size = new System.Drawing.Size(152, 22);
      this.contextMenuWinMerge.Text = "External Merge";
      this.contextMenuWinMerge.Visible = false;
      this.contextMenuWinMerge.Click += new System.EventHandler(this.contextMenuWinMerge_Click);
      // 
      // contextMenuPatch
      // 
      this.contextMenuPatch.Name = "contextMenuPatch";
      this.contextMenuPatch.Size = new System.Drawing.Size(152, 22);
      this.contextMenuPatch.Text = "Patch";
      this.contextMenuPatch.Visible = false;
      this.contextMenuPatch.Click += new System.EventHandler(this.context_menu_patch_Click);
      // 
      // contextMenuRename
      // 
      this.contextMenuRename.Name = "contextMenuRename";
      this.contextMenuRename.Size = new System.Drawing.Size(152, 22);
      this.contextMenuRename.Text = "Rename";
      this.contextMenuRename.Click += new System.EventHandler(this.context_menu_rename_Click);
      // 
      // contextMenuDelete
      // 
      this.contextMenuDelete.Name = "contextMenuDelete";
      this.contextMenuDelete.Size = new System.Drawing.Size(152, 22);
      this.contextMenuDelete.Text = "Delete";
      this.contextMenuDelete.Visible = false;
      this.contextMenuDelete.Click += new System.EventHandler(this.context_menu_delete_Click);
      // 
      // contextMenuView
      // 
      this.contextMenuView.Name = "contextMenuView";
      this.contextMenuView.Size = new System.Drawing.Size(152, 22);
      this.contextMenuView.Text = "View";
      this.contextMenuView.Visible = false;
      this.contextMenuView.Click += new System.EventHandler(this.context_menuView_Click);
      // 
      // fileToolStripMenuItem
      // 
      this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
      this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
      this.fileToolStripMenuItem.Text = "File";
      // 
      // scMain
      // 
      this.scMain.BackColor = System.Drawing.Color.Transparent;
      this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.scMain.Location = new System.Drawing.Point(15, 36);
      this.scMain.Name = "scMain";
      this.scMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // scMain.Panel1
      // 
      this.scMain.Panel1.Controls.Add(this.scTrees);
      this.scMain.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
      // 
      // scMain.Panel2
      // 
      this.scMain.Panel2.Controls.Add(this.scNotifier);
      this.scMain.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.scMain.Panel2Collapsed = true;
      this.scMain.Size = new System.Drawing.Size(864, 676);
      this.scMain.SplitterDistance = 479;
      this.scMain.SplitterWidth = 8;
      this.scMain.TabIndex = 7;
      // 
      // scTrees
      // 
      this.scTrees.BackColor = System.Drawing.Color.Transparent;
      this.scTrees.Dock = System.Windows.Forms.DockStyle.Fill;
      this.scTrees.Location = new System.Drawing.Point(0, 0);
      this.scTrees.Name = "scTrees";
      // 
      // scTrees.Panel1
      // 
      this.scTrees.Panel1.AutoScroll = true;
      this.scTrees.Panel1.BackColor = System.Drawing.Color.Transparent;
      this.scTrees.Panel1.Controls.Add(this.ssXml);
      this.scTrees.Panel1.Controls.Add(this.pictureWorkLeft);
      this.scTrees.Panel1.Controls.Add(this.tvXmlSchema);
      this.scTrees.Panel1.Controls.Add(this.tsXml);
      // 
      // scTrees.Panel2
      // 
      this.scTrees.Panel2.AutoScroll = true;
      this.scTrees.Panel2.AutoScrollMinSize = new System.Drawing.Size(150, 0);
      this.scTrees.Panel2.BackColor = System.Drawing.Color.Transparent;
      this.scTrees.Panel2.Controls.Add(this.pictureWorkRight);
      this.scTrees.Panel2.Controls.Add(this.tvDbSchema);
      this.scTrees.Panel2.Controls.Add(this.ssDb);
      this.scTrees.Panel2.Controls.Add(this.tsDb);
      this.scTrees.Size = new System.Drawing.Size(864, 676);
      this.scTrees.SplitterDistance = 415;
      this.scTrees.SplitterWidth = 15;
      this.scTrees.TabIndex = 3;
      // 
      // ssXml
      // 
      this.ssXml.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
      this.ssXml.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslblXmlRed,
            this.tsslblXmlOrange,
            this.tsslblXmlBrown});
      this.ssXml.Location = new System.Drawing.Point(0, 652);
      this.ssXml.Name = "ssXml";
      this.ssXml.ShowItemToolTips = true;
      this.ssXml.Size = new System.Drawing.Size(415, 24);
      this.ssXml.SizingGrip = false;
      this.ssXml.TabIndex = 8;
      // 
      // tsslblXmlRed
      // 
      this.tsslblXmlRed.BackColor = System.Drawing.Color.Transparent;
      this.tsslblXmlRed.Image = global::DBUpdater.Properties.Resources.Dot_red;
      this.tsslblXmlRed.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsslblXmlRed.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.tsslblXmlRed.Name = "tsslblXmlRed";
      this.tsslblXmlRed.Size = new System.Drawing.Size(32, 19);
      this.tsslblXmlRed.Text = "0";
      this.tsslblXmlRed.ToolTipText = "Number of red nodes";
      // 
      // tsslblXmlOrange
      // 
      this.tsslblXmlOrange.BackColor = System.Drawing.Color.Transparent;
      this.tsslblXmlOrange.Image = global::DBUpdater.Properties.Resources.Dot_yellow;
      this.tsslblXmlOrange.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsslblXmlOrange.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.tsslblXmlOrange.Name = "tsslblXmlOrange";
      this.tsslblXmlOrange.Size = new System.Drawing.Size(32, 19);
      this.tsslblXmlOrange.Text = "0";
      this.tsslblXmlOrange.ToolTipText = "Number of yellow nodes";
      // 
      // tsslblXmlBrown
      // 
      this.tsslblXmlBrown.BackColor = System.Drawing.Color.Transparent;
      this.tsslblXmlBrown.Image = global::DBUpdater.Properties.Resources.dot_brown;
      this.tsslblXmlBrown.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsslblXmlBrown.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.tsslblXmlBrown.Name = "tsslblXmlBrown";
      this.tsslblXmlBrown.Size = new System.Drawing.Size(32, 19);
      this.tsslblXmlBrown.Text = "0";
      this.tsslblXmlBrown.ToolTipText = "Number of brown nodes";
      // 
      // pictureWorkLeft
      // 
      this.pictureWorkLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.pictureWorkLeft.BackColor = System.Drawing.Color.White;
      this.pictureWorkLeft.BackgroundImage = global::DBUpdater.Properties.Resources.process;
      this.pictureWorkLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.pictureWorkLeft.ErrorImage = null;
      this.pictureWorkLeft.InitialImage = null;
      this.pictureWorkLeft.Location = new System.Drawing.Point(1, 36);
      this.pictureWorkLeft.Name = "pictureWorkLeft";
      this.pictureWorkLeft.Size = new System.Drawing.Size(419, 614);
      this.pictureWorkLeft.TabIndex = 7;
      this.pictureWorkLeft.TabStop = false;
      this.pictureWorkLeft.Visible = false;
      // 
      // tsXml
      // 
      this.tsXml.BackColor = System.Drawing.Color.Transparent;
      this.tsXml.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tsXml.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnLoadXml,
            this.tssbCompare,
            this.tssbPatch,
            this.tsbtnLoadXmlCaption,
            this.toolStripSeparator5,
            this.tsbFilterXmlSchemaOut,
            this.tsbFilterXmlSchemaIn,
            this.toolStripSeparator1,
            this.btnScrollDownXml,
            this.btnScrollUpXml,
            this.bShowSqlLog});
      this.tsXml.Location = new System.Drawing.Point(0, 0);
      this.tsXml.Name = "tsXml";
      this.tsXml.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.tsXml.Size = new System.Drawing.Size(415, 26);
      this.tsXml.TabIndex = 5;
      // 
      // tsbtnLoadXml
      // 
      this.tsbtnLoadXml.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbtnLoadXml.Image = global::DBUpdater.Properties.Resources.open_file;
      this.tsbtnLoadXml.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbtnLoadXml.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbtnLoadXml.Name = "tsbtnLoadXml";
      this.tsbtnLoadXml.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
      this.tsbtnLoadXml.Size = new System.Drawing.Size(24, 23);
      this.tsbtnLoadXml.Text = "toolStripButton1";
      this.tsbtnLoadXml.ToolTipText = "Load XML Schema";
      this.tsbtnLoadXml.Click += new System.EventHandler(this.loadXmlSchema_Click);
      // 
      // tssbCompare
      // 
      this.tssbCompare.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tssbCompare.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssddbCompare,
            this.tssbCustomCompare});
      this.tssbCompare.Image = global::DBUpdater.Properties.Resources.merge;
      this.tssbCompare.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tssbCompare.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tssbCompare.Name = "tssbCompare";
      this.tssbCompare.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.tssbCompare.Size = new System.Drawing.Size(37, 23);
      this.tssbCompare.Text = "Compare";
      this.tssbCompare.ButtonClick += new System.EventHandler(this.tsbCompare_Click);
      // 
      // tssddbCompare
      // 
      this.tssddbCompare.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
      this.tssddbCompare.Name = "tssddbCompare";
      this.tssddbCompare.Size = new System.Drawing.Size(177, 22);
      this.tssddbCompare.Text = "Compare";
      this.tssddbCompare.Click += new System.EventHandler(this.tsbCompare_Click);
      // 
      // tssbCustomCompare
      // 
      this.tssbCustomCompare.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
      this.tssbCustomCompare.Name = "tssbCustomCompare";
      this.tssbCustomCompare.Size = new System.Drawing.Size(177, 22);
      this.tssbCustomCompare.Text = "Custom Compare...";
      this.tssbCustomCompare.Click += new System.EventHandler(this.tssbCustomCompare_Click);
      // 
      // tssbPatch
      // 
      this.tssbPatch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tssbPatch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssddbPatch,
            this.patchUnsafeModeToolStripMenuItem1,
            this.tssbCustomPatch,
            this.tssbGenerateScript});
      this.tssbPatch.Image = global::DBUpdater.Properties.Resources.patch;
      this.tssbPatch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tssbPatch.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tssbPatch.Name = "tssbPatch";
      this.tssbPatch.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.tssbPatch.Size = new System.Drawing.Size(37, 23);
      this.tssbPatch.ToolTipText = "Apply Patch";
      this.tssbPatch.ButtonClick += new System.EventHandler(this.patchSchema_Click);
      // 
      // tssddbPatch
      // 
      this.tssddbPatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
      this.tssddbPatch.Name = "tssddbPatch";
      this.tssddbPatch.Size = new System.Drawing.Size(185, 22);
      this.tssddbPatch.Text = "Patch";
      this.tssddbPatch.Click += new System.EventHandler(this.patchSchema_Click);
      // 
      // patchUnsafeModeToolStripMenuItem1
      // 
      this.patchUnsafeModeToolStripMenuItem1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
      this.patchUnsafeModeToolStripMenuItem1.Name = "patchUnsafeModeToolStripMenuItem1";
      this.patchUnsafeModeToolStripMenuItem1.Size = new System.Drawing.Size(185, 22);
      this.patchUnsafeModeToolStripMenuItem1.Text = "Patch (Unsafe Mode)";
      this.patchUnsafeModeToolStripMenuItem1.ToolTipText = "Patch without possibility to rollback applied changes";
      this.patchUnsafeModeToolStripMenuItem1.Click += new System.EventHandler(this.patchUnsafeModeToolStripMenuItem_Click);
      // 
      // tssbCustomPatch
      // 
      this.tssbCustomPatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
      this.tssbCustomPatch.Name = "tssbCustomPatch";
      this.tssbCustomPatch.Size = new System.Drawing.Size(185, 22);
      this.tssbCustomPatch.Text = "Custom Patch...";
      this.tssbCustomPatch.Click += new System.EventHandler(this.tssbCustomPatch_Click);
      // 
      // tssbGenerateScript
      // 
      this.tssbGenerateScript.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
      this.tssbGenerateScript.Name = "tssbGenerateScript";
      this.tssbGenerateScript.Size = new System.Drawing.Size(185, 22);
      this.tssbGenerateScript.Text = "Generate Script";
      this.tssbGenerateScript.Click += new System.EventHandler(this.tssbGenerateScript_Click);
      // 
      // tsbtnLoadXmlCaption
      // 
      this.tsbtnLoadXmlCaption.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tsbtnLoadXmlCaption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbtnLoadXmlCaption.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbtnLoadXmlCaption.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbtnLoadXmlCaption.Name = "tsbtnLoadXmlCaption";
      this.tsbtnLoadXmlCaption.Size = new System.Drawing.Size(41, 23);
      this.tsbtnLoadXmlCaption.Text = "patch";
      this.tsbtnLoadXmlCaption.Click += new System.EventHandler(this.loadXmlSchema_Click);
      // 
      // toolStripSeparator5
      // 
      this.toolStripSeparator5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      this.toolStripSeparator5.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.toolStripSeparator5.Size = new System.Drawing.Size(6, 23);
      // 
      // tsbFilterXmlSchemaOut
      // 
      this.tsbFilterXmlSchemaOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbFilterXmlSchemaOut.Enabled = false;
      this.tsbFilterXmlSchemaOut.Image = global::DBUpdater.Properties.Resources.filter_out;
      this.tsbFilterXmlSchemaOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbFilterXmlSchemaOut.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbFilterXmlSchemaOut.Name = "tsbFilterXmlSchemaOut";
      this.tsbFilterXmlSchemaOut.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.tsbFilterXmlSchemaOut.Size = new System.Drawing.Size(25, 23);
      this.tsbFilterXmlSchemaOut.ToolTipText = "Show only obects with differences";
      this.tsbFilterXmlSchemaOut.Click += new System.EventHandler(this.tsbFilterXmlSchemaOut_Click);
      // 
      // tsbFilterXmlSchemaIn
      // 
      this.tsbFilterXmlSchemaIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbFilterXmlSchemaIn.Enabled = false;
      this.tsbFilterXmlSchemaIn.Image = global::DBUpdater.Properties.Resources.filter_in;
      this.tsbFilterXmlSchemaIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbFilterXmlSchemaIn.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbFilterXmlSchemaIn.Name = "tsbFilterXmlSchemaIn";
      this.tsbFilterXmlSchemaIn.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.tsbFilterXmlSchemaIn.Size = new System.Drawing.Size(25, 23);
      this.tsbFilterXmlSchemaIn.ToolTipText = "Show all and compare";
      this.tsbFilterXmlSchemaIn.Click += new System.EventHandler(this.tsbFilterXmlSchemaIn_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
      // 
      // btnScrollDownXml
      // 
      this.btnScrollDownXml.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnScrollDownXml.Image = global::DBUpdater.Properties.Resources.down;
      this.btnScrollDownXml.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.btnScrollDownXml.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnScrollDownXml.Name = "btnScrollDownXml";
      this.btnScrollDownXml.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.btnScrollDownXml.Size = new System.Drawing.Size(25, 23);
      this.btnScrollDownXml.Text = "Scroll To Next Difference";
      this.btnScrollDownXml.Click += new System.EventHandler(this.btnScroll_Click);
      // 
      // btnScrollUpXml
      // 
      this.btnScrollUpXml.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnScrollUpXml.Image = global::DBUpdater.Properties.Resources.up;
      this.btnScrollUpXml.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.btnScrollUpXml.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnScrollUpXml.Name = "btnScrollUpXml";
      this.btnScrollUpXml.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.btnScrollUpXml.Size = new System.Drawing.Size(25, 23);
      this.btnScrollUpXml.Text = "Scroll To Previous Difference";
      this.btnScrollUpXml.Click += new System.EventHandler(this.btnScroll_Click);
      // 
      // bShowSqlLog
      // 
      this.bShowSqlLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.bShowSqlLog.Enabled = false;
      this.bShowSqlLog.Image = ((System.Drawing.Image)(resources.GetObject("bShowSqlLog.Image")));
      this.bShowSqlLog.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.bShowSqlLog.Name = "bShowSqlLog";
      this.bShowSqlLog.Size = new System.Drawing.Size(23, 23);
      this.bShowSqlLog.Text = "ShowSqlLog";
      this.bShowSqlLog.ToolTipText = "Show SQL Log";
      this.bShowSqlLog.Click += new System.EventHandler(this.bShowSqlLog_Click);
      // 
      // pictureWorkRight
      // 
      this.pictureWorkRight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.pictureWorkRight.BackColor = System.Drawing.Color.White;
      this.pictureWorkRight.BackgroundImage = global::DBUpdater.Properties.Resources.process;
      this.pictureWorkRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.pictureWorkRight.ErrorImage = null;
      this.pictureWorkRight.ImageLocation = "center";
      this.pictureWorkRight.InitialImage = null;
      this.pictureWorkRight.Location = new System.Drawing.Point(1, 36);
      this.pictureWorkRight.Name = "pictureWorkRight";
      this.pictureWorkRight.Size = new System.Drawing.Size(332, 614);
      this.pictureWorkRight.TabIndex = 8;
      this.pictureWorkRight.TabStop = false;
      this.pictureWorkRight.Visible = false;
      // 
      // ssDb
      // 
      this.ssDb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
      this.ssDb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslblDbRed,
            this.tsslblDbOrange,
            this.tsslblDbBrown});
      this.ssDb.Location = new System.Drawing.Point(0, 652);
      this.ssDb.Name = "ssDb";
      this.ssDb.ShowItemToolTips = true;
      this.ssDb.Size = new System.Drawing.Size(434, 24);
      this.ssDb.SizingGrip = false;
      this.ssDb.TabIndex = 9;
      // 
      // tsslblDbRed
      // 
      this.tsslblDbRed.BackColor = System.Drawing.Color.Transparent;
      this.tsslblDbRed.Image = global::DBUpdater.Properties.Resources.Dot_red;
      this.tsslblDbRed.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsslblDbRed.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.tsslblDbRed.Name = "tsslblDbRed";
      this.tsslblDbRed.Size = new System.Drawing.Size(32, 19);
      this.tsslblDbRed.Text = "0";
      this.tsslblDbRed.ToolTipText = "Number of red nodes";
      // 
      // tsslblDbOrange
      // 
      this.tsslblDbOrange.BackColor = System.Drawing.Color.Transparent;
      this.tsslblDbOrange.Image = global::DBUpdater.Properties.Resources.Dot_yellow;
      this.tsslblDbOrange.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsslblDbOrange.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.tsslblDbOrange.Name = "tsslblDbOrange";
      this.tsslblDbOrange.Size = new System.Drawing.Size(32, 19);
      this.tsslblDbOrange.Text = "0";
      this.tsslblDbOrange.ToolTipText = "Number of yellow nodes";
      // 
      // tsslblDbBrown
      // 
      this.tsslblDbBrown.BackColor = System.Drawing.Color.Transparent;
      this.tsslblDbBrown.Image = global::DBUpdater.Properties.Resources.dot_brown;
      this.tsslblDbBrown.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsslblDbBrown.ImageTransparentColor = System.Drawing.Color.Transparent;
      this.tsslblDbBrown.Name = "tsslblDbBrown";
      this.tsslblDbBrown.Size = new System.Drawing.Size(32, 19);
      this.tsslblDbBrown.Text = "0";
      this.tsslblDbBrown.ToolTipText = "Number of brown nodes";
      // 
      // tsDb
      // 
      this.tsDb.BackColor = System.Drawing.Color.Transparent;
      this.tsDb.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tsDb.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnLoadDb,
            this.tsbSaveDbSchemaToXml,
            this.tsbUseAsPatch,
            this.toolStripSeparator2,
            this.tsbFilterDbSchemaOut,
            this.tsbFilterDbSchemaIn,
            this.tsbtnLoadDbCaption,
            this.toolStripSeparator4,
            this.btnScrollDownDb,
            this.btnScrollUpDb});
      this.tsDb.Location = new System.Drawing.Point(0, 0);
      this.tsDb.Name = "tsDb";
      this.tsDb.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.tsDb.Size = new System.Drawing.Size(434, 26);
      this.tsDb.TabIndex = 5;
      this.tsDb.Text = "toolStrip1";
      // 
      // tsbtnLoadDb
      // 
      this.tsbtnLoadDb.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbtnLoadDb.Image = global::DBUpdater.Properties.Resources.open_db;
      this.tsbtnLoadDb.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbtnLoadDb.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbtnLoadDb.Name = "tsbtnLoadDb";
      this.tsbtnLoadDb.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
      this.tsbtnLoadDb.Size = new System.Drawing.Size(24, 23);
      this.tsbtnLoadDb.ToolTipText = "Load DB Schema";
      this.tsbtnLoadDb.Click += new System.EventHandler(this.loadSqlSchema_Click);
      // 
      // tsbSaveDbSchemaToXml
      // 
      this.tsbSaveDbSchemaToXml.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbSaveDbSchemaToXml.Image = global::DBUpdater.Properties.Resources.save;
      this.tsbSaveDbSchemaToXml.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbSaveDbSchemaToXml.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbSaveDbSchemaToXml.Name = "tsbSaveDbSchemaToXml";
      this.tsbSaveDbSchemaToXml.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.tsbSaveDbSchemaToXml.Size = new System.Drawing.Size(25, 23);
      this.tsbSaveDbSchemaToXml.ToolTipText = "Save DB schema as XML";
      this.tsbSaveDbSchemaToXml.Click += new System.EventHandler(this.tsbSaveDbSchemaToXml_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
      // 
      // tsbFilterDbSchemaOut
      // 
      this.tsbFilterDbSchemaOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbFilterDbSchemaOut.Enabled = false;
      this.tsbFilterDbSchemaOut.Image = global::DBUpdater.Properties.Resources.filter_out;
      this.tsbFilterDbSchemaOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbFilterDbSchemaOut.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbFilterDbSchemaOut.Name = "tsbFilterDbSchemaOut";
      this.tsbFilterDbSchemaOut.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.tsbFilterDbSchemaOut.Size = new System.Drawing.Size(25, 23);
      this.tsbFilterDbSchemaOut.ToolTipText = "Show only obects with differences";
      this.tsbFilterDbSchemaOut.Click += new System.EventHandler(this.tsbFilterDbSchemaOut_Click);
      // 
      // tsbFilterDbSchemaIn
      // 
      this.tsbFilterDbSchemaIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbFilterDbSchemaIn.Enabled = false;
      this.tsbFilterDbSchemaIn.Image = global::DBUpdater.Properties.Resources.filter_in;
      this.tsbFilterDbSchemaIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbFilterDbSchemaIn.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbFilterDbSchemaIn.Name = "tsbFilterDbSchemaIn";
      this.tsbFilterDbSchemaIn.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.tsbFilterDbSchemaIn.Size = new System.Drawing.Size(25, 23);
      this.tsbFilterDbSchemaIn.ToolTipText = "Show all and compare";
      this.tsbFilterDbSchemaIn.Click += new System.EventHandler(this.tsbFilterDbSchemaIn_Click);
      // 
      // tsbtnLoadDbCaption
      // 
      this.tsbtnLoadDbCaption.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tsbtnLoadDbCaption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbtnLoadDbCaption.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbtnLoadDbCaption.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbtnLoadDbCaption.Name = "tsbtnLoadDbCaption";
      this.tsbtnLoadDbCaption.Size = new System.Drawing.Size(59, 23);
      this.tsbtnLoadDbCaption.Text = "db folder";
      this.tsbtnLoadDbCaption.Click += new System.EventHandler(this.loadSqlSchema_Click);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.toolStripSeparator4.Size = new System.Drawing.Size(6, 23);
      // 
      // btnScrollDownDb
      // 
      this.btnScrollDownDb.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnScrollDownDb.Image = global::DBUpdater.Properties.Resources.down;
      this.btnScrollDownDb.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.btnScrollDownDb.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnScrollDownDb.Name = "btnScrollDownDb";
      this.btnScrollDownDb.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.btnScrollDownDb.Size = new System.Drawing.Size(25, 23);
      this.btnScrollDownDb.Text = "Scroll To Next Difference";
      this.btnScrollDownDb.Click += new System.EventHandler(this.btnScroll_Click);
      // 
      // btnScrollUpDb
      // 
      this.btnScrollUpDb.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnScrollUpDb.Image = global::DBUpdater.Properties.Resources.up;
      this.btnScrollUpDb.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.btnScrollUpDb.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnScrollUpDb.Name = "btnScrollUpDb";
      this.btnScrollUpDb.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.btnScrollUpDb.Size = new System.Drawing.Size(25, 23);
      this.btnScrollUpDb.Text = "Scroll To Previous Difference";
      this.btnScrollUpDb.Click += new System.EventHandler(this.btnScroll_Click);
      // 
      // scNotifier
      // 
      this.scNotifier.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
      this.scNotifier.Dock = System.Windows.Forms.DockStyle.Fill;
      this.scNotifier.Location = new System.Drawing.Point(0, 0);
      this.scNotifier.Name = "scNotifier";
      // 
      // scNotifier.Panel1
      // 
      this.scNotifier.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
      this.scNotifier.Panel1.Controls.Add(this.dgvErrorList);
      this.scNotifier.Panel1.Controls.Add(this.tsErrorList);
      this.scNotifier.Panel1.Controls.Add(this.lblErrorList);
      this.scNotifier.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.main_form_Paint);
      // 
      // scNotifier.Panel2
      // 
      this.scNotifier.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
      this.scNotifier.Panel2.Controls.Add(this.rtbSql);
      this.scNotifier.Panel2.Controls.Add(this.lblSql);
      this.scNotifier.Panel2.Controls.Add(this.tsSql_log);
      this.scNotifier.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.main_form_Paint);
      this.scNotifier.Size = new System.Drawing.Size(150, 46);
      this.scNotifier.SplitterDistance = 47;
      this.scNotifier.SplitterWidth = 15;
      this.scNotifier.TabIndex = 1;
      // 
      // tsErrorList
      // 
      this.tsErrorList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.tsErrorList.BackColor = System.Drawing.Color.Transparent;
      this.tsErrorList.Dock = System.Windows.Forms.DockStyle.None;
      this.tsErrorList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tsErrorList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbHideErrorList,
            this.tsbClearErrorList,
            this.tsbSaveErrorList});
      this.tsErrorList.Location = new System.Drawing.Point(-42, -3);
      this.tsErrorList.Name = "tsErrorList";
      this.tsErrorList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.tsErrorList.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.tsErrorList.Size = new System.Drawing.Size(72, 26);
      this.tsErrorList.TabIndex = 7;
      this.tsErrorList.Text = "toolStrip1";
      // 
      // tsbHideErrorList
      // 
      this.tsbHideErrorList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbHideErrorList.Image = global::DBUpdater.Properties.Resources.exit;
      this.tsbHideErrorList.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbHideErrorList.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbHideErrorList.Name = "tsbHideErrorList";
      this.tsbHideErrorList.Size = new System.Drawing.Size(23, 23);
      this.tsbHideErrorList.Text = "Hide Error List";
      this.tsbHideErrorList.ToolTipText = "Hide Error List";
      this.tsbHideErrorList.Click += new System.EventHandler(this.tsbHideErrorList_Click);
      // 
      // tsbClearErrorList
      // 
      this.tsbClearErrorList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbClearErrorList.Image = global::DBUpdater.Properties.Resources.clear;
      this.tsbClearErrorList.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbClearErrorList.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbClearErrorList.Name = "tsbClearErrorList";
      this.tsbClearErrorList.Size = new System.Drawing.Size(23, 23);
      this.tsbClearErrorList.Text = "Clear Error Log";
      this.tsbClearErrorList.ToolTipText = "Clear Error Log";
      this.tsbClearErrorList.Click += new System.EventHandler(this.tsbClearErrorList_Click);
      // 
      // tsbSaveErrorList
      // 
      this.tsbSaveErrorList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbSaveErrorList.Image = global::DBUpdater.Properties.Resources.save;
      this.tsbSaveErrorList.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbSaveErrorList.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbSaveErrorList.Name = "tsbSaveErrorList";
      this.tsbSaveErrorList.Size = new System.Drawing.Size(23, 23);
      this.tsbSaveErrorList.Text = "Export Error Log";
      this.tsbSaveErrorList.Click += new System.EventHandler(this.tsbSaveErrorList_Click);
      // 
      // lblErrorList
      // 
      this.lblErrorList.AutoSize = true;
      this.lblErrorList.Location = new System.Drawing.Point(3, 2);
      this.lblErrorList.Name = "lblErrorList";
      this.lblErrorList.Size = new System.Drawing.Size(51, 13);
      this.lblErrorList.TabIndex = 1;
      this.lblErrorList.Text = "Error List:";
      // 
      // rtbSql
      // 
      this.rtbSql.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.rtbSql.BackColor = System.Drawing.SystemColors.Window;
      this.rtbSql.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.rtbSql.CaseSensitive = false;
      this.rtbSql.FilterAutoComplete = false;
      this.rtbSql.Location = new System.Drawing.Point(0, 20);
      this.rtbSql.MaxUndoRedoSteps = 50;
      this.rtbSql.Name = "rtbSql";
      this.rtbSql.ReadOnly = true;
      this.rtbSql.Size = new System.Drawing.Size(0, 25);
      this.rtbSql.TabIndex = 2;
      this.rtbSql.Text = "";
      this.rtbSql.VScroll += new System.EventHandler(this.rtbSql_VScroll);
      this.rtbSql.TextChanged += new System.EventHandler(this.rtbSql_TextChanged);
      // 
      // lblSql
      // 
      this.lblSql.AutoSize = true;
      this.lblSql.Location = new System.Drawing.Point(3, 2);
      this.lblSql.Name = "lblSql";
      this.lblSql.Size = new System.Drawing.Size(52, 13);
      this.lblSql.TabIndex = 2;
      this.lblSql.Text = "SQL Log:";
      // 
      // tsSql_log
      // 
      this.tsSql_log.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.tsSql_log.BackColor = System.Drawing.Color.Transparent;
      this.tsSql_log.Dock = System.Windows.Forms.DockStyle.None;
      this.tsSql_log.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tsSql_log.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbHideSqlLog,
            this.tsbClearSqlLog,
            this.tsbSaveSqlLog});
      this.tsSql_log.Location = new System.Drawing.Point(-154, -3);
      this.tsSql_log.Name = "tsSql_log";
      this.tsSql_log.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.tsSql_log.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.tsSql_log.Size = new System.Drawing.Size(72, 26);
      this.tsSql_log.TabIndex = 6;
      this.tsSql_log.Text = "tsSql_log";
      // 
      // tsbHideSqlLog
      // 
      this.tsbHideSqlLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbHideSqlLog.Image = global::DBUpdater.Properties.Resources.exit;
      this.tsbHideSqlLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbHideSqlLog.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbHideSqlLog.Name = "tsbHideSqlLog";
      this.tsbHideSqlLog.Size = new System.Drawing.Size(23, 23);
      this.tsbHideSqlLog.Text = "Hide SQL Log";
      this.tsbHideSqlLog.ToolTipText = "Hide SQL Log";
      this.tsbHideSqlLog.Click += new System.EventHandler(this.tsbHideSqlLog_Click);
      // 
      // tsbClearSqlLog
      // 
      this.tsbClearSqlLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbClearSqlLog.Image = global::DBUpdater.Properties.Resources.clear;
      this.tsbClearSqlLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbClearSqlLog.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbClearSqlLog.Name = "tsbClearSqlLog";
      this.tsbClearSqlLog.Size = new System.Drawing.Size(23, 23);
      this.tsbClearSqlLog.Text = "Clear SQL Log";
      this.tsbClearSqlLog.ToolTipText = "Clear SQL Log";
      this.tsbClearSqlLog.Click += new System.EventHandler(this.tsbClearSqlLog_Click);
      // 
      // tsbSaveSqlLog
      // 
      this.tsbSaveSqlLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbSaveSqlLog.Image = global::DBUpdater.Properties.Resources.save;
      this.tsbSaveSqlLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbSaveSqlLog.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbSaveSqlLog.Name = "tsbSaveSqlLog";
      this.tsbSaveSqlLog.Size = new System.Drawing.Size(23, 23);
      this.tsbSaveSqlLog.Text = "Save SQL Log";
      this.tsbSaveSqlLog.Click += new System.EventHandler(this.tsbSaveSqlLog_Click);
      // 
      // dataGridViewImageColumn1
      // 
      this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.dataGridViewImageColumn1.Image = global::DBUpdater.Properties.Resources.error;
      this.dataGridViewImageColumn1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
      this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
      this.dataGridViewImageColumn1.ReadOnly = true;
      this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // pbLogo
      // 
      this.pbLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.pbLogo.BackColor = System.Drawing.Color.Transparent;
      this.pbLogo.Image = global::DBUpdater.Properties.Resources.logo;
      this.pbLogo.Location = new System.Drawing.Point(771, 5);
      this.pbLogo.Name = "pbLogo";
      this.pbLogo.Size = new System.Drawing.Size(105, 26);
      this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pbLogo.TabIndex = 8;
      this.pbLogo.TabStop = false;
      // 
      // tsbUseAsPatch
      // 
      this.tsbUseAsPatch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbUseAsPatch.Image = global::DBUpdater.Properties.Resources.use_patch;
      this.tsbUseAsPatch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbUseAsPatch.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbUseAsPatch.Name = "tsbUseAsPatch";
      this.tsbUseAsPatch.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
      this.tsbUseAsPatch.Size = new System.Drawing.Size(25, 23);
      this.tsbUseAsPatch.Text = "Use schema as patch";
      this.tsbUseAsPatch.ToolTipText = "Use schema as patch";
      this.tsbUseAsPatch.Click += new System.EventHandler(this.tsbUseAsPatch_Click);
      // 
      // tvXmlSchema
      // 
      this.tvXmlSchema.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.tvXmlSchema.BackColor = System.Drawing.Color.White;
      this.tvXmlSchema.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tvXmlSchema.ForeColor = System.Drawing.Color.Black;
      this.tvXmlSchema.ImageIndex = 0;
      this.tvXmlSchema.ImageList = this.imageListTree;
      this.tvXmlSchema.Location = new System.Drawing.Point(1, 36);
      this.tvXmlSchema.Name = "tvXmlSchema";
      this.tvXmlSchema.SelectedImageIndex = 0;
      this.tvXmlSchema.ShowNodeToolTips = true;
      this.tvXmlSchema.Size = new System.Drawing.Size(401, 614);
      this.tvXmlSchema.TabIndex = 4;
      this.tvXmlSchema.Scroll += new System.EventHandler(this.tv_schema_Scroll);
      this.tvXmlSchema.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tv_xml_schema_KeyUp);
      this.tvXmlSchema.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tv_xml_schema_MouseUp);
      // 
      // tvDbSchema
      // 
      this.tvDbSchema.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.tvDbSchema.BackColor = System.Drawing.Color.White;
      this.tvDbSchema.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tvDbSchema.ForeColor = System.Drawing.Color.Black;
      this.tvDbSchema.ImageIndex = 0;
      this.tvDbSchema.ImageList = this.imageListTree;
      this.tvDbSchema.Location = new System.Drawing.Point(1, 36);
      this.tvDbSchema.Name = "tvDbSchema";
      this.tvDbSchema.SelectedImageIndex = 0;
      this.tvDbSchema.ShowNodeToolTips = true;
      this.tvDbSchema.Size = new System.Drawing.Size(332, 614);
      this.tvDbSchema.TabIndex = 4;
      this.tvDbSchema.Scroll += new System.EventHandler(this.tv_schema_Scroll);
      this.tvDbSchema.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_db_schema_BeforeLabelEdit);
      this.tvDbSchema.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_db_schema_AfterLabelEdit);
      this.tvDbSchema.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tv_db_schema_KeyDown);
      this.tvDbSchema.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tv_db_schema_KeyUp);
      this.tvDbSchema.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tv_db_schema_MouseUp);
      // 
      // dgvErrorList
      // 
      this.dgvErrorList.AllowUserToAddRows = false;
      this.dgvErrorList.AllowUserToDeleteRows = false;
      this.dgvErrorList.AllowUserToResizeRows = false;
      this.dgvErrorList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dgvErrorList.BackgroundColor = System.Drawing.Color.White;
      this.dgvErrorList.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dgvErrorList.ColumnHeaderGradientColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(216)))), ((int)(((byte)(239)))));
      this.dgvErrorList.ColumnHeaderGradientColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvErrorList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.dgvErrorList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvErrorList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.errorIcon,
            this.errorNum,
            this.errorDescription,
            this.objectName});
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvErrorList.DefaultCellStyle = dataGridViewCellStyle3;
      this.dgvErrorList.Location = new System.Drawing.Point(1, 20);
      this.dgvErrorList.MultiSelect = false;
      this.dgvErrorList.Name = "dgvErrorList";
      this.dgvErrorList.ReadOnly = true;
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvErrorList.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
      this.dgvErrorList.RowHeadersVisible = false;
      dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(200)))), ((int)(((byte)(232)))));
      dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.White;
      this.dgvErrorList.RowsDefaultCellStyle = dataGridViewCellStyle5;
      this.dgvErrorList.Size = new System.Drawing.Size(44, 23);
      this.dgvErrorList.TabIndex = 0;
      this.dgvErrorList.DoubleClick += new System.EventHandler(this.dgvErrorList_DoubleClick);
      // 
      // errorIcon
      // 
      this.errorIcon.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.errorIcon.Image = global::DBUpdater.Properties.Resources.error;
      this.errorIcon.Name = "errorIcon";
      this.errorIcon.ReadOnly = true;
      this.errorIcon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.errorIcon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.errorIcon.Width = 72;
      // 
      // errorNum
      // 
      this.errorNum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.errorNum.DataPropertyName = "error_num";
      dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.errorNum.DefaultCellStyle = dataGridViewCellStyle6;
      this.errorNum.HeaderText = "#";
      this.errorNum.Name = "errorNum";
      this.errorNum.ReadOnly = true;
      this.errorNum.Width = 37;
      // 
      // errorDescription
      // 
      this.errorDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.errorDescription.DataPropertyName = "error_description";
      this.errorDescription.HeaderText = "Description";
      this.errorDescription.Name = "errorDescription";
      this.errorDescription.ReadOnly = true;
      // 
      // objectName
      // 
      this.objectName.DataPropertyName = "object_name";
      this.objectName.HeaderText = "Object Name";
      this.objectName.Name = "objectName";
      this.objectName.ReadOnly = true;
      this.objectName.Visible = false;
      // 
      // frmMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
      this.BackgroundImage = global::DBUpdater.Properties.Resources.background;
      this.ClientSize = new System.Drawing.Size(894, 717);
      this.Controls.Add(this.scMain);
      this.Controls.Add(this.pbLogo);
      this.Controls.Add(this.mainMenu);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(640, 400);
      this.Name = "frmMain";
      this.Padding = new System.Windows.Forms.Padding(15, 0, 15, 5);
      this.Text = "LM DBS Manager ";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_main_FormClosing);
      this.Load += new System.EventHandler(this.frm_main_Load);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.main_form_Paint);
      this.mainMenu.ResumeLayout(false);
      this.mainMenu.PerformLayout();
      this.contextMenuTree.ResumeLayout(false);
      this.scMain.Panel1.ResumeLayout(false);
      this.scMain.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
      this.scMain.ResumeLayout(false);
      this.scTrees.Panel1.ResumeLayout(false);
      this.scTrees.Panel1.PerformLayout();
      this.scTrees.Panel2.ResumeLayout(false);
      this.scTrees.Panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.scTrees)).EndInit();
      this.scTrees.ResumeLayout(false);
      this.ssXml.ResumeLayout(false);
      this.ssXml.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureWorkLeft)).EndInit();
      this.tsXml.ResumeLayout(false);
      this.tsXml.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureWorkRight)).EndInit();
      this.ssDb.ResumeLayout(false);
      this.ssDb.PerformLayout();
      this.tsDb.ResumeLayout(false);
      this.tsDb.PerformLayout();
      this.scNotifier.Panel1.ResumeLayout(false);
      this.scNotifier.Panel1.PerformLayout();
      this.scNotifier.Panel2.ResumeLayout(false);
      this.scNotifier.Panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.scNotifier)).EndInit();
      this.scNotifier.ResumeLayout(false);
      this.tsErrorList.ResumeLayout(false);
      this.tsErrorList.PerformLayout();
      this.tsSql_log.ResumeLayout(false);
      this.tsSql_log.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dgvErrorList)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

  }
}
