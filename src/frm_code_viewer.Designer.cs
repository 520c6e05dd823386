using UrielGuy.SyntaxHighlightingTextBox;

namespace DBUpdater
{
    partial class frm_code_viewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_ok = new System.Windows.Forms.Button();
            this.rtb_code = new UrielGuy.SyntaxHighlightingTextBox.SyntaxHighlightingTextBox();
            this.pnl_code = new System.Windows.Forms.Panel();
            this.pnl_code.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_ok
            // 
            this.btn_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Location = new System.Drawing.Point(415, 503);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 0;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // rtb_code
            // 
            this.rtb_code.BackColor = System.Drawing.SystemColors.Window;
            this.rtb_code.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtb_code.CaseSensitive = false;
            this.rtb_code.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtb_code.FilterAutoComplete = false;
            this.rtb_code.Location = new System.Drawing.Point(0, 0);
            this.rtb_code.MaxUndoRedoSteps = 50;
            this.rtb_code.Name = "rtb_code";
            this.rtb_code.ReadOnly = true;
            this.rtb_code.Size = new System.Drawing.Size(478, 485);
            this.rtb_code.TabIndex = 1;
            this.rtb_code.Text = "";
            // 
            // pnl_code
            // 
            this.pnl_code.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_code.Controls.Add(this.rtb_code);
            this.pnl_code.Location = new System.Drawing.Point(12, 12);
            this.pnl_code.Name = "pnl_code";
            this.pnl_code.Size = new System.Drawing.Size(478, 485);
            this.pnl_code.TabIndex = 2;
            // 
            // frm_code_viewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(502, 538);
            this.Controls.Add(this.pnl_code);
            this.Controls.Add(this.btn_ok);
            this.MinimizeBox = false;
            this.Name = "frm_code_viewer";
            this.ShowIcon = false;
            this.Text = "w";
            this.TopMost = true;
            this.pnl_code.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btn_ok;
        private SyntaxHighlightingTextBox rtb_code;
        private System.Windows.Forms.Panel pnl_code;


    }
}
