using System.Reflection;

namespace System.Windows.Forms
{
    /// <summary>
    /// A TreeView that raises Scroll after its view was scrolled by the user, through the
    /// vertical scroll bar or the mouse wheel, so frmMain can keep both schema trees aligned.
    /// Scrolling done by code (EnsureVisible and the like) raises nothing.
    /// </summary>
    public class ScrollNotifiedTreeView : TreeView
    {
        private const int WM_VSCROLL = 0x115;
        private const int WM_MOUSEWHEEL = 0x20A;

        public event EventHandler Scroll;

        public ScrollNotifiedTreeView()
        {
            // Mono's TreeView is drawn in managed code, with its own VScrollBar kept in the private
            // field "vbar". That bar sends the tree WM_VSCROLL before it moves (and none after a
            // page click), so its Scroll event, raised only for the user's clicks and drags, is
            // followed too. Windows' TreeView has no such field.
            FieldInfo vbar = typeof(TreeView).GetField("vbar", BindingFlags.NonPublic | BindingFlags.Instance);
            ScrollBar bar = (vbar != null) ? vbar.GetValue(this) as ScrollBar : null;
            if (bar != null)
                bar.Scroll += delegate { RaiseScroll(); };
        }

        /// <summary>
        /// The message is handled first, so on Windows the tree has already moved when Scroll is
        /// raised. Mono passes the mouse wheel through here as well.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_VSCROLL || m.Msg == WM_MOUSEWHEEL)
                RaiseScroll();
        }

        private void RaiseScroll()
        {
            if (Scroll != null)
                Scroll(this, EventArgs.Empty);
        }
    }
}
