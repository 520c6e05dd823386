using System;
using System.Drawing;
using System.Windows.Forms;

namespace DBUpdater
{
    public partial class frmMain : Form
    {
        #region Event Handler

        #region Local only

        /// <summary>
        /// this event handler will open an winmerge instance displaying the source code of both database objects
        /// </summary>
        /// <param name="sender">The sender of this event</param>
        /// <param name="e">The parameters for this event</param>
        private void contextMenuWinMerge_Click(object sender, EventArgs e)
        {
            // Node names read "kind: name". The part before the colon picks the object kind, and
            // any kind other than these four is ignored.
            switch (_selectedDbNode.Name.Split(':')[0])
            {
                case "procedure":
                    // Removing the kind plus ": " leaves the bare object name. For example,
                    // "procedure: P1" gives "P1". The kind itself goes in as the second argument,
                    // without the colon.
                    _schemaManager.WinMergeTargetBody(_selectedDbNode.Name.Remove(0, "procedure: ".Length), _selectedDbNode.Name.Split(':')[0]);
                    break;
                case "function":
                    _schemaManager.WinMergeTargetBody(_selectedDbNode.Name.Remove(0, "function: ".Length), _selectedDbNode.Name.Split(':')[0]);
                    break;
                case "trigger":
                    _schemaManager.WinMergeTargetBody(_selectedDbNode.Name.Remove(0, "trigger: ".Length), _selectedDbNode.Name.Split(':')[0]);
                    break;
                case "view":
                    _schemaManager.WinMergeTargetBody(_selectedDbNode.Name.Remove(0, "view: ".Length), _selectedDbNode.Name.Split(':')[0]);
                    break;
            }
        }

        /// <summary>
        /// Draws a light gray frame just outside the two trees, the error grid and the SQL box. It
        /// draws on each parent panel's own surface, not on e.Graphics.
        /// </summary>
        private void main_form_Paint(object sender, PaintEventArgs e)
        {
            Pen line_pen = new Pen(Color.FromArgb(199, 199, 199));
            Graphics line_graphics = Graphics.FromHwnd(scTrees.Panel1.Handle);
            // Example: a tree at (3, 4) sized 200 x 300 gets its frame at (2, 2) sized 202 x 303.
            line_graphics.DrawRectangle(line_pen, new Rectangle(tvXmlSchema.Left - 1, tvXmlSchema.Top - 2, tvXmlSchema.Size.Width + 2, tvXmlSchema.Size.Height + 3));
            line_graphics.Dispose();
            line_graphics = Graphics.FromHwnd(scTrees.Panel2.Handle);
            line_graphics.DrawRectangle(line_pen, new Rectangle(tvDbSchema.Left - 1, tvDbSchema.Top - 2, tvDbSchema.Size.Width + 2, tvDbSchema.Size.Height + 3));
            line_graphics.Dispose();

            line_graphics = Graphics.FromHwnd(scNotifier.Panel1.Handle);
            line_graphics.DrawRectangle(line_pen, new Rectangle(dgvErrorList.Left - 1, dgvErrorList.Top, dgvErrorList.Size.Width + 1, dgvErrorList.Size.Height + 1));
            line_graphics.Dispose();

            line_graphics = Graphics.FromHwnd(rtbSql.Handle);
            // The SQL box frame is drawn on the box itself, one pixel short of its size so the
            // right and bottom edges stay visible.
            line_graphics.DrawRectangle(line_pen, new Rectangle(0, 0, rtbSql.Size.Width - 1, rtbSql.Size.Height - 1));
            line_graphics.Dispose();
            line_pen.Dispose();
        }

        private void rtbSql_VScroll(object sender, EventArgs e)
        {
            // The box repaints itself on scroll and erases the frame drawn on it. It is refreshed
            // first so that the frame lands on top of the new content.
            rtbSql.Refresh();
            using (Graphics graphics = Graphics.FromHwnd(Handle))
                main_form_Paint(this, new PaintEventArgs(graphics, new Rectangle(0, 0, Width, Height)));
        }

        private void rtbSql_TextChanged(object sender, EventArgs e)
        {
            // Same order as on scroll: refresh first, then draw the frame again.
            rtbSql.Refresh();
            using (Graphics graphics = Graphics.FromHwnd(Handle))
                main_form_Paint(this, new PaintEventArgs(graphics, new Rectangle(0, 0, Width, Height)));
        }
        #endregion

        /// <summary>
        /// This event handler syncronize the display of the table grouping in the xml and db tree navigation by the pressed key
        /// </summary>
        /// <param name="sender">The sender of this event</param>
        /// <param name="e">The parameters for this event</param>
        private void tv_db_schema_KeyUp(object sender, KeyEventArgs e)
        {
            // Up and Down are handed to the scroll handler, just like a scroll of this tree.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                tv_schema_Scroll(tvDbSchema, new EventArgs());
        }

        /// <summary>
        /// This event handler syncronize the display of the table grouping in the xml and db tree navigation by the pressed key
        /// </summary>
        /// <param name="sender">The sender of this event</param>
        /// <param name="e">The parameters for this event</param>
        private void tv_xml_schema_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                tv_schema_Scroll(tvXmlSchema, new EventArgs());
        }

        /// <summary>
        /// This event handler will save the form's position, size and window state
        /// </summary>
        /// <param name="sender">The sender of this event</param>
        /// <param name="e">The form closing events parameters</param>
        private void frm_main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A minimized window reports off-screen coordinates and a tiny size. Keeping the last
            // normal values stops the next start from opening out of view. A minimized state is
            // saved as Normal, so the next start does not open minimized.
            if (WindowState != FormWindowState.Minimized) {
                frmSettings.Top = Top;
                frmSettings.Left = Left;
                frmSettings.FormSize = Size;
            }
            frmSettings.WindowState = WindowState == FormWindowState.Minimized ? FormWindowState.Normal : WindowState;
            frmSettings.Save();
        }

        /// <summary>
        /// This event handler will restore the size and position of the form from the saved settings
        /// </summary>
        /// <param name="sender">The sender of this event</param>
        /// <param name="e">The parameters for this event</param>
        private void frm_main_Load(object sender, EventArgs e)
        {
            // Bounds are applied before the state, so a window restored as maximized returns to
            // these bounds when un-maximized. On first run the defaults give 800 x 600 at (100,
            // 100).
            Size = frmSettings.FormSize;
            Top = frmSettings.Top;
            Left = frmSettings.Left;
            WindowState = frmSettings.WindowState;
        }

        /// <summary>
        /// Fill the sql view with the statements to fix the named error row
        /// </summary>
        /// <param name="sender">The sender of this event</param>
        /// <param name="e">The parameters for this event</param>
        private void bShowSqlLog_Click(object sender, EventArgs e)
        {
            FillSql(true);
        }

        #endregion
    } // class
} // namespace
