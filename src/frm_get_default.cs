using System;
using System.Windows.Forms;

namespace DBUpdater
{
    /// <summary>
    /// Asks for the value that replaces NULLs before a column becomes NOT NULL
    /// (SchemaManager.CheckNulls).
    /// </summary>
    public partial class frm_get_default : Form
    {
        /// <summary>
        /// The typed text once OK was clicked; until then the default the form was opened with.
        /// </summary>
        public string default_value;

        public frm_get_default(string message, string defaultValue)
        {
            InitializeComponent();
            lbl_message.Text = message;
            tb_default.Text = defaultValue;
            default_value = defaultValue;
        }

        #region Event Handling

        private void btn_ok_Click(object sender, EventArgs e)
        {
            default_value = tb_default.Text;
        }

        #endregion
    }
}
