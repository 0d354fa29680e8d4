namespace IntegratedErosionToolkit
{
    partial class AoAForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AoAForm));
            this.flp_AoAs = new System.Windows.Forms.FlowLayoutPanel();
            this.lbl_AoAs = new System.Windows.Forms.Label();
            this.btn_exit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // flp_AoAs
            // 
            this.flp_AoAs.AutoScroll = true;
            this.flp_AoAs.Location = new System.Drawing.Point(-1, 30);
            this.flp_AoAs.Margin = new System.Windows.Forms.Padding(4);
            this.flp_AoAs.Name = "flp_AoAs";
            this.flp_AoAs.Size = new System.Drawing.Size(359, 135);
            this.flp_AoAs.TabIndex = 0;
            // 
            // lbl_AoAs
            // 
            this.lbl_AoAs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_AoAs.AutoSize = true;
            this.lbl_AoAs.Location = new System.Drawing.Point(17, 6);
            this.lbl_AoAs.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_AoAs.Name = "lbl_AoAs";
            this.lbl_AoAs.Size = new System.Drawing.Size(104, 17);
            this.lbl_AoAs.TabIndex = 1;
            this.lbl_AoAs.Text = "Selected AoAs:";
            // 
            // btn_exit
            // 
            this.btn_exit.Location = new System.Drawing.Point(123, 172);
            this.btn_exit.Margin = new System.Windows.Forms.Padding(4);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.Size = new System.Drawing.Size(100, 28);
            this.btn_exit.TabIndex = 2;
            this.btn_exit.Text = "Exit";
            this.btn_exit.UseVisualStyleBackColor = true;
            this.btn_exit.Click += new System.EventHandler(this.btn_exit_Click);
            // 
            // AoAForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(356, 207);
            this.Controls.Add(this.btn_exit);
            this.Controls.Add(this.lbl_AoAs);
            this.Controls.Add(this.flp_AoAs);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "AoAForm";
            this.Text = "AoAs";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flp_AoAs;
        private System.Windows.Forms.Label lbl_AoAs;
        private System.Windows.Forms.Button btn_exit;
    }
}
