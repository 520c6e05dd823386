/*
 * Drives the main form's schema-file toolbar handlers against a catalog folder prepared for each
 * test, answers each file dialog with a chosen path, then checks the trees, captions and files
 * that result. One test loads a renamed copy as the patch, one saves the database schema to XML
 * and reads it back through a DataSet, and one turns the database schema into a patch and compares
 * it with the database.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DBUpdater.Tests
{
    public class SchemaFileTests
    {
        [Fact]
        public void LoadXmlSchemaShowsTheChosenPatch()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Main(dir);
            string other = Path.Combine(dir, "other.xml");
            // Copying Shop.xml under another name lets the caption check tell which file the
            // dialog picked.
            File.Copy(Path.Combine(dir, "Shop.xml"), other);
            Kit.Answer(() => Kit.Click(form, "loadXmlSchema_Click"), dialog => Kit.ChooseFile(dialog, other));
            // After the load, the true tree holds no Products table but does hold the Customers
            // Fax column.
            Assert.Null(Kit.Node(Kit.Tree(form, true), "table: Products"));
            Assert.NotNull(Kit.Node(Kit.Tree(form, true), "column: Customers|Fax"));
            Assert.Equal("other.xml", Kit.Get<ToolStripButton>(form, "tsbtnLoadXmlCaption").Text);
        }

        [Fact]
        public void SaveDbSchemaWritesTheLoadedRowsAsXml()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Main(dir);
            string saved = Path.Combine(dir, "saved.xml");
            Kit.Answer(() => Kit.Click(form, "tsbSaveDbSchemaToXml_Click"), dialog => Kit.ChooseFile(dialog, saved));
            DataSet schema = new DataSet();
            schema.ReadXml(saved);
            // The untransformed rows are written: one row a key column, types without lengths.
            Assert.Equal(2, schema.Tables["primary_key"].Select("primary_key_name='PK_OrderLines'").Length);
            Assert.Equal("nvarchar", schema.Tables["column"].Select("column_name='Fax'")[0]["data_type"]);
            // The version procedure carries the version the database reports; the stand-in has none.
            Assert.Contains("set @__KK_version_ix__=0", schema.Tables["procedure"].Select("procedure_name='KK_version_value'")[0]["procedure_body"].ToString());
        }

        [Fact]
        public void UseSchemaAsPatchLeavesNoDifference()
        {
            string dir = Kit.Catalogs();
            frmMain form = Kit.Main(dir);
            // The handler writes under a relative patches folder, so the working directory points
            // at the catalog folder for the click and is restored in finally for later tests.
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(dir);
            try { Kit.Click(form, "tsbUseAsPatch_Click"); }
            finally { Directory.SetCurrentDirectory(cwd); }
            // Only the relative prefix is checked, the connection name Shop plus an underscore;
            // the rest of the file name is left open.
            Assert.StartsWith(Path.Combine("patches", "Shop_"), Kit.Get<string>(form, "_patchPath"));
            // Exactly one file in patches shows the click wrote a single patch.
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "patches")));
            Assert.Null(Kit.Node(Kit.Tree(form, true), "table: Products"));
            Kit.Click(form, "tsbCompare_Click");
            // Only the version procedure differs: it was saved with the version the stand-in reports, 0.
            Assert.Equal("1", Kit.Get<ToolStripStatusLabel>(form, "tsslblXmlRed").Text);
            Assert.Equal(System.Drawing.Color.Red, Kit.Node(Kit.Tree(form, true), "procedure: KK_version_value").ForeColor);
            // The database side reports no orange items.
            Assert.Equal("0", Kit.Get<ToolStripStatusLabel>(form, "tsslblDbOrange").Text);
        }
    }
}
