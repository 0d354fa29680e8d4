namespace IntegratedErosionToolkit
{
    partial class FormSettings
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.chb_name_labels = new System.Windows.Forms.CheckBox();
            this.gb_labels = new System.Windows.Forms.GroupBox();
            this.chb_farm_number = new System.Windows.Forms.CheckBox();
            this.chb_tract_labels = new System.Windows.Forms.CheckBox();
            this.tc_settings = new System.Windows.Forms.TabControl();
            this.tab_iet_settings = new System.Windows.Forms.TabPage();
            this.gb_save_options = new System.Windows.Forms.GroupBox();
            this.chb_aoaName = new System.Windows.Forms.CheckBox();
            this.chb_plu = new System.Windows.Forms.CheckBox();
            this.chb_tractNumber = new System.Windows.Forms.CheckBox();
            this.chb_farmNumber = new System.Windows.Forms.CheckBox();
            this.chb_layerName = new System.Windows.Forms.CheckBox();
            this.tb_timeout = new System.Windows.Forms.TextBox();
            this.lbl_timeout = new System.Windows.Forms.Label();
            this.chb_debug = new System.Windows.Forms.CheckBox();
            this.tab_urls = new System.Windows.Forms.TabPage();
            this.pnl_urls = new System.Windows.Forms.Panel();
            this.btn_testURLs = new System.Windows.Forms.Button();
            this.gb_services = new System.Windows.Forms.GroupBox();
            this.lbl_state_county_url = new System.Windows.Forms.Label();
            this.tb_state_county_url = new System.Windows.Forms.TextBox();
            this.tb_cmz_url = new System.Windows.Forms.TextBox();
            this.lbl_cmz_url = new System.Windows.Forms.Label();
            this.tb_fuel_url = new System.Windows.Forms.TextBox();
            this.lbl_fuels_url = new System.Windows.Forms.Label();
            this.tb_feedback_url = new System.Windows.Forms.TextBox();
            this.lbl_feedback_url = new System.Windows.Forms.Label();
            this.tb_dataVersion_url = new System.Windows.Forms.TextBox();
            this.lbl_davaVersion_url = new System.Windows.Forms.Label();
            this.tb_report_url = new System.Windows.Forms.TextBox();
            this.lbl_report_url = new System.Windows.Forms.Label();
            this.tb_hes_url = new System.Windows.Forms.TextBox();
            this.lbl_hes_url = new System.Windows.Forms.Label();
            this.tb_strip_url = new System.Windows.Forms.TextBox();
            this.lbl_strip_url = new System.Windows.Forms.Label();
            this.tb_contour_url = new System.Windows.Forms.TextBox();
            this.lbl_contour_url = new System.Windows.Forms.Label();
            this.tb_residue_url = new System.Windows.Forms.TextBox();
            this.lbl_residue_url = new System.Windows.Forms.Label();
            this.tb_operation_url = new System.Windows.Forms.TextBox();
            this.lbl_operation_url = new System.Windows.Forms.Label();
            this.tb_management_url = new System.Windows.Forms.TextBox();
            this.lbl_management_url = new System.Windows.Forms.Label();
            this.tb_crop_url = new System.Windows.Forms.TextBox();
            this.lbl_crop_url = new System.Windows.Forms.Label();
            this.tb_weps_url = new System.Windows.Forms.TextBox();
            this.lbl_weps_url = new System.Windows.Forms.Label();
            this.tb_r2_url = new System.Windows.Forms.TextBox();
            this.lbl_r2_url = new System.Windows.Forms.Label();
            this.tb_climate_url = new System.Windows.Forms.TextBox();
            this.lbl_climate_url = new System.Windows.Forms.Label();
            this.tb_barrier_url = new System.Windows.Forms.TextBox();
            this.lbl_barriers_url = new System.Windows.Forms.Label();
            this.tb_soil_url = new System.Windows.Forms.TextBox();
            this.lbl_soil_url = new System.Windows.Forms.Label();
            this.btn_reset = new System.Windows.Forms.Button();
            this.ep_settings = new System.Windows.Forms.ErrorProvider(this.components);
            this.gb_labels.SuspendLayout();
            this.tc_settings.SuspendLayout();
            this.tab_iet_settings.SuspendLayout();
            this.gb_save_options.SuspendLayout();
            this.tab_urls.SuspendLayout();
            this.pnl_urls.SuspendLayout();
            this.gb_services.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ep_settings)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_ok
            // 
            this.btn_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ok.Location = new System.Drawing.Point(297, 583);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 24);
            this.btn_ok.TabIndex = 10;
            this.btn_ok.Text = "Ok";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cancel.Location = new System.Drawing.Point(219, 583);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 24);
            this.btn_cancel.TabIndex = 11;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // chb_name_labels
            // 
            this.chb_name_labels.AutoSize = true;
            this.chb_name_labels.Checked = true;
            this.chb_name_labels.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_name_labels.Location = new System.Drawing.Point(6, 19);
            this.chb_name_labels.Name = "chb_name_labels";
            this.chb_name_labels.Size = new System.Drawing.Size(77, 17);
            this.chb_name_labels.TabIndex = 2;
            this.chb_name_labels.Text = "AoA Name";
            this.chb_name_labels.UseVisualStyleBackColor = true;
            // 
            // gb_labels
            // 
            this.gb_labels.Controls.Add(this.chb_farm_number);
            this.gb_labels.Controls.Add(this.chb_tract_labels);
            this.gb_labels.Controls.Add(this.chb_name_labels);
            this.gb_labels.Location = new System.Drawing.Point(0, 0);
            this.gb_labels.Name = "gb_labels";
            this.gb_labels.Size = new System.Drawing.Size(127, 96);
            this.gb_labels.TabIndex = 1;
            this.gb_labels.TabStop = false;
            this.gb_labels.Text = "Labels";
            // 
            // chb_farm_number
            // 
            this.chb_farm_number.AutoSize = true;
            this.chb_farm_number.Location = new System.Drawing.Point(6, 67);
            this.chb_farm_number.Name = "chb_farm_number";
            this.chb_farm_number.Size = new System.Drawing.Size(113, 17);
            this.chb_farm_number.TabIndex = 4;
            this.chb_farm_number.Text = "CLU Farm Number";
            this.chb_farm_number.UseVisualStyleBackColor = true;
            // 
            // chb_tract_labels
            // 
            this.chb_tract_labels.AutoSize = true;
            this.chb_tract_labels.Location = new System.Drawing.Point(7, 43);
            this.chb_tract_labels.Name = "chb_tract_labels";
            this.chb_tract_labels.Size = new System.Drawing.Size(91, 17);
            this.chb_tract_labels.TabIndex = 3;
            this.chb_tract_labels.Text = "Tract Number";
            this.chb_tract_labels.UseVisualStyleBackColor = true;
            // 
            // tc_settings
            // 
            this.tc_settings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tc_settings.Controls.Add(this.tab_iet_settings);
            this.tc_settings.Location = new System.Drawing.Point(-3, 1);
            this.tc_settings.Name = "tc_settings";
            this.tc_settings.SelectedIndex = 0;
            this.tc_settings.Size = new System.Drawing.Size(375, 579);
            this.tc_settings.TabIndex = 0;
            // 
            // tab_iet_settings
            // 
            this.tab_iet_settings.BackColor = System.Drawing.SystemColors.Control;
            this.tab_iet_settings.Controls.Add(this.gb_save_options);
            this.tab_iet_settings.Controls.Add(this.tb_timeout);
            this.tab_iet_settings.Controls.Add(this.lbl_timeout);
            this.tab_iet_settings.Controls.Add(this.chb_debug);
            this.tab_iet_settings.Controls.Add(this.gb_labels);
            this.tab_iet_settings.Location = new System.Drawing.Point(4, 22);
            this.tab_iet_settings.Name = "tab_iet_settings";
            this.tab_iet_settings.Padding = new System.Windows.Forms.Padding(3);
            this.tab_iet_settings.Size = new System.Drawing.Size(367, 553);
            this.tab_iet_settings.TabIndex = 0;
            this.tab_iet_settings.Text = "Setttings";
            // 
            // gb_save_options
            // 
            this.gb_save_options.Controls.Add(this.chb_aoaName);
            this.gb_save_options.Controls.Add(this.chb_plu);
            this.gb_save_options.Controls.Add(this.chb_tractNumber);
            this.gb_save_options.Controls.Add(this.chb_farmNumber);
            this.gb_save_options.Controls.Add(this.chb_layerName);
            this.gb_save_options.Location = new System.Drawing.Point(0, 102);
            this.gb_save_options.Name = "gb_save_options";
            this.gb_save_options.Size = new System.Drawing.Size(188, 141);
            this.gb_save_options.TabIndex = 12;
            this.gb_save_options.TabStop = false;
            this.gb_save_options.Text = "Save Options";
            // 
            // chb_aoaName
            // 
            this.chb_aoaName.AutoSize = true;
            this.chb_aoaName.Checked = true;
            this.chb_aoaName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_aoaName.Location = new System.Drawing.Point(7, 116);
            this.chb_aoaName.Name = "chb_aoaName";
            this.chb_aoaName.Size = new System.Drawing.Size(161, 17);
            this.chb_aoaName.TabIndex = 4;
            this.chb_aoaName.Text = "Area of Analysis (AoA) Name";
            this.chb_aoaName.UseVisualStyleBackColor = true;
            // 
            // chb_plu
            // 
            this.chb_plu.AutoSize = true;
            this.chb_plu.Checked = true;
            this.chb_plu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_plu.Location = new System.Drawing.Point(7, 92);
            this.chb_plu.Name = "chb_plu";
            this.chb_plu.Size = new System.Drawing.Size(146, 17);
            this.chb_plu.TabIndex = 3;
            this.chb_plu.Text = "Planning Land Unit (PLU)";
            this.chb_plu.UseVisualStyleBackColor = true;
            // 
            // chb_tractNumber
            // 
            this.chb_tractNumber.AutoSize = true;
            this.chb_tractNumber.Checked = true;
            this.chb_tractNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_tractNumber.Location = new System.Drawing.Point(6, 68);
            this.chb_tractNumber.Name = "chb_tractNumber";
            this.chb_tractNumber.Size = new System.Drawing.Size(114, 17);
            this.chb_tractNumber.TabIndex = 2;
            this.chb_tractNumber.Text = "FSA Tract Number";
            this.chb_tractNumber.UseVisualStyleBackColor = true;
            // 
            // chb_farmNumber
            // 
            this.chb_farmNumber.AutoSize = true;
            this.chb_farmNumber.Checked = true;
            this.chb_farmNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_farmNumber.Location = new System.Drawing.Point(6, 45);
            this.chb_farmNumber.Name = "chb_farmNumber";
            this.chb_farmNumber.Size = new System.Drawing.Size(112, 17);
            this.chb_farmNumber.TabIndex = 1;
            this.chb_farmNumber.Text = "FSA Farm Number";
            this.chb_farmNumber.UseVisualStyleBackColor = true;
            // 
            // chb_layerName
            // 
            this.chb_layerName.AutoSize = true;
            this.chb_layerName.Checked = true;
            this.chb_layerName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_layerName.Location = new System.Drawing.Point(6, 19);
            this.chb_layerName.Name = "chb_layerName";
            this.chb_layerName.Size = new System.Drawing.Size(103, 17);
            this.chb_layerName.TabIndex = 0;
            this.chb_layerName.Text = "IET Layer Name";
            this.chb_layerName.UseVisualStyleBackColor = true;
            // 
            // tb_timeout
            // 
            this.tb_timeout.Location = new System.Drawing.Point(242, 27);
            this.tb_timeout.Name = "tb_timeout";
            this.tb_timeout.Size = new System.Drawing.Size(100, 20);
            this.tb_timeout.TabIndex = 11;
            this.tb_timeout.TextChanged += new System.EventHandler(this.tb_timeout_TextChanged);
            // 
            // lbl_timeout
            // 
            this.lbl_timeout.AutoSize = true;
            this.lbl_timeout.Location = new System.Drawing.Point(134, 30);
            this.lbl_timeout.Name = "lbl_timeout";
            this.lbl_timeout.Size = new System.Drawing.Size(102, 13);
            this.lbl_timeout.TabIndex = 10;
            this.lbl_timeout.Text = "Model Timeout (min)";
            // 
            // chb_debug
            // 
            this.chb_debug.AutoSize = true;
            this.chb_debug.Checked = true;
            this.chb_debug.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_debug.Enabled = false;
            this.chb_debug.Location = new System.Drawing.Point(133, 6);
            this.chb_debug.Name = "chb_debug";
            this.chb_debug.Size = new System.Drawing.Size(88, 17);
            this.chb_debug.TabIndex = 9;
            this.chb_debug.Text = "Debug Mode";
            this.chb_debug.UseVisualStyleBackColor = true;
            // 
            // tab_urls
            // 
            this.tab_urls.BackColor = System.Drawing.SystemColors.Control;
            this.tab_urls.Controls.Add(this.pnl_urls);
            this.tab_urls.Location = new System.Drawing.Point(4, 22);
            this.tab_urls.Name = "tab_urls";
            this.tab_urls.Padding = new System.Windows.Forms.Padding(3);
            this.tab_urls.Size = new System.Drawing.Size(367, 553);
            this.tab_urls.TabIndex = 1;
            this.tab_urls.Text = "URLs";
            // 
            // pnl_urls
            // 
            this.pnl_urls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_urls.AutoScroll = true;
            this.pnl_urls.Controls.Add(this.btn_testURLs);
            this.pnl_urls.Controls.Add(this.gb_services);
            this.pnl_urls.Controls.Add(this.btn_reset);
            this.pnl_urls.Location = new System.Drawing.Point(0, 0);
            this.pnl_urls.Name = "pnl_urls";
            this.pnl_urls.Size = new System.Drawing.Size(367, 554);
            this.pnl_urls.TabIndex = 9;
            // 
            // btn_testURLs
            // 
            this.btn_testURLs.Location = new System.Drawing.Point(100, 518);
            this.btn_testURLs.Name = "btn_testURLs";
            this.btn_testURLs.Size = new System.Drawing.Size(75, 23);
            this.btn_testURLs.TabIndex = 27;
            this.btn_testURLs.Text = "Test URLs";
            this.btn_testURLs.UseVisualStyleBackColor = true;
            this.btn_testURLs.Click += new System.EventHandler(this.btn_testURLs_Click);
            // 
            // gb_services
            // 
            this.gb_services.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_services.AutoSize = true;
            this.gb_services.Controls.Add(this.lbl_state_county_url);
            this.gb_services.Controls.Add(this.tb_state_county_url);
            this.gb_services.Controls.Add(this.tb_cmz_url);
            this.gb_services.Controls.Add(this.lbl_cmz_url);
            this.gb_services.Controls.Add(this.tb_fuel_url);
            this.gb_services.Controls.Add(this.lbl_fuels_url);
            this.gb_services.Controls.Add(this.tb_feedback_url);
            this.gb_services.Controls.Add(this.lbl_feedback_url);
            this.gb_services.Controls.Add(this.tb_dataVersion_url);
            this.gb_services.Controls.Add(this.lbl_davaVersion_url);
            this.gb_services.Controls.Add(this.tb_report_url);
            this.gb_services.Controls.Add(this.lbl_report_url);
            this.gb_services.Controls.Add(this.tb_hes_url);
            this.gb_services.Controls.Add(this.lbl_hes_url);
            this.gb_services.Controls.Add(this.tb_strip_url);
            this.gb_services.Controls.Add(this.lbl_strip_url);
            this.gb_services.Controls.Add(this.tb_contour_url);
            this.gb_services.Controls.Add(this.lbl_contour_url);
            this.gb_services.Controls.Add(this.tb_residue_url);
            this.gb_services.Controls.Add(this.lbl_residue_url);
            this.gb_services.Controls.Add(this.tb_operation_url);
            this.gb_services.Controls.Add(this.lbl_operation_url);
            this.gb_services.Controls.Add(this.tb_management_url);
            this.gb_services.Controls.Add(this.lbl_management_url);
            this.gb_services.Controls.Add(this.tb_crop_url);
            this.gb_services.Controls.Add(this.lbl_crop_url);
            this.gb_services.Controls.Add(this.tb_weps_url);
            this.gb_services.Controls.Add(this.lbl_weps_url);
            this.gb_services.Controls.Add(this.tb_r2_url);
            this.gb_services.Controls.Add(this.lbl_r2_url);
            this.gb_services.Controls.Add(this.tb_climate_url);
            this.gb_services.Controls.Add(this.lbl_climate_url);
            this.gb_services.Controls.Add(this.tb_barrier_url);
            this.gb_services.Controls.Add(this.lbl_barriers_url);
            this.gb_services.Controls.Add(this.tb_soil_url);
            this.gb_services.Controls.Add(this.lbl_soil_url);
            this.gb_services.Location = new System.Drawing.Point(3, 3);
            this.gb_services.Name = "gb_services";
            this.gb_services.Size = new System.Drawing.Size(361, 509);
            this.gb_services.TabIndex = 6;
            this.gb_services.TabStop = false;
            this.gb_services.Text = "Service URLs";
            // 
            // lbl_state_county_url
            // 
            this.lbl_state_county_url.AutoSize = true;
            this.lbl_state_county_url.Location = new System.Drawing.Point(9, 473);
            this.lbl_state_county_url.Name = "lbl_state_county_url";
            this.lbl_state_county_url.Size = new System.Drawing.Size(68, 13);
            this.lbl_state_county_url.TabIndex = 39;
            this.lbl_state_county_url.Text = "State County";
            // 
            // tb_state_county_url
            // 
            this.tb_state_county_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_state_county_url.Location = new System.Drawing.Point(83, 470);
            this.tb_state_county_url.Name = "tb_state_county_url";
            this.tb_state_county_url.Size = new System.Drawing.Size(272, 20);
            this.tb_state_county_url.TabIndex = 38;
            // 
            // tb_cmz_url
            // 
            this.tb_cmz_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_cmz_url.Location = new System.Drawing.Point(83, 443);
            this.tb_cmz_url.Name = "tb_cmz_url";
            this.tb_cmz_url.Size = new System.Drawing.Size(272, 20);
            this.tb_cmz_url.TabIndex = 37;
            // 
            // lbl_cmz_url
            // 
            this.lbl_cmz_url.AutoSize = true;
            this.lbl_cmz_url.Location = new System.Drawing.Point(46, 446);
            this.lbl_cmz_url.Name = "lbl_cmz_url";
            this.lbl_cmz_url.Size = new System.Drawing.Size(30, 13);
            this.lbl_cmz_url.TabIndex = 36;
            this.lbl_cmz_url.Text = "CMZ";
            // 
            // tb_fuel_url
            // 
            this.tb_fuel_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_fuel_url.Location = new System.Drawing.Point(83, 361);
            this.tb_fuel_url.Name = "tb_fuel_url";
            this.tb_fuel_url.Size = new System.Drawing.Size(272, 20);
            this.tb_fuel_url.TabIndex = 25;
            // 
            // lbl_fuels_url
            // 
            this.lbl_fuels_url.AutoSize = true;
            this.lbl_fuels_url.Location = new System.Drawing.Point(49, 364);
            this.lbl_fuels_url.Name = "lbl_fuels_url";
            this.lbl_fuels_url.Size = new System.Drawing.Size(27, 13);
            this.lbl_fuels_url.TabIndex = 35;
            this.lbl_fuels_url.Text = "Fuel";
            // 
            // tb_feedback_url
            // 
            this.tb_feedback_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_feedback_url.Location = new System.Drawing.Point(83, 415);
            this.tb_feedback_url.Name = "tb_feedback_url";
            this.tb_feedback_url.Size = new System.Drawing.Size(272, 20);
            this.tb_feedback_url.TabIndex = 24;
            // 
            // lbl_feedback_url
            // 
            this.lbl_feedback_url.AutoSize = true;
            this.lbl_feedback_url.Location = new System.Drawing.Point(22, 418);
            this.lbl_feedback_url.Name = "lbl_feedback_url";
            this.lbl_feedback_url.Size = new System.Drawing.Size(55, 13);
            this.lbl_feedback_url.TabIndex = 33;
            this.lbl_feedback_url.Text = "Feedback";
            // 
            // tb_dataVersion_url
            // 
            this.tb_dataVersion_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_dataVersion_url.Location = new System.Drawing.Point(82, 388);
            this.tb_dataVersion_url.Name = "tb_dataVersion_url";
            this.tb_dataVersion_url.Size = new System.Drawing.Size(273, 20);
            this.tb_dataVersion_url.TabIndex = 23;
            // 
            // lbl_davaVersion_url
            // 
            this.lbl_davaVersion_url.AutoSize = true;
            this.lbl_davaVersion_url.Location = new System.Drawing.Point(8, 391);
            this.lbl_davaVersion_url.Name = "lbl_davaVersion_url";
            this.lbl_davaVersion_url.Size = new System.Drawing.Size(68, 13);
            this.lbl_davaVersion_url.TabIndex = 31;
            this.lbl_davaVersion_url.Text = "Data Version";
            // 
            // tb_report_url
            // 
            this.tb_report_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_report_url.Location = new System.Drawing.Point(82, 126);
            this.tb_report_url.Name = "tb_report_url";
            this.tb_report_url.Size = new System.Drawing.Size(273, 20);
            this.tb_report_url.TabIndex = 22;
            // 
            // lbl_report_url
            // 
            this.lbl_report_url.AutoSize = true;
            this.lbl_report_url.Location = new System.Drawing.Point(37, 129);
            this.lbl_report_url.Name = "lbl_report_url";
            this.lbl_report_url.Size = new System.Drawing.Size(39, 13);
            this.lbl_report_url.TabIndex = 29;
            this.lbl_report_url.Text = "Report";
            // 
            // tb_hes_url
            // 
            this.tb_hes_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_hes_url.Location = new System.Drawing.Point(82, 309);
            this.tb_hes_url.Name = "tb_hes_url";
            this.tb_hes_url.Size = new System.Drawing.Size(273, 20);
            this.tb_hes_url.TabIndex = 21;
            // 
            // lbl_hes_url
            // 
            this.lbl_hes_url.AutoSize = true;
            this.lbl_hes_url.Location = new System.Drawing.Point(47, 312);
            this.lbl_hes_url.Name = "lbl_hes_url";
            this.lbl_hes_url.Size = new System.Drawing.Size(29, 13);
            this.lbl_hes_url.TabIndex = 27;
            this.lbl_hes_url.Text = "HES";
            // 
            // tb_strip_url
            // 
            this.tb_strip_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_strip_url.Location = new System.Drawing.Point(82, 282);
            this.tb_strip_url.Name = "tb_strip_url";
            this.tb_strip_url.Size = new System.Drawing.Size(273, 20);
            this.tb_strip_url.TabIndex = 20;
            // 
            // lbl_strip_url
            // 
            this.lbl_strip_url.AutoSize = true;
            this.lbl_strip_url.Location = new System.Drawing.Point(48, 285);
            this.lbl_strip_url.Name = "lbl_strip_url";
            this.lbl_strip_url.Size = new System.Drawing.Size(28, 13);
            this.lbl_strip_url.TabIndex = 25;
            this.lbl_strip_url.Text = "Strip";
            // 
            // tb_contour_url
            // 
            this.tb_contour_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_contour_url.Location = new System.Drawing.Point(82, 256);
            this.tb_contour_url.Name = "tb_contour_url";
            this.tb_contour_url.Size = new System.Drawing.Size(273, 20);
            this.tb_contour_url.TabIndex = 19;
            // 
            // lbl_contour_url
            // 
            this.lbl_contour_url.AutoSize = true;
            this.lbl_contour_url.Location = new System.Drawing.Point(32, 259);
            this.lbl_contour_url.Name = "lbl_contour_url";
            this.lbl_contour_url.Size = new System.Drawing.Size(44, 13);
            this.lbl_contour_url.TabIndex = 23;
            this.lbl_contour_url.Text = "Contour";
            // 
            // tb_residue_url
            // 
            this.tb_residue_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_residue_url.Location = new System.Drawing.Point(82, 230);
            this.tb_residue_url.Name = "tb_residue_url";
            this.tb_residue_url.Size = new System.Drawing.Size(273, 20);
            this.tb_residue_url.TabIndex = 18;
            // 
            // lbl_residue_url
            // 
            this.lbl_residue_url.AutoSize = true;
            this.lbl_residue_url.Location = new System.Drawing.Point(30, 233);
            this.lbl_residue_url.Name = "lbl_residue_url";
            this.lbl_residue_url.Size = new System.Drawing.Size(46, 13);
            this.lbl_residue_url.TabIndex = 21;
            this.lbl_residue_url.Text = "Residue";
            // 
            // tb_operation_url
            // 
            this.tb_operation_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_operation_url.Location = new System.Drawing.Point(82, 177);
            this.tb_operation_url.Name = "tb_operation_url";
            this.tb_operation_url.Size = new System.Drawing.Size(273, 20);
            this.tb_operation_url.TabIndex = 17;
            // 
            // lbl_operation_url
            // 
            this.lbl_operation_url.AutoSize = true;
            this.lbl_operation_url.Location = new System.Drawing.Point(23, 180);
            this.lbl_operation_url.Name = "lbl_operation_url";
            this.lbl_operation_url.Size = new System.Drawing.Size(53, 13);
            this.lbl_operation_url.TabIndex = 19;
            this.lbl_operation_url.Text = "Operation";
            // 
            // tb_management_url
            // 
            this.tb_management_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_management_url.Location = new System.Drawing.Point(82, 152);
            this.tb_management_url.Name = "tb_management_url";
            this.tb_management_url.Size = new System.Drawing.Size(273, 20);
            this.tb_management_url.TabIndex = 16;
            // 
            // lbl_management_url
            // 
            this.lbl_management_url.AutoSize = true;
            this.lbl_management_url.Location = new System.Drawing.Point(7, 155);
            this.lbl_management_url.Name = "lbl_management_url";
            this.lbl_management_url.Size = new System.Drawing.Size(69, 13);
            this.lbl_management_url.TabIndex = 17;
            this.lbl_management_url.Text = "Management";
            // 
            // tb_crop_url
            // 
            this.tb_crop_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_crop_url.Location = new System.Drawing.Point(82, 204);
            this.tb_crop_url.Name = "tb_crop_url";
            this.tb_crop_url.Size = new System.Drawing.Size(273, 20);
            this.tb_crop_url.TabIndex = 15;
            // 
            // lbl_crop_url
            // 
            this.lbl_crop_url.AutoSize = true;
            this.lbl_crop_url.Location = new System.Drawing.Point(47, 207);
            this.lbl_crop_url.Name = "lbl_crop_url";
            this.lbl_crop_url.Size = new System.Drawing.Size(29, 13);
            this.lbl_crop_url.TabIndex = 15;
            this.lbl_crop_url.Text = "Crop";
            // 
            // tb_weps_url
            // 
            this.tb_weps_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_weps_url.Location = new System.Drawing.Point(82, 100);
            this.tb_weps_url.Name = "tb_weps_url";
            this.tb_weps_url.Size = new System.Drawing.Size(273, 20);
            this.tb_weps_url.TabIndex = 11;
            // 
            // lbl_weps_url
            // 
            this.lbl_weps_url.AutoSize = true;
            this.lbl_weps_url.Location = new System.Drawing.Point(37, 103);
            this.lbl_weps_url.Name = "lbl_weps_url";
            this.lbl_weps_url.Size = new System.Drawing.Size(39, 13);
            this.lbl_weps_url.TabIndex = 9;
            this.lbl_weps_url.Text = "WEPS";
            // 
            // tb_r2_url
            // 
            this.tb_r2_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_r2_url.Location = new System.Drawing.Point(82, 74);
            this.tb_r2_url.Name = "tb_r2_url";
            this.tb_r2_url.Size = new System.Drawing.Size(274, 20);
            this.tb_r2_url.TabIndex = 10;
            // 
            // lbl_r2_url
            // 
            this.lbl_r2_url.AutoSize = true;
            this.lbl_r2_url.Location = new System.Drawing.Point(36, 77);
            this.lbl_r2_url.Name = "lbl_r2_url";
            this.lbl_r2_url.Size = new System.Drawing.Size(40, 13);
            this.lbl_r2_url.TabIndex = 7;
            this.lbl_r2_url.Text = "Rusle2";
            // 
            // tb_climate_url
            // 
            this.tb_climate_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_climate_url.Location = new System.Drawing.Point(82, 48);
            this.tb_climate_url.Name = "tb_climate_url";
            this.tb_climate_url.Size = new System.Drawing.Size(273, 20);
            this.tb_climate_url.TabIndex = 9;
            // 
            // lbl_climate_url
            // 
            this.lbl_climate_url.AutoSize = true;
            this.lbl_climate_url.Location = new System.Drawing.Point(35, 51);
            this.lbl_climate_url.Name = "lbl_climate_url";
            this.lbl_climate_url.Size = new System.Drawing.Size(41, 13);
            this.lbl_climate_url.TabIndex = 5;
            this.lbl_climate_url.Text = "Climate";
            // 
            // tb_barrier_url
            // 
            this.tb_barrier_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_barrier_url.Location = new System.Drawing.Point(82, 335);
            this.tb_barrier_url.Name = "tb_barrier_url";
            this.tb_barrier_url.Size = new System.Drawing.Size(273, 20);
            this.tb_barrier_url.TabIndex = 14;
            // 
            // lbl_barriers_url
            // 
            this.lbl_barriers_url.AutoSize = true;
            this.lbl_barriers_url.Location = new System.Drawing.Point(39, 338);
            this.lbl_barriers_url.Name = "lbl_barriers_url";
            this.lbl_barriers_url.Size = new System.Drawing.Size(37, 13);
            this.lbl_barriers_url.TabIndex = 3;
            this.lbl_barriers_url.Text = "Barrier";
            // 
            // tb_soil_url
            // 
            this.tb_soil_url.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_soil_url.Location = new System.Drawing.Point(82, 22);
            this.tb_soil_url.Name = "tb_soil_url";
            this.tb_soil_url.Size = new System.Drawing.Size(273, 20);
            this.tb_soil_url.TabIndex = 8;
            // 
            // lbl_soil_url
            // 
            this.lbl_soil_url.AutoSize = true;
            this.lbl_soil_url.Location = new System.Drawing.Point(52, 25);
            this.lbl_soil_url.Name = "lbl_soil_url";
            this.lbl_soil_url.Size = new System.Drawing.Size(24, 13);
            this.lbl_soil_url.TabIndex = 0;
            this.lbl_soil_url.Text = "Soil";
            // 
            // btn_reset
            // 
            this.btn_reset.Location = new System.Drawing.Point(11, 518);
            this.btn_reset.Name = "btn_reset";
            this.btn_reset.Size = new System.Drawing.Size(85, 23);
            this.btn_reset.TabIndex = 26;
            this.btn_reset.Text = "Reset Defaults";
            this.btn_reset.UseVisualStyleBackColor = true;
            this.btn_reset.Click += new System.EventHandler(this.btn_reset_Click);
            // 
            // ep_settings
            // 
            this.ep_settings.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ep_settings.ContainerControl = this;
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(374, 609);
            this.Controls.Add(this.tc_settings);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_ok);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormSettings";
            this.Text = "Settings";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSettings_KeyDown);
            this.gb_labels.ResumeLayout(false);
            this.gb_labels.PerformLayout();
            this.tc_settings.ResumeLayout(false);
            this.tab_iet_settings.ResumeLayout(false);
            this.tab_iet_settings.PerformLayout();
            this.gb_save_options.ResumeLayout(false);
            this.gb_save_options.PerformLayout();
            this.tab_urls.ResumeLayout(false);
            this.pnl_urls.ResumeLayout(false);
            this.pnl_urls.PerformLayout();
            this.gb_services.ResumeLayout(false);
            this.gb_services.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ep_settings)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.CheckBox chb_name_labels;
        private System.Windows.Forms.GroupBox gb_labels;
        private System.Windows.Forms.CheckBox chb_farm_number;
        private System.Windows.Forms.CheckBox chb_tract_labels;
        private System.Windows.Forms.TabControl tc_settings;
        private System.Windows.Forms.TabPage tab_iet_settings;
        private System.Windows.Forms.TabPage tab_urls;
        private System.Windows.Forms.Button btn_reset;
        private System.Windows.Forms.TextBox tb_soil_url;
        private System.Windows.Forms.Label lbl_soil_url;
        private System.Windows.Forms.Label lbl_barriers_url;
        private System.Windows.Forms.TextBox tb_barrier_url;
        private System.Windows.Forms.GroupBox gb_services;
        private System.Windows.Forms.Label lbl_climate_url;
        private System.Windows.Forms.TextBox tb_r2_url;
        private System.Windows.Forms.Label lbl_r2_url;
        private System.Windows.Forms.TextBox tb_climate_url;
        private System.Windows.Forms.Panel pnl_urls;
        private System.Windows.Forms.TextBox tb_weps_url;
        private System.Windows.Forms.Label lbl_weps_url;
        private System.Windows.Forms.TextBox tb_residue_url;
        private System.Windows.Forms.Label lbl_residue_url;
        private System.Windows.Forms.TextBox tb_operation_url;
        private System.Windows.Forms.Label lbl_operation_url;
        private System.Windows.Forms.TextBox tb_management_url;
        private System.Windows.Forms.Label lbl_management_url;
        private System.Windows.Forms.TextBox tb_crop_url;
        private System.Windows.Forms.Label lbl_crop_url;
        private System.Windows.Forms.TextBox tb_contour_url;
        private System.Windows.Forms.Label lbl_contour_url;
        private System.Windows.Forms.Label lbl_strip_url;
        private System.Windows.Forms.TextBox tb_strip_url;
        private System.Windows.Forms.TextBox tb_hes_url;
        private System.Windows.Forms.Label lbl_hes_url;
        private System.Windows.Forms.TextBox tb_report_url;
        private System.Windows.Forms.Label lbl_report_url;
        private System.Windows.Forms.TextBox tb_dataVersion_url;
        private System.Windows.Forms.Label lbl_davaVersion_url;
        private System.Windows.Forms.TextBox tb_feedback_url;
        private System.Windows.Forms.Label lbl_feedback_url;
        private System.Windows.Forms.TextBox tb_fuel_url;
        private System.Windows.Forms.Label lbl_fuels_url;
        private System.Windows.Forms.CheckBox chb_debug;
        private System.Windows.Forms.TextBox tb_cmz_url;
        private System.Windows.Forms.Label lbl_cmz_url;
        private System.Windows.Forms.Label lbl_state_county_url;
        private System.Windows.Forms.TextBox tb_state_county_url;
        private System.Windows.Forms.TextBox tb_timeout;
        private System.Windows.Forms.Label lbl_timeout;
        private System.Windows.Forms.ErrorProvider ep_settings;
        private System.Windows.Forms.Button btn_testURLs;
        private System.Windows.Forms.GroupBox gb_save_options;
        private System.Windows.Forms.CheckBox chb_tractNumber;
        private System.Windows.Forms.CheckBox chb_farmNumber;
        protected System.Windows.Forms.CheckBox chb_layerName;
        private System.Windows.Forms.CheckBox chb_aoaName;
        private System.Windows.Forms.CheckBox chb_plu;
    }
}
