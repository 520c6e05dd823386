using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DBUpdater.Tests
{
    public class PatchTests
    {
        /// <summary>
        /// The main window on a copy of the sample patch whose indexes lack is_clustered, so
        /// patching them fails (filling the XML tree fails on them too, and says so).
        /// </summary>
        static frmMain BrokenIndexes(string dir)
        {
            DataSet patch = new DataSet();
            patch.ReadXml(Kit.Patch(dir));
            patch.Tables["index"].Columns.Remove("is_clustered");
            patch.WriteXml(Kit.Patch(dir), XmlWriteMode.WriteSchema);
            frmMain form = null;
            Kit.Answer(() => form = Kit.Main(dir));
            return form;
        }

        [Fact]
        public void SafePatchCommitsEveryStatementOfThePatch()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Main(dir);
            Assert.Contains("Patch Identity", Kit.Answer(() => Kit.Click(form, "patchSchema_Click")));
            string journal = Kit.Journal(dir, "Shop");
            Assert.Contains("ALTER TABLE [Customers] ADD [Phone] nvarchar(20)", journal);
            Assert.Contains("CREATE VIEW v_Products", journal);
            Assert.Contains("UPDATE KK_version SET ix=3", journal);
            Assert.Equal(0, Kit.Manager.ErrorList.Rows.Count);
            Assert.True(Kit.Get<ToolStripButton>(form, "bShowSqlLog").Enabled);
        }

        [Fact]
        public void SafePatchCancelledAtAnErrorCommitsNothing()
        {
            string dir = Kit.Catalogs();
            frmMain form = BrokenIndexes(dir);
            Kit.Answer(() => Kit.Click(form, "patchSchema_Click"), dialog => DialogResult.Cancel);
            Assert.Equal("", Kit.Journal(dir, "Shop"));
            Assert.Contains("Patch aborted", Kit.Manager.ErrorList.Rows[Kit.Manager.ErrorList.Rows.Count - 1]["error_description"].ToString());
        }

        [Fact]
        public void UnsafePatchCommitsEachObjectAndListsTheFailedOnes()
        {
            string dir = Kit.Catalogs();
            frmMain form = BrokenIndexes(dir);
            Kit.Answer(() => Kit.Click(form, "patchUnsafeModeToolStripMenuItem_Click"));
            string journal = Kit.Journal(dir, "Shop");
            Assert.Contains("ALTER TABLE [Customers] ADD [Phone]", journal);
            Assert.DoesNotContain("INDEX [IX_Customers_Name]", journal);
            Assert.Contains("xml: index: Customers|IX_Customers_Name", Kit.Manager.ErrorList.Select().Select(r => r["object_name"].ToString()));
            Assert.True(Kit.Get<ToolStripMenuItem>(form, "errorListToolStripMenuItem").Checked);
        }

        [Fact]
        public void CustomPatchSkipsTheUncheckedKinds()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Main(dir);
            Kit.Answer(() => Kit.Click(form, "tssbCustomPatch_Click"), dialog =>
            {
                if (dialog is frm_patch_options)
                {
                    CheckedListBox options = ((frm_patch_options)dialog).check_list;
                    options.SetItemChecked(options.Items.IndexOf("Patch Views"), false);
                    options.SetItemChecked(options.Items.IndexOf("Patch Version"), false);
                }
                return DialogResult.OK;
            });
            string journal = Kit.Journal(dir, "Shop");
            Assert.Contains("CREATE PROCEDURE GetCustomerOrders", journal);
            Assert.DoesNotContain("CREATE VIEW", journal);
            Assert.DoesNotContain("KK_version SET", journal);
        }

        [Fact]
        public void GenerateScriptFillsTheSqlLogAndRunsNothing()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Main(dir);
            Assert.Empty(Kit.Answer(() => Kit.Click(form, "tssbGenerateScript_Click")));
            string log = Kit.Get<RichTextBox>(form, "rtbSql").Text;
            Assert.Contains("ALTER TABLE [Customers] ADD [Phone]", log);
            Assert.Contains("CREATE PROCEDURE GetCustomerOrders", log);
            Assert.Equal("", Kit.Journal(dir, "Shop"));
        }

        [Fact]
        public void OraclePatchCancelledAtAnErrorRunsTheQueuedRollbackScript()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Main(dir, true);
            // The first error after CREATE TABLE "PRODUCTS" is answered with Cancel.
            Kit.Answer(() => Kit.Click(form, "patchSchema_Click"),
                dialog => Kit.Message(dialog).Contains("Products.ProductId") ? DialogResult.Cancel : DialogResult.OK);
            string journal = Kit.Journal(dir, "ShopOra");
            Assert.StartsWith("DROP TABLE \"PRODUCTS\"", journal);
            Assert.DoesNotContain("CREATE TABLE", journal);
        }
    }
}
