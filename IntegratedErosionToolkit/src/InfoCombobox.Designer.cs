namespace IntegratedErosionToolkit
{
    partial class InfoComboBox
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Button = new System.Windows.Forms.Button();
            this.ComboBox = new IntegratedErosionToolkit.MouseTransparentComboBox();
            this.SuspendLayout();
            // 
            // Button
            // 
            this.Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Button.Image = global::IntegratedErosionToolkit.Properties.Resources.info;
            this.Button.Location = new System.Drawing.Point(308, 1);
            this.Button.Margin = new System.Windows.Forms.Padding(0);
            this.Button.Name = "Button";
            this.Button.Size = new System.Drawing.Size(21, 21);
            this.Button.TabIndex = 1;
            this.Button.UseVisualStyleBackColor = true;
            // 
            // ComboBox
            // 
            this.ComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ComboBox.FormattingEnabled = true;
            this.ComboBox.Location = new System.Drawing.Point(1, 1);
            this.ComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.ComboBox.MaxDropDownItems = 24;
            this.ComboBox.Name = "ComboBox";
            this.ComboBox.Size = new System.Drawing.Size(304, 21);
            this.ComboBox.TabIndex = 0;
            // 
            // InfoComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.Button);
            this.Controls.Add(this.ComboBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "InfoComboBox";
            this.Size = new System.Drawing.Size(329, 23);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
