/*
 * Runs whole-schema patches from the main window and checks what reaches the database through
 * Kit.Journal, along with the error list and the SQL log. It covers four ways of running: safe,
 * which is one transaction, unsafe, which commits object by object, custom, which limits the kinds
 * of object patched, and script generation, which runs nothing. For Oracle it checks that
 * cancelling at an error runs the queued rollback script. Kit.Broken spoils a field of the patch
 * so that chosen objects fail.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DBUpdater.Tests
{
    public class PatchTests
    {
        [Fact]
        public void SafePatchCommitsEveryStatementOfThePatch()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Main(dir);
            // One of the texts returned from the dialogs raised during a safe patch mentions Patch
            // Identity.
            Assert.Contains("Patch Identity", Kit.Answer(() => Kit.Click(form, "patchSchema_Click")));
            string journal = Kit.Journal(dir, "Shop");
            Assert.Contains("ALTER TABLE [Customers] ADD [Phone] nvarchar(20)", journal);
            Assert.Contains("CREATE VIEW v_Products", journal);
            // The version row is updated as part of the same patch.
            Assert.Contains("UPDATE KK_version SET ix=3", journal);
            Assert.Equal(0, Kit.Manager.ErrorList.Rows.Count);
            Assert.True(Kit.Get<ToolStripButton>(form, "bShowSqlLog").Enabled);
        }

        [Fact]
        public void SafePatchCancelledAtAnErrorCommitsNothing()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Broken(dir, "index", "is_unique");
            // Answering Cancel at the first error rolls back the whole transaction. The journal
            // stays empty and the last error row records the abort.
            Kit.Answer(() => Kit.Click(form, "patchSchema_Click"), dialog => DialogResult.Cancel);
            Assert.Equal("", Kit.Journal(dir, "Shop"));
            Assert.Contains("Patch aborted", Kit.Manager.ErrorList.Rows[Kit.Manager.ErrorList.Rows.Count - 1]["error_description"].ToString());
        }

        [Fact]
        public void UnsafePatchCommitsEachObjectAndListsTheFailedOnes()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Broken(dir, "index", "is_unique");
            // In unsafe mode the good objects are committed one by one. Phone lands and the broken
            // index does not.
            Kit.Answer(() => Kit.Click(form, "patchUnsafeModeToolStripMenuItem_Click"));
            string journal = Kit.Journal(dir, "Shop");
            Assert.Contains("ALTER TABLE [Customers] ADD [Phone]", journal);
            Assert.DoesNotContain("INDEX [IX_Customers_Name]", journal);
            // The failed index is listed with its patch-side key behind the "xml: " prefix.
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
                // A custom patch may raise other dialogs. Only the options dialog has its boxes
                // changed, and every dialog is answered OK.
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
            // Generating a script raises no dialog at all.
            Assert.Empty(Kit.Answer(() => Kit.Click(form, "tssbGenerateScript_Click")));
            string log = Kit.Get<RichTextBox>(form, "rtbSql").Text;
            Assert.Contains("ALTER TABLE [Customers] ADD [Phone]", log);
            Assert.Contains("CREATE PROCEDURE GetCustomerOrders", log);
            // Products is created with its identity by the script, so it is not rebuilt for it.
            Assert.DoesNotContain("TRUNCATE TABLE [Products]", log);
            // The journal is empty, which shows the generated script was only written to the log.
            Assert.Equal("", Kit.Journal(dir, "Shop"));
            // The script ran nothing, so a patch after it still creates the new table.
            Kit.Answer(() => Kit.Click(form, "patchSchema_Click"));
            Assert.Contains("CREATE TABLE [Products]", Kit.Journal(dir, "Shop"));
        }

        [Fact]
        public void OraclePatchCommitsTheColumnsOfAPatchWithDescriptions()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Main(dir, true);
            Kit.Answer(() => Kit.Click(form, "patchSchema_Click"));
            // No error row reports an object that could not be patched.
            Assert.DoesNotContain(Kit.Manager.ErrorList.Select(), r => r["error_description"].ToString().Contains("cannot not be patched"));
            Assert.Contains("ALTER TABLE \"CUSTOMERS\" ADD (\"PHONE\"", Kit.Journal(dir, "ShopOra"));
            // The add uses quoted upper-case names, while the type change uses the names as they
            // appear in the patch.
            Assert.Contains("ALTER TABLE Orders MODIFY Total NUMBER(12, 2)", Kit.Journal(dir, "ShopOra"));
            Assert.Contains("UPDATE KK_version SET ix=3", Kit.Journal(dir, "ShopOra"));
        }

        [Fact]
        public void OraclePatchCancelledAtAnErrorRunsTheQueuedRollbackScript()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Broken(dir, "index", "is_unique", true);
            // The first index error, after the tables and columns, is answered with Cancel.
            Kit.Answer(() => Kit.Click(form, "patchSchema_Click"),
                dialog => Kit.Message(dialog).Contains("IX_") ? DialogResult.Cancel : DialogResult.OK);
            string journal = Kit.Journal(dir, "ShopOra");
            // The queued script runs last-first: the added columns go, then the new table.
            Assert.Contains("ALTER TABLE \"CUSTOMERS\" DROP COLUMN \"PHONE\"", journal);
            // The journal is trimmed, then its last statement must be the drop of the new table.
            Assert.EndsWith("DROP TABLE \"PRODUCTS\"", journal.TrimEnd());
            Assert.DoesNotContain("CREATE TABLE", journal);
        }
    }
}
