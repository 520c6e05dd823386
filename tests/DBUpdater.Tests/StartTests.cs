/*
 * Builds the main form and checks the two schema trees it fills, finding nodes by name; the true
 * tree is the one refilled with "xml" and the false one the one refilled with "sql". The tests
 * cover the configured start-up catalog and patch, how a two-column primary key is grouped, and
 * refilling a single table.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DBUpdater.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartFillsBothTreesFromTheConfiguredCatalogAndPatch()
        {
            // Built directly rather than through Kit.Main, so the configured catalog and patch are
            // used.
            frmMain form = new frmMain();
            Assert.NotNull(Kit.Node(Kit.Tree(form, true), "table: Products"));
            Assert.NotNull(Kit.Node(Kit.Tree(form, false), "column: Customers|Fax"));
            Assert.Null(Kit.Node(Kit.Tree(form, false), "table: Products"));
            Assert.Equal("catalogs\\Shop", Kit.Manager.GetConnectionName());
            form.Dispose();
        }

        [Fact]
        public void KeyOverTwoColumnsGetsOneConstraintsGroupAndOneKeyNode()
        {
            // The broken columns stop the patch's keys being merged, so OrderLines keeps two key rows.
            frmMain form = Kit.Broken(Kit.Catalogs(), "column", "precision");
            // The first pass checks the fill done on start; the second checks it again after
            // FillTv refills only OrderLines, so both paths must give one group and one key node.
            foreach (bool whole in new[] { true, false })
            {
                if (!whole) Kit.Call(form, "FillTv", "xml", "OrderLines");
                TreeNode table = Kit.Node(Kit.Tree(form, true), "table: OrderLines");
                Assert.Single(table.Nodes.Cast<TreeNode>(), n => n.Name == "constraints OrderLines");
                Assert.Single(table.Nodes["constraints OrderLines"].Nodes.Cast<TreeNode>(), n => n.Name == "primary_key: OrderLines|PK_OrderLines");
            }
        }

        [Fact]
        public void RefilledOracleTableKeepsItsIdentitySequence()
        {
            frmMain form = Kit.Main(Kit.Catalogs(), true);
            Kit.Call(form, "FillTv", "sql", "CUSTOMERS");
            // The sequence must hang under the identity column after the refill.
            Assert.Equal("column: CUSTOMERS|CUSTOMERID", Kit.Node(Kit.Tree(form, false), "sequence: SEQ_225093685").Parent.Name);
            // Refilling a table that does not exist must open no dialog.
            Assert.Empty(Kit.Answer(() => Kit.Call(form, "FillTv", "sql", "NO_SUCH_TABLE")));
        }
    }
}
