namespace DBUpdater
{
    partial class frm_compare_options
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.clb_compare_options = new System.Windows.Forms.CheckedListBox();
            this.cb_all = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btn_ok
            // 
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ok.Location = new System.Drawing.Point(74, 207);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 0;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            // 
            // btn_cancel
            // 
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cancel.Location = new System.Drawing.Point(156, 207);
            this.btn_cancel.Margin = new System.Windows.Forms.Padding(3, 3, 7, 7);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 1;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            // 
            // clb_compare_options
            // 
            this.clb_compare_options.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clb_compare_options.CheckOnClick = true;
            this.clb_compare_options.FormattingEnabled = true;
            this.clb_compare_options.Items.AddRange(new object[] {
            "Compare Columns",
            "Compare Primary Keys",
            "Compare Foreign Keys",
            "Compare Indexes",
            "Compare Uniques",
            "Compare Identities",
            "Compare Views",
            "Compare Procedures",
            "Compare Functions",
            "Compare Triggers",
            "Compare Column Order"});
            this.clb_compare_options.Location = new System.Drawing.Point(12, 27);
            this.clb_compare_options.Name = "clb_compare_options";
            this.clb_compare_options.Size = new System.Drawing.Size(219, 167);
            this.clb_compare_options.TabIndex = 7;
            this.clb_compare_options.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clb_compare_options_ItemCheck);
            // 
            // cb_all
            // 
            this.cb_all.AutoSize = true;
            this.cb_all.Checked = true;
            this.cb_all.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_all.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_all.Location = new System.Drawing.Point(15, 8);
            this.cb_all.Name = "cb_all";
            this.cb_all.Size = new System.Drawing.Size(34, 17);
            this.cb_all.TabIndex = 8;
            this.cb_all.Text = "All";
            this.cb_all.UseVisualStyleBackColor = true;
            this.cb_all.CheckedChanged += new System.EventHandler(this.cb_all_CheckedChanged);
            // 
            // frm_compare_options
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(247, 243, 247);
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(505, 542);
            this.Controls.Add(this.cb_all);
            this.Controls.Add(this.clb_compare_options);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_ok);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_compare_options";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Compare Options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.CheckedListBox clb_compare_options;
        private System.Windows.Forms.CheckBox cb_all;
    }
}
