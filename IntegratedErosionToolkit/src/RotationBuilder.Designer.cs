namespace IntegratedErosionToolkit
{
    partial class RotationBuilder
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
            this.components = new System.ComponentModel.Container();
            this.pnl_search = new System.Windows.Forms.Panel();
            this.lbl_search_desc = new System.Windows.Forms.Label();
            this.tb_search = new System.Windows.Forms.TextBox();
            this.btn_search = new System.Windows.Forms.Button();
            this.cb_searchResults = new IntegratedErosionToolkit.MouseTransparentComboBox();
            this.pnl_name = new System.Windows.Forms.Panel();
            this.lbl_manName = new System.Windows.Forms.Label();
            this.tb_manName = new System.Windows.Forms.TextBox();
            this.lnk_addOperation = new System.Windows.Forms.LinkLabel();
            this.lnk_stir = new System.Windows.Forms.LinkLabel();
            this.btn_saveManagement = new System.Windows.Forms.Button();
            this.btn_cancelManagement = new System.Windows.Forms.Button();
            this.pnl_rows = new System.Windows.Forms.Panel();
            this.dblp_rotation = new IntegratedErosionToolkit.DBLayoutPanel(this.components);
            this.lbl_date_header = new System.Windows.Forms.Label();
            this.lbl_operation_header = new System.Windows.Forms.Label();
            this.lbl_crop_header = new System.Windows.Forms.Label();
            this.lbl_residue_header = new System.Windows.Forms.Label();
            this.lbl_residueAmount_header = new System.Windows.Forms.Label();
            this.lbl_yield_header = new System.Windows.Forms.Label();
            this.lbl_yieldUnit_header = new System.Windows.Forms.Label();
            this.lbl_rowDirection_header = new System.Windows.Forms.Label();
            this.tt_rows = new System.Windows.Forms.ToolTip(this.components);
            this.pnl_search.SuspendLayout();
            this.pnl_name.SuspendLayout();
            this.pnl_rows.SuspendLayout();
            this.dblp_rotation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_search
            // 
            this.pnl_search.Controls.Add(this.lbl_search_desc);
            this.pnl_search.Controls.Add(this.tb_search);
            this.pnl_search.Controls.Add(this.btn_search);
            this.pnl_search.Controls.Add(this.cb_searchResults);
            this.pnl_search.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_search.Location = new System.Drawing.Point(0, 0);
            this.pnl_search.Name = "pnl_search";
            this.pnl_search.Size = new System.Drawing.Size(656, 56);
            this.pnl_search.TabIndex = 0;
            this.pnl_search.Visible = false;
            // 
            // lbl_search_desc
            // 
            this.lbl_search_desc.AutoSize = true;
            this.lbl_search_desc.Location = new System.Drawing.Point(12, 6);
            this.lbl_search_desc.Name = "lbl_search_desc";
            this.lbl_search_desc.Size = new System.Drawing.Size(332, 13);
            this.lbl_search_desc.TabIndex = 0;
            this.lbl_search_desc.Text = "Search for a management name containing keywords eg. corn wheat";
            // 
            // tb_search
            // 
            this.tb_search.Location = new System.Drawing.Point(15, 27);
            this.tb_search.Name = "tb_search";
            this.tb_search.Size = new System.Drawing.Size(180, 20);
            this.tb_search.TabIndex = 1;
            // 
            // btn_search
            // 
            this.btn_search.Location = new System.Drawing.Point(201, 25);
            this.btn_search.Name = "btn_search";
            this.btn_search.Size = new System.Drawing.Size(75, 23);
            this.btn_search.TabIndex = 2;
            this.btn_search.Text = "Search";
            this.btn_search.UseVisualStyleBackColor = true;
            this.btn_search.Click += new System.EventHandler(this.btn_search_Click);
            // 
            // cb_searchResults
            // 
            this.cb_searchResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_searchResults.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_searchResults.FormattingEnabled = true;
            this.cb_searchResults.Location = new System.Drawing.Point(282, 26);
            this.cb_searchResults.Name = "cb_searchResults";
            this.cb_searchResults.Size = new System.Drawing.Size(358, 21);
            this.cb_searchResults.TabIndex = 3;
            this.cb_searchResults.SelectedIndexChanged += new System.EventHandler(this.cb_searchResults_SelectedIndexChanged);
            // 
            // pnl_name
            // 
            this.pnl_name.Controls.Add(this.lbl_manName);
            this.pnl_name.Controls.Add(this.tb_manName);
            this.pnl_name.Controls.Add(this.lnk_addOperation);
            this.pnl_name.Controls.Add(this.lnk_stir);
            this.pnl_name.Controls.Add(this.btn_saveManagement);
            this.pnl_name.Controls.Add(this.btn_cancelManagement);
            this.pnl_name.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_name.Location = new System.Drawing.Point(0, 56);
            this.pnl_name.Name = "pnl_name";
            this.pnl_name.Size = new System.Drawing.Size(656, 34);
            this.pnl_name.TabIndex = 1;
            // 
            // lbl_manName
            // 
            this.lbl_manName.AutoSize = true;
            this.lbl_manName.Location = new System.Drawing.Point(12, 10);
            this.lbl_manName.Name = "lbl_manName";
            this.lbl_manName.Size = new System.Drawing.Size(95, 13);
            this.lbl_manName.TabIndex = 0;
            this.lbl_manName.Text = "Management Name";
            // 
            // tb_manName
            // 
            this.tb_manName.Location = new System.Drawing.Point(120, 7);
            this.tb_manName.Name = "tb_manName";
            this.tb_manName.Size = new System.Drawing.Size(175, 20);
            this.tb_manName.TabIndex = 1;
            // 
            // lnk_addOperation
            // 
            this.lnk_addOperation.AutoSize = true;
            this.lnk_addOperation.Location = new System.Drawing.Point(305, 10);
            this.lnk_addOperation.Name = "lnk_addOperation";
            this.lnk_addOperation.Size = new System.Drawing.Size(74, 13);
            this.lnk_addOperation.TabIndex = 2;
            this.lnk_addOperation.TabStop = true;
            this.lnk_addOperation.Text = "Add Operation";
            this.lnk_addOperation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_addOperation_LinkClicked);
            // 
            // lnk_stir
            // 
            this.lnk_stir.AutoSize = true;
            this.lnk_stir.Location = new System.Drawing.Point(405, 10);
            this.lnk_stir.Name = "lnk_stir";
            this.lnk_stir.Size = new System.Drawing.Size(40, 13);
            this.lnk_stir.TabIndex = 3;
            this.lnk_stir.TabStop = true;
            this.lnk_stir.Text = "STIR: 0";
            this.tt_rows.SetToolTip(this.lnk_stir, "Average annual STIR. Click for the STIR of each crop year.");
            this.lnk_stir.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_stir_LinkClicked);
            // 
            // btn_saveManagement
            // 
            this.btn_saveManagement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_saveManagement.Location = new System.Drawing.Point(484, 5);
            this.btn_saveManagement.Name = "btn_saveManagement";
            this.btn_saveManagement.Size = new System.Drawing.Size(75, 23);
            this.btn_saveManagement.TabIndex = 4;
            this.btn_saveManagement.Text = "Save";
            this.btn_saveManagement.UseVisualStyleBackColor = true;
            this.btn_saveManagement.Click += new System.EventHandler(this.btn_saveManagement_Click);
            // 
            // btn_cancelManagement
            // 
            this.btn_cancelManagement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cancelManagement.Location = new System.Drawing.Point(565, 5);
            this.btn_cancelManagement.Name = "btn_cancelManagement";
            this.btn_cancelManagement.Size = new System.Drawing.Size(75, 23);
            this.btn_cancelManagement.TabIndex = 5;
            this.btn_cancelManagement.Text = "Cancel";
            this.btn_cancelManagement.UseVisualStyleBackColor = true;
            this.btn_cancelManagement.Click += new System.EventHandler(this.btn_cancelManagement_Click);
            // 
            // pnl_rows
            // 
            this.pnl_rows.AutoScroll = true;
            this.pnl_rows.Controls.Add(this.dblp_rotation);
            this.pnl_rows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_rows.Location = new System.Drawing.Point(0, 90);
            this.pnl_rows.Name = "pnl_rows";
            this.pnl_rows.Size = new System.Drawing.Size(656, 335);
            this.pnl_rows.TabIndex = 2;
            // 
            // dblp_rotation
            // 
            this.dblp_rotation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dblp_rotation.BackColor = System.Drawing.SystemColors.Control;
            this.dblp_rotation.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.dblp_rotation.ColumnCount = 9;
            this.dblp_rotation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.dblp_rotation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.dblp_rotation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.dblp_rotation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.dblp_rotation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.dblp_rotation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.dblp_rotation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.dblp_rotation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.dblp_rotation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.dblp_rotation.Controls.Add(this.lbl_date_header, 0, 0);
            this.dblp_rotation.Controls.Add(this.lbl_operation_header, 1, 0);
            this.dblp_rotation.Controls.Add(this.lbl_crop_header, 2, 0);
            this.dblp_rotation.Controls.Add(this.lbl_residue_header, 3, 0);
            this.dblp_rotation.Controls.Add(this.lbl_residueAmount_header, 4, 0);
            this.dblp_rotation.Controls.Add(this.lbl_yield_header, 5, 0);
            this.dblp_rotation.Controls.Add(this.lbl_yieldUnit_header, 6, 0);
            this.dblp_rotation.Controls.Add(this.lbl_rowDirection_header, 7, 0);
            this.dblp_rotation.HeaderColor = System.Drawing.Color.LightGray;
            this.dblp_rotation.Location = new System.Drawing.Point(12, 3);
            this.dblp_rotation.Name = "dblp_rotation";
            this.dblp_rotation.RowCount = 1;
            this.dblp_rotation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.dblp_rotation.Size = new System.Drawing.Size(628, 40);
            this.dblp_rotation.TabIndex = 0;
            // 
            // lbl_date_header
            // 
            this.lbl_date_header.BackColor = System.Drawing.Color.LightGray;
            this.lbl_date_header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_date_header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl_date_header.Name = "lbl_date_header";
            this.lbl_date_header.TabIndex = 0;
            this.lbl_date_header.Text = "Date";
            this.lbl_date_header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_operation_header
            // 
            this.lbl_operation_header.BackColor = System.Drawing.Color.LightGray;
            this.lbl_operation_header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_operation_header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl_operation_header.Name = "lbl_operation_header";
            this.lbl_operation_header.TabIndex = 1;
            this.lbl_operation_header.Text = "Operation";
            this.lbl_operation_header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_crop_header
            // 
            this.lbl_crop_header.BackColor = System.Drawing.Color.LightGray;
            this.lbl_crop_header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_crop_header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl_crop_header.Name = "lbl_crop_header";
            this.lbl_crop_header.TabIndex = 2;
            this.lbl_crop_header.Text = "Crop";
            this.lbl_crop_header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_residue_header
            // 
            this.lbl_residue_header.BackColor = System.Drawing.Color.LightGray;
            this.lbl_residue_header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_residue_header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl_residue_header.Name = "lbl_residue_header";
            this.lbl_residue_header.TabIndex = 3;
            this.lbl_residue_header.Text = "Residue";
            this.lbl_residue_header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_residueAmount_header
            // 
            this.lbl_residueAmount_header.BackColor = System.Drawing.Color.LightGray;
            this.lbl_residueAmount_header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_residueAmount_header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl_residueAmount_header.Name = "lbl_residueAmount_header";
            this.lbl_residueAmount_header.TabIndex = 4;
            this.lbl_residueAmount_header.Text = "Residue Amount (lb/ac)";
            this.lbl_residueAmount_header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_yield_header
            // 
            this.lbl_yield_header.BackColor = System.Drawing.Color.LightGray;
            this.lbl_yield_header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_yield_header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl_yield_header.Name = "lbl_yield_header";
            this.lbl_yield_header.TabIndex = 5;
            this.lbl_yield_header.Text = "Yield";
            this.lbl_yield_header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_yieldUnit_header
            // 
            this.lbl_yieldUnit_header.BackColor = System.Drawing.Color.LightGray;
            this.lbl_yieldUnit_header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_yieldUnit_header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl_yieldUnit_header.Name = "lbl_yieldUnit_header";
            this.lbl_yieldUnit_header.TabIndex = 6;
            this.lbl_yieldUnit_header.Text = "Yield Unit";
            this.lbl_yieldUnit_header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_rowDirection_header
            // 
            this.lbl_rowDirection_header.BackColor = System.Drawing.Color.LightGray;
            this.lbl_rowDirection_header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_rowDirection_header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbl_rowDirection_header.Name = "lbl_rowDirection_header";
            this.lbl_rowDirection_header.TabIndex = 7;
            this.lbl_rowDirection_header.Text = "Row Direction °";
            this.lbl_rowDirection_header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RotationBuilder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnl_rows);
            this.Controls.Add(this.pnl_name);
            this.Controls.Add(this.pnl_search);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RotationBuilder";
            this.Size = new System.Drawing.Size(656, 425);
            this.pnl_search.ResumeLayout(false);
            this.pnl_search.PerformLayout();
            this.pnl_name.ResumeLayout(false);
            this.pnl_name.PerformLayout();
            this.dblp_rotation.ResumeLayout(false);
            this.pnl_rows.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnl_search;
        private System.Windows.Forms.Label lbl_search_desc;
        private System.Windows.Forms.TextBox tb_search;
        private System.Windows.Forms.Button btn_search;
        private MouseTransparentComboBox cb_searchResults;
        private System.Windows.Forms.Panel pnl_name;
        private System.Windows.Forms.Label lbl_manName;
        private System.Windows.Forms.TextBox tb_manName;
        private System.Windows.Forms.LinkLabel lnk_addOperation;
        private System.Windows.Forms.LinkLabel lnk_stir;
        private System.Windows.Forms.Button btn_saveManagement;
        private System.Windows.Forms.Button btn_cancelManagement;
        private System.Windows.Forms.Panel pnl_rows;
        private DBLayoutPanel dblp_rotation;
        private System.Windows.Forms.Label lbl_date_header;
        private System.Windows.Forms.Label lbl_operation_header;
        private System.Windows.Forms.Label lbl_crop_header;
        private System.Windows.Forms.Label lbl_residue_header;
        private System.Windows.Forms.Label lbl_residueAmount_header;
        private System.Windows.Forms.Label lbl_yield_header;
        private System.Windows.Forms.Label lbl_yieldUnit_header;
        private System.Windows.Forms.Label lbl_rowDirection_header;
        private System.Windows.Forms.ToolTip tt_rows;
    }
}
