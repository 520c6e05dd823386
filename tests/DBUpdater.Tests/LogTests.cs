/*
 * Checks the two panes under the trees. The error list is filled by an unsafe patch, and each of
 * its rows can locate its object in both trees. The SQL log is filled by generating a script. Both
 * panes are saved through a chosen-file dialog and then cleared.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DBUpdater.Tests
{
    /// <summary>The error list and the SQL log under the trees.</summary>
    public class LogTests
    {
        [Fact]
        public void ErrorListLocatesAnErrorsObjectIsSavedAndCleared()
        {
            // Kit.Broken spoils the foreign_key table's primary_column_name in the patch. The true
            // argument selects the Oracle catalog, so the foreign key fails when patched.
            frmMain form = Kit.Broken(Kit.Catalogs(), "foreign_key", "primary_column_name", true);
            form.Show();
            Kit.Answer(() => Kit.Click(form, "patchUnsafeModeToolStripMenuItem_Click"));
            DataGridView errors = Kit.Get<DataGridView>(form, "dgvErrorList");
            Assert.Equal("xml: foreign_key: OrderLines|FK_OrderLines_Orders", errors.Rows[0].Cells["objectName"].Value);
            // Double-click acts on the row of the current cell, so a cell is chosen before the
            // click.
            errors.CurrentCell = errors.Rows[0].Cells["errorDescription"];
            Kit.Click(form, "dgvErrorList_DoubleClick");
            Assert.Equal("foreign_key: OrderLines|FK_OrderLines_Orders", Kit.Tree(form, true).SelectedNode.Name);
            // The database side uses upper-case names for the same object, and the double-click
            // still selects it.
            Assert.Equal("foreign_key: ORDERLINES|FK_ORDERLINES_ORDERS", Kit.Tree(form, false).SelectedNode.Name);
            Assert.True(Kit.Get<ToolStripMenuItem>(form, "errorListToolStripMenuItem").Checked);

            string saved = Path.Combine(Kit.Catalogs(), "errors.log");
            Kit.Answer(() => Kit.Click(form, "tsbSaveErrorList_Click"), dialog => Kit.ChooseFile(dialog, saved));
            // The saved file numbers each error, starting at 1.
            Assert.Contains("1. Foreign Key 'FK_OrderLines_Orders' cannot not be created.", File.ReadAllText(saved));
            Kit.Click(form, "tsbClearErrorList_Click");
            Assert.Equal(0, errors.Rows.Count);
            form.Close();
        }

        [Fact]
        public void SqlLogIsSavedAndCleared()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Main(dir);
            Kit.Click(form, "tssbGenerateScript_Click");
            RichTextBox log = Kit.Get<RichTextBox>(form, "rtbSql");
            string saved = Path.Combine(dir, "patch.sql");
            // The file written is compared whole against the log box, so the save writes exactly
            // its text.
            Kit.Answer(() => Kit.Click(form, "tsbSaveSqlLog_Click"), dialog => Kit.ChooseFile(dialog, saved));
            Assert.Equal(log.Text, File.ReadAllText(saved));
            Assert.Contains("CREATE VIEW v_Products", log.Text);
            // Keywords are coloured Blue and comment text Green. Each selection picks a keyword or
            // a span inside a comment.
            log.Select(log.Text.IndexOf("CREATE VIEW"), 6);
            Assert.Equal(System.Drawing.Color.Blue, log.SelectionColor);
            log.Select(log.Text.IndexOf("/* all orders") + 3, 3);
            Assert.Equal(System.Drawing.Color.Green, log.SelectionColor);
            Kit.Click(form, "tsbClearSqlLog_Click");
            Assert.Equal("", log.Text);
        }
    }
}
