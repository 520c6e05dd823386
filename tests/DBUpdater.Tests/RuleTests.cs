/*
 * Checks, below the user interface, the rules the jobs rely on. It covers how SQL Server and
 * Oracle catalogs and the patch are read into DataSets, how patch options and unlisted kinds
 * behave, and how transactions commit, roll back or run the queued Oracle undo script. It also
 * checks what happens when a catalog or the patch is missing or unreadable. Most tests load a
 * window only to fill Kit.Manager, then read its DBSchema, XMLSchema, SQLLog and ErrorList
 * directly. The transaction tests drive a ConnManager of their own.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DBUpdater.Tests
{
    /// <summary>The rules the jobs rest on: how schemas are read and merged, the patch options, transactions, error paths.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Returns one column of the first row matching the filter. If no row matches, the index
        /// throws and the test fails.
        /// </summary>
        static string Cell(DataSet schema, string table, string filter, string column) { return schema.Tables[table].Select(filter)[0][column].ToString(); }

        [Fact]
        public void SqlServerSchemaMergesMultiColumnKeysAndTypeStrings()
        {
            Kit.Main(Kit.Catalogs());
            DataSet db = Kit.Manager.DBSchema, xml = Kit.Manager.XMLSchema;
            // A key over several columns is merged into a single row. Its column names are joined
            // with ", ", so PK_OrderLines over OrderId and LineNo gives "OrderId, LineNo".
            Assert.Single(db.Tables["primary_key"].Select("primary_key_name='PK_OrderLines'"));
            Assert.Equal("OrderId, LineNo", Cell(db, "primary_key", "primary_key_name='PK_OrderLines'", "column_name"));
            // Index columns carry their sort order, and unique constraints are merged the same
            // way.
            Assert.Equal("Product ASC, Qty DESC", Cell(db, "index", "index_name='IX_OrderLines_Product'", "column_name"));
            Assert.Equal("Email, Name", Cell(xml, "unique", "unique_name='UQ_Customers_Email'", "column_name"));
            // Types take their length or precision into the string. A precision and scale are
            // joined with ", ", as in decimal(12, 2).
            Assert.Equal("nvarchar(100)", Cell(db, "column", "column_name='Name' AND table_name='Customers'", "data_type"));
            Assert.Equal("decimal(12, 2)", Cell(xml, "column", "column_name='Total'", "data_type"));
            Assert.Equal("int", Cell(db, "column", "column_name='ix'", "data_type"));
            Assert.Equal("NO ACTION", Cell(db, "foreign_key", "foreign_key_name='FK_Orders_Customers'", "on_delete"));
        }

        [Fact]
        public void OracleSchemaJoinsSourceLinesAndMapsThePatchTypes()
        {
            Kit.Main(Kit.Catalogs(), true);
            DataSet db = Kit.Manager.DBSchema, xml = Kit.Manager.XMLSchema;
            Assert.Equal("NUMBER(8)", Cell(db, "column", "column_name='CUSTOMERID' AND table_name='CUSTOMERS'", "data_type"));
            Assert.Equal("NUMBER(10, 2)", Cell(db, "column", "column_name='TOTAL'", "data_type"));
            // Patch types are read in Oracle form: Name gives VARCHAR2(100), ix NUMBER(8), and
            // Created DATE with the default (SYSTIMESTAMP).
            Assert.Equal("VARCHAR2(100)", Cell(xml, "column", "column_name='Name' AND table_name='Customers'", "data_type"));
            Assert.Equal("NUMBER(8)", Cell(xml, "column", "column_name='ix'", "data_type"));
            Assert.Equal("DATE", Cell(xml, "column", "column_name='Created'", "data_type"));
            Assert.Equal("(SYSTIMESTAMP)", Cell(xml, "column", "column_name='Created'", "column_default"));
            // The source lines of a procedure are joined into one row that ends with "END;" and a
            // newline.
            Assert.Single(db.Tables["procedure"].Select("procedure_name='ADDORDER'"));
            Assert.EndsWith("END;\n", Cell(db, "procedure", "procedure_name='ADDORDER'", "procedure_body"));
            // A trigger body starts with the trigger's own name and header.
            Assert.StartsWith("TRG_ORDERS_TOTAL AFTER INSERT ON ORDERS FOR EACH ROW BEGIN", Cell(db, "trigger", "trigger_name='TRG_ORDERS_TOTAL'", "trigger_body"));
        }

        [Fact]
        public void ProcedureHeadersGiveTheirParameters()
        {
            Kit.Main(Kit.Catalogs());
            // Parameters come from the procedure headers, in declaration order and trimmed, in
            // each server's own syntax.
            Assert.Equal(new[] { "@CustomerId int", "@OrderDate datetime" },
                Kit.Manager.DBSchema.Tables["procedure_parameter"].Select("procedure_name='AddOrder'").Select(r => r["parameter_name"].ToString().Trim()));
            Kit.Main(Kit.Catalogs(), true);
            Assert.Equal(new[] { "p_CustomerId IN NUMBER", "p_OrderDate IN DATE" },
                Kit.Manager.DBSchema.Tables["procedure_parameter"].Select("procedure_name='ADDORDER'").Select(r => r["parameter_name"].ToString().Trim()));
        }

        [Fact]
        public void PatchOptionsHoldForOneRunAndUnlistedKindsArePatched()
        {
            Kit.Main(Kit.Catalogs());
            CheckedListBox options = new CheckedListBox();
            // Only listed kinds are switched: procedures are off and views are on. Functions are
            // not listed, so they are still patched.
            options.Items.Add("Patch Procedures", false);
            options.Items.Add("Patch Views", true);
            Kit.Manager.PatchSchema(true, options);
            Assert.DoesNotContain("CREATE PROCEDURE", Kit.Manager.SQLLog);
            Assert.Contains("CREATE VIEW", Kit.Manager.SQLLog);
            Assert.Contains("CREATE FUNCTION", Kit.Manager.SQLLog);
            // The options hold for that one run. The next PatchSchema, given plain flags, creates
            // procedures again.
            Kit.Manager.PatchSchema(true, false);
            Assert.Contains("CREATE PROCEDURE", Kit.Manager.SQLLog);
        }

        [Fact]
        public void TransactionsCommitOrDropTheirStatements()
        {
            string dir = Kit.Catalogs();
            ConnManager cm = new ConnManager();
            cm.Reconnect(Kit.SqlConn(dir));
            // The connection is brought to Open before BeginTransaction.
            cm.CheckConnection(ConnectionState.Open);
            cm.BeginTransaction();
            Helpers.ExecuteNonQuery("STATEMENT 1", cm.SqlConnection, cm.SqlTrans, false);
            // Statements within an open transaction do not reach the journal before the commit.
            Assert.Equal("", Kit.Journal(dir, "Shop"));
            cm.CommitTransaction();
            cm.BeginTransaction();
            Helpers.ExecuteNonQuery("STATEMENT 2", cm.SqlConnection, cm.SqlTrans, false);
            cm.RollbackTransaction();
            cm.CheckConnection(ConnectionState.Closed);
            // Only the committed statement is recorded, one per line. The rolled-back one never
            // appears.
            Assert.Equal("STATEMENT 1\n", Kit.Journal(dir, "Shop"));
        }

        [Fact]
        public void OracleRollbackRunsTheQueuedScriptLastFirstAndCommitDropsIt()
        {
            string dir = Kit.Catalogs();
            ConnManager cm = new ConnManager();
            cm.Reconnect(Kit.OraConn(dir));
            cm.CheckConnection(ConnectionState.Open);
            cm.BeginTransaction();
            // A script queued inside a transaction that is then committed is discarded, so UNDO
            // KEPT never runs.
            cm.AddOraRollbackScript("UNDO KEPT");
            cm.CommitTransaction();
            cm.BeginTransaction();
            Helpers.ExecuteNonQuery("CREATE A", cm.OraConnection, cm.OraTrans, false);
            cm.AddOraRollbackScript("DROP A");
            Helpers.ExecuteNonQuery("CREATE B", cm.OraConnection, cm.OraTrans, false);
            cm.AddOraRollbackScript("DROP B");
            // The first rollback runs the queue. The second finds it empty and adds nothing, which
            // the two-line journal shows.
            cm.RollbackTransaction();
            cm.RollbackTransaction();
            Assert.Equal("DROP B\nDROP A\n", Kit.Journal(dir, "ShopOra"));
        }

        [Fact]
        public void MissingCatalogLeavesTheDatabaseTreeEmpty()
        {
            string dir = Kit.Catalogs();
            File.Delete(Path.Combine(dir, "Shop.xml"));
            frmMain form = null;
            // Without the catalog file the load reports an error, DBSchema stays null and the
            // database tree stays empty.
            Assert.Contains("Error load schema", Kit.Answer(() => form = Kit.Main(dir)));
            Assert.Null(Kit.Manager.DBSchema);
            Assert.Empty(Kit.Tree(form, false).Nodes);
            // A catalog that opens but cannot be read leaves no half-loaded schema either.
            File.WriteAllText(Path.Combine(dir, "Shop.xml"), "<schema><column>");
            Assert.Contains("Error load schema", Kit.Answer(() => form = Kit.Main(dir)));
            Assert.Null(Kit.Manager.DBSchema);
            Assert.Empty(Kit.Tree(form, false).Nodes);
        }

        [Fact]
        public void UnreadablePatchIsListedAsAnError()
        {
            string dir = Kit.Catalogs();
            File.WriteAllText(Kit.Patch(dir), "<schema><column>");
            frmMain form = null;
            // An unreadable patch leaves XMLSchema null and puts an error row first in the list.
            Assert.Contains("Error", Kit.Answer(() => form = Kit.Main(dir)));
            Assert.Null(Kit.Manager.XMLSchema);
            Assert.Contains("Error at loading XML schema", Kit.Manager.ErrorList.Rows[0]["error_description"].ToString());
            // No object was reached, so the row names only the patch side with an empty object.
            Assert.Equal("xml: ", Kit.Manager.ErrorList.Rows[0]["object_name"]);
        }

        [Fact]
        public void FailedObjectPatchIsReportedAgainstTheObject()
        {
            frmMain form = Kit.Broken(Kit.Catalogs(), "index", "is_unique", true);
            // Exactly one dialog is raised, and its text is Error.
            Assert.Equal(new[] { "Error" }, Kit.Answer(() => Kit.OnNode(form, true, "index: Customers|IX_Customers_Name", "context_menu_patch_Click")));
            // The failure is listed under the database side, keyed by the object's own node key.
            Assert.Equal("db: index: Customers|IX_Customers_Name", Kit.Manager.ErrorList.Rows[0]["object_name"]);
        }
    }
}
