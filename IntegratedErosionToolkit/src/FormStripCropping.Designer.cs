namespace IntegratedErosionToolkit
{
    partial class FormStripCropping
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
            this.components = new System.ComponentModel.Container();
            this.gb_cycle = new System.Windows.Forms.GroupBox();
            this.rb_times = new System.Windows.Forms.RadioButton();
            this.rb_ft = new System.Windows.Forms.RadioButton();
            this.rb_lengthOfSlope = new System.Windows.Forms.RadioButton();
            this.tb_amount = new System.Windows.Forms.RichTextBox();
            this.cms_edit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnl_strips = new System.Windows.Forms.Panel();
            this.lbl_stripSystemLengthValue = new System.Windows.Forms.Label();
            this.lbl_stripSystemLength = new System.Windows.Forms.Label();
            this.lbl_totalSlopeLengthValue = new System.Windows.Forms.Label();
            this.lbl_totalSlopeLength = new System.Windows.Forms.Label();
            this.lnk_Cancel = new System.Windows.Forms.LinkLabel();
            this.btn_createSystem = new System.Windows.Forms.Button();
            this.lbl_crop_warning = new System.Windows.Forms.Label();
            this.dbl_strips = new IntegratedErosionToolkit.DBLayoutPanel(this.components);
            this.lbl_man_header = new System.Windows.Forms.Label();
            this.lbl_offset_header = new System.Windows.Forms.Label();
            this.lbl_length_header = new System.Windows.Forms.Label();
            this.tt_error = new System.Windows.Forms.ToolTip(this.components);
            this.uc_rotationBuilder = new IntegratedErosionToolkit.RotationBuilder();
            this.gb_cycle.SuspendLayout();
            this.cms_edit.SuspendLayout();
            this.pnl_strips.SuspendLayout();
            this.dbl_strips.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_cycle
            // 
            this.gb_cycle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_cycle.Controls.Add(this.rb_times);
            this.gb_cycle.Controls.Add(this.rb_ft);
            this.gb_cycle.Controls.Add(this.rb_lengthOfSlope);
            this.gb_cycle.Controls.Add(this.tb_amount);
            this.gb_cycle.Location = new System.Drawing.Point(428, 24);
            this.gb_cycle.Name = "gb_cycle";
            this.gb_cycle.Size = new System.Drawing.Size(226, 94);
            this.gb_cycle.TabIndex = 1;
            this.gb_cycle.TabStop = false;
            this.gb_cycle.Text = "Repeat for";
            // 
            // rb_times
            // 
            this.rb_times.AutoSize = true;
            this.rb_times.Location = new System.Drawing.Point(82, 68);
            this.rb_times.Name = "rb_times";
            this.rb_times.Size = new System.Drawing.Size(53, 17);
            this.rb_times.TabIndex = 3;
            this.rb_times.TabStop = true;
            this.rb_times.Text = "Times";
            this.rb_times.UseVisualStyleBackColor = true;
            this.rb_times.CheckedChanged += new System.EventHandler(this.rb_repeatOptions_CheckedChanged);
            // 
            // rb_ft
            // 
            this.rb_ft.AutoSize = true;
            this.rb_ft.Location = new System.Drawing.Point(82, 44);
            this.rb_ft.Name = "rb_ft";
            this.rb_ft.Size = new System.Drawing.Size(46, 17);
            this.rb_ft.TabIndex = 2;
            this.rb_ft.TabStop = true;
            this.rb_ft.Text = "Feet";
            this.rb_ft.UseVisualStyleBackColor = true;
            this.rb_ft.CheckedChanged += new System.EventHandler(this.rb_repeatOptions_CheckedChanged);
            // 
            // rb_lengthOfSlope
            // 
            this.rb_lengthOfSlope.AutoSize = true;
            this.rb_lengthOfSlope.Location = new System.Drawing.Point(82, 20);
            this.rb_lengthOfSlope.Name = "rb_lengthOfSlope";
            this.rb_lengthOfSlope.Size = new System.Drawing.Size(98, 17);
            this.rb_lengthOfSlope.TabIndex = 1;
            this.rb_lengthOfSlope.TabStop = true;
            this.rb_lengthOfSlope.Text = "Length of slope";
            this.rb_lengthOfSlope.UseVisualStyleBackColor = true;
            // 
            // tb_amount
            // 
            this.tb_amount.Location = new System.Drawing.Point(7, 20);
            this.tb_amount.Multiline = false;
            this.tb_amount.Name = "tb_amount";
            this.tb_amount.Size = new System.Drawing.Size(68, 20);
            this.tb_amount.TabIndex = 0;
            this.tb_amount.Text = "";
            this.tb_amount.TextChanged += new System.EventHandler(this.tb_amount_TextChanged);
            // 
            // cms_edit
            // 
            this.cms_edit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem});
            this.cms_edit.Name = "cms_edit";
            this.cms_edit.Size = new System.Drawing.Size(118, 26);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // pnl_strips
            // 
            this.pnl_strips.AutoScroll = true;
            this.pnl_strips.Controls.Add(this.lbl_stripSystemLengthValue);
            this.pnl_strips.Controls.Add(this.lbl_stripSystemLength);
            this.pnl_strips.Controls.Add(this.lbl_totalSlopeLengthValue);
            this.pnl_strips.Controls.Add(this.lbl_totalSlopeLength);
            this.pnl_strips.Controls.Add(this.lnk_Cancel);
            this.pnl_strips.Controls.Add(this.btn_createSystem);
            this.pnl_strips.Controls.Add(this.lbl_crop_warning);
            this.pnl_strips.Controls.Add(this.dbl_strips);
            this.pnl_strips.Controls.Add(this.gb_cycle);
            this.pnl_strips.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_strips.Location = new System.Drawing.Point(0, 0);
            this.pnl_strips.Name = "pnl_strips";
            this.pnl_strips.Size = new System.Drawing.Size(682, 345);
            this.pnl_strips.TabIndex = 2;
            // 
            // lbl_stripSystemLengthValue
            // 
            this.lbl_stripSystemLengthValue.AutoSize = true;
            this.lbl_stripSystemLengthValue.Location = new System.Drawing.Point(277, 11);
            this.lbl_stripSystemLengthValue.Name = "lbl_stripSystemLengthValue";
            this.lbl_stripSystemLengthValue.Size = new System.Drawing.Size(13, 13);
            this.lbl_stripSystemLengthValue.TabIndex = 29;
            this.lbl_stripSystemLengthValue.Text = "0";
            // 
            // lbl_stripSystemLength
            // 
            this.lbl_stripSystemLength.AutoSize = true;
            this.lbl_stripSystemLength.Location = new System.Drawing.Point(162, 10);
            this.lbl_stripSystemLength.Name = "lbl_stripSystemLength";
            this.lbl_stripSystemLength.Size = new System.Drawing.Size(112, 13);
            this.lbl_stripSystemLength.TabIndex = 28;
            this.lbl_stripSystemLength.Text = "Length of strip system:";
            // 
            // lbl_totalSlopeLengthValue
            // 
            this.lbl_totalSlopeLengthValue.AutoSize = true;
            this.lbl_totalSlopeLengthValue.Location = new System.Drawing.Point(109, 12);
            this.lbl_totalSlopeLengthValue.Name = "lbl_totalSlopeLengthValue";
            this.lbl_totalSlopeLengthValue.Size = new System.Drawing.Size(13, 13);
            this.lbl_totalSlopeLengthValue.TabIndex = 27;
            this.lbl_totalSlopeLengthValue.Text = "0";
            // 
            // lbl_totalSlopeLength
            // 
            this.lbl_totalSlopeLength.AutoSize = true;
            this.lbl_totalSlopeLength.Location = new System.Drawing.Point(14, 11);
            this.lbl_totalSlopeLength.Name = "lbl_totalSlopeLength";
            this.lbl_totalSlopeLength.Size = new System.Drawing.Size(94, 13);
            this.lbl_totalSlopeLength.TabIndex = 26;
            this.lbl_totalSlopeLength.Text = "Total slope length:";
            // 
            // lnk_Cancel
            // 
            this.lnk_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnk_Cancel.AutoSize = true;
            this.lnk_Cancel.Location = new System.Drawing.Point(604, 9);
            this.lnk_Cancel.Name = "lnk_Cancel";
            this.lnk_Cancel.Size = new System.Drawing.Size(52, 13);
            this.lnk_Cancel.TabIndex = 25;
            this.lnk_Cancel.TabStop = true;
            this.lnk_Cancel.Text = "[ Cancel ]";
            this.lnk_Cancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_Cancel_LinkClicked);
            // 
            // btn_createSystem
            // 
            this.btn_createSystem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_createSystem.Location = new System.Drawing.Point(487, 124);
            this.btn_createSystem.Name = "btn_createSystem";
            this.btn_createSystem.Size = new System.Drawing.Size(167, 23);
            this.btn_createSystem.TabIndex = 24;
            this.btn_createSystem.Text = "Create Strip Cropping System";
            this.btn_createSystem.UseVisualStyleBackColor = true;
            this.btn_createSystem.Click += new System.EventHandler(this.btn_createSystem_Click);
            // 
            // lbl_crop_warning
            // 
            this.lbl_crop_warning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_crop_warning.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_crop_warning.Image = global::IntegratedErosionToolkit.Properties.Resources.warning;
            this.lbl_crop_warning.Location = new System.Drawing.Point(663, 2);
            this.lbl_crop_warning.Name = "lbl_crop_warning";
            this.lbl_crop_warning.Size = new System.Drawing.Size(10, 23);
            this.lbl_crop_warning.TabIndex = 23;
            this.lbl_crop_warning.Visible = false;
            // 
            // dbl_strips
            // 
            this.dbl_strips.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dbl_strips.AutoSize = true;
            this.dbl_strips.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.dbl_strips.ColumnCount = 3;
            this.dbl_strips.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 64.27289F));
            this.dbl_strips.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.67145F));
            this.dbl_strips.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.69659F));
            this.dbl_strips.Controls.Add(this.lbl_man_header, 0, 0);
            this.dbl_strips.Controls.Add(this.lbl_offset_header, 2, 0);
            this.dbl_strips.Controls.Add(this.lbl_length_header, 1, 0);
            this.dbl_strips.Location = new System.Drawing.Point(9, 29);
            this.dbl_strips.Margin = new System.Windows.Forms.Padding(0);
            this.dbl_strips.Name = "dbl_strips";
            this.dbl_strips.RowCount = 1;
            this.dbl_strips.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.dbl_strips.Size = new System.Drawing.Size(416, 81);
            this.dbl_strips.TabIndex = 0;
            // 
            // lbl_man_header
            // 
            this.lbl_man_header.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_man_header.AutoSize = true;
            this.lbl_man_header.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lbl_man_header.Location = new System.Drawing.Point(2, 2);
            this.lbl_man_header.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_man_header.Name = "lbl_man_header";
            this.lbl_man_header.Size = new System.Drawing.Size(263, 77);
            this.lbl_man_header.TabIndex = 0;
            this.lbl_man_header.Text = "Management";
            this.lbl_man_header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_offset_header
            // 
            this.lbl_offset_header.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_offset_header.AutoSize = true;
            this.lbl_offset_header.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lbl_offset_header.Location = new System.Drawing.Point(345, 2);
            this.lbl_offset_header.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_offset_header.Name = "lbl_offset_header";
            this.lbl_offset_header.Size = new System.Drawing.Size(69, 77);
            this.lbl_offset_header.TabIndex = 2;
            this.lbl_offset_header.Text = "Offset (yrs)";
            this.lbl_offset_header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_length_header
            // 
            this.lbl_length_header.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_length_header.AutoSize = true;
            this.lbl_length_header.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lbl_length_header.Location = new System.Drawing.Point(267, 2);
            this.lbl_length_header.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_length_header.Name = "lbl_length_header";
            this.lbl_length_header.Size = new System.Drawing.Size(76, 77);
            this.lbl_length_header.TabIndex = 1;
            this.lbl_length_header.Text = "Length (ft)";
            this.lbl_length_header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uc_rotationBuilder
            // 
            this.uc_rotationBuilder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_rotationBuilder.Location = new System.Drawing.Point(0, 0);
            this.uc_rotationBuilder.Margin = new System.Windows.Forms.Padding(0);
            this.uc_rotationBuilder.Name = "uc_rotationBuilder";
            this.uc_rotationBuilder.Size = new System.Drawing.Size(682, 345);
            this.uc_rotationBuilder.TabIndex = 2;
            // 
            // FormStripCropping
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(682, 345);
            this.Controls.Add(this.pnl_strips);
            this.Controls.Add(this.uc_rotationBuilder);
            this.Name = "FormStripCropping";
            this.Text = "Strip Builder";
            this.gb_cycle.ResumeLayout(false);
            this.gb_cycle.PerformLayout();
            this.cms_edit.ResumeLayout(false);
            this.pnl_strips.ResumeLayout(false);
            this.pnl_strips.PerformLayout();
            this.dbl_strips.ResumeLayout(false);
            this.dbl_strips.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbl_man_header;
        private System.Windows.Forms.Label lbl_length_header;
        private System.Windows.Forms.Label lbl_offset_header;
        private System.Windows.Forms.GroupBox gb_cycle;
        private System.Windows.Forms.RadioButton rb_times;
        private System.Windows.Forms.RadioButton rb_ft;
        private System.Windows.Forms.RadioButton rb_lengthOfSlope;
        private System.Windows.Forms.RichTextBox tb_amount;
        private System.Windows.Forms.ContextMenuStrip cms_edit;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.Panel pnl_strips;
        private RotationBuilder uc_rotationBuilder;
        private DBLayoutPanel dbl_strips;
        private System.Windows.Forms.Label lbl_crop_warning;
        private System.Windows.Forms.ToolTip tt_error;
        private System.Windows.Forms.Button btn_createSystem;
        private System.Windows.Forms.LinkLabel lnk_Cancel;
        private System.Windows.Forms.Label lbl_stripSystemLengthValue;
        private System.Windows.Forms.Label lbl_stripSystemLength;
        private System.Windows.Forms.Label lbl_totalSlopeLengthValue;
        private System.Windows.Forms.Label lbl_totalSlopeLength;
    }
}
