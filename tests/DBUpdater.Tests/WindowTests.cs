/*
 * Checks the main form's menu handlers: the legend and about windows open from their menu clicks,
 * and exiting stores the window size in FormSettings so a new frmMain starts at that size.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace DBUpdater.Tests
{
    public class WindowTests
    {
        [Fact]
        public void LegendAndAboutOpenFromTheirMenus()
        {
            frmMain form = Kit.Main(Kit.Catalogs());
            Assert.Equal(new[] { "Legend" }, Kit.Answer(() => Kit.Click(form, "legendToolStripMenuItem_Click")));
            Assert.Equal(new[] { "About" }, Kit.Answer(() => Kit.Click(form, "aboutToolStripMenuItem_Click")));
        }

        [Fact]
        public void ExitSavesTheWindowSizeForTheNextStart()
        {
            frmMain form = Kit.Main(Kit.Catalogs());
            // The form is shown before resizing so that exit has a live window to measure and
            // close.
            form.Show();
            form.Size = new Size(900, 700);
            Kit.Click(form, "exitToolStripMenuItem_Click");
            Assert.True(form.IsDisposed);
            Assert.Equal(new Size(900, 700), new FormSettings().FormSize);
            frmMain next = new frmMain();
            next.Show();
            Assert.Equal(new Size(900, 700), next.Size);
            next.Close();
        }
    }
}
