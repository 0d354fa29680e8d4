namespace IntegratedErosionToolkit
{
    partial class FormUser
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
            this.lbl_enterUser = new System.Windows.Forms.Label();
            this.btn_ok = new System.Windows.Forms.Button();
            this.tb_user = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lbl_enterUser
            // 
            this.lbl_enterUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top))); 
            this.lbl_enterUser.AutoSize = true;
            this.lbl_enterUser.Location = new System.Drawing.Point(76, 9);
            this.lbl_enterUser.Name = "lbl_enterUser";
            this.lbl_enterUser.Size = new System.Drawing.Size(144, 13);
            this.lbl_enterUser.TabIndex = 0;
            this.lbl_enterUser.Text = "Please enter your user name.";
            // 
            // btn_ok
            // 
            this.btn_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom))); 
            this.btn_ok.Location = new System.Drawing.Point(109, 67);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 1;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // tb_user
            // 
            this.tb_user.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom))); 
            this.tb_user.Location = new System.Drawing.Point(95, 41);
            this.tb_user.Name = "tb_user";
            this.tb_user.Size = new System.Drawing.Size(100, 20);
            this.tb_user.TabIndex = 2;
            this.tb_user.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_user_KeyDown);
            // 
            // FormUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(308, 102);
            this.Controls.Add(this.tb_user);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.lbl_enterUser);
            this.Name = "FormUser";
            this.Text = "User";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbl_enterUser;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.TextBox tb_user;
    }
}
