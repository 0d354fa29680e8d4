namespace IntegratedErosionToolkit
{
    partial class LocationMessageBox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocationMessageBox));
            this.lbl_caption = new System.Windows.Forms.Label();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_no = new System.Windows.Forms.Button();
            this.btn_yes = new System.Windows.Forms.Button();
            this.btn_ok_single = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel_ok = new System.Windows.Forms.Button();
            this.rb_message = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // lbl_caption
            // 
            this.lbl_caption.AutoSize = true;
            this.lbl_caption.Location = new System.Drawing.Point(12, 9);
            this.lbl_caption.Name = "lbl_caption";
            this.lbl_caption.Size = new System.Drawing.Size(35, 13);
            this.lbl_caption.TabIndex = 0;
            this.lbl_caption.Text = "label1";
            this.lbl_caption.Visible = false;
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btn_cancel.Location = new System.Drawing.Point(237, 131);
            this.btn_cancel.MaximumSize = new System.Drawing.Size(75, 23);
            this.btn_cancel.MinimumSize = new System.Drawing.Size(75, 23);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 6;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Visible = false;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_no
            // 
            this.btn_no.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btn_no.Location = new System.Drawing.Point(156, 131);
            this.btn_no.MaximumSize = new System.Drawing.Size(75, 23);
            this.btn_no.MinimumSize = new System.Drawing.Size(75, 23);
            this.btn_no.Name = "btn_no";
            this.btn_no.Size = new System.Drawing.Size(75, 23);
            this.btn_no.TabIndex = 4;
            this.btn_no.Text = "No";
            this.btn_no.UseVisualStyleBackColor = true;
            this.btn_no.Visible = false;
            this.btn_no.Click += new System.EventHandler(this.btn_no_Click);
            // 
            // btn_yes
            // 
            this.btn_yes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btn_yes.Location = new System.Drawing.Point(75, 131);
            this.btn_yes.MaximumSize = new System.Drawing.Size(75, 23);
            this.btn_yes.MinimumSize = new System.Drawing.Size(75, 23);
            this.btn_yes.Name = "btn_yes";
            this.btn_yes.Size = new System.Drawing.Size(75, 23);
            this.btn_yes.TabIndex = 3;
            this.btn_yes.Text = "Yes";
            this.btn_yes.UseVisualStyleBackColor = true;
            this.btn_yes.Visible = false;
            this.btn_yes.Click += new System.EventHandler(this.btn_yes_Click);
            // 
            // btn_ok_single
            // 
            this.btn_ok_single.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btn_ok_single.Location = new System.Drawing.Point(123, 102);
            this.btn_ok_single.MaximumSize = new System.Drawing.Size(75, 23);
            this.btn_ok_single.MinimumSize = new System.Drawing.Size(75, 23);
            this.btn_ok_single.Name = "btn_ok_single";
            this.btn_ok_single.Size = new System.Drawing.Size(75, 23);
            this.btn_ok_single.TabIndex = 0;
            this.btn_ok_single.Text = "OK";
            this.btn_ok_single.UseVisualStyleBackColor = true;
            this.btn_ok_single.Visible = false;
            this.btn_ok_single.Click += new System.EventHandler(this.btn_ok_single_Click);
            // 
            // btn_ok
            // 
            this.btn_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btn_ok.Location = new System.Drawing.Point(87, 131);
            this.btn_ok.MaximumSize = new System.Drawing.Size(75, 23);
            this.btn_ok.MinimumSize = new System.Drawing.Size(75, 23);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 2;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Visible = false;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel_ok
            // 
            this.btn_cancel_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btn_cancel_ok.Location = new System.Drawing.Point(168, 131);
            this.btn_cancel_ok.MaximumSize = new System.Drawing.Size(75, 23);
            this.btn_cancel_ok.MinimumSize = new System.Drawing.Size(75, 23);
            this.btn_cancel_ok.Name = "btn_cancel_ok";
            this.btn_cancel_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel_ok.TabIndex = 5;
            this.btn_cancel_ok.Text = "Cancel";
            this.btn_cancel_ok.UseVisualStyleBackColor = true;
            this.btn_cancel_ok.Visible = false;
            this.btn_cancel_ok.Click += new System.EventHandler(this.btn_cancel_ok_Click);
            // 
            // rb_message
            // 
            this.rb_message.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rb_message.BackColor = System.Drawing.SystemColors.Control;
            this.rb_message.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rb_message.Location = new System.Drawing.Point(13, 26);
            this.rb_message.Name = "rb_message";
            this.rb_message.ReadOnly = true;
            this.rb_message.Size = new System.Drawing.Size(309, 72);
            this.rb_message.TabIndex = 9;
            this.rb_message.Text = "";
            // 
            // LocationMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(334, 167);
            this.Controls.Add(this.rb_message);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_ok_single);
            this.Controls.Add(this.btn_yes);
            this.Controls.Add(this.btn_no);
            this.Controls.Add(this.btn_cancel_ok);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.lbl_caption);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LocationMessageBox";
            this.Text = "Message";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_caption;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_no;
        private System.Windows.Forms.Button btn_yes;
        private System.Windows.Forms.Button btn_ok_single;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_cancel_ok;
        private System.Windows.Forms.RichTextBox rb_message;
    }
}
