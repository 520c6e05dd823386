using Xunit;

namespace DBUpdater.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartFillsBothTreesFromTheConfiguredCatalogAndPatch()
        {
            frmMain form = new frmMain();
            Assert.NotNull(Kit.Node(Kit.Tree(form, true), "table: Products"));
            Assert.NotNull(Kit.Node(Kit.Tree(form, false), "column: Customers|Fax"));
            Assert.Null(Kit.Node(Kit.Tree(form, false), "table: Products"));
            Assert.Equal("catalogs\\Shop", Kit.Manager.GetConnectionName());
            form.Dispose();
        }
    }
}
