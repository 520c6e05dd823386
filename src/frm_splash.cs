using System.Windows.Forms;

namespace DBUpdater
{
    /// <summary>
    /// Borderless window with the logo, shown by frmMain's constructor while the configured
    /// schema loads. The logo is scaled to fit the window, whatever its size.
    /// </summary>
    public partial class frm_splash : Form
    {
        public frm_splash()
        {
            InitializeComponent();
        }
    }
}
