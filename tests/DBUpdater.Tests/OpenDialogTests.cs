/*
 * Works the connection dialog that the main window opens to load a database schema. One test picks
 * saved SQL Server and Oracle entries and checks that the schema, caption and tree follow the
 * choice. The other saves, resaves and deletes a named connection and reads the dialog's list
 * after each step. Every check on the dialog runs inside the Kit.Answer callback while the dialog
 * is open, and the callback's result decides how it is answered.
 */
using System.Windows.Forms;
using Xunit;

namespace DBUpdater.Tests
{
    public class OpenDialogTests
    {
        /// <summary>
        /// Fetches a control of the dialog by its name.
        /// </summary>
        static T Field<T>(Form dialog, string name) { return Kit.Get<T>(dialog, name); }

        static string Listed(Form dialog, string name)
        {
            // Looks up a saved connection by name. It returns null when no row matches, which is
            // how a deleted entry is detected.
            System.Data.DataRow[] rows = ((frm_open_db_dialog)dialog).get_connection_strings_list().Select("Name='" + name + "'");
            return rows.Length > 0 ? rows[0]["ConnectionString"].ToString() : null;
        }

        [Fact]
        public void OpenDialogLoadsTheChosenSqlServerOrOracleConnection()
        {
            frmMain form = new frmMain();
            Kit.Answer(() => Kit.Click(form, "loadSqlSchema_Click"), dialog =>
            {
                // Entry 1 of the saved list is an Oracle connection. Selecting it switches the
                // radio button to Oracle and the form counts as complete.
                Field<ComboBox>(dialog, "cb_name").SelectedIndex = 1;
                Assert.True(Field<RadioButton>(dialog, "rbOracle").Checked);
                Assert.True(Field<Button>(dialog, "btn_ok").Enabled);
                // The catalog, empty for Oracle, is wanted only while SQL Server is chosen.
                Field<RadioButton>(dialog, "rbSqlserver").Checked = true;
                // Switching to SQL Server with the Oracle entry's empty catalog disables OK.
                Assert.False(Field<Button>(dialog, "btn_ok").Enabled);
                Field<RadioButton>(dialog, "rbOracle").Checked = true;
                Field<Button>(dialog, "btn_ok").PerformClick();
                // The OK click above does the work, so the callback returns None.
                return DialogResult.None;
            });
            Assert.Equal(SupportedDbTypes.oracle, Kit.Manager.ConnType);
            // The caption shows the catalog folder and name of the loaded connection.
            Assert.Equal("catalogs\\ShopOra", Kit.Get<ToolStripButton>(form, "tsbtnLoadDbCaption").Text);
            Assert.NotNull(Kit.Node(Kit.Tree(form, false), "table: CUSTOMERS"));

            Kit.Answer(() => Kit.Click(form, "loadSqlSchema_Click"), dialog =>
            {
                Field<ComboBox>(dialog, "cb_name").SelectedIndex = 0;
                Field<Button>(dialog, "btn_ok").PerformClick();
                return DialogResult.None;
            });
            Assert.Equal(SupportedDbTypes.sqlserver, Kit.Manager.ConnType);
            // Fax exists only in the SQL Server catalog, so finding it shows the tree was reloaded
            // from the second choice.
            Assert.NotNull(Kit.Node(Kit.Tree(form, false), "column: Customers|Fax"));
        }

        [Fact]
        public void SavedConnectionIsListedEditedAndDropped()
        {
            frmMain form = new frmMain();
            // dropped starts non-null, so a final null proves the delete removed the entry.
            string saved = null, edited = null, dropped = "";
            int listed = 0;
            Kit.Answer(() => Kit.Click(form, "loadSqlSchema_Click"), dialog =>
            {
                Field<ComboBox>(dialog, "cb_name").Text = "Test connection";
                Field<TextBox>(dialog, "txt_server").Text = "srv";
                Field<TextBox>(dialog, "txt_catalog").Text = "Db1";
                Field<TextBox>(dialog, "txt_user").Text = "u";
                Field<TextBox>(dialog, "txt_pass").Text = "p";
                Field<Button>(dialog, "btnSaveConn").PerformClick();
                saved = Listed(dialog, "Test connection");
                Field<TextBox>(dialog, "txt_catalog").Text = "Db2";
                // The name is typed again before each button, and saving under an existing name
                // replaces that entry rather than adding one, which is why the count is 3.
                Field<ComboBox>(dialog, "cb_name").Text = "Test connection";
                Field<Button>(dialog, "btnSaveConn").PerformClick();
                edited = Listed(dialog, "Test connection");
                listed = ((frm_open_db_dialog)dialog).get_connection_strings_list().Rows.Count;
                Field<ComboBox>(dialog, "cb_name").Text = "Test connection";
                Field<Button>(dialog, "btnDeleteConn").PerformClick();
                dropped = Listed(dialog, "Test connection");
                // Cancel leaves the main window's loaded schema alone, so only the list edits are
                // checked.
                return DialogResult.Cancel;
            });
            Assert.Contains("Initial Catalog=Db1", saved);
            Assert.Contains("Initial Catalog=Db2", edited);
            Assert.Equal(3, listed);
            Assert.Null(dropped);
        }
    }
}
