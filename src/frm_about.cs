/*
 * Shows an about dialog whose version label is filled at run time from the executing assembly.
 */
using System.Reflection;
using System.Windows.Forms;

namespace DBUpdater
{
    public partial class frm_about : Form
    {
        public frm_about()
        {
            InitializeComponent();
            lbl_project_version.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
