using System.Windows.Forms;

namespace DBUpdater
{
    /// <summary>
    /// Lets the user pick what a custom patch applies. SchemaManager.PatchSchema keys the options
    /// by the item texts, so they must stay as they are.
    /// </summary>
    public partial class frm_patch_options : Form
    {
        public frm_patch_options()
        {
            InitializeComponent();

            // Every option starts checked.
            for (int i = 0; i < check_list.Items.Count; i++)
                check_list.SetItemChecked(i, true);
        }
    }
}
