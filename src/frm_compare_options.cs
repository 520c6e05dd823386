/*
 * Lets the user pick which schema parts to compare through a checked list, plus an "All" box that
 * mirrors it, and exposes the list through CheckList. A shared flag stops each handler's own
 * changes from re-entering the other handler.
 */
using System;
using System.Windows.Forms;

namespace DBUpdater
{
    public partial class frm_compare_options : Form
    {
        /// <summary>
        /// While true, both handlers return at once, so changes made by code are not treated as
        /// clicks.
        /// </summary>
        private bool lock_self_check;

        #region Properties

        public CheckedListBox CheckList
        {
            get
            {
                return clb_compare_options;
            }
        }

        #endregion

        public frm_compare_options()
        {
            InitializeComponent();

            lock_self_check = true;

            // Every option except the column order one starts checked.
            for (int i = 0; i < clb_compare_options.Items.Count; i++)
                if (!clb_compare_options.Items[i].ToString().Contains("Column Order"))
                    clb_compare_options.SetItemChecked(i, true);

            lock_self_check = false;
        }    
        
        #region Event Handling

        private void cb_all_CheckedChanged(object sender, EventArgs e)
        {
            if (lock_self_check)
                return;

            lock_self_check = true;
            if (cb_all.Checked)
                for (int i = 0; i < clb_compare_options.Items.Count; i++)
                    clb_compare_options.SetItemChecked(i, true);
            else
                for (int i = 0; i < clb_compare_options.Items.Count; i++)
                    clb_compare_options.SetItemChecked(i, false);
            lock_self_check = false;
        }

        private void clb_compare_options_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (lock_self_check)
                return;

            lock_self_check = true;

            // ItemCheck fires before the item's state changes, so XOR with the index gives the new
            // value: if item 0 is checked and being clicked, true ^ true is false, so the box
            // becomes Unchecked.
            cb_all.CheckState = (clb_compare_options.GetItemChecked(0) ^ (e.Index == 0)) ? CheckState.Checked : CheckState.Unchecked;
 
            for (int i = 0; i < clb_compare_options.Items.Count; i++)
            {
                // Any item whose new state differs from item 0's makes the All box Indeterminate.
                if (cb_all.Checked != (clb_compare_options.GetItemChecked(i) ^ (i == e.Index)))
                {
                    cb_all.CheckState = CheckState.Indeterminate;
                    break;
                }                
            }

            lock_self_check = false;
        }

        #endregion
    }
}
