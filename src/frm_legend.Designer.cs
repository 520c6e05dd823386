namespace DBUpdater
{
    partial class frm_legend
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
            this.lbl_tree_colours = new System.Windows.Forms.Label();
            this.lbl_red = new System.Windows.Forms.Label();
            this.lbl_orange = new System.Windows.Forms.Label();
            this.lbl_dark_red = new System.Windows.Forms.Label();
            this.lbl_dark_gray = new System.Windows.Forms.Label();
            this.lbl_counters = new System.Windows.Forms.Label();
            this.pb_dot_red = new System.Windows.Forms.PictureBox();
            this.pb_dot_yellow = new System.Windows.Forms.PictureBox();
            this.pb_dot_brown = new System.Windows.Forms.PictureBox();
            this.lbl_count_red = new System.Windows.Forms.Label();
            this.lbl_count_orange = new System.Windows.Forms.Label();
            this.lbl_count_dark_red = new System.Windows.Forms.Label();
            this.btn_ok = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dot_red)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dot_yellow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dot_brown)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_tree_colours
            // 
            this.lbl_tree_colours.AutoSize = true;
            this.lbl_tree_colours.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl_tree_colours.Location = new System.Drawing.Point(12, 12);
            this.lbl_tree_colours.Name = "lbl_tree_colours";
            this.lbl_tree_colours.Size = new System.Drawing.Size(238, 13);
            this.lbl_tree_colours.TabIndex = 0;
            this.lbl_tree_colours.Text = "Tree node colours (after a compare)";
            // 
            // lbl_red
            // 
            this.lbl_red.AutoSize = true;
            this.lbl_red.ForeColor = System.Drawing.Color.Red;
            this.lbl_red.Location = new System.Drawing.Point(12, 34);
            this.lbl_red.Name = "lbl_red";
            this.lbl_red.Size = new System.Drawing.Size(330, 13);
            this.lbl_red.TabIndex = 1;
            this.lbl_red.Text = "Red: differs from the item of the same name on the other side";
            // 
            // lbl_orange
            // 
            this.lbl_orange.AutoSize = true;
            this.lbl_orange.ForeColor = System.Drawing.Color.Orange;
            this.lbl_orange.Location = new System.Drawing.Point(12, 54);
            this.lbl_orange.Name = "lbl_orange";
            this.lbl_orange.Size = new System.Drawing.Size(330, 13);
            this.lbl_orange.TabIndex = 2;
            this.lbl_orange.Text = "Orange: has no counterpart on the other side";
            // 
            // lbl_dark_red
            // 
            this.lbl_dark_red.AutoSize = true;
            this.lbl_dark_red.ForeColor = System.Drawing.Color.DarkRed;
            this.lbl_dark_red.Location = new System.Drawing.Point(12, 74);
            this.lbl_dark_red.Name = "lbl_dark_red";
            this.lbl_dark_red.Size = new System.Drawing.Size(330, 13);
            this.lbl_dark_red.TabIndex = 3;
            this.lbl_dark_red.Text = "Dark red: the table\'s columns are in a different order";
            // 
            // lbl_dark_gray
            // 
            this.lbl_dark_gray.AutoSize = true;
            this.lbl_dark_gray.ForeColor = System.Drawing.Color.DarkGray;
            this.lbl_dark_gray.Location = new System.Drawing.Point(12, 94);
            this.lbl_dark_gray.Name = "lbl_dark_gray";
            this.lbl_dark_gray.Size = new System.Drawing.Size(330, 13);
            this.lbl_dark_gray.TabIndex = 4;
            this.lbl_dark_gray.Text = "Dark gray: holds a coloured item";
            // 
            // lbl_counters
            // 
            this.lbl_counters.AutoSize = true;
            this.lbl_counters.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl_counters.Location = new System.Drawing.Point(12, 124);
            this.lbl_counters.Name = "lbl_counters";
            this.lbl_counters.Size = new System.Drawing.Size(238, 13);
            this.lbl_counters.TabIndex = 5;
            this.lbl_counters.Text = "Status bar counters (under each tree)";
            // 
            // pb_dot_red
            // 
            this.pb_dot_red.Image = global::DBUpdater.Properties.Resources.Dot_red;
            this.pb_dot_red.Location = new System.Drawing.Point(12, 144);
            this.pb_dot_red.Name = "pb_dot_red";
            this.pb_dot_red.Size = new System.Drawing.Size(16, 16);
            this.pb_dot_red.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_dot_red.TabIndex = 6;
            this.pb_dot_red.TabStop = false;
            // 
            // pb_dot_yellow
            // 
            this.pb_dot_yellow.Image = global::DBUpdater.Properties.Resources.Dot_yellow;
            this.pb_dot_yellow.Location = new System.Drawing.Point(12, 164);
            this.pb_dot_yellow.Name = "pb_dot_yellow";
            this.pb_dot_yellow.Size = new System.Drawing.Size(16, 16);
            this.pb_dot_yellow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_dot_yellow.TabIndex = 7;
            this.pb_dot_yellow.TabStop = false;
            // 
            // pb_dot_brown
            // 
            this.pb_dot_brown.Image = global::DBUpdater.Properties.Resources.dot_brown;
            this.pb_dot_brown.Location = new System.Drawing.Point(12, 184);
            this.pb_dot_brown.Name = "pb_dot_brown";
            this.pb_dot_brown.Size = new System.Drawing.Size(16, 16);
            this.pb_dot_brown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_dot_brown.TabIndex = 8;
            this.pb_dot_brown.TabStop = false;
            // 
            // lbl_count_red
            // 
            this.lbl_count_red.AutoSize = true;
            this.lbl_count_red.ForeColor = System.Drawing.Color.Red;
            this.lbl_count_red.Location = new System.Drawing.Point(34, 146);
            this.lbl_count_red.Name = "lbl_count_red";
            this.lbl_count_red.Size = new System.Drawing.Size(200, 13);
            this.lbl_count_red.TabIndex = 9;
            this.lbl_count_red.Text = "number of red nodes in that tree";
            // 
            // lbl_count_orange
            // 
            this.lbl_count_orange.AutoSize = true;
            this.lbl_count_orange.ForeColor = System.Drawing.Color.Orange;
            this.lbl_count_orange.Location = new System.Drawing.Point(34, 166);
            this.lbl_count_orange.Name = "lbl_count_orange";
            this.lbl_count_orange.Size = new System.Drawing.Size(200, 13);
            this.lbl_count_orange.TabIndex = 10;
            this.lbl_count_orange.Text = "number of orange nodes in that tree";
            // 
            // lbl_count_dark_red
            // 
            this.lbl_count_dark_red.AutoSize = true;
            this.lbl_count_dark_red.ForeColor = System.Drawing.Color.DarkRed;
            this.lbl_count_dark_red.Location = new System.Drawing.Point(34, 186);
            this.lbl_count_dark_red.Name = "lbl_count_dark_red";
            this.lbl_count_dark_red.Size = new System.Drawing.Size(200, 13);
            this.lbl_count_dark_red.TabIndex = 11;
            this.lbl_count_dark_red.Text = "number of dark red nodes in that tree";
            // 
            // btn_ok
            // 
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ok.Location = new System.Drawing.Point(267, 212);
            this.btn_ok.Margin = new System.Windows.Forms.Padding(3, 3, 7, 7);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 12;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            // 
            // frm_legend
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(247, 243, 247);
            this.CancelButton = this.btn_ok;
            this.ClientSize = new System.Drawing.Size(352, 245);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.lbl_count_dark_red);
            this.Controls.Add(this.lbl_count_orange);
            this.Controls.Add(this.lbl_count_red);
            this.Controls.Add(this.pb_dot_brown);
            this.Controls.Add(this.pb_dot_yellow);
            this.Controls.Add(this.pb_dot_red);
            this.Controls.Add(this.lbl_counters);
            this.Controls.Add(this.lbl_dark_gray);
            this.Controls.Add(this.lbl_dark_red);
            this.Controls.Add(this.lbl_orange);
            this.Controls.Add(this.lbl_red);
            this.Controls.Add(this.lbl_tree_colours);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_legend";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Legend";
            ((System.ComponentModel.ISupportInitialize)(this.pb_dot_red)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dot_yellow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dot_brown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbl_tree_colours;
        private System.Windows.Forms.Label lbl_red;
        private System.Windows.Forms.Label lbl_orange;
        private System.Windows.Forms.Label lbl_dark_red;
        private System.Windows.Forms.Label lbl_dark_gray;
        private System.Windows.Forms.Label lbl_counters;
        private System.Windows.Forms.PictureBox pb_dot_red;
        private System.Windows.Forms.PictureBox pb_dot_yellow;
        private System.Windows.Forms.PictureBox pb_dot_brown;
        private System.Windows.Forms.Label lbl_count_red;
        private System.Windows.Forms.Label lbl_count_orange;
        private System.Windows.Forms.Label lbl_count_dark_red;
        private System.Windows.Forms.Button btn_ok;
    }
}
