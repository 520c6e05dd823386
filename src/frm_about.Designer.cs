namespace DBUpdater
{
    partial class frm_about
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_about));
            this.lbl_project_name = new System.Windows.Forms.Label();
            this.lbl_project_version = new System.Windows.Forms.Label();
            this.lb_about = new System.Windows.Forms.ListBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_project_name
            // 
            this.lbl_project_name.AutoSize = true;
            this.lbl_project_name.Location = new System.Drawing.Point(182, 14);
            this.lbl_project_name.Name = "lbl_project_name";
            this.lbl_project_name.Size = new System.Drawing.Size(188, 13);
            this.lbl_project_name.TabIndex = 0;
            this.lbl_project_name.Text = "LannoRo Database Structure Manager";
            // 
            // lbl_project_version
            // 
            this.lbl_project_version.AutoSize = true;
            this.lbl_project_version.Location = new System.Drawing.Point(182, 37);
            this.lbl_project_version.Name = "lbl_project_version";
            this.lbl_project_version.Size = new System.Drawing.Size(63, 13);
            this.lbl_project_version.TabIndex = 2;
            this.lbl_project_version.Text = "Version *.*.*";
            // 
            // lb_about
            // 
            this.lb_about.BackColor = System.Drawing.Color.FromArgb(247, 243, 247);
            this.lb_about.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lb_about.FormattingEnabled = true;
            this.lb_about.Items.AddRange(new object[] {
            "Copyright © Dalnevo-Garviza GmbH",
            "Musterweg 1",
            "12345 Musterstadt",
            "Phone: +49 (0) 1234 56 78 0",
            "Fax: +49 (0) 1234 56 78 99",
            "e-mail: info@vendor.example",
            ""});
            this.lb_about.Location = new System.Drawing.Point(185, 60);
            this.lb_about.Name = "lb_about";
            this.lb_about.Size = new System.Drawing.Size(185, 104);
            this.lb_about.TabIndex = 6;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::DBUpdater.Properties.Resources.info;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(160, 199);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // frm_about
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(247, 243, 247);
            this.ClientSize = new System.Drawing.Size(658, 468);
            this.Controls.Add(this.lb_about);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbl_project_version);
            this.Controls.Add(this.lbl_project_name);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_about";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "About";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbl_project_name;
        private System.Windows.Forms.Label lbl_project_version;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ListBox lb_about;
    }
}
