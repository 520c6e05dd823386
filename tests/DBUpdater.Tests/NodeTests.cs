/*
 * Runs one action from a tree node's context menu, such as patching a single object, viewing its
 * code, comparing it in WinMerge, or dropping or renaming it. Each test then checks the effect in
 * both places it should land. Statements reach the database catalog and are read back with
 * Kit.Journal, and the trees are updated in place: new nodes sit under the right parent, colours
 * change and keys are renamed. SQL Server and Oracle are both covered, the second chosen by
 * passing true to Kit.Main.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DBUpdater.Tests
{
    /// <summary>The tree's context menu: patch, view, compare in WinMerge, drop and rename one object.</summary>
    public class NodeTests
    {
        [Fact]
        public void PatchedColumnLandsInTheDatabaseTreeAtItsPlace()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Main(dir);
            // Kit.OnNode runs the given context menu handler on the node with that key in the
            // patch tree (true) or the database tree (false).
            Kit.OnNode(form, true, "column: Customers|Phone", "context_menu_patch_Click");
            Assert.Contains("ALTER TABLE [Customers] ADD [Phone] nvarchar(20)", Kit.Journal(dir, "Shop"));
            TreeNode column = Kit.Node(Kit.Tree(form, false), "column: Customers|Phone");
            // The added column sits under the table's columns node, not at the root.
            Assert.Equal("columns: Customers", column.Parent.Name);
            // Once patched, the column matches on both sides, so its patch node turns Black.
            Assert.Equal(Color.Black, Kit.Node(Kit.Tree(form, true), "column: Customers|Phone").ForeColor);
        }

        [Fact]
        public void PatchedIdentityOnSqlServerMovesToTheTopOfItsColumn()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Main(dir);
            Kit.OnNode(form, true, "identity: Orders|OrderId", "context_menu_patch_Click");
            Assert.Contains("identity(1,1) NOT FOR REPLICATION", Kit.Journal(dir, "Shop"));
            TreeNode column = Kit.Node(Kit.Tree(form, false), "column: Orders|OrderId");
            // On SQL Server the identity becomes the column's first child and is its only one.
            Assert.Equal("identity: Orders|OrderId", column.Nodes[0].Name);
            Assert.Single(column.Nodes);
        }

        [Fact]
        public void PatchedIdentityOnOracleGetsItsSequenceAndTrigger()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Main(dir, true);
            Kit.OnNode(form, true, "identity: Orders|OrderId", "context_menu_patch_Click");
            // Helpers.GetHash of the table and column names gives the suffix that the sequence and
            // trigger names share.
            int hash = Helpers.GetHash("Orders", "OrderId");
            Assert.Contains("CREATE SEQUENCE seq_" + hash, Kit.Journal(dir, "ShopOra"));
            TreeNode column = Kit.Node(Kit.Tree(form, false), "column: ORDERS|ORDERID");
            // The column gets exactly two children, the sequence first and then the trigger.
            Assert.Equal(new[] { "sequence: seq_" + hash, "ident_trigger: trig_" + hash }, column.Nodes.Cast<TreeNode>().Select(n => n.Name));
            // The new trigger is also listed under the Triggers root, keyed by the identity's
            // patch key.
            Assert.NotNull(Kit.Tree(form, false).Nodes["Triggers"].Nodes["identity: Orders|OrderId"]);
        }

        [Fact]
        public void ViewCodeShowsTheBodyHighlighted()
        {
            frmMain form = Kit.Main(Kit.Catalogs());
            Kit.OnNode(form, true, "procedure: GetCustomerOrders", "context_menuView_Click");
            // The viewer opens as a form of its own and is taken as the last one opened.
            frm_code_viewer viewer = Application.OpenForms.OfType<frm_code_viewer>().Last();
            RichTextBox code = Kit.Get<RichTextBox>(viewer, "rtb_code");
            Assert.Equal("GetCustomerOrders", viewer.Text);
            code.Select(code.Text.IndexOf("SELECT"), 6);
            Assert.Equal(Color.Blue, code.SelectionColor);
            code.Select(code.Text.IndexOf("/*") + 3, 3);
            Assert.Equal(Color.Green, code.SelectionColor);
            viewer.Close();
        }

        [Fact]
        public void CompareInWinMergeRunsItAndRemovesTheTemporaryFiles()
        {
            // Both database kinds are run, and each one gets a fresh window and catalog.
            foreach (bool oracle in new[] { false, true })
            {
                frmMain form = Kit.Main(Kit.Catalogs(), oracle);
                string cwd = Directory.GetCurrentDirectory();
                // WinMerge is looked up under the current folder, where the program's build puts it.
                string program = Path.GetFullPath(Path.Combine(cwd, "../../../../../src/bin/Debug/net48"));
                Directory.SetCurrentDirectory(program);
                try { Kit.OnNode(form, true, "procedure: AddOrder", "contextMenuWinMerge_Click"); }
                finally { Directory.SetCurrentDirectory(cwd); }
                // No .txt file is left in the program folder, so the temporary files written for
                // the comparison were removed.
                Assert.Empty(Directory.GetFiles(program, "*.txt"));
            }
        }

        [Fact]
        public void DropAndRenameReachTheDatabaseAndTheTree()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Main(dir);
            // The drop runs from the database tree, where the unmatched procedure lives.
            Kit.OnNode(form, false, "procedure: OldCleanup", "context_menu_delete_Click");
            Assert.Contains("DROP PROCEDURE [OldCleanup]", Kit.Journal(dir, "Shop"));
            Assert.Null(Kit.Node(Kit.Tree(form, false), "procedure: OldCleanup"));

            form = Kit.Main(dir, true);
            Kit.OnNode(form, false, "procedure: OLDCLEANUP", "context_menu_delete_Click");
            Assert.Contains("DROP PROCEDURE OLDCLEANUP", Kit.Journal(dir, "ShopOra"));
            // Kit.Answer returns nothing here, so dropping the sequence raises no dialog.
            Assert.Empty(Kit.Answer(() => Kit.OnNode(form, false, "sequence: SEQ_225093685", "context_menu_delete_Click")));
            Assert.Contains("DROP SEQUENCE SEQ_225093685", Kit.Journal(dir, "ShopOra"));
            TreeNode function = Kit.Node(Kit.Tree(form, false), "function: FN_ORDERTOTAL");
            // A rename calls the label-edit handlers directly, BeforeLabelEdit then
            // AfterLabelEdit, with the node selected first. The second event carries the new
            // label.
            Kit.Tree(form, false).SelectedNode = function;
            Kit.Call(form, "tv_db_schema_BeforeLabelEdit", null, new NodeLabelEditEventArgs(function));
            Kit.Call(form, "tv_db_schema_AfterLabelEdit", null, new NodeLabelEditEventArgs(function, "FN_TOTAL"));
            Assert.Contains("ALTER FUNCTION FN_ORDERTOTAL RENAME TO FN_TOTAL", Kit.Journal(dir, "ShopOra"));
            // The node key is rewritten with the new name and keeps its kind prefix.
            Assert.Equal("function: FN_TOTAL", function.Name);
        }

        [Fact]
        public void RenamedIndexKeepsItsTableAndCanBeDropped()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Main(dir);
            TreeNode index = Kit.Node(Kit.Tree(form, false), "index: Orders|IX_Orders_OrderDate");
            Kit.Tree(form, false).SelectedNode = index;
            Kit.Call(form, "tv_db_schema_BeforeLabelEdit", null, new NodeLabelEditEventArgs(index));
            Kit.Call(form, "tv_db_schema_AfterLabelEdit", null, new NodeLabelEditEventArgs(index, "IX_Orders_Date"));
            // The table part of the key survives the rename, so the delete below can still find
            // the index's table.
            Assert.Equal("index: Orders|IX_Orders_Date", index.Name);
            Assert.Empty(Kit.Answer(() => Kit.OnNode(form, false, index.Name, "context_menu_delete_Click")));
            Assert.Null(Kit.Node(Kit.Tree(form, false), index.Name));
        }
    }
}
