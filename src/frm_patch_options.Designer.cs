namespace DBUpdater
{
    partial class frm_patch_options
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
            this.check_list = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // btn_ok
            // 
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ok.Location = new System.Drawing.Point(74, 172);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 1;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            // 
            // btn_cancel
            // 
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cancel.Location = new System.Drawing.Point(156, 172);
            this.btn_cancel.Margin = new System.Windows.Forms.Padding(3, 3, 7, 7);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 2;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            // 
            // check_list
            // 
            this.check_list.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.check_list.CheckOnClick = true;
            this.check_list.FormattingEnabled = true;
            this.check_list.Items.AddRange(new object[] {
            "Patch Indexes",
            "Patch Primary Keys",
            "Patch Foreign Keys",
            "Patch Uniques",
            "Patch Identities",
            "Patch Procedures",
            "Patch Functions",
            "Patch Triggers",
            "Patch Views",
            "Patch Version"});
            this.check_list.Location = new System.Drawing.Point(12, 12);
            this.check_list.Name = "check_list";
            this.check_list.Size = new System.Drawing.Size(219, 152);
            this.check_list.TabIndex = 0;
            // 
            // frm_patch_options
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(247, 243, 247);
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(238, 202);
            this.Controls.Add(this.check_list);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_ok);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_patch_options";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Patch Options";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_cancel;
        /// <summary>
        /// Public because frmMain hands it to SchemaManager.PatchSchema after OK.
        /// </summary>
        public System.Windows.Forms.CheckedListBox check_list;
    }
}
