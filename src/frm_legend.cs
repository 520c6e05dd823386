using System.Windows.Forms;

namespace DBUpdater
{
    /// <summary>
    /// Tells what the colours of the schema trees and the status bar counters mean.
    /// </summary>
    public partial class frm_legend : Form
    {
        public frm_legend()
        {
            InitializeComponent();
        }
    }
}
