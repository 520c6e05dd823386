/*
 * Shows a piece of SQL text in a read-only, colored text box, with the caller's name as the window
 * title. The constructor builds the designer controls, registers the separators and color rules on
 * the box, then puts the text in and sets the title. init_highlighter only adds settings and does
 * not touch the text, and the OK button just closes the form. Each instance shows one piece of
 * text, fixed at construction, since nothing here changes it afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UrielGuy.SyntaxHighlightingTextBox;

namespace DBUpdater
{
    public partial class frm_code_viewer : Form
    {
        /// <summary>
        /// name becomes the window title and code becomes the box contents. No other setup is
        /// needed, so the caller only has to show the form, either modally or not.
        /// </summary>
        public frm_code_viewer(string name, string code)
        {
            // Must run first, because rtb_code is only created inside InitializeComponent. Calling
            // init_highlighter before it would pass a null box and throw a NullReferenceException
            // on the first property access.
            InitializeComponent();
            // The separators and descriptors are registered before any text is added, so they are
            // already in place when the text goes in at the next steps.
            init_highlighter(rtb_code);
            // Empties the box before the append, so the shown text is exactly the code argument
            // and not appended to whatever the designer or setup left in it.
            rtb_code.Clear();
            rtb_code.AppendText(code);
            // Replaces the placeholder title "w" that the designer sets on the form.
            this.Text = name;
        }

        /// <summary>
        /// Sets up the box's layout, scrolling, word separators and a list of highlight
        /// descriptors, one per word or token, each with its color. Every call appends to the
        /// Seperators and HighlightDescriptors collections, so it is meant to run once per box, as
        /// the constructor does.
        /// </summary>
        private void init_highlighter(SyntaxHighlightingTextBox rtb)
        {
            // Repeats the designer values: the box sits at the panel's corner and fills it. The
            // panel is anchored on all four sides, so resizing the form resizes the code area too.
            rtb.Location = new System.Drawing.Point(0, 0);
            rtb.Dock = System.Windows.Forms.DockStyle.Fill;
            // Characters that split the text into words for the word entries below. For example,
            // with '.' here, "dbo.TABLE" splits into "dbo" and "TABLE". The characters '*' and '='
            // have word entries further down but are not added here, unlike ',', '.', '-', '(' and
            // ')'.
            rtb.Seperators.Add(' ');
            rtb.Seperators.Add('\r');
            rtb.Seperators.Add('\n');
            rtb.Seperators.Add('\t');
            rtb.Seperators.Add(',');
            rtb.Seperators.Add(';');
            rtb.Seperators.Add('.');
            rtb.Seperators.Add('-');
            rtb.Seperators.Add('+');
            rtb.Seperators.Add('(');
            rtb.Seperators.Add(')');
            // With wrapping off and both scrollbars on, long SQL lines keep their layout and
            // scroll sideways instead of breaking across lines.
            rtb.WordWrap = false;
            rtb.ScrollBars = RichTextBoxScrollBars.Both;
            // Repeats the designer's FilterAutoComplete = false.
            rtb.FilterAutoComplete = false;
            // Every word entry uses the six-argument form: the word, a color, null where a font
            // could go, WordFromList, DescriptorRecognition.None and true. Only the word and the
            // color change from line to line. This first blue group holds data type names written
            // in lower case. The designer sets CaseSensitive to false on this box, and the list
            // mixes lower-case and upper-case entries.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("varchar", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("char", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("int", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("float", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            // Gray group for joining and comparison words. These use the same descriptor form as
            // the blue entries and differ only in color.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("AND", Color.Gray, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("LEFT", Color.Gray, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("NULL", Color.Gray, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("JOIN", Color.Gray, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("LIKE", Color.Gray, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));

            // Punctuation and operator tokens, also gray, added as single-character words. Of
            // these, ',', '.', '-', '(' and ')' are also separators, while '*' and '=' are not.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("*", Color.Gray, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor(",", Color.Gray, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor(".", Color.Gray, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("-", Color.Gray, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("(", Color.Gray, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor(")", Color.Gray, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("=", Color.Gray, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));

            // Main statement and clause keywords in blue. Each keyword is its own word entry, so a
            // phrase like "ORDER BY" is colored through its two entries "ORDER" and "BY".
            // "RETURNS" and "RETURN" are separate entries because each is a whole word.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("SELECT", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("FROM", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("TABLE", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("WHERE", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("ORDER", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("GROUP", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("BY", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("UPDATE", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("SET", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("DECLARE", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("ON", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("AS", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("INSERT", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("INTO", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("FETCH", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("WHILE", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("BEGIN", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("END", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("CASE", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("WHEN", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("IF", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("THEN", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("ELSE", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("VALUES", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("CREATE", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("PROCEDURE", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("FUNCTION", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("VIEW", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("RETURNS", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("RETURN", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("EXECUTE", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("CLOSE", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("DEALLOCATE", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("DISTINCT", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("FETCH", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("OPEN", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("IS", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("ALTER", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("ADD", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("CONSTRAINT", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("UNIQUE", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("DROP", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("PRIMARY", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("FOREIGN", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("KEY", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("REFERENCES", Color.Blue, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));

            // A separate set of type and command words in SeaGreen, kept apart from the blue
            // keywords by color only.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("MODIFY", Color.SeaGreen, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("VARCHAR2", Color.SeaGreen, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("CLOB", Color.SeaGreen, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("BLOB", Color.SeaGreen, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("DATE", Color.SeaGreen, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("ANYDATA", Color.SeaGreen, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));

            // A single entry in Green, the same color as the comment rules below. The underscore
            // is not a separator, so the name stays one word.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("INFORMATION_SCHEMA", Color.Green, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));

            // Built-in function names in Magenta, written in lower case like the type names in the
            // first group.
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("convert", Color.Magenta, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("charindex", Color.Magenta, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("getdate", Color.Magenta, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("rtrim", Color.Magenta, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("ltrim", Color.Magenta, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("str", Color.Magenta, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("sum", Color.Magenta, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("datepart", Color.Magenta, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("substring", Color.Magenta, null, DescriptorType.WordFromList, DescriptorRecognition.None, true));

            //syntax (comments)
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("--", "\n", Color.Green, null, DescriptorType.ToCloseToken, DescriptorRecognition.StartsWith, false));
            rtb.HighlightDescriptors.Add(new HighlightDescriptor("/*", "*/", Color.Green, null, DescriptorType.Region, DescriptorRecognition.OnlyNonWholeWord, false));
        }

        /// <summary>
        /// The designer also gives btn_ok a DialogResult of OK. When the form is shown with
        /// ShowDialog, clicking it returns OK to the caller. The explicit Close also closes the
        /// form when it was opened with Show, where DialogResult alone does not close it.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
