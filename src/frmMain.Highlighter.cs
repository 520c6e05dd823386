/*
 * Sets up an SQL editing box that colors text as it is typed. InitHighlighter is handed the text
 * box and changes it in place. It first registers the separator characters that split the text
 * into words. It then fixes the layout: no word wrap, both scroll bars, autocomplete filtering
 * off. Last, it adds one highlight descriptor per word or symbol, grouped by color. The two
 * comment descriptors come after every word descriptor.
 */
#region Using

using System.Drawing;
using System.Windows.Forms;

using UrielGuy.SyntaxHighlightingTextBox;

#endregion

namespace DBUpdater
{
    public partial class frmMain : Form
    {
        #region Methods
        /// <summary>
        /// Changes the box it is given and keeps no reference to it. It returns nothing. A null rtb
        /// throws NullReferenceException on the first Add, before anything is configured. Every
        /// step adds to or sets members on the same instance. Calling it on a box that is already
        /// set up adds these entries on top of what is there.
        /// </summary>
        private void InitHighlighter(SyntaxHighlightingTextBox rtb)
        {
            // Separators split the text into the words that whole-word descriptors are matched
            // against. Space, carriage return, line feed and tab cover whitespace, so a keyword at
            // the end of a line still ends at the line break.
            rtb.Seperators.Add(' ');
            rtb.Seperators.Add('\r');
            rtb.Seperators.Add('\n');
            rtb.Seperators.Add('\t');
            // Comma, semicolon, dot, minus, plus and the opening parenthesis also end a word. A
            // name like "dbo.Orders" or a call like "sum(" is split at the punctuation rather than
            // read as one token.
            rtb.Seperators.Add(',');
            rtb.Seperators.Add(';');
            rtb.Seperators.Add('.');
            rtb.Seperators.Add('-');
            rtb.Seperators.Add('+');
            rtb.Seperators.Add('(');

            // With wrap off, a long statement stays on one visual line. The horizontal scroll bar
            // set next is then the only way to reach text past the right edge.
            rtb.WordWrap = false;
            rtb.ScrollBars = RichTextBoxScrollBars.Both;

            // Only this flag is set here; any other autocomplete setting of the box is left as the
            // control already has it.
            rtb.FilterAutoComplete = false;
            // Data types and core keywords share blue. Every word descriptor in this method uses
            // whole-word recognition and passes the same trailing flag. Only the two comment
            // descriptors at the end differ.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("varchar", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("char", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("int", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("float", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            // "name" gets the same blue as the type names above it, so a column called name is
            // colored like a data type.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("name", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            // Gray marks join and logic words, NULL and LIKE, and the single-symbol entries that
            // follow.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("AND", Color.Gray, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("LEFT", Color.Gray, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("NULL", Color.Gray, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("JOIN", Color.Gray, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("INNER", Color.Gray, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("OUTER", Color.Gray, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("LIKE", Color.Gray, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            // Each symbol is registered as a one-character word. Of these, ",", ".", "-" and "("
            // are also in the separator list above, while "*", ")" and "=" are not.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("*", Color.Gray, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor(",", Color.Gray, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor(".", Color.Gray, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("-", Color.Gray, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("(", Color.Gray, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor(")", Color.Gray, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("=", Color.Gray, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            // Blue continues with the statement and control-flow keywords. It runs unbroken from
            // SELECT down to EXEC.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("SELECT", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("FROM", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("TABLE", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("WHERE", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("ORDER", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("GROUP", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("BY", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("UPDATE", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("SET", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            // DECLARE, FETCH, OPEN, CLOSE and DEALLOCATE give the words of a cursor block one
            // color, next to the WHILE and BEGIN/END that usually wrap it.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("DECLARE", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("ON", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("AS", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("INSERT", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("INTO", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("FETCH", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("WHILE", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("BEGIN", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("END", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("CASE", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("WHEN", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("IF", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("THEN", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("ELSE", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("VALUES", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            // CREATE and ALTER, with PROCEDURE, FUNCTION and VIEW, let object-definition scripts
            // show their header words in blue like the rest of the statement.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("CREATE", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("PROCEDURE", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("FUNCTION", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("VIEW", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("RETURNS", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            // RETURNS and RETURN are two entries. Under whole-word recognition each is meant to
            // match only the full word at separator boundaries, so the shorter one is not a prefix
            // match of the longer.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("RETURN", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("EXECUTE", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("CLOSE", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("DEALLOCATE", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("DISTINCT", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("FETCH", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("OPEN", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("IS", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("ALTER", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            // The words for constraints and table changes (ADD, DROP, PRIMARY, FOREIGN, KEY,
            // REFERENCES, UNIQUE) share the keyword blue rather than getting a group of their own.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("ADD", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("CONSTRAINT", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("UNIQUE", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("DROP", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("PRIMARY", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("FOREIGN", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("KEY", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("REFERENCES", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("EXEC", Color.Blue, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            // SeaGreen sets MODIFY and a second set of type names (VARCHAR2, CLOB, BLOB, DATE,
            // ANYDATA) apart from the blue types at the top, so they read as a distinct group.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("MODIFY", Color.SeaGreen, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("VARCHAR2", Color.SeaGreen, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("CLOB", Color.SeaGreen, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("BLOB", Color.SeaGreen, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("DATE", Color.SeaGreen, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("ANYDATA", Color.SeaGreen, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            // INFORMATION_SCHEMA uses Color.Green, the same value as the two comment descriptors
            // at the end, not the SeaGreen of the lines above.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("INFORMATION_SCHEMA", Color.Green, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            // Magenta marks built-in functions. These are written in lower case, while the
            // keywords above are upper case; this method sets no option about case.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("convert", Color.Magenta, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("charindex", Color.Magenta, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("getdate", Color.Magenta, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("rtrim", Color.Magenta, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("ltrim", Color.Magenta, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("str", Color.Magenta, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("sum", Color.Magenta, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("datepart", Color.Magenta, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("substring", Color.Magenta, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            // Brown is used for this single system procedure name and nothing else in the list.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("sp_rename", Color.Brown, null, DescriptorType.Word, DescriptorRecognition.WholeWord, true));
            // A line comment runs from its marker to the end of the line, wherever it starts.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("--", "\n", Color.Green, null, DescriptorType.ToCloseToken, DescriptorRecognition.StartsWith, false));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("/*", "*/", Color.Green, null, DescriptorType.ToCloseToken, DescriptorRecognition.StartsWith, false));

        }
        #endregion
    }
}
