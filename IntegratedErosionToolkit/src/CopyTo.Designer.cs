namespace IntegratedErosionToolkit
{
    partial class CopyTo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyTo));
            this.gb_panels = new System.Windows.Forms.GroupBox();
            this.chb_region = new System.Windows.Forms.CheckBox();
            this.chb_slope = new System.Windows.Forms.CheckBox();
            this.chb_op_crop = new System.Windows.Forms.CheckBox();
            this.lv_aoas = new System.Windows.Forms.ListView();
            this.lbl_copyto = new System.Windows.Forms.Label();
            this.btn_copy = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.gb_panels.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_panels
            // 
            this.gb_panels.Controls.Add(this.chb_region);
            this.gb_panels.Controls.Add(this.chb_slope);
            this.gb_panels.Controls.Add(this.chb_op_crop);
            this.gb_panels.Location = new System.Drawing.Point(13, 13);
            this.gb_panels.Name = "gb_panels";
            this.gb_panels.Size = new System.Drawing.Size(111, 95);
            this.gb_panels.TabIndex = 0;
            this.gb_panels.TabStop = false;
            this.gb_panels.Text = "Panels";
            // 
            // chb_region
            // 
            this.chb_region.AutoSize = true;
            this.chb_region.Location = new System.Drawing.Point(7, 68);
            this.chb_region.Name = "chb_region";
            this.chb_region.Size = new System.Drawing.Size(100, 17);
            this.chb_region.TabIndex = 4;
            this.chb_region.Text = "Region/Barriers";
            this.chb_region.UseVisualStyleBackColor = true;
            this.chb_region.CheckedChanged += new System.EventHandler(this.chb_region_CheckedChanged);
            // 
            // chb_slope
            // 
            this.chb_slope.AutoSize = true;
            this.chb_slope.Location = new System.Drawing.Point(7, 44);
            this.chb_slope.Name = "chb_slope";
            this.chb_slope.Size = new System.Drawing.Size(97, 17);
            this.chb_slope.TabIndex = 3;
            this.chb_slope.Text = "Slope / Practice";
            this.chb_slope.UseVisualStyleBackColor = true;
            this.chb_slope.CheckedChanged += new System.EventHandler(this.chb_slope_CheckedChanged);
            // 
            // chb_op_crop
            // 
            this.chb_op_crop.AutoSize = true;
            this.chb_op_crop.Location = new System.Drawing.Point(7, 20);
            this.chb_op_crop.Name = "chb_op_crop";
            this.chb_op_crop.Size = new System.Drawing.Size(109, 17);
            this.chb_op_crop.TabIndex = 2;
            this.chb_op_crop.Text = "Crops/Operations";
            this.chb_op_crop.UseVisualStyleBackColor = true;
            this.chb_op_crop.CheckedChanged += new System.EventHandler(this.chb_op_crop_CheckedChanged);
            // 
            // lv_aoas
            // 
            this.lv_aoas.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.lv_aoas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_aoas.BackColor = System.Drawing.SystemColors.Control;
            this.lv_aoas.CheckBoxes = true;
            this.lv_aoas.LabelWrap = false;
            this.lv_aoas.Location = new System.Drawing.Point(156, 33);
            this.lv_aoas.Name = "lv_aoas";
            this.lv_aoas.Size = new System.Drawing.Size(108, 169);
            this.lv_aoas.TabIndex = 5;
            this.lv_aoas.UseCompatibleStateImageBehavior = false;
            this.lv_aoas.View = System.Windows.Forms.View.List;
            this.lv_aoas.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lv_aoas_ItemChecked);
            // 
            // lbl_copyto
            // 
            this.lbl_copyto.AutoSize = true;
            this.lbl_copyto.Location = new System.Drawing.Point(156, 13);
            this.lbl_copyto.Name = "lbl_copyto";
            this.lbl_copyto.Size = new System.Drawing.Size(50, 13);
            this.lbl_copyto.TabIndex = 2;
            this.lbl_copyto.Text = "Copy To:";
            // 
            // btn_copy
            // 
            this.btn_copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_copy.Enabled = false;
            this.btn_copy.Location = new System.Drawing.Point(189, 227);
            this.btn_copy.Name = "btn_copy";
            this.btn_copy.Size = new System.Drawing.Size(75, 23);
            this.btn_copy.TabIndex = 6;
            this.btn_copy.Text = "Copy";
            this.btn_copy.UseVisualStyleBackColor = true;
            this.btn_copy.Click += new System.EventHandler(this.btn_copy_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cancel.Location = new System.Drawing.Point(108, 227);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 7;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // CopyTo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(281, 262);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_copy);
            this.Controls.Add(this.lbl_copyto);
            this.Controls.Add(this.lv_aoas);
            this.Controls.Add(this.gb_panels);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CopyTo";
            this.Text = "CopyTo";
            this.gb_panels.ResumeLayout(false);
            this.gb_panels.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gb_panels;
        private System.Windows.Forms.CheckBox chb_region;
        private System.Windows.Forms.CheckBox chb_slope;
        private System.Windows.Forms.CheckBox chb_op_crop;
        private System.Windows.Forms.ListView lv_aoas;
        private System.Windows.Forms.Label lbl_copyto;
        private System.Windows.Forms.Button btn_copy;
        private System.Windows.Forms.Button btn_cancel;
    }
}
