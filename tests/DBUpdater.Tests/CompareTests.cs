/*
 * Drives the main window's comparison of the patch schema against the database schema through its
 * own handlers, then checks the results on the two trees: node colours, status bar counters, the
 * filter buttons and the scroll buttons. Each test builds a fresh window over a catalog folder
 * from Kit.Catalogs. Some tests first edit the sample patch through OnPatch. A compare or custom
 * compare has to run before colours or counts are read, because those are the only record of what
 * was found. The scroll tests show the window and pump messages so that both trees have a real
 * layout before their top nodes are read.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DBUpdater.Tests
{
    public class CompareTests
    {
        /// <summary>
        /// Status bar counters are read as label text, so expected counts are compared as strings
        /// such as "11".
        /// </summary>
        static string Count(frmMain form, string label) { return Kit.Get<ToolStripStatusLabel>(form, label).Text; }

        [Fact]
        public void CompareColoursBothTreesAndCountsTheDifferences()
        {
            frmMain form = Kit.Main(Kit.Catalogs());
            Kit.Click(form, "tsbCompare_Click");
            // Kit.Tree with true returns the patch tree and with false the database tree. Node
            // keys take the form "kind: Table|Object".
            TreeView xml = Kit.Tree(form, true), db = Kit.Tree(form, false);
            // Orange marks an object found on only one side: Phone in the patch here, Fax in the
            // database below. Red marks one found on both sides but different, such as Total. The
            // Customers table itself is DarkGray, while its Name column, which matches on both
            // sides, stays Black.
            Assert.Equal(Color.Orange, Kit.Node(xml, "column: Customers|Phone").ForeColor);
            Assert.Equal(Color.Red, Kit.Node(xml, "column: Orders|Total").ForeColor);
            Assert.Equal(Color.Orange, Kit.Node(db, "column: Customers|Fax").ForeColor);
            Assert.Equal(Color.Red, Kit.Node(xml, "primary_key: Orders|PK_Orders_OrderId").ForeColor);
            Assert.Equal(Color.Red, Kit.Node(xml, "index: Orders|IX_Orders_OrderDate").ForeColor);
            Assert.Equal(Color.Red, Kit.Node(xml, "procedure: AddOrder").ForeColor);
            Assert.Equal(Color.Orange, Kit.Node(xml, "view: v_Products").ForeColor);
            Assert.Equal(Color.DarkGray, Kit.Node(xml, "table: Customers").ForeColor);
            Assert.Equal(Color.Black, Kit.Node(xml, "column: Customers|Name").ForeColor);
            // The Red and Orange totals count every coloured node in the patch tree, columns and
            // keys included, not only top-level objects.
            Assert.Equal("11", Count(form, "tsslblXmlRed"));
            // Products' ProductId counts too: its absent identity below it leaves it Orange.
            Assert.Equal("13", Count(form, "tsslblXmlOrange"));
            Assert.Equal("2", Count(form, "tsslblDbOrange"));
            // Once differences are found, the filter button for the patch tree is enabled.
            Assert.True(Kit.Get<ToolStripButton>(form, "tsbFilterXmlSchemaOut").Enabled);
        }

        [Fact]
        public void CustomCompareRunsOnlyTheCheckedComparisons()
        {
            frmMain form = Kit.Main(Kit.Catalogs());
            // Kit.Answer clicks the split button and the callback fills in the options dialog it
            // opens. Indexes are unchecked and column order is checked, which changes the set of
            // comparisons that run.
            Kit.Answer(() => Kit.Click(form, "tssbCustomCompare_Click"), dialog =>
            {
                CheckedListBox options = ((frm_compare_options)dialog).CheckList;
                options.SetItemChecked(options.Items.IndexOf("Compare Indexes"), false);
                options.SetItemChecked(options.Items.IndexOf("Compare Column Order"), true);
                return DialogResult.OK;
            });
            TreeView xml = Kit.Tree(form, true);
            // Index comparison is unchecked, so this index keeps Black, although the plain compare
            // above marks it Red.
            Assert.Equal(Color.Black, Kit.Node(xml, "index: Orders|IX_Orders_OrderDate").ForeColor);
            // Column comparison stays checked, so Total is still Red.
            Assert.Equal(Color.Red, Kit.Node(xml, "column: Orders|Total").ForeColor);
            // Phone takes Fax's place, so Created keeps its position and no table is out of order.
            Assert.Equal("0", Count(form, "tsslblXmlBrown"));
        }

        /// <summary>A copy of the sample patch changed by edit, then the main window on it.</summary>
        static frmMain OnPatch(string dir, System.Action<DataSet> edit)
        {
            // The patch is edited before the window is built, so the window loads the changed
            // copy.
            Kit.Patched(dir, edit);
            return Kit.Main(dir);
        }

        [Fact]
        public void ColumnOrderMarkStaysWhenALaterColumnOfTheTableDiffers()
        {
            // OrderId and CustomerId swap places; Total, after them, differs in type.
            frmMain form = OnPatch(Kit.Catalogs(), patch =>
            {
                // pos<3 picks the first two columns of Orders. With positions 1 and 2, 3 - pos
                // turns 1 into 2 and 2 into 1, which swaps OrderId and CustomerId.
                foreach (DataRow row in patch.Tables["column"].Select("table_name='Orders' AND pos<3"))
                    row["pos"] = 3 - (int)row["pos"];
            });
            Kit.Answer(() => Kit.Click(form, "tssbCustomCompare_Click"), dialog =>
            {
                CheckedListBox options = ((frm_compare_options)dialog).CheckList;
                options.SetItemChecked(options.Items.IndexOf("Compare Column Order"), true);
                return DialogResult.OK;
            });
            // The columns node of Orders turns DarkRed for the order mismatch. It keeps that mark
            // even though a later column, Total, also differs, and the brown counter counts this
            // one table.
            Assert.Equal(Color.DarkRed, Kit.Node(Kit.Tree(form, true), "columns: Orders").ForeColor);
            Assert.Equal("1", Count(form, "tsslblXmlBrown"));
        }

        [Fact]
        public void PatchWithoutIdentitiesStillFindsItsProcedures()
        {
            // Without identities the patch's procedure table comes first in its DataSet.
            frmMain form = OnPatch(Kit.Catalogs(), patch => patch.Tables.Remove("identity"));
            Kit.Click(form, "tsbCompare_Click");
            // The procedure is found and compared even with the identity table gone, so its
            // database node is Red rather than left Black.
            Assert.Equal(Color.Red, Kit.Node(Kit.Tree(form, false), "procedure: KK_version_value").ForeColor);
        }

        [Fact]
        public void FilterKeepsOnlyDifferencesAndShowAllBringsTheRestBack()
        {
            frmMain form = Kit.Main(Kit.Catalogs());
            Kit.Click(form, "tsbCompare_Click");
            // Filtering out drops nodes with no differences from the patch tree. KK_version
            // disappears, and Customers stays because it holds differences.
            Kit.Click(form, "tsbFilterXmlSchemaOut_Click");
            TreeView xml = Kit.Tree(form, true);
            Assert.Null(Kit.Node(xml, "table: KK_version"));
            Assert.NotNull(Kit.Node(xml, "table: Customers"));
            // Filtering back in restores the hidden nodes, and the compare colours survive the
            // round trip.
            Kit.Click(form, "tsbFilterXmlSchemaIn_Click");
            Assert.NotNull(Kit.Node(xml, "table: KK_version"));
            Assert.Equal(Color.Red, Kit.Node(xml, "column: Orders|Total").ForeColor);
        }

        /// <summary>
        /// Kit.Call runs the form's FindTopVisibleNode over the roots and returns the node
        /// currently at the top of the tree.
        /// </summary>
        static TreeNode Top(frmMain form, TreeView tree) { return (TreeNode)Kit.Call(form, "FindTopVisibleNode", tree.Nodes); }

        /// <summary>The position of a node in the tree read top to bottom, collapsed children included.</summary>
        static int Order(TreeView tree, TreeNode node) { return All(tree.Nodes).ToList().IndexOf(node); }

        /// <summary>
        /// Walks depth-first, each parent before its children, whether expanded or not. For roots A
        /// (children B, C) and D it yields A, B, C, D, so Order gives a fixed top-to-bottom index.
        /// </summary>
        static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in All(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>Expand All from the tree's context menu on every root, as a user would.</summary>
        static void ExpandAll(frmMain form, bool xml)
        {
            // Roots are taken by Name, so each root's whole subtree is expanded through the
            // handler the context menu would call.
            foreach (TreeNode root in Kit.Tree(form, xml).Nodes)
                Kit.OnNode(form, xml, root.Name, "context_menu_expand_all_Click");
        }

        [Fact]
        public void ScrollButtonsStepToTheNextAndPreviousDifference()
        {
            frmMain form = Kit.Main(Kit.Catalogs());
            form.Show();
            // The window is made short so the trees cannot show everything at once, which leaves
            // room to scroll.
            form.Height = 400;
            Kit.Click(form, "tsbCompare_Click");
            TreeView xml = Kit.Tree(form, true);
            ExpandAll(form, true);
            // The view starts at the first root. DoEvents lets the layout settle before any top
            // node is read.
            xml.Nodes[0].EnsureVisible();
            Application.DoEvents();
            // Each press brings the next difference to the top, well past the first screen.
            int first = 0, last = 0;
            // Each of eight presses down must move the top node strictly further down. first keeps
            // the position after the first press so the upward trip can be checked against it.
            for (int press = 0; press < 8; press++)
            {
                Kit.Call(form, "btnScroll_Click", Kit.Get<ToolStripButton>(form, "btnScrollDownXml"), System.EventArgs.Empty);
                int at = Order(xml, Top(form, xml));
                Assert.True(at > last);
                if (press == 0) first = at;
                last = at;
            }
            // After stepping, the top node is a difference, meaning it is not Black.
            Assert.NotEqual(Color.Black, Top(form, xml).ForeColor);
            // Seven presses up from the eighth stop should land back on the first stop, so up and
            // down visit the same differences.
            for (int press = 0; press < 7; press++)
                Kit.Call(form, "btnScroll_Click", Kit.Get<ToolStripButton>(form, "btnScrollUpXml"), System.EventArgs.Empty);
            Assert.Equal(first, Order(xml, Top(form, xml)));
            form.Close();
        }

        [Fact]
        public void ScrollingOneTreeBringsTheOtherToTheSameTopNode()
        {
            frmMain form = Kit.Main(Kit.Catalogs());
            form.Show();
            TreeView xml = Kit.Tree(form, true), db = Kit.Tree(form, false);
            ExpandAll(form, true);
            ExpandAll(form, false);
            Application.DoEvents();
            // A turn of the wheel down over the database tree, as the system sends it.
            Kit.Call(db, "WndProc", Message.Create(db.Handle, 0x20A, (System.IntPtr)(-120 << 16), (System.IntPtr)((10 << 16) | 10)));
            Application.DoEvents();
            TreeNode top = Top(form, db);
            // Tables is the first root, so a different top node shows the wheel moved the database
            // tree.
            Assert.NotEqual("Tables", top.Name);
            // The patch tree must follow to the node with the same key.
            Assert.Equal(top.Name, Top(form, xml).Name);
            form.Close();
        }
    }
}
