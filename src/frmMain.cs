/*
 * Declares the main window's controls: two tree views, each with its own tool strip, status strip
 * and busy picture box, set in split containers next to an error-list grid and an SQL text box,
 * plus the menus and context menu that drive them. Alongside these it holds a schema manager
 * shared by every instance of the form, the node currently picked in the database tree, a Win32
 * import that stops a window from repainting, and the disposal of the component container. Dispose
 * releases the container only when it was called explicitly and the container exists.
 */
using System;
using System.Windows.Forms;


namespace DBUpdater
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Container that owns components needing disposal, such as the image list. Dispose
        /// releases it as a whole, and it may still be null, so every use must check for that
        /// first.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SplitContainer scTrees;
        /// <summary>
        /// The two ScrollNotifiedTreeView fields form a pair: this one for the XML schema and
        /// tvDbSchema for the database schema. Each side has matching scroll-up and scroll-down
        /// buttons and menu items.
        /// </summary>
        private ScrollNotifiedTreeView tvXmlSchema;
        private ImageList imageListTree;
        private ToolStrip tsDb;
        private ToolStrip tsXml;
        private MenuStrip mainMenu;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripButton tsbtnLoadXml;
        private ToolStripButton tsbtnLoadDb;
        private ToolStripButton tsbSaveDbSchemaToXml;
        private PictureBox pictureWorkLeft;
        private ContextMenuStrip contextMenuTree;
        private ToolStripMenuItem contextMenuWinMerge;
        private ToolStripMenuItem contextMenuPatch;
        private ToolStripButton tsbFilterDbSchemaOut;
        private ToolStripButton tsbFilterDbSchemaIn;
        private ToolStripMenuItem contextMenuDelete;
        private ToolStripButton tsbtnLoadXmlCaption;
        private ToolStripButton tsbtnLoadDbCaption;
        private ToolStripMenuItem patchToolStripMenuItem;
        private ToolStripMenuItem databaseToolStripMenuItem;
        private ToolStripMenuItem loadXMLSchemaToolStripMenuItem;
        private ToolStripMenuItem compareToolStripMenuItem;
        private ToolStripMenuItem applyPatchToolStripMenuItem;
        private ToolStripMenuItem loadDBSchemaToolStripMenuItem;
        private ToolStripMenuItem saveDBSchemaAsXMLToolStripMenuItem;
        private ToolStripMenuItem showOnlyObjectsWithDifferencesToolStripMenuItem;
        private ToolStripMenuItem showAllToolStripMenuItem;
        private ToolStripMenuItem useSchemaAsPatchToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem legendToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnScrollDownXml;
        private ToolStripButton btnScrollUpXml;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnScrollDownDb;
        private ToolStripButton btnScrollUpDb;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem scrollDownXMLMenuItem;
        private ToolStripMenuItem scrollUpXMLMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem scrollDownDBMenuItem;
        private ToolStripMenuItem scrollUpDBMenuItem;
        private ToolStripMenuItem contextMenuView;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton tsbFilterXmlSchemaOut;
        private ToolStripButton tsbFilterXmlSchemaIn;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSplitButton tssbCompare;
        private ToolStripMenuItem tssbCustomCompare;
        private PictureBox pictureWorkRight;
        private ScrollNotifiedTreeView tvDbSchema;
        private SplitContainer scMain;
        /// <summary>
        /// Grid for the error list. Its rows use the icon, number, description and object name
        /// columns declared below.
        /// </summary>
        private DbuGridView dgvErrorList;
        private ToolStripMenuItem errorListToolStripMenuItem;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private SplitContainer scNotifier;
        private UrielGuy.SyntaxHighlightingTextBox.SyntaxHighlightingTextBox rtbSql;
        private Label lblErrorList;
        private Label lblSql;
        private ToolStripMenuItem sQLLogToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStrip tsErrorList;
        private ToolStripButton tsbClearErrorList;
        private ToolStrip tsSql_log;
        private ToolStripButton tsbClearSqlLog;
        private ToolStripButton tsbSaveSqlLog;
        private ToolStripButton tsbSaveErrorList;
        private ToolStripButton tsbHideErrorList;
        private ToolStripButton tsbHideSqlLog;
        private StatusStrip ssXml;
        private StatusStrip ssDb;
        /// <summary>
        /// Each tree's status strip carries three labels, named red, orange and brown. Any change
        /// to the labels on one side should be mirrored on the other so the two strips stay in
        /// step.
        /// </summary>
        private ToolStripStatusLabel tsslblXmlRed;
        private ToolStripStatusLabel tsslblXmlOrange;
        private ToolStripStatusLabel tsslblDbRed;
        private ToolStripStatusLabel tsslblDbOrange;
        private ToolStripStatusLabel tsslblXmlBrown;
        private ToolStripStatusLabel tsslblDbBrown;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem showOnlyObjectsWithDifferencesToolStripMenuItemXml;
        private ToolStripMenuItem showAllToolStripMenuItemXml;
        private ToolStripMenuItem contextMenuExpandAll;
        private ToolStripMenuItem contextMenuCollapseAll;
        private ToolStripMenuItem contextMenuRename;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem customCompareToolStripMenuItem;
        private ToolStripSplitButton tssbPatch;
        private ToolStripMenuItem tssbGenerateScript;
        private ToolStripMenuItem generateScriptToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenu;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem tssddbCompare;
        private ToolStripMenuItem tssddbPatch;
        private ToolStripMenuItem tssbCustomPatch;
        private ToolStripMenuItem fileToolStripMenuItem1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private DataGridViewImageColumn errorIcon;
        private DataGridViewTextBoxColumn errorNum;
        private DataGridViewTextBoxColumn errorDescription;
        private DataGridViewTextBoxColumn objectName;
        private PictureBox pbLogo;
        private ToolStripMenuItem compareToolStripMMenuItem;
        private ToolStripMenuItem patchToolStripMMenuItem;
        private ToolStripMenuItem customPatchToolStripMenuItem;
        private ToolStripMenuItem patchUnsafeModeToolStripMenuItem;
        private ToolStripMenuItem patchUnsafeModeToolStripMenuItem1;
        private ToolStripButton bShowSqlLog;
        private ToolStripButton tsbUseAsPatch;

        /// <summary>
        /// Being static, this reference is shared by every frmMain instance and outlives any single
        /// form. It starts as null, so code that reads it must cope with no manager having been
        /// assigned yet.
        /// </summary>
        private static SchemaManager _schemaManager = null;
        /// <summary>
        /// Per-instance reference to a node of the database tree. It stays null until a node is
        /// stored, so readers must check for null before use.
        /// </summary>
        private TreeNode _selectedDbNode;		

        /// <summary>
        /// Win32 LockWindowUpdate: passing a window handle stops that window from redrawing, and
        /// passing IntPtr.Zero unlocks it again. Only one window can be locked at a time, and the
        /// call returns false when it fails, for example when another window already holds the
        /// lock.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool LockWindowUpdate(IntPtr hWndLock);

        /* Protected methods */

        protected override void Dispose(bool disposing) {
            // A disposing value of true means an explicit Dispose call rather than the finalizer,
            // and only then is it valid to touch other managed objects. The null check covers a
            // form whose container was never created.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // The base call runs whichever way Dispose was reached, so that the Form releases its
            // window handle and child controls even when components is null.
            base.Dispose(disposing);
        }
    }
}
