namespace DBUpdater
{
    partial class frm_open_db_dialog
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

        private void InitializeComponent()
        {
            this.cb_name = new System.Windows.Forms.ComboBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.txt_user = new System.Windows.Forms.TextBox();
            this.lbl_name = new System.Windows.Forms.Label();
            this.lbl_user = new System.Windows.Forms.Label();
            this.lbl_catalog = new System.Windows.Forms.Label();
            this.lbl_server = new System.Windows.Forms.Label();
            this.txt_server = new System.Windows.Forms.TextBox();
            this.txt_catalog = new System.Windows.Forms.TextBox();
            this.lbl_pass = new System.Windows.Forms.Label();
            this.txt_pass = new System.Windows.Forms.TextBox();
            this.rbSqlserver = new System.Windows.Forms.RadioButton();
            this.rbOracle = new System.Windows.Forms.RadioButton();
            this.lbl_type = new System.Windows.Forms.Label();
            this.btnDeleteConn = new System.Windows.Forms.Button();
            this.btnSaveConn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cb_name
            // 
            this.cb_name.FormattingEnabled = true;
            this.cb_name.Location = new System.Drawing.Point(62, 10);
            this.cb_name.Name = "cb_name";
            this.cb_name.Size = new System.Drawing.Size(116, 21);
            this.cb_name.TabIndex = 0;
            this.cb_name.SelectedIndexChanged += new System.EventHandler(this.cb_catalog_SelectedIndexChanged);
            // 
            // btn_ok
            // 
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Enabled = false;
            this.btn_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ok.Location = new System.Drawing.Point(61, 164);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(84, 23);
            this.btn_ok.TabIndex = 7;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cancel.Location = new System.Drawing.Point(152, 164);
            this.btn_cancel.Margin = new System.Windows.Forms.Padding(3, 3, 7, 7);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(84, 23);
            this.btn_cancel.TabIndex = 8;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            // 
            // txt_user
            // 
            this.txt_user.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_user.Enabled = false;
            this.txt_user.Location = new System.Drawing.Point(62, 89);
            this.txt_user.Name = "txt_user";
            this.txt_user.Size = new System.Drawing.Size(174, 20);
            this.txt_user.TabIndex = 3;
            this.txt_user.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txt_user.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_server_KeyPress);
            // 
            // lbl_name
            // 
            this.lbl_name.AutoSize = true;
            this.lbl_name.Location = new System.Drawing.Point(6, 13);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.Size = new System.Drawing.Size(38, 13);
            this.lbl_name.TabIndex = 5;
            this.lbl_name.Text = "Name:";
            // 
            // lbl_user
            // 
            this.lbl_user.AutoSize = true;
            this.lbl_user.Location = new System.Drawing.Point(6, 92);
            this.lbl_user.Name = "lbl_user";
            this.lbl_user.Size = new System.Drawing.Size(32, 13);
            this.lbl_user.TabIndex = 6;
            this.lbl_user.Text = "User:";
            // 
            // lbl_catalog
            // 
            this.lbl_catalog.AutoSize = true;
            this.lbl_catalog.Location = new System.Drawing.Point(6, 66);
            this.lbl_catalog.Name = "lbl_catalog";
            this.lbl_catalog.Size = new System.Drawing.Size(46, 13);
            this.lbl_catalog.TabIndex = 7;
            this.lbl_catalog.Text = "Catalog:";
            // 
            // lbl_server
            // 
            this.lbl_server.AutoSize = true;
            this.lbl_server.Location = new System.Drawing.Point(6, 40);
            this.lbl_server.Name = "lbl_server";
            this.lbl_server.Size = new System.Drawing.Size(41, 13);
            this.lbl_server.TabIndex = 9;
            this.lbl_server.Text = "Server:";
            // 
            // txt_server
            // 
            this.txt_server.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_server.Enabled = false;
            this.txt_server.Location = new System.Drawing.Point(62, 37);
            this.txt_server.Name = "txt_server";
            this.txt_server.Size = new System.Drawing.Size(174, 20);
            this.txt_server.TabIndex = 1;
            this.txt_server.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txt_server.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_server_KeyPress);
            // 
            // txt_catalog
            // 
            this.txt_catalog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_catalog.Enabled = false;
            this.txt_catalog.Location = new System.Drawing.Point(62, 63);
            this.txt_catalog.Name = "txt_catalog";
            this.txt_catalog.Size = new System.Drawing.Size(174, 20);
            this.txt_catalog.TabIndex = 2;
            this.txt_catalog.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txt_catalog.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_server_KeyPress);
            // 
            // lbl_pass
            // 
            this.lbl_pass.AutoSize = true;
            this.lbl_pass.Location = new System.Drawing.Point(5, 118);
            this.lbl_pass.Name = "lbl_pass";
            this.lbl_pass.Size = new System.Drawing.Size(56, 13);
            this.lbl_pass.TabIndex = 12;
            this.lbl_pass.Text = "Password:";
            // 
            // txt_pass
            // 
            this.txt_pass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_pass.Enabled = false;
            this.txt_pass.Location = new System.Drawing.Point(61, 115);
            this.txt_pass.Name = "txt_pass";
            this.txt_pass.PasswordChar = '*';
            this.txt_pass.Size = new System.Drawing.Size(175, 20);
            this.txt_pass.TabIndex = 4;
            this.txt_pass.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txt_pass.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_server_KeyPress);
            // 
            // rbSqlserver
            // 
            this.rbSqlserver.AutoSize = true;
            this.rbSqlserver.Checked = true;
            this.rbSqlserver.Enabled = false;
            this.rbSqlserver.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbSqlserver.Location = new System.Drawing.Point(62, 141);
            this.rbSqlserver.Name = "rbSqlserver";
            this.rbSqlserver.Size = new System.Drawing.Size(70, 17);
            this.rbSqlserver.TabIndex = 5;
            this.rbSqlserver.TabStop = true;
            this.rbSqlserver.Text = "SqlServer";
            this.rbSqlserver.UseVisualStyleBackColor = true;
            this.rbSqlserver.CheckedChanged += new System.EventHandler(this.rbSqlserver_CheckedChanged);
            // 
            // rbOracle
            // 
            this.rbOracle.AutoSize = true;
            this.rbOracle.Enabled = false;
            this.rbOracle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbOracle.Location = new System.Drawing.Point(152, 141);
            this.rbOracle.Name = "rbOracle";
            this.rbOracle.Size = new System.Drawing.Size(55, 17);
            this.rbOracle.TabIndex = 6;
            this.rbOracle.TabStop = true;
            this.rbOracle.Text = "Oracle";
            this.rbOracle.UseVisualStyleBackColor = true;
            // 
            // lbl_type
            // 
            this.lbl_type.AutoSize = true;
            this.lbl_type.Location = new System.Drawing.Point(5, 143);
            this.lbl_type.Name = "lbl_type";
            this.lbl_type.Size = new System.Drawing.Size(34, 13);
            this.lbl_type.TabIndex = 15;
            this.lbl_type.Text = "Type:";
            // 
            // btnDeleteConn
            // 
            this.btnDeleteConn.AutoSize = true;
            this.btnDeleteConn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnDeleteConn.Image = global::DBUpdater.Properties.Resources.Remove;
            this.btnDeleteConn.Location = new System.Drawing.Point(211, 7);
            this.btnDeleteConn.Name = "btnDeleteConn";
            this.btnDeleteConn.Size = new System.Drawing.Size(25, 25);
            this.btnDeleteConn.TabIndex = 17;
            this.btnDeleteConn.UseVisualStyleBackColor = true;
            this.btnDeleteConn.Click += new System.EventHandler(this.btnDeleteConn_Click);
            // 
            // btnSaveConn
            // 
            this.btnSaveConn.AutoSize = true;
            this.btnSaveConn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSaveConn.Enabled = false;
            this.btnSaveConn.Image = global::DBUpdater.Properties.Resources.save;
            this.btnSaveConn.Location = new System.Drawing.Point(184, 7);
            this.btnSaveConn.Name = "btnSaveConn";
            this.btnSaveConn.Size = new System.Drawing.Size(25, 25);
            this.btnSaveConn.TabIndex = 16;
            this.btnSaveConn.UseVisualStyleBackColor = true;
            this.btnSaveConn.Click += new System.EventHandler(this.btnSaveConn_Click);
            // 
            // frm_open_db_dialog
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(496, 474);
            this.Controls.Add(this.btnDeleteConn);
            this.Controls.Add(this.btnSaveConn);
            this.Controls.Add(this.lbl_type);
            this.Controls.Add(this.rbOracle);
            this.Controls.Add(this.rbSqlserver);
            this.Controls.Add(this.lbl_pass);
            this.Controls.Add(this.txt_pass);
            this.Controls.Add(this.txt_catalog);
            this.Controls.Add(this.lbl_server);
            this.Controls.Add(this.txt_server);
            this.Controls.Add(this.lbl_catalog);
            this.Controls.Add(this.lbl_user);
            this.Controls.Add(this.lbl_name);
            this.Controls.Add(this.txt_user);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.cb_name);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_open_db_dialog";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Choose connection";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox cb_name;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.TextBox txt_user;
        private System.Windows.Forms.Label lbl_name;
        private System.Windows.Forms.Label lbl_user;
        private System.Windows.Forms.Label lbl_catalog;
        private System.Windows.Forms.Label lbl_server;
        private System.Windows.Forms.TextBox txt_server;
        private System.Windows.Forms.TextBox txt_catalog;
        private System.Windows.Forms.Label lbl_pass;
        private System.Windows.Forms.TextBox txt_pass;
        private System.Windows.Forms.RadioButton rbSqlserver;
        private System.Windows.Forms.RadioButton rbOracle;
        private System.Windows.Forms.Label lbl_type;
        private System.Windows.Forms.Button btnSaveConn;
        private System.Windows.Forms.Button btnDeleteConn;
    }
}
