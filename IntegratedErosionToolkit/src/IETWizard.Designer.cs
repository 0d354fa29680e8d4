using System.ComponentModel;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    partial class IETWizard
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IETWizard));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cm_slope_topo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsm_add_segment = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm_remove_segment = new System.Windows.Forms.ToolStripMenuItem();
            this.tb_soilType = new System.Windows.Forms.TextBox();
            this.lbl_soilType = new System.Windows.Forms.Label();
            this.pnl_loading = new System.Windows.Forms.Panel();
            this.gb_progress = new System.Windows.Forms.GroupBox();
            this.pBar_loading = new System.Windows.Forms.ProgressBar();
            this.lbl_progress = new System.Windows.Forms.Label();
            this.pnl_header = new System.Windows.Forms.Panel();
            this.lnk_aoaHeader = new System.Windows.Forms.LinkLabel();
            this.ms_menu = new System.Windows.Forms.MenuStrip();
            this.ts_file = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_copyTo = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_save = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_load = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_report = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_options = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutIETToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_feedback = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_save_NPAD = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_load_NPAD = new System.Windows.Forms.ToolStripMenuItem();
            this.generateIETOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lbl_man_search_desc = new System.Windows.Forms.Label();
            this.ep_man = new System.Windows.Forms.ErrorProvider(this.components);
            this.ep_rock_water = new System.Windows.Forms.ErrorProvider(this.components);
            this.ep_rock_wind = new System.Windows.Forms.ErrorProvider(this.components);
            this.ep_region_x = new System.Windows.Forms.ErrorProvider(this.components);
            this.ep_region_y = new System.Windows.Forms.ErrorProvider(this.components);
            this.ep_region_rad = new System.Windows.Forms.ErrorProvider(this.components);
            this.ep_region_ore = new System.Windows.Forms.ErrorProvider(this.components);
            this.collapsiblePanelBar1 = new CollapsiblePanelBar();
            this.cp_CropsOperations = new CollapsiblePanel();
            this.lbl_man_warning = new System.Windows.Forms.Label();
            this.lbl_cropsOperations_spinner = new System.Windows.Forms.Label();
            this.lbl_man_error = new System.Windows.Forms.Label();
            this.pnl_managementSegments = new System.Windows.Forms.Panel();
            this.btn_builder = new System.Windows.Forms.Button();
            this.dblp_managementSegments = new DBLayoutPanel(this.components);
            this.flp_managementOptions = new System.Windows.Forms.FlowLayoutPanel();
            this.lnk_createManagement = new System.Windows.Forms.LinkLabel();
            this.lnk_managementSearch = new System.Windows.Forms.LinkLabel();
            this.lnk_loadLocal = new System.Windows.Forms.LinkLabel();
            this.lbl_managementSegmentsLengthHeader = new System.Windows.Forms.Label();
            this.lbl_managementSegmentsNameHeader = new System.Windows.Forms.Label();
            this.lbl_managementForWeps = new System.Windows.Forms.Label();
            this.lbl_ManagementSegments = new System.Windows.Forms.Label();
            this.uc_rotationBuilder = new RotationBuilder();
            this.cp_SoilClimate = new CollapsiblePanel();
            this.lbl_soilExtendedInfo = new System.Windows.Forms.Label();
            this.tbl_climate = new DBLayoutPanel(this.components);
            this.cb_climate = new MouseTransparentComboBox();
            this.lbl_climate_loc = new System.Windows.Forms.Label();
            this.tbl_water = new DBLayoutPanel(this.components);
            this.lbl_soil_wind_comp = new System.Windows.Forms.Label();
            this.cb_soil_wind = new MouseTransparentComboBox();
            this.tbl_wind = new DBLayoutPanel(this.components);
            this.lbl_per_aoi_wind = new System.Windows.Forms.Label();
            this.lbl_per_aoi_wind_h = new System.Windows.Forms.Label();
            this.lbl_mu_wind_h = new System.Windows.Forms.Label();
            this.lbl_per_sand_h = new System.Windows.Forms.Label();
            this.cb_wind_mu = new MouseTransparentComboBox();
            this.lbl_per_sand = new System.Windows.Forms.Label();
            this.tbl2_soil_water_comp = new DBLayoutPanel(this.components);
            this.lbl_soil_water_comp = new System.Windows.Forms.Label();
            this.cb_soil_water = new MouseTransparentComboBox();
            this.tbl_soil_water_comp = new DBLayoutPanel(this.components);
            this.lbl_per_aoi_water = new System.Windows.Forms.Label();
            this.lbl_k_factor = new System.Windows.Forms.Label();
            this.lbl_per_Aoa_water_h = new System.Windows.Forms.Label();
            this.lbl_mu_soil_water_h = new System.Windows.Forms.Label();
            this.lbl_k_factor_h = new System.Windows.Forms.Label();
            this.cb_water_mu = new MouseTransparentComboBox();
            this.tb_rock_wind = new System.Windows.Forms.TextBox();
            this.tb_rock_water = new System.Windows.Forms.TextBox();
            this.lbl_rock_wind = new System.Windows.Forms.Label();
            this.lbl_rock_water = new System.Windows.Forms.Label();
            this.lbl_soil_error = new System.Windows.Forms.Label();
            this.lbl_soil_desc = new System.Windows.Forms.Label();
            this.lbl_soil_wind = new System.Windows.Forms.Label();
            this.lbl_soil_water = new System.Windows.Forms.Label();
            this.cp_SlopePractice = new CollapsiblePanel();
            this.lbl_total_length = new System.Windows.Forms.Label();
            this.tb_total_length = new System.Windows.Forms.TextBox();
            this.slope_grid = new SlopeGrid();
            this.lbl_slope_error = new System.Windows.Forms.Label();
            this.lbl_slope_desc = new System.Windows.Forms.Label();
            this.lbl_slope_info = new System.Windows.Forms.Label();
            this.cb_diversion = new MouseTransparentComboBox();
            this.lbl_diversion = new System.Windows.Forms.Label();
            this.dgv_slope_top = new System.Windows.Forms.DataGridView();
            this.s_segment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.s_steepness = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.s_length = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cb_strips = new MouseTransparentComboBox();
            this.lbl_topo = new System.Windows.Forms.Label();
            this.lbl_strips_barriers = new System.Windows.Forms.Label();
            this.lbl_contouring = new System.Windows.Forms.Label();
            this.cb_contouring = new MouseTransparentComboBox();
            this.cp_RegionBarriers = new CollapsiblePanel();
            this.cb_shape = new MouseTransparentComboBox();
            this.tb_x_len = new System.Windows.Forms.TextBox();
            this.tb_y_len = new System.Windows.Forms.TextBox();
            this.tb_radius = new System.Windows.Forms.TextBox();
            this.tb_area = new System.Windows.Forms.TextBox();
            this.tb_orientation = new System.Windows.Forms.TextBox();
            this.tbl_sides = new DBLayoutPanel(this.components);
            this.cb_north = new MouseTransparentComboBox();
            this.cb_south = new MouseTransparentComboBox();
            this.cb_east = new MouseTransparentComboBox();
            this.cb_west = new MouseTransparentComboBox();
            this.lbl_porosity_w = new System.Windows.Forms.Label();
            this.lbl_rows_w = new System.Windows.Forms.Label();
            this.lbl_height_w = new System.Windows.Forms.Label();
            this.lbl_width_w = new System.Windows.Forms.Label();
            this.lbl_porosity_e = new System.Windows.Forms.Label();
            this.lbl_rows_e = new System.Windows.Forms.Label();
            this.lbl_height_e = new System.Windows.Forms.Label();
            this.lbl_width_e = new System.Windows.Forms.Label();
            this.lbl_porosity_s = new System.Windows.Forms.Label();
            this.lbl_rows_s = new System.Windows.Forms.Label();
            this.lbl_height_s = new System.Windows.Forms.Label();
            this.lbl_width_s = new System.Windows.Forms.Label();
            this.lbl_porosity_n = new System.Windows.Forms.Label();
            this.lbl_rows_n = new System.Windows.Forms.Label();
            this.lbl_height_n = new System.Windows.Forms.Label();
            this.lbl_north = new System.Windows.Forms.Label();
            this.lbl_porosity_h = new System.Windows.Forms.Label();
            this.lbl_rows_h = new System.Windows.Forms.Label();
            this.lbl_height_h = new System.Windows.Forms.Label();
            this.lbl_width_h = new System.Windows.Forms.Label();
            this.lbl_type = new System.Windows.Forms.Label();
            this.lbl_sides = new System.Windows.Forms.Label();
            this.lbl_south = new System.Windows.Forms.Label();
            this.lbl_east = new System.Windows.Forms.Label();
            this.lbl_west = new System.Windows.Forms.Label();
            this.lbl_width_n = new System.Windows.Forms.Label();
            this.lbl_region_error = new System.Windows.Forms.Label();
            this.lbl_region_desc = new System.Windows.Forms.Label();
            this.lbl_region_info = new System.Windows.Forms.Label();
            this.pb_region = new System.Windows.Forms.PictureBox();
            this.lbl_shape = new System.Windows.Forms.Label();
            this.lbl_x_length = new System.Windows.Forms.Label();
            this.lbl_y_lenght = new System.Windows.Forms.Label();
            this.lbl_radius = new System.Windows.Forms.Label();
            this.lbl_area = new System.Windows.Forms.Label();
            this.lbl_orientation = new System.Windows.Forms.Label();
            this.cp_RunSimulation = new CollapsiblePanel();
            this.cb_fuel_type = new MouseTransparentComboBox();
            this.btn_run_sim = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_save_result = new System.Windows.Forms.Button();
            this.btn_feedback = new System.Windows.Forms.Button();
            this.lbl_fuel_type = new System.Windows.Forms.Label();
            this.lbl_spinner = new System.Windows.Forms.Label();
            this.lbl_sim_desc = new System.Windows.Forms.Label();
            this.lbl_sim_info = new System.Windows.Forms.Label();
            this.dgv_runs = new System.Windows.Forms.DataGridView();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timestamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stir = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.water = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wind = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sci = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fuel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pm10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cp_AnalyzeResults = new CollapsiblePanel();
            this.rtb_mgmt = new System.Windows.Forms.RichTextBox();
            this.lbl_state_county = new System.Windows.Forms.Label();
            this.gb_fieldDescription = new System.Windows.Forms.GroupBox();
            this.tb_length = new System.Windows.Forms.TextBox();
            this.tb_steepness = new System.Windows.Forms.TextBox();
            this.tb_rock_frag = new System.Windows.Forms.TextBox();
            this.lbl_rock_frag = new System.Windows.Forms.Label();
            this.lbl_steepness = new System.Windows.Forms.Label();
            this.lbl_length = new System.Windows.Forms.Label();
            this.gb_windBarriers = new System.Windows.Forms.GroupBox();
            this.tb_north = new System.Windows.Forms.TextBox();
            this.tb_south = new System.Windows.Forms.TextBox();
            this.tb_east = new System.Windows.Forms.TextBox();
            this.tb_west = new System.Windows.Forms.TextBox();
            this.lbl_N = new System.Windows.Forms.Label();
            this.lbl_S = new System.Windows.Forms.Label();
            this.lbl_E = new System.Windows.Forms.Label();
            this.lbl_W = new System.Windows.Forms.Label();
            this.gb_waterResults = new System.Windows.Forms.GroupBox();
            this.btn_r2_graph = new System.Windows.Forms.Button();
            this.chbl_r2_graphs = new System.Windows.Forms.CheckedListBox();
            this.tb__soil_water_erosion = new System.Windows.Forms.TextBox();
            this.tb_contouring = new System.Windows.Forms.TextBox();
            this.tb_strips = new System.Windows.Forms.TextBox();
            this.tb_terrace = new System.Windows.Forms.TextBox();
            this.dgv_r_slope_top = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbl_r_slope_top = new System.Windows.Forms.Label();
            this.lbl_water_graph = new System.Windows.Forms.Label();
            this.lbl_soil_erosion = new System.Windows.Forms.Label();
            this.lbl_contouring_r = new System.Windows.Forms.Label();
            this.lbl_slope_barriers_r = new System.Windows.Forms.Label();
            this.lbl_terrace = new System.Windows.Forms.Label();
            this.gb_windResults = new System.Windows.Forms.GroupBox();
            this.btn_weps_graph = new System.Windows.Forms.Button();
            this.chbl_weps_graphs = new System.Windows.Forms.CheckedListBox();
            this.tb__soil_wind_erosion = new System.Windows.Forms.TextBox();
            this.tb_salt = new System.Windows.Forms.TextBox();
            this.tb_suspension = new System.Windows.Forms.TextBox();
            this.tb_pm10 = new System.Windows.Forms.TextBox();
            this.lbl_wind_graph = new System.Windows.Forms.Label();
            this.lbl_pm10 = new System.Windows.Forms.Label();
            this.lbl_wind_erosion = new System.Windows.Forms.Label();
            this.lbl_salt = new System.Windows.Forms.Label();
            this.lbl_suspension = new System.Windows.Forms.Label();
            this.dgv_results = new System.Windows.Forms.DataGridView();
            this.stir_r = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.water_r = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wind_r = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sci_r = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fuel_r = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pm10_res = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbl_analyze_info = new System.Windows.Forms.Label();
            this.lbl_analyze_desc = new System.Windows.Forms.Label();
            this.lbl_mgnt = new System.Windows.Forms.Label();
            this.cp_PlanningSummary = new CollapsiblePanel();
            this.dgv_summaries = new System.Windows.Forms.DataGridView();
            this.scenario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aoa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stir_s = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.water_s = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wind_s = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sci_S = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fuel_s = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cp_ImportExport = new CollapsiblePanel();
            this.cm_slope_topo.SuspendLayout();
            this.pnl_loading.SuspendLayout();
            this.gb_progress.SuspendLayout();
            this.pnl_header.SuspendLayout();
            this.ms_menu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ep_man)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_rock_water)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_rock_wind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_region_x)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_region_y)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_region_rad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_region_ore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collapsiblePanelBar1)).BeginInit();
            this.collapsiblePanelBar1.SuspendLayout();
            this.cp_CropsOperations.SuspendLayout();
            this.pnl_managementSegments.SuspendLayout();
            this.dblp_managementSegments.SuspendLayout();
            this.flp_managementOptions.SuspendLayout();
            this.cp_SoilClimate.SuspendLayout();
            this.tbl_climate.SuspendLayout();
            this.tbl_water.SuspendLayout();
            this.tbl_wind.SuspendLayout();
            this.tbl2_soil_water_comp.SuspendLayout();
            this.tbl_soil_water_comp.SuspendLayout();
            this.cp_SlopePractice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_slope_top)).BeginInit();
            this.cp_RegionBarriers.SuspendLayout();
            this.tbl_sides.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_region)).BeginInit();
            this.cp_RunSimulation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_runs)).BeginInit();
            this.cp_AnalyzeResults.SuspendLayout();
            this.gb_fieldDescription.SuspendLayout();
            this.gb_windBarriers.SuspendLayout();
            this.gb_waterResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_r_slope_top)).BeginInit();
            this.gb_windResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_results)).BeginInit();
            this.cp_PlanningSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_summaries)).BeginInit();
            this.SuspendLayout();
            // 
            // cm_slope_topo
            // 
            this.cm_slope_topo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsm_add_segment,
            this.tsm_remove_segment});
            this.cm_slope_topo.Name = "cm_slope_topo";
            this.cm_slope_topo.Size = new System.Drawing.Size(168, 48);
            // 
            // tsm_add_segment
            // 
            this.tsm_add_segment.Name = "tsm_add_segment";
            this.tsm_add_segment.Size = new System.Drawing.Size(167, 22);
            this.tsm_add_segment.Text = "Add Segment";
            // 
            // tsm_remove_segment
            // 
            this.tsm_remove_segment.Name = "tsm_remove_segment";
            this.tsm_remove_segment.Size = new System.Drawing.Size(167, 22);
            this.tsm_remove_segment.Text = "Remove Segment";
            // 
            // tb_soilType
            // 
            this.tb_soilType.Location = new System.Drawing.Point(9, 87);
            this.tb_soilType.Name = "tb_soilType";
            this.tb_soilType.Size = new System.Drawing.Size(100, 20);
            this.tb_soilType.TabIndex = 2;
            // 
            // lbl_soilType
            // 
            this.lbl_soilType.AutoSize = true;
            this.lbl_soilType.Location = new System.Drawing.Point(6, 70);
            this.lbl_soilType.Name = "lbl_soilType";
            this.lbl_soilType.Size = new System.Drawing.Size(31, 13);
            this.lbl_soilType.TabIndex = 1;
            this.lbl_soilType.Text = "Type";
            // 
            // pnl_loading
            // 
            this.pnl_loading.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_loading.Controls.Add(this.gb_progress);
            this.pnl_loading.Location = new System.Drawing.Point(0, 25);
            this.pnl_loading.Name = "pnl_loading";
            this.pnl_loading.Size = new System.Drawing.Size(670, 563);
            this.pnl_loading.TabIndex = 1;
            // 
            // gb_progress
            // 
            this.gb_progress.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gb_progress.AutoSize = true;
            this.gb_progress.Controls.Add(this.pBar_loading);
            this.gb_progress.Controls.Add(this.lbl_progress);
            this.gb_progress.Location = new System.Drawing.Point(175, 219);
            this.gb_progress.Margin = new System.Windows.Forms.Padding(10);
            this.gb_progress.Name = "gb_progress";
            this.gb_progress.Size = new System.Drawing.Size(200, 115);
            this.gb_progress.TabIndex = 0;
            this.gb_progress.TabStop = false;
            // 
            // pBar_loading
            // 
            this.pBar_loading.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pBar_loading.Location = new System.Drawing.Point(12, 19);
            this.pBar_loading.Name = "pBar_loading";
            this.pBar_loading.Size = new System.Drawing.Size(176, 23);
            this.pBar_loading.TabIndex = 0;
            this.pBar_loading.Visible = false;
            // 
            // lbl_progress
            // 
            this.lbl_progress.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbl_progress.Location = new System.Drawing.Point(9, 45);
            this.lbl_progress.Name = "lbl_progress";
            this.lbl_progress.Size = new System.Drawing.Size(179, 52);
            this.lbl_progress.TabIndex = 1;
            this.lbl_progress.Text = "Please select a polygon and \r\npress the IET button";
            this.lbl_progress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnl_header
            // 
            this.pnl_header.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnl_header.Controls.Add(this.lnk_aoaHeader);
            this.pnl_header.Controls.Add(this.ms_menu);
            this.pnl_header.Location = new System.Drawing.Point(0, 0);
            this.pnl_header.Name = "pnl_header";
            this.pnl_header.Size = new System.Drawing.Size(670, 24);
            this.pnl_header.TabIndex = 8;
            // 
            // lnk_aoaHeader
            // 
            this.lnk_aoaHeader.AutoSize = true;
            this.lnk_aoaHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnk_aoaHeader.Location = new System.Drawing.Point(173, 5);
            this.lnk_aoaHeader.Name = "lnk_aoaHeader";
            this.lnk_aoaHeader.Size = new System.Drawing.Size(37, 13);
            this.lnk_aoaHeader.TabIndex = 6;
            this.lnk_aoaHeader.TabStop = true;
            this.lnk_aoaHeader.Text = "AoA2";
            this.lnk_aoaHeader.Visible = false;
            this.lnk_aoaHeader.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_aoa_Header_LinkClicked);
            // 
            // ms_menu
            // 
            this.ms_menu.Dock = System.Windows.Forms.DockStyle.None;
            this.ms_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ts_file,
            this.ts_options,
            this.helpToolStripMenuItem});
            this.ms_menu.Location = new System.Drawing.Point(0, 0);
            this.ms_menu.Name = "ms_menu";
            this.ms_menu.Padding = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.ms_menu.Size = new System.Drawing.Size(146, 24);
            this.ms_menu.TabIndex = 12;
            this.ms_menu.Text = "menuStrip1";
            // 
            // ts_file
            // 
            this.ts_file.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ts_copyTo,
            this.ts_save,
            this.ts_load,
            this.ts_report});
            this.ts_file.Name = "ts_file";
            this.ts_file.Size = new System.Drawing.Size(37, 20);
            this.ts_file.Text = "File";
            this.ts_file.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ts_copyTo
            // 
            this.ts_copyTo.Enabled = false;
            this.ts_copyTo.Name = "ts_copyTo";
            this.ts_copyTo.Size = new System.Drawing.Size(146, 22);
            this.ts_copyTo.Text = "Copy To";
            // 
            // ts_save
            // 
            this.ts_save.Enabled = false;
            this.ts_save.Name = "ts_save";
            this.ts_save.Size = new System.Drawing.Size(146, 22);
            this.ts_save.Text = "Save Layer";
            // 
            // ts_load
            // 
            this.ts_load.Name = "ts_load";
            this.ts_load.Size = new System.Drawing.Size(146, 22);
            this.ts_load.Text = "Load AoAs";
            // 
            // ts_report
            // 
            this.ts_report.Name = "ts_report";
            this.ts_report.Size = new System.Drawing.Size(146, 22);
            this.ts_report.Text = "Create Report";
            this.ts_report.Click += new System.EventHandler(this.createReportToolStripMenuItem_Click);
            // 
            // ts_options
            // 
            this.ts_options.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem});
            this.ts_options.Name = "ts_options";
            this.ts_options.Size = new System.Drawing.Size(61, 20);
            this.ts_options.Text = "Options";
            this.ts_options.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Image = global::IntegratedErosionToolkit.Properties.Resources.settings;
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutIETToolStripMenuItem,
            this.ts_feedback});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aboutIETToolStripMenuItem
            // 
            this.aboutIETToolStripMenuItem.Image = global::IntegratedErosionToolkit.Properties.Resources.info;
            this.aboutIETToolStripMenuItem.Name = "aboutIETToolStripMenuItem";
            this.aboutIETToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.aboutIETToolStripMenuItem.Text = "About IET";
            this.aboutIETToolStripMenuItem.Click += new System.EventHandler(this.aboutIETToolStripMenuItem_Click);
            // 
            // ts_feedback
            // 
            this.ts_feedback.Name = "ts_feedback";
            this.ts_feedback.Size = new System.Drawing.Size(153, 22);
            this.ts_feedback.Text = "Send Feedback";
            this.ts_feedback.Click += new System.EventHandler(this.ts_feedback_Click);
            // 
            // ts_save_NPAD
            // 
            this.ts_save_NPAD.Name = "ts_save_NPAD";
            this.ts_save_NPAD.Size = new System.Drawing.Size(164, 22);
            this.ts_save_NPAD.Text = "Save to NPAD";
            // 
            // ts_load_NPAD
            // 
            this.ts_load_NPAD.Name = "ts_load_NPAD";
            this.ts_load_NPAD.Size = new System.Drawing.Size(164, 22);
            this.ts_load_NPAD.Text = "Load from NPAD";
            // 
            // generateIETOutputToolStripMenuItem
            // 
            this.generateIETOutputToolStripMenuItem.Enabled = false;
            this.generateIETOutputToolStripMenuItem.Name = "generateIETOutputToolStripMenuItem";
            this.generateIETOutputToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.generateIETOutputToolStripMenuItem.Text = "Generate IET Output";
            this.generateIETOutputToolStripMenuItem.Click += new System.EventHandler(this.generateIETOutputToolStripMenuItem_Click);
            // 
            // lbl_man_search_desc
            // 
            this.lbl_man_search_desc.AutoSize = true;
            this.lbl_man_search_desc.Location = new System.Drawing.Point(275, 17);
            this.lbl_man_search_desc.Name = "lbl_man_search_desc";
            this.lbl_man_search_desc.Size = new System.Drawing.Size(332, 13);
            this.lbl_man_search_desc.TabIndex = 6;
            this.lbl_man_search_desc.Text = "Search for a management name containing keywords eg. corn wheat";
            // 
            // ep_man
            // 
            this.ep_man.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ep_man.ContainerControl = this;
            // 
            // ep_rock_water
            // 
            this.ep_rock_water.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ep_rock_water.ContainerControl = this;
            // 
            // ep_rock_wind
            // 
            this.ep_rock_wind.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ep_rock_wind.ContainerControl = this;
            // 
            // ep_region_x
            // 
            this.ep_region_x.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ep_region_x.ContainerControl = this;
            // 
            // ep_region_y
            // 
            this.ep_region_y.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ep_region_y.ContainerControl = this;
            // 
            // ep_region_rad
            // 
            this.ep_region_rad.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ep_region_rad.ContainerControl = this;
            // 
            // ep_region_ore
            // 
            this.ep_region_ore.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ep_region_ore.ContainerControl = this;
            // 
            // collapsiblePanelBar1
            // 
            this.collapsiblePanelBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.collapsiblePanelBar1.AutoScrollMargin = new System.Drawing.Size(10, 0);
            this.collapsiblePanelBar1.BackColor = System.Drawing.SystemColors.Control;
            this.collapsiblePanelBar1.Border = 4;
            this.collapsiblePanelBar1.Controls.Add(this.cp_CropsOperations);
            this.collapsiblePanelBar1.Controls.Add(this.cp_SoilClimate);
            this.collapsiblePanelBar1.Controls.Add(this.cp_SlopePractice);
            this.collapsiblePanelBar1.Controls.Add(this.cp_RegionBarriers);
            this.collapsiblePanelBar1.Controls.Add(this.cp_RunSimulation);
            this.collapsiblePanelBar1.Controls.Add(this.cp_AnalyzeResults);
            this.collapsiblePanelBar1.Controls.Add(this.cp_PlanningSummary);
            this.collapsiblePanelBar1.Controls.Add(this.cp_ImportExport);
            this.collapsiblePanelBar1.Location = new System.Drawing.Point(0, 24);
            this.collapsiblePanelBar1.Name = "collapsiblePanelBar1";
            this.collapsiblePanelBar1.Size = new System.Drawing.Size(667, 555);
            this.collapsiblePanelBar1.Spacing = 2;
            this.collapsiblePanelBar1.TabIndex = 1;
            // 
            // cp_CropsOperations
            // 
            this.cp_CropsOperations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cp_CropsOperations.BackColor = System.Drawing.Color.White;
            this.cp_CropsOperations.Controls.Add(this.lbl_man_warning);
            this.cp_CropsOperations.Controls.Add(this.lbl_cropsOperations_spinner);
            this.cp_CropsOperations.Controls.Add(this.lbl_man_error);
            this.cp_CropsOperations.Controls.Add(this.pnl_managementSegments);
            this.cp_CropsOperations.Controls.Add(this.uc_rotationBuilder);
            this.cp_CropsOperations.EndColour = System.Drawing.Color.White;
            this.cp_CropsOperations.Image = null;
            this.cp_CropsOperations.Location = new System.Drawing.Point(4, 2);
            this.cp_CropsOperations.Margin = new System.Windows.Forms.Padding(1);
            this.cp_CropsOperations.Name = "cp_CropsOperations";
            this.cp_CropsOperations.PanelState = PanelState.Expanded;
            this.cp_CropsOperations.Size = new System.Drawing.Size(659, 450);
            this.cp_CropsOperations.StartColour = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cp_CropsOperations.TabIndex = 0;
            this.cp_CropsOperations.TitleFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cp_CropsOperations.TitleFontColour = System.Drawing.Color.Navy;
            this.cp_CropsOperations.TitleText = "Crops / Operations";
            this.cp_CropsOperations.ToolTipCaption = "Build and edit one or more rotations of crops and operations";
            // 
            // lbl_man_warning
            // 
            this.lbl_man_warning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_man_warning.BackColor = System.Drawing.Color.White;
            this.lbl_man_warning.Image = global::IntegratedErosionToolkit.Properties.Resources.warning;
            this.lbl_man_warning.Location = new System.Drawing.Point(590, 2);
            this.lbl_man_warning.Name = "lbl_man_warning";
            this.lbl_man_warning.Size = new System.Drawing.Size(23, 23);
            this.lbl_man_warning.TabIndex = 22;
            this.lbl_man_warning.Visible = false;
            // 
            // lbl_cropsOperations_spinner
            // 
            this.lbl_cropsOperations_spinner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_cropsOperations_spinner.BackColor = System.Drawing.Color.Transparent;
            this.lbl_cropsOperations_spinner.Image = global::IntegratedErosionToolkit.Properties.Resources.spinner;
            this.lbl_cropsOperations_spinner.Location = new System.Drawing.Point(610, 0);
            this.lbl_cropsOperations_spinner.Name = "lbl_cropsOperations_spinner";
            this.lbl_cropsOperations_spinner.Size = new System.Drawing.Size(23, 23);
            this.lbl_cropsOperations_spinner.TabIndex = 21;
            this.lbl_cropsOperations_spinner.Visible = false;
            // 
            // lbl_man_error
            // 
            this.lbl_man_error.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_man_error.BackColor = System.Drawing.Color.White;
            this.lbl_man_error.Image = global::IntegratedErosionToolkit.Properties.Resources.warning;
            this.lbl_man_error.Location = new System.Drawing.Point(630, 0);
            this.lbl_man_error.Name = "lbl_man_error";
            this.lbl_man_error.Size = new System.Drawing.Size(23, 23);
            this.lbl_man_error.TabIndex = 16;
            this.lbl_man_error.Visible = false;
            // 
            // pnl_managementSegments
            // 
            this.pnl_managementSegments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_managementSegments.Controls.Add(this.btn_builder);
            this.pnl_managementSegments.Controls.Add(this.dblp_managementSegments);
            this.pnl_managementSegments.Controls.Add(this.lbl_ManagementSegments);
            this.pnl_managementSegments.Location = new System.Drawing.Point(0, 26);
            this.pnl_managementSegments.Name = "pnl_managementSegments";
            this.pnl_managementSegments.Size = new System.Drawing.Size(656, 424);
            this.pnl_managementSegments.TabIndex = 14;
            // 
            // btn_builder
            // 
            this.btn_builder.Location = new System.Drawing.Point(211, 6);
            this.btn_builder.Name = "btn_builder";
            this.btn_builder.Size = new System.Drawing.Size(75, 23);
            this.btn_builder.TabIndex = 21;
            this.btn_builder.Text = "Strip Builder";
            this.btn_builder.UseVisualStyleBackColor = true;
            this.btn_builder.Click += new System.EventHandler(this.btn_builder_Click);
            // 
            // dblp_managementSegments
            // 
            this.dblp_managementSegments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dblp_managementSegments.BackColor = System.Drawing.SystemColors.Control;
            this.dblp_managementSegments.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.dblp_managementSegments.ColumnCount = 4;
            this.dblp_managementSegments.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dblp_managementSegments.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.dblp_managementSegments.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.dblp_managementSegments.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 123F));
            this.dblp_managementSegments.Controls.Add(this.flp_managementOptions, 0, 1);
            this.dblp_managementSegments.Controls.Add(this.lbl_managementSegmentsLengthHeader, 1, 0);
            this.dblp_managementSegments.Controls.Add(this.lbl_managementSegmentsNameHeader, 0, 0);
            this.dblp_managementSegments.Controls.Add(this.lbl_managementForWeps, 2, 0);
            this.dblp_managementSegments.Location = new System.Drawing.Point(15, 36);
            this.dblp_managementSegments.Name = "dblp_managementSegments";
            this.dblp_managementSegments.RowCount = 2;
            this.dblp_managementSegments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.dblp_managementSegments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.dblp_managementSegments.Size = new System.Drawing.Size(625, 62);
            this.dblp_managementSegments.TabIndex = 7;
            this.dblp_managementSegments.SizeChanged += new System.EventHandler(this.dblp_managementSegments_SizeChanged);
            // 
            // flp_managementOptions
            // 
            this.flp_managementOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flp_managementOptions.Controls.Add(this.lnk_createManagement);
            this.flp_managementOptions.Controls.Add(this.lnk_managementSearch);
            this.flp_managementOptions.Controls.Add(this.lnk_loadLocal);
            this.flp_managementOptions.Location = new System.Drawing.Point(2, 29);
            this.flp_managementOptions.Margin = new System.Windows.Forms.Padding(0);
            this.flp_managementOptions.Name = "flp_managementOptions";
            this.flp_managementOptions.Size = new System.Drawing.Size(362, 31);
            this.flp_managementOptions.TabIndex = 22;
            // 
            // lnk_createManagement
            // 
            this.lnk_createManagement.AutoEllipsis = true;
            this.lnk_createManagement.Location = new System.Drawing.Point(2, 6);
            this.lnk_createManagement.Margin = new System.Windows.Forms.Padding(2, 6, 2, 6);
            this.lnk_createManagement.Name = "lnk_createManagement";
            this.lnk_createManagement.Size = new System.Drawing.Size(103, 20);
            this.lnk_createManagement.TabIndex = 3;
            this.lnk_createManagement.TabStop = true;
            this.lnk_createManagement.Text = "Create Management";
            this.lnk_createManagement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnk_createManagement.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_createManagement_LinkClicked);
            // 
            // lnk_managementSearch
            // 
            this.lnk_managementSearch.AutoEllipsis = true;
            this.lnk_managementSearch.Location = new System.Drawing.Point(109, 6);
            this.lnk_managementSearch.Margin = new System.Windows.Forms.Padding(2, 6, 2, 6);
            this.lnk_managementSearch.Name = "lnk_managementSearch";
            this.lnk_managementSearch.Size = new System.Drawing.Size(106, 20);
            this.lnk_managementSearch.TabIndex = 23;
            this.lnk_managementSearch.TabStop = true;
            this.lnk_managementSearch.Text = "Management Search";
            this.lnk_managementSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnk_managementSearch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_managementSearch_LinkClicked);
            // 
            // lnk_loadLocal
            // 
            this.lnk_loadLocal.AutoEllipsis = true;
            this.lnk_loadLocal.Location = new System.Drawing.Point(219, 6);
            this.lnk_loadLocal.Margin = new System.Windows.Forms.Padding(2, 6, 2, 6);
            this.lnk_loadLocal.Name = "lnk_loadLocal";
            this.lnk_loadLocal.Size = new System.Drawing.Size(125, 20);
            this.lnk_loadLocal.TabIndex = 24;
            this.lnk_loadLocal.TabStop = true;
            this.lnk_loadLocal.Text = "Load Local Management";
            this.lnk_loadLocal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnk_loadLocal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_loadLocal_LinkClicked);
            // 
            // lbl_managementSegmentsLengthHeader
            // 
            this.lbl_managementSegmentsLengthHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_managementSegmentsLengthHeader.AutoSize = true;
            this.lbl_managementSegmentsLengthHeader.BackColor = System.Drawing.Color.LightGray;
            this.lbl_managementSegmentsLengthHeader.Location = new System.Drawing.Point(369, 5);
            this.lbl_managementSegmentsLengthHeader.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_managementSegmentsLengthHeader.Name = "lbl_managementSegmentsLengthHeader";
            this.lbl_managementSegmentsLengthHeader.Size = new System.Drawing.Size(60, 19);
            this.lbl_managementSegmentsLengthHeader.TabIndex = 1;
            this.lbl_managementSegmentsLengthHeader.Text = "Length";
            this.lbl_managementSegmentsLengthHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_managementSegmentsNameHeader
            // 
            this.lbl_managementSegmentsNameHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_managementSegmentsNameHeader.AutoSize = true;
            this.lbl_managementSegmentsNameHeader.BackColor = System.Drawing.Color.LightGray;
            this.lbl_managementSegmentsNameHeader.Location = new System.Drawing.Point(5, 5);
            this.lbl_managementSegmentsNameHeader.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_managementSegmentsNameHeader.Name = "lbl_managementSegmentsNameHeader";
            this.lbl_managementSegmentsNameHeader.Size = new System.Drawing.Size(356, 19);
            this.lbl_managementSegmentsNameHeader.TabIndex = 0;
            this.lbl_managementSegmentsNameHeader.Text = "Management Name";
            this.lbl_managementSegmentsNameHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_managementForWeps
            // 
            this.lbl_managementForWeps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_managementForWeps.AutoSize = true;
            this.lbl_managementForWeps.BackColor = System.Drawing.Color.LightGray;
            this.lbl_managementForWeps.Location = new System.Drawing.Point(437, 5);
            this.lbl_managementForWeps.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_managementForWeps.Name = "lbl_managementForWeps";
            this.lbl_managementForWeps.Size = new System.Drawing.Size(58, 19);
            this.lbl_managementForWeps.TabIndex = 5;
            this.lbl_managementForWeps.Text = "WEPS";
            this.lbl_managementForWeps.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_ManagementSegments
            // 
            this.lbl_ManagementSegments.AutoSize = true;
            this.lbl_ManagementSegments.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.lbl_ManagementSegments.ForeColor = System.Drawing.Color.Navy;
            this.lbl_ManagementSegments.Location = new System.Drawing.Point(12, 9);
            this.lbl_ManagementSegments.Name = "lbl_ManagementSegments";
            this.lbl_ManagementSegments.Size = new System.Drawing.Size(188, 17);
            this.lbl_ManagementSegments.TabIndex = 6;
            this.lbl_ManagementSegments.Text = "Management Segments";
            // 
            // uc_rotationBuilder
            // 
            this.uc_rotationBuilder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uc_rotationBuilder.AutoScroll = true;
            this.uc_rotationBuilder.Location = new System.Drawing.Point(0, 26);
            this.uc_rotationBuilder.Margin = new System.Windows.Forms.Padding(0);
            this.uc_rotationBuilder.Name = "uc_rotationBuilder";
            this.uc_rotationBuilder.Size = new System.Drawing.Size(656, 425);
            this.uc_rotationBuilder.TabIndex = 8;
            this.uc_rotationBuilder.Visible = false;
            // 
            // cp_SoilClimate
            // 
            this.cp_SoilClimate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cp_SoilClimate.AutoScrollMinSize = new System.Drawing.Size(100, 100);
            this.cp_SoilClimate.BackColor = System.Drawing.Color.White;
            this.cp_SoilClimate.Controls.Add(this.lbl_soilExtendedInfo);
            this.cp_SoilClimate.Controls.Add(this.tbl_climate);
            this.cp_SoilClimate.Controls.Add(this.tbl_water);
            this.cp_SoilClimate.Controls.Add(this.tbl_wind);
            this.cp_SoilClimate.Controls.Add(this.tbl2_soil_water_comp);
            this.cp_SoilClimate.Controls.Add(this.tbl_soil_water_comp);
            this.cp_SoilClimate.Controls.Add(this.tb_rock_wind);
            this.cp_SoilClimate.Controls.Add(this.tb_rock_water);
            this.cp_SoilClimate.Controls.Add(this.lbl_rock_wind);
            this.cp_SoilClimate.Controls.Add(this.lbl_rock_water);
            this.cp_SoilClimate.Controls.Add(this.lbl_soil_error);
            this.cp_SoilClimate.Controls.Add(this.lbl_soil_desc);
            this.cp_SoilClimate.Controls.Add(this.lbl_soil_wind);
            this.cp_SoilClimate.Controls.Add(this.lbl_soil_water);
            this.cp_SoilClimate.EndColour = System.Drawing.Color.White;
            this.cp_SoilClimate.Image = null;
            this.cp_SoilClimate.Location = new System.Drawing.Point(4, 454);
            this.cp_SoilClimate.Margin = new System.Windows.Forms.Padding(1);
            this.cp_SoilClimate.Name = "cp_SoilClimate";
            this.cp_SoilClimate.PanelState = PanelState.Expanded;
            this.cp_SoilClimate.Size = new System.Drawing.Size(659, 450);
            this.cp_SoilClimate.StartColour = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cp_SoilClimate.TabIndex = 1;
            this.cp_SoilClimate.TitleFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cp_SoilClimate.TitleFontColour = System.Drawing.Color.Navy;
            this.cp_SoilClimate.TitleText = "Soil / Climate";
            this.cp_SoilClimate.ToolTipCaption = "Select soil components for wind and water erosion, and if needed climate location" +
                " for water erosion.";
            // 
            // lbl_soilExtendedInfo
            // 
            this.lbl_soilExtendedInfo.Image = global::IntegratedErosionToolkit.Properties.Resources.info;
            this.lbl_soilExtendedInfo.Location = new System.Drawing.Point(370, 40);
            this.lbl_soilExtendedInfo.Name = "lbl_soilExtendedInfo";
            this.lbl_soilExtendedInfo.Size = new System.Drawing.Size(23, 23);
            this.lbl_soilExtendedInfo.TabIndex = 28;
            // 
            // tbl_climate
            // 
            this.tbl_climate.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.InsetDouble;
            this.tbl_climate.ColumnCount = 1;
            this.tbl_climate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_climate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_climate.Controls.Add(this.cb_climate, 0, 1);
            this.tbl_climate.Controls.Add(this.lbl_climate_loc, 0, 0);
            this.tbl_climate.Location = new System.Drawing.Point(8, 219);
            this.tbl_climate.Name = "tbl_climate";
            this.tbl_climate.RowCount = 2;
            this.tbl_climate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_climate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_climate.Size = new System.Drawing.Size(409, 52);
            this.tbl_climate.TabIndex = 6;
            // 
            // cb_climate
            // 
            this.cb_climate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_climate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_climate.FormattingEnabled = true;
            this.cb_climate.Location = new System.Drawing.Point(3, 26);
            this.cb_climate.Margin = new System.Windows.Forms.Padding(0);
            this.cb_climate.Name = "cb_climate";
            this.cb_climate.Size = new System.Drawing.Size(403, 21);
            this.cb_climate.TabIndex = 0;
            // 
            // lbl_climate_loc
            // 
            this.lbl_climate_loc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_climate_loc.AutoSize = true;
            this.lbl_climate_loc.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_climate_loc.Location = new System.Drawing.Point(3, 3);
            this.lbl_climate_loc.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_climate_loc.Name = "lbl_climate_loc";
            this.lbl_climate_loc.Size = new System.Drawing.Size(403, 20);
            this.lbl_climate_loc.TabIndex = 0;
            this.lbl_climate_loc.Text = "Climate Location";
            this.lbl_climate_loc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbl_water
            // 
            this.tbl_water.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.InsetDouble;
            this.tbl_water.ColumnCount = 1;
            this.tbl_water.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_water.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_water.Controls.Add(this.lbl_soil_wind_comp, 0, 0);
            this.tbl_water.Controls.Add(this.cb_soil_wind, 0, 1);
            this.tbl_water.Location = new System.Drawing.Point(6, 380);
            this.tbl_water.Name = "tbl_water";
            this.tbl_water.RowCount = 2;
            this.tbl_water.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_water.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_water.Size = new System.Drawing.Size(330, 51);
            this.tbl_water.TabIndex = 4;
            // 
            // lbl_soil_wind_comp
            // 
            this.lbl_soil_wind_comp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_soil_wind_comp.AutoSize = true;
            this.lbl_soil_wind_comp.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_soil_wind_comp.Location = new System.Drawing.Point(3, 3);
            this.lbl_soil_wind_comp.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_soil_wind_comp.Name = "lbl_soil_wind_comp";
            this.lbl_soil_wind_comp.Size = new System.Drawing.Size(324, 20);
            this.lbl_soil_wind_comp.TabIndex = 1;
            this.lbl_soil_wind_comp.Text = "Soil Component";
            this.lbl_soil_wind_comp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cb_soil_wind
            // 
            this.cb_soil_wind.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_soil_wind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_soil_wind.FormattingEnabled = true;
            this.cb_soil_wind.Location = new System.Drawing.Point(3, 26);
            this.cb_soil_wind.Margin = new System.Windows.Forms.Padding(0);
            this.cb_soil_wind.Name = "cb_soil_wind";
            this.cb_soil_wind.Size = new System.Drawing.Size(324, 21);
            this.cb_soil_wind.TabIndex = 0;
            this.cb_soil_wind.SelectedIndexChanged += new System.EventHandler(this.cb_soil_wind_SelectedIndexChanged);
            // 
            // tbl_wind
            // 
            this.tbl_wind.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.InsetDouble;
            this.tbl_wind.ColumnCount = 3;
            this.tbl_wind.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_wind.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tbl_wind.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tbl_wind.Controls.Add(this.lbl_per_aoi_wind, 1, 1);
            this.tbl_wind.Controls.Add(this.lbl_per_aoi_wind_h, 1, 0);
            this.tbl_wind.Controls.Add(this.lbl_mu_wind_h, 0, 0);
            this.tbl_wind.Controls.Add(this.lbl_per_sand_h, 2, 0);
            this.tbl_wind.Controls.Add(this.cb_wind_mu, 0, 1);
            this.tbl_wind.Controls.Add(this.lbl_per_sand, 2, 1);
            this.tbl_wind.Location = new System.Drawing.Point(6, 313);
            this.tbl_wind.Name = "tbl_wind";
            this.tbl_wind.RowCount = 2;
            this.tbl_wind.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_wind.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_wind.Size = new System.Drawing.Size(438, 51);
            this.tbl_wind.TabIndex = 3;
            // 
            // lbl_per_aoi_wind
            // 
            this.lbl_per_aoi_wind.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_per_aoi_wind.AutoSize = true;
            this.lbl_per_aoi_wind.Location = new System.Drawing.Point(242, 26);
            this.lbl_per_aoi_wind.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_per_aoi_wind.Name = "lbl_per_aoi_wind";
            this.lbl_per_aoi_wind.Size = new System.Drawing.Size(50, 22);
            this.lbl_per_aoi_wind.TabIndex = 24;
            this.lbl_per_aoi_wind.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_per_aoi_wind_h
            // 
            this.lbl_per_aoi_wind_h.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_per_aoi_wind_h.AutoSize = true;
            this.lbl_per_aoi_wind_h.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_per_aoi_wind_h.Location = new System.Drawing.Point(242, 3);
            this.lbl_per_aoi_wind_h.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_per_aoi_wind_h.Name = "lbl_per_aoi_wind_h";
            this.lbl_per_aoi_wind_h.Size = new System.Drawing.Size(50, 20);
            this.lbl_per_aoi_wind_h.TabIndex = 2;
            this.lbl_per_aoi_wind_h.Text = "% AOA";
            // 
            // lbl_mu_wind_h
            // 
            this.lbl_mu_wind_h.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_mu_wind_h.AutoSize = true;
            this.lbl_mu_wind_h.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_mu_wind_h.Location = new System.Drawing.Point(3, 3);
            this.lbl_mu_wind_h.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_mu_wind_h.Name = "lbl_mu_wind_h";
            this.lbl_mu_wind_h.Size = new System.Drawing.Size(236, 20);
            this.lbl_mu_wind_h.TabIndex = 0;
            this.lbl_mu_wind_h.Text = "MU (%AoA)";
            this.lbl_mu_wind_h.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_per_sand_h
            // 
            this.lbl_per_sand_h.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_per_sand_h.AutoSize = true;
            this.lbl_per_sand_h.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_per_sand_h.Location = new System.Drawing.Point(295, 3);
            this.lbl_per_sand_h.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_per_sand_h.Name = "lbl_per_sand_h";
            this.lbl_per_sand_h.Size = new System.Drawing.Size(140, 20);
            this.lbl_per_sand_h.TabIndex = 2;
            this.lbl_per_sand_h.Text = "% Sand";
            // 
            // cb_wind_mu
            // 
            this.cb_wind_mu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_wind_mu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_wind_mu.FormattingEnabled = true;
            this.cb_wind_mu.Location = new System.Drawing.Point(3, 26);
            this.cb_wind_mu.Margin = new System.Windows.Forms.Padding(0);
            this.cb_wind_mu.Name = "cb_wind_mu";
            this.cb_wind_mu.Size = new System.Drawing.Size(236, 21);
            this.cb_wind_mu.TabIndex = 0;
            this.cb_wind_mu.SelectedIndexChanged += new System.EventHandler(this.cb_wind_mu_SelectedIndexChanged);
            // 
            // lbl_per_sand
            // 
            this.lbl_per_sand.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_per_sand.Location = new System.Drawing.Point(295, 26);
            this.lbl_per_sand.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_per_sand.Name = "lbl_per_sand";
            this.lbl_per_sand.Size = new System.Drawing.Size(140, 22);
            this.lbl_per_sand.TabIndex = 24;
            this.lbl_per_sand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbl2_soil_water_comp
            // 
            this.tbl2_soil_water_comp.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.InsetDouble;
            this.tbl2_soil_water_comp.ColumnCount = 1;
            this.tbl2_soil_water_comp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl2_soil_water_comp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl2_soil_water_comp.Controls.Add(this.lbl_soil_water_comp, 0, 0);
            this.tbl2_soil_water_comp.Controls.Add(this.cb_soil_water, 0, 1);
            this.tbl2_soil_water_comp.Location = new System.Drawing.Point(8, 160);
            this.tbl2_soil_water_comp.Name = "tbl2_soil_water_comp";
            this.tbl2_soil_water_comp.RowCount = 2;
            this.tbl2_soil_water_comp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl2_soil_water_comp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl2_soil_water_comp.Size = new System.Drawing.Size(330, 52);
            this.tbl2_soil_water_comp.TabIndex = 1;
            // 
            // lbl_soil_water_comp
            // 
            this.lbl_soil_water_comp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_soil_water_comp.AutoSize = true;
            this.lbl_soil_water_comp.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_soil_water_comp.Location = new System.Drawing.Point(3, 3);
            this.lbl_soil_water_comp.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_soil_water_comp.Name = "lbl_soil_water_comp";
            this.lbl_soil_water_comp.Size = new System.Drawing.Size(324, 20);
            this.lbl_soil_water_comp.TabIndex = 1;
            this.lbl_soil_water_comp.Text = "Soil Component";
            this.lbl_soil_water_comp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cb_soil_water
            // 
            this.cb_soil_water.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_soil_water.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_soil_water.FormattingEnabled = true;
            this.cb_soil_water.Location = new System.Drawing.Point(3, 26);
            this.cb_soil_water.Margin = new System.Windows.Forms.Padding(0);
            this.cb_soil_water.Name = "cb_soil_water";
            this.cb_soil_water.Size = new System.Drawing.Size(324, 21);
            this.cb_soil_water.TabIndex = 0;
            this.cb_soil_water.SelectedIndexChanged += new System.EventHandler(this.cb_soil_water_SelectedIndexChanged);
            // 
            // tbl_soil_water_comp
            // 
            this.tbl_soil_water_comp.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.InsetDouble;
            this.tbl_soil_water_comp.ColumnCount = 3;
            this.tbl_soil_water_comp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_soil_water_comp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tbl_soil_water_comp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tbl_soil_water_comp.Controls.Add(this.lbl_per_aoi_water, 1, 1);
            this.tbl_soil_water_comp.Controls.Add(this.lbl_k_factor, 2, 1);
            this.tbl_soil_water_comp.Controls.Add(this.lbl_per_Aoa_water_h, 1, 0);
            this.tbl_soil_water_comp.Controls.Add(this.lbl_mu_soil_water_h, 0, 0);
            this.tbl_soil_water_comp.Controls.Add(this.lbl_k_factor_h, 2, 0);
            this.tbl_soil_water_comp.Controls.Add(this.cb_water_mu, 0, 1);
            this.tbl_soil_water_comp.Location = new System.Drawing.Point(8, 101);
            this.tbl_soil_water_comp.Name = "tbl_soil_water_comp";
            this.tbl_soil_water_comp.RowCount = 2;
            this.tbl_soil_water_comp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_soil_water_comp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_soil_water_comp.Size = new System.Drawing.Size(438, 52);
            this.tbl_soil_water_comp.TabIndex = 0;
            // 
            // lbl_per_aoi_water
            // 
            this.lbl_per_aoi_water.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_per_aoi_water.AutoSize = true;
            this.lbl_per_aoi_water.Location = new System.Drawing.Point(242, 26);
            this.lbl_per_aoi_water.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_per_aoi_water.Name = "lbl_per_aoi_water";
            this.lbl_per_aoi_water.Size = new System.Drawing.Size(50, 23);
            this.lbl_per_aoi_water.TabIndex = 24;
            this.lbl_per_aoi_water.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_k_factor
            // 
            this.lbl_k_factor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_k_factor.AutoSize = true;
            this.lbl_k_factor.Location = new System.Drawing.Point(295, 26);
            this.lbl_k_factor.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_k_factor.Name = "lbl_k_factor";
            this.lbl_k_factor.Size = new System.Drawing.Size(140, 23);
            this.lbl_k_factor.TabIndex = 24;
            this.lbl_k_factor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_per_Aoa_water_h
            // 
            this.lbl_per_Aoa_water_h.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_per_Aoa_water_h.AutoSize = true;
            this.lbl_per_Aoa_water_h.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_per_Aoa_water_h.Location = new System.Drawing.Point(242, 3);
            this.lbl_per_Aoa_water_h.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_per_Aoa_water_h.Name = "lbl_per_Aoa_water_h";
            this.lbl_per_Aoa_water_h.Size = new System.Drawing.Size(50, 20);
            this.lbl_per_Aoa_water_h.TabIndex = 2;
            this.lbl_per_Aoa_water_h.Text = "% AOA";
            // 
            // lbl_mu_soil_water_h
            // 
            this.lbl_mu_soil_water_h.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_mu_soil_water_h.AutoSize = true;
            this.lbl_mu_soil_water_h.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_mu_soil_water_h.Location = new System.Drawing.Point(3, 3);
            this.lbl_mu_soil_water_h.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_mu_soil_water_h.Name = "lbl_mu_soil_water_h";
            this.lbl_mu_soil_water_h.Size = new System.Drawing.Size(236, 20);
            this.lbl_mu_soil_water_h.TabIndex = 0;
            this.lbl_mu_soil_water_h.Text = "MU  (% AoA)";
            this.lbl_mu_soil_water_h.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_k_factor_h
            // 
            this.lbl_k_factor_h.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_k_factor_h.AutoSize = true;
            this.lbl_k_factor_h.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_k_factor_h.Location = new System.Drawing.Point(295, 3);
            this.lbl_k_factor_h.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_k_factor_h.Name = "lbl_k_factor_h";
            this.lbl_k_factor_h.Size = new System.Drawing.Size(140, 20);
            this.lbl_k_factor_h.TabIndex = 2;
            this.lbl_k_factor_h.Text = "K factor";
            // 
            // cb_water_mu
            // 
            this.cb_water_mu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_water_mu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_water_mu.FormattingEnabled = true;
            this.cb_water_mu.Location = new System.Drawing.Point(3, 26);
            this.cb_water_mu.Margin = new System.Windows.Forms.Padding(0);
            this.cb_water_mu.Name = "cb_water_mu";
            this.cb_water_mu.Size = new System.Drawing.Size(236, 21);
            this.cb_water_mu.TabIndex = 0;
            this.cb_water_mu.SelectedIndexChanged += new System.EventHandler(this.cb_water_mu_SelectedIndexChanged);
            // 
            // tb_rock_wind
            // 
            this.tb_rock_wind.Location = new System.Drawing.Point(342, 409);
            this.tb_rock_wind.Name = "tb_rock_wind";
            this.tb_rock_wind.Size = new System.Drawing.Size(73, 20);
            this.tb_rock_wind.TabIndex = 5;
            this.tb_rock_wind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_rock_wind_KeyDown);
            this.tb_rock_wind.Validating += new System.ComponentModel.CancelEventHandler(this.tb_rock_wind_Validating);
            // 
            // tb_rock_water
            // 
            this.tb_rock_water.Location = new System.Drawing.Point(344, 189);
            this.tb_rock_water.Name = "tb_rock_water";
            this.tb_rock_water.Size = new System.Drawing.Size(73, 20);
            this.tb_rock_water.TabIndex = 2;
            this.tb_rock_water.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_rock_water_KeyDown);
            this.tb_rock_water.Validating += new System.ComponentModel.CancelEventHandler(this.tb_rock_water_Validating);
            // 
            // lbl_rock_wind
            // 
            this.lbl_rock_wind.AutoSize = true;
            this.lbl_rock_wind.Location = new System.Drawing.Point(342, 380);
            this.lbl_rock_wind.Name = "lbl_rock_wind";
            this.lbl_rock_wind.Size = new System.Drawing.Size(52, 26);
            this.lbl_rock_wind.TabIndex = 20;
            this.lbl_rock_wind.Text = "Rock\r\nCover (%)";
            // 
            // lbl_rock_water
            // 
            this.lbl_rock_water.AutoSize = true;
            this.lbl_rock_water.Location = new System.Drawing.Point(344, 160);
            this.lbl_rock_water.Name = "lbl_rock_water";
            this.lbl_rock_water.Size = new System.Drawing.Size(52, 26);
            this.lbl_rock_water.TabIndex = 19;
            this.lbl_rock_water.Text = "Rock\r\nCover (%)";
            // 
            // lbl_soil_error
            // 
            this.lbl_soil_error.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_soil_error.BackColor = System.Drawing.Color.White;
            this.lbl_soil_error.Image = global::IntegratedErosionToolkit.Properties.Resources.warning;
            this.lbl_soil_error.Location = new System.Drawing.Point(523, 0);
            this.lbl_soil_error.Name = "lbl_soil_error";
            this.lbl_soil_error.Size = new System.Drawing.Size(23, 23);
            this.lbl_soil_error.TabIndex = 16;
            this.lbl_soil_error.Visible = false;
            // 
            // lbl_soil_desc
            // 
            this.lbl_soil_desc.AutoSize = true;
            this.lbl_soil_desc.Location = new System.Drawing.Point(8, 31);
            this.lbl_soil_desc.Name = "lbl_soil_desc";
            this.lbl_soil_desc.Size = new System.Drawing.Size(297, 39);
            this.lbl_soil_desc.TabIndex = 15;
            this.lbl_soil_desc.Text = "This step assigns representative soil components in order to \r\nsupply parameters" +
                " for calculating water and wind erosion, \r\nand when needed assigns a climate loc" +
                "ation for water erosion";
            // 
            // lbl_soil_wind
            // 
            this.lbl_soil_wind.AutoSize = true;
            this.lbl_soil_wind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_soil_wind.Location = new System.Drawing.Point(8, 294);
            this.lbl_soil_wind.Name = "lbl_soil_wind";
            this.lbl_soil_wind.Size = new System.Drawing.Size(86, 13);
            this.lbl_soil_wind.TabIndex = 13;
            this.lbl_soil_wind.Text = "Wind Erosion:";
            // 
            // lbl_soil_water
            // 
            this.lbl_soil_water.AutoSize = true;
            this.lbl_soil_water.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_soil_water.Location = new System.Drawing.Point(8, 82);
            this.lbl_soil_water.Name = "lbl_soil_water";
            this.lbl_soil_water.Size = new System.Drawing.Size(91, 13);
            this.lbl_soil_water.TabIndex = 12;
            this.lbl_soil_water.Text = "Water Erosion:";
            // 
            // cp_SlopePractice
            // 
            this.cp_SlopePractice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cp_SlopePractice.AutoScrollMinSize = new System.Drawing.Size(100, 100);
            this.cp_SlopePractice.BackColor = System.Drawing.Color.White;
            this.cp_SlopePractice.Controls.Add(this.lbl_total_length);
            this.cp_SlopePractice.Controls.Add(this.tb_total_length);
            this.cp_SlopePractice.Controls.Add(this.slope_grid);
            this.cp_SlopePractice.Controls.Add(this.lbl_slope_error);
            this.cp_SlopePractice.Controls.Add(this.lbl_slope_desc);
            this.cp_SlopePractice.Controls.Add(this.lbl_slope_info);
            this.cp_SlopePractice.Controls.Add(this.cb_diversion);
            this.cp_SlopePractice.Controls.Add(this.lbl_diversion);
            this.cp_SlopePractice.Controls.Add(this.dgv_slope_top);
            this.cp_SlopePractice.Controls.Add(this.cb_strips);
            this.cp_SlopePractice.Controls.Add(this.lbl_topo);
            this.cp_SlopePractice.Controls.Add(this.lbl_strips_barriers);
            this.cp_SlopePractice.Controls.Add(this.lbl_contouring);
            this.cp_SlopePractice.Controls.Add(this.cb_contouring);
            this.cp_SlopePractice.EndColour = System.Drawing.Color.White;
            this.cp_SlopePractice.Image = null;
            this.cp_SlopePractice.Location = new System.Drawing.Point(4, 906);
            this.cp_SlopePractice.Margin = new System.Windows.Forms.Padding(1);
            this.cp_SlopePractice.Name = "cp_SlopePractice";
            this.cp_SlopePractice.PanelState = PanelState.Expanded;
            this.cp_SlopePractice.Size = new System.Drawing.Size(659, 450);
            this.cp_SlopePractice.StartColour = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cp_SlopePractice.TabIndex = 2;
            this.cp_SlopePractice.TitleFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cp_SlopePractice.TitleFontColour = System.Drawing.Color.Navy;
            this.cp_SlopePractice.TitleText = "Slope / Practice";
            this.cp_SlopePractice.ToolTipCaption = "Define slope topography and farming practices affecting flow of water down the sl" +
                "ope.";
            this.cp_SlopePractice.Paint += new System.Windows.Forms.PaintEventHandler(this.cp_SlopePractice_Paint);
            // 
            // lbl_total_length
            // 
            this.lbl_total_length.AutoSize = true;
            this.lbl_total_length.Location = new System.Drawing.Point(12, 270);
            this.lbl_total_length.Name = "lbl_total_length";
            this.lbl_total_length.Size = new System.Drawing.Size(61, 13);
            this.lbl_total_length.TabIndex = 20;
            this.lbl_total_length.Text = "Total Slope";
            // 
            // tb_total_length
            // 
            this.tb_total_length.Location = new System.Drawing.Point(79, 267);
            this.tb_total_length.Name = "tb_total_length";
            this.tb_total_length.Size = new System.Drawing.Size(57, 20);
            this.tb_total_length.TabIndex = 19;
            this.tb_total_length.Validating += new System.ComponentModel.CancelEventHandler(this.tb_total_length_Validating);
            // 
            // slope_grid
            // 
            this.slope_grid.bottomPadding = 15F;
            this.slope_grid.fontSize = 10F;
            this.slope_grid.HorizontalNumPosition = -5F;
            this.slope_grid.leftPadding = 10F;
            this.slope_grid.Location = new System.Drawing.Point(13, 86);
            this.slope_grid.Margin = new System.Windows.Forms.Padding(4);
            this.slope_grid.Name = "slope_grid";
            this.slope_grid.rightPadding = 60F;
            this.slope_grid.Size = new System.Drawing.Size(594, 171);
            this.slope_grid.TabIndex = 18;
            this.slope_grid.topPadding = 30F;
            this.slope_grid.VirticalNumPosition = -7F;
            // 
            // lbl_slope_error
            // 
            this.lbl_slope_error.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_slope_error.BackColor = System.Drawing.Color.White;
            this.lbl_slope_error.Image = global::IntegratedErosionToolkit.Properties.Resources.warning;
            this.lbl_slope_error.Location = new System.Drawing.Point(523, 0);
            this.lbl_slope_error.Name = "lbl_slope_error";
            this.lbl_slope_error.Size = new System.Drawing.Size(23, 23);
            this.lbl_slope_error.TabIndex = 17;
            this.lbl_slope_error.Visible = false;
            // 
            // lbl_slope_desc
            // 
            this.lbl_slope_desc.AutoSize = true;
            this.lbl_slope_desc.Location = new System.Drawing.Point(8, 31);
            this.lbl_slope_desc.Name = "lbl_slope_desc";
            this.lbl_slope_desc.Size = new System.Drawing.Size(354, 52);
            this.lbl_slope_desc.TabIndex = 15;
            this.lbl_slope_desc.Text = resources.GetString("lbl_slope_desc.Text");
            // 
            // lbl_slope_info
            // 
            this.lbl_slope_info.BackColor = System.Drawing.Color.White;
            this.lbl_slope_info.Image = global::IntegratedErosionToolkit.Properties.Resources.info;
            this.lbl_slope_info.Location = new System.Drawing.Point(398, 45);
            this.lbl_slope_info.Name = "lbl_slope_info";
            this.lbl_slope_info.Size = new System.Drawing.Size(23, 23);
            this.lbl_slope_info.TabIndex = 14;
            // 
            // cb_diversion
            // 
            this.cb_diversion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_diversion.FormattingEnabled = true;
            this.cb_diversion.Location = new System.Drawing.Point(279, 395);
            this.cb_diversion.Name = "cb_diversion";
            this.cb_diversion.Size = new System.Drawing.Size(273, 21);
            this.cb_diversion.TabIndex = 11;
            // 
            // lbl_diversion
            // 
            this.lbl_diversion.AutoSize = true;
            this.lbl_diversion.Location = new System.Drawing.Point(331, 378);
            this.lbl_diversion.Name = "lbl_diversion";
            this.lbl_diversion.Size = new System.Drawing.Size(171, 13);
            this.lbl_diversion.TabIndex = 10;
            this.lbl_diversion.Text = "Diversion/Terrace/Sediment Basin";
            // 
            // dgv_slope_top
            // 
            this.dgv_slope_top.AllowUserToAddRows = false;
            this.dgv_slope_top.AllowUserToDeleteRows = false;
            this.dgv_slope_top.AllowUserToResizeRows = false;
            this.dgv_slope_top.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_slope_top.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgv_slope_top.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv_slope_top.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_slope_top.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.s_segment,
            this.s_steepness,
            this.s_length});
            this.dgv_slope_top.ContextMenuStrip = this.cm_slope_topo;
            this.dgv_slope_top.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgv_slope_top.Location = new System.Drawing.Point(13, 308);
            this.dgv_slope_top.Name = "dgv_slope_top";
            this.dgv_slope_top.RowHeadersVisible = false;
            this.dgv_slope_top.RowHeadersWidth = 25;
            this.dgv_slope_top.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgv_slope_top.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_slope_top.Size = new System.Drawing.Size(254, 134);
            this.dgv_slope_top.TabIndex = 4;
            this.dgv_slope_top.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgv_slope_top_CellValidating);
            this.dgv_slope_top.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_slope_top_EditingControlShowing);
            // 
            // s_segment
            // 
            this.s_segment.HeaderText = "Segment";
            this.s_segment.Name = "s_segment";
            this.s_segment.ReadOnly = true;
            this.s_segment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // s_steepness
            // 
            this.s_steepness.HeaderText = "Steepness (%)";
            this.s_steepness.Name = "s_steepness";
            this.s_steepness.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // s_length
            // 
            this.s_length.HeaderText = "Length (ft)";
            this.s_length.Name = "s_length";
            this.s_length.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cb_strips
            // 
            this.cb_strips.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_strips.FormattingEnabled = true;
            this.cb_strips.Location = new System.Drawing.Point(279, 352);
            this.cb_strips.Name = "cb_strips";
            this.cb_strips.Size = new System.Drawing.Size(273, 21);
            this.cb_strips.TabIndex = 9;
            // 
            // lbl_topo
            // 
            this.lbl_topo.AutoSize = true;
            this.lbl_topo.Location = new System.Drawing.Point(82, 292);
            this.lbl_topo.Name = "lbl_topo";
            this.lbl_topo.Size = new System.Drawing.Size(94, 13);
            this.lbl_topo.TabIndex = 5;
            this.lbl_topo.Text = "Slope Topography";
            // 
            // lbl_strips_barriers
            // 
            this.lbl_strips_barriers.AutoSize = true;
            this.lbl_strips_barriers.Location = new System.Drawing.Point(382, 335);
            this.lbl_strips_barriers.Name = "lbl_strips_barriers";
            this.lbl_strips_barriers.Size = new System.Drawing.Size(73, 13);
            this.lbl_strips_barriers.TabIndex = 8;
            this.lbl_strips_barriers.Text = "Strips/Barriers";
            // 
            // lbl_contouring
            // 
            this.lbl_contouring.AutoSize = true;
            this.lbl_contouring.Location = new System.Drawing.Point(385, 290);
            this.lbl_contouring.Name = "lbl_contouring";
            this.lbl_contouring.Size = new System.Drawing.Size(58, 13);
            this.lbl_contouring.TabIndex = 6;
            this.lbl_contouring.Text = "Contouring";
            // 
            // cb_contouring
            // 
            this.cb_contouring.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_contouring.FormattingEnabled = true;
            this.cb_contouring.Location = new System.Drawing.Point(279, 308);
            this.cb_contouring.Name = "cb_contouring";
            this.cb_contouring.Size = new System.Drawing.Size(273, 21);
            this.cb_contouring.TabIndex = 7;
            // 
            // cp_RegionBarriers
            // 
            this.cp_RegionBarriers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cp_RegionBarriers.AutoScrollMinSize = new System.Drawing.Size(100, 100);
            this.cp_RegionBarriers.BackColor = System.Drawing.Color.White;
            this.cp_RegionBarriers.Controls.Add(this.cb_shape);
            this.cp_RegionBarriers.Controls.Add(this.tb_x_len);
            this.cp_RegionBarriers.Controls.Add(this.tb_y_len);
            this.cp_RegionBarriers.Controls.Add(this.tb_radius);
            this.cp_RegionBarriers.Controls.Add(this.tb_area);
            this.cp_RegionBarriers.Controls.Add(this.tb_orientation);
            this.cp_RegionBarriers.Controls.Add(this.tbl_sides);
            this.cp_RegionBarriers.Controls.Add(this.lbl_region_error);
            this.cp_RegionBarriers.Controls.Add(this.lbl_region_desc);
            this.cp_RegionBarriers.Controls.Add(this.lbl_region_info);
            this.cp_RegionBarriers.Controls.Add(this.pb_region);
            this.cp_RegionBarriers.Controls.Add(this.lbl_shape);
            this.cp_RegionBarriers.Controls.Add(this.lbl_x_length);
            this.cp_RegionBarriers.Controls.Add(this.lbl_y_lenght);
            this.cp_RegionBarriers.Controls.Add(this.lbl_radius);
            this.cp_RegionBarriers.Controls.Add(this.lbl_area);
            this.cp_RegionBarriers.Controls.Add(this.lbl_orientation);
            this.cp_RegionBarriers.EndColour = System.Drawing.Color.White;
            this.cp_RegionBarriers.Image = null;
            this.cp_RegionBarriers.Location = new System.Drawing.Point(4, 1358);
            this.cp_RegionBarriers.Margin = new System.Windows.Forms.Padding(1);
            this.cp_RegionBarriers.Name = "cp_RegionBarriers";
            this.cp_RegionBarriers.PanelState = PanelState.Expanded;
            this.cp_RegionBarriers.Size = new System.Drawing.Size(659, 450);
            this.cp_RegionBarriers.StartColour = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cp_RegionBarriers.TabIndex = 3;
            this.cp_RegionBarriers.TitleFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cp_RegionBarriers.TitleFontColour = System.Drawing.Color.Navy;
            this.cp_RegionBarriers.TitleText = "Region / Barriers";
            this.cp_RegionBarriers.ToolTipCaption = "Define region and barriers for calculating wind erosion.";
            this.cp_RegionBarriers.Paint += new System.Windows.Forms.PaintEventHandler(this.cp_RegionBarriers_Paint);
            // 
            // cb_shape
            // 
            this.cb_shape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_shape.FormattingEnabled = true;
            this.cb_shape.Location = new System.Drawing.Point(112, 88);
            this.cb_shape.Name = "cb_shape";
            this.cb_shape.Size = new System.Drawing.Size(100, 21);
            this.cb_shape.TabIndex = 6;
            this.cb_shape.SelectedIndexChanged += new System.EventHandler(this.cb_shape_SelectedIndexChanged);
            // 
            // tb_x_len
            // 
            this.tb_x_len.Location = new System.Drawing.Point(112, 122);
            this.tb_x_len.Name = "tb_x_len";
            this.tb_x_len.Size = new System.Drawing.Size(100, 20);
            this.tb_x_len.TabIndex = 5;
            this.tb_x_len.TextChanged += new System.EventHandler(this.Region_Rectangle_TextChanged);
            this.tb_x_len.Validating += new System.ComponentModel.CancelEventHandler(this.tb_x_len_Validating);
            // 
            // tb_y_len
            // 
            this.tb_y_len.Location = new System.Drawing.Point(112, 156);
            this.tb_y_len.Name = "tb_y_len";
            this.tb_y_len.Size = new System.Drawing.Size(100, 20);
            this.tb_y_len.TabIndex = 4;
            this.tb_y_len.TextChanged += new System.EventHandler(this.Region_Rectangle_TextChanged);
            this.tb_y_len.Validating += new System.ComponentModel.CancelEventHandler(this.tb_y_len_Validating);
            // 
            // tb_radius
            // 
            this.tb_radius.Enabled = false;
            this.tb_radius.Location = new System.Drawing.Point(112, 190);
            this.tb_radius.Name = "tb_radius";
            this.tb_radius.Size = new System.Drawing.Size(100, 20);
            this.tb_radius.TabIndex = 3;
            this.tb_radius.Validating += new System.ComponentModel.CancelEventHandler(this.tb_radius_Validating);
            // 
            // tb_area
            // 
            this.tb_area.Location = new System.Drawing.Point(112, 224);
            this.tb_area.Name = "tb_area";
            this.tb_area.Size = new System.Drawing.Size(100, 20);
            this.tb_area.TabIndex = 2;
            this.tb_area.TextChanged += new System.EventHandler(this.Region_Rectangle_TextChanged);
            this.tb_area.Validating += new System.ComponentModel.CancelEventHandler(this.tb_area_Validating);
            // 
            // tb_orientation
            // 
            this.tb_orientation.Location = new System.Drawing.Point(112, 258);
            this.tb_orientation.Name = "tb_orientation";
            this.tb_orientation.Size = new System.Drawing.Size(100, 20);
            this.tb_orientation.TabIndex = 1;
            this.tb_orientation.Validating += new System.ComponentModel.CancelEventHandler(this.tb_orientation_Validating);
            // 
            // tbl_sides
            // 
            this.tbl_sides.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.InsetDouble;
            this.tbl_sides.ColumnCount = 6;
            this.tbl_sides.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tbl_sides.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_sides.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tbl_sides.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tbl_sides.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tbl_sides.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tbl_sides.Controls.Add(this.cb_north, 1, 1);
            this.tbl_sides.Controls.Add(this.cb_south, 1, 2);
            this.tbl_sides.Controls.Add(this.cb_east, 1, 3);
            this.tbl_sides.Controls.Add(this.cb_west, 1, 4);
            this.tbl_sides.Controls.Add(this.lbl_porosity_w, 5, 4);
            this.tbl_sides.Controls.Add(this.lbl_rows_w, 4, 4);
            this.tbl_sides.Controls.Add(this.lbl_height_w, 3, 4);
            this.tbl_sides.Controls.Add(this.lbl_width_w, 2, 4);
            this.tbl_sides.Controls.Add(this.lbl_porosity_e, 5, 3);
            this.tbl_sides.Controls.Add(this.lbl_rows_e, 4, 3);
            this.tbl_sides.Controls.Add(this.lbl_height_e, 3, 3);
            this.tbl_sides.Controls.Add(this.lbl_width_e, 2, 3);
            this.tbl_sides.Controls.Add(this.lbl_porosity_s, 5, 2);
            this.tbl_sides.Controls.Add(this.lbl_rows_s, 4, 2);
            this.tbl_sides.Controls.Add(this.lbl_height_s, 3, 2);
            this.tbl_sides.Controls.Add(this.lbl_width_s, 2, 2);
            this.tbl_sides.Controls.Add(this.lbl_porosity_n, 5, 1);
            this.tbl_sides.Controls.Add(this.lbl_rows_n, 4, 1);
            this.tbl_sides.Controls.Add(this.lbl_height_n, 3, 1);
            this.tbl_sides.Controls.Add(this.lbl_north, 0, 1);
            this.tbl_sides.Controls.Add(this.lbl_porosity_h, 5, 0);
            this.tbl_sides.Controls.Add(this.lbl_rows_h, 4, 0);
            this.tbl_sides.Controls.Add(this.lbl_height_h, 3, 0);
            this.tbl_sides.Controls.Add(this.lbl_width_h, 2, 0);
            this.tbl_sides.Controls.Add(this.lbl_type, 1, 0);
            this.tbl_sides.Controls.Add(this.lbl_sides, 0, 0);
            this.tbl_sides.Controls.Add(this.lbl_south, 0, 2);
            this.tbl_sides.Controls.Add(this.lbl_east, 0, 3);
            this.tbl_sides.Controls.Add(this.lbl_west, 0, 4);
            this.tbl_sides.Controls.Add(this.lbl_width_n, 2, 1);
            this.tbl_sides.Location = new System.Drawing.Point(29, 329);
            this.tbl_sides.Name = "tbl_sides";
            this.tbl_sides.RowCount = 5;
            this.tbl_sides.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_sides.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tbl_sides.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tbl_sides.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tbl_sides.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl_sides.Size = new System.Drawing.Size(578, 140);
            this.tbl_sides.TabIndex = 0;
            // 
            // cb_north
            // 
            this.cb_north.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_north.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_north.FormattingEnabled = true;
            this.cb_north.Location = new System.Drawing.Point(59, 29);
            this.cb_north.Name = "cb_north";
            this.cb_north.Size = new System.Drawing.Size(233, 21);
            this.cb_north.TabIndex = 0;
            this.cb_north.SelectedIndexChanged += new System.EventHandler(this.cb_north_SelectedIndexChanged);
            // 
            // cb_south
            // 
            this.cb_south.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_south.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_south.FormattingEnabled = true;
            this.cb_south.Location = new System.Drawing.Point(59, 57);
            this.cb_south.Name = "cb_south";
            this.cb_south.Size = new System.Drawing.Size(233, 21);
            this.cb_south.TabIndex = 1;
            this.cb_south.SelectedIndexChanged += new System.EventHandler(this.cb_south_SelectedIndexChanged);
            // 
            // cb_east
            // 
            this.cb_east.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_east.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_east.FormattingEnabled = true;
            this.cb_east.Location = new System.Drawing.Point(59, 85);
            this.cb_east.Name = "cb_east";
            this.cb_east.Size = new System.Drawing.Size(233, 21);
            this.cb_east.TabIndex = 3;
            this.cb_east.SelectedIndexChanged += new System.EventHandler(this.cb_east_SelectedIndexChanged);
            // 
            // cb_west
            // 
            this.cb_west.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_west.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_west.FormattingEnabled = true;
            this.cb_west.Location = new System.Drawing.Point(59, 113);
            this.cb_west.Name = "cb_west";
            this.cb_west.Size = new System.Drawing.Size(233, 21);
            this.cb_west.TabIndex = 4;
            this.cb_west.SelectedIndexChanged += new System.EventHandler(this.cb_west_SelectedIndexChanged);
            // 
            // lbl_porosity_w
            // 
            this.lbl_porosity_w.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_porosity_w.AutoSize = true;
            this.lbl_porosity_w.BackColor = System.Drawing.Color.White;
            this.lbl_porosity_w.Location = new System.Drawing.Point(465, 110);
            this.lbl_porosity_w.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_porosity_w.Name = "lbl_porosity_w";
            this.lbl_porosity_w.Size = new System.Drawing.Size(110, 27);
            this.lbl_porosity_w.TabIndex = 78;
            this.lbl_porosity_w.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_rows_w
            // 
            this.lbl_rows_w.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_rows_w.AutoSize = true;
            this.lbl_rows_w.BackColor = System.Drawing.Color.White;
            this.lbl_rows_w.Location = new System.Drawing.Point(412, 110);
            this.lbl_rows_w.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_rows_w.Name = "lbl_rows_w";
            this.lbl_rows_w.Size = new System.Drawing.Size(50, 27);
            this.lbl_rows_w.TabIndex = 75;
            this.lbl_rows_w.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_height_w
            // 
            this.lbl_height_w.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_height_w.AutoSize = true;
            this.lbl_height_w.BackColor = System.Drawing.Color.White;
            this.lbl_height_w.Location = new System.Drawing.Point(351, 110);
            this.lbl_height_w.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_height_w.Name = "lbl_height_w";
            this.lbl_height_w.Size = new System.Drawing.Size(58, 27);
            this.lbl_height_w.TabIndex = 74;
            this.lbl_height_w.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_width_w
            // 
            this.lbl_width_w.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_width_w.AutoSize = true;
            this.lbl_width_w.BackColor = System.Drawing.Color.White;
            this.lbl_width_w.Location = new System.Drawing.Point(298, 110);
            this.lbl_width_w.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_width_w.Name = "lbl_width_w";
            this.lbl_width_w.Size = new System.Drawing.Size(50, 27);
            this.lbl_width_w.TabIndex = 73;
            this.lbl_width_w.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_porosity_e
            // 
            this.lbl_porosity_e.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_porosity_e.AutoSize = true;
            this.lbl_porosity_e.BackColor = System.Drawing.Color.White;
            this.lbl_porosity_e.Location = new System.Drawing.Point(465, 82);
            this.lbl_porosity_e.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_porosity_e.Name = "lbl_porosity_e";
            this.lbl_porosity_e.Size = new System.Drawing.Size(110, 25);
            this.lbl_porosity_e.TabIndex = 71;
            this.lbl_porosity_e.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_rows_e
            // 
            this.lbl_rows_e.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_rows_e.AutoSize = true;
            this.lbl_rows_e.BackColor = System.Drawing.Color.White;
            this.lbl_rows_e.Location = new System.Drawing.Point(412, 82);
            this.lbl_rows_e.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_rows_e.Name = "lbl_rows_e";
            this.lbl_rows_e.Size = new System.Drawing.Size(50, 25);
            this.lbl_rows_e.TabIndex = 70;
            this.lbl_rows_e.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_height_e
            // 
            this.lbl_height_e.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_height_e.AutoSize = true;
            this.lbl_height_e.BackColor = System.Drawing.Color.White;
            this.lbl_height_e.Location = new System.Drawing.Point(351, 82);
            this.lbl_height_e.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_height_e.Name = "lbl_height_e";
            this.lbl_height_e.Size = new System.Drawing.Size(58, 25);
            this.lbl_height_e.TabIndex = 69;
            this.lbl_height_e.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_width_e
            // 
            this.lbl_width_e.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_width_e.AutoSize = true;
            this.lbl_width_e.BackColor = System.Drawing.Color.White;
            this.lbl_width_e.Location = new System.Drawing.Point(298, 82);
            this.lbl_width_e.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_width_e.Name = "lbl_width_e";
            this.lbl_width_e.Size = new System.Drawing.Size(50, 25);
            this.lbl_width_e.TabIndex = 68;
            this.lbl_width_e.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_porosity_s
            // 
            this.lbl_porosity_s.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_porosity_s.AutoSize = true;
            this.lbl_porosity_s.BackColor = System.Drawing.Color.White;
            this.lbl_porosity_s.Location = new System.Drawing.Point(465, 54);
            this.lbl_porosity_s.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_porosity_s.Name = "lbl_porosity_s";
            this.lbl_porosity_s.Size = new System.Drawing.Size(110, 25);
            this.lbl_porosity_s.TabIndex = 66;
            this.lbl_porosity_s.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_rows_s
            // 
            this.lbl_rows_s.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_rows_s.AutoSize = true;
            this.lbl_rows_s.BackColor = System.Drawing.Color.White;
            this.lbl_rows_s.Location = new System.Drawing.Point(412, 54);
            this.lbl_rows_s.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_rows_s.Name = "lbl_rows_s";
            this.lbl_rows_s.Size = new System.Drawing.Size(50, 25);
            this.lbl_rows_s.TabIndex = 65;
            this.lbl_rows_s.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_height_s
            // 
            this.lbl_height_s.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_height_s.AutoSize = true;
            this.lbl_height_s.BackColor = System.Drawing.Color.White;
            this.lbl_height_s.Location = new System.Drawing.Point(351, 54);
            this.lbl_height_s.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_height_s.Name = "lbl_height_s";
            this.lbl_height_s.Size = new System.Drawing.Size(58, 25);
            this.lbl_height_s.TabIndex = 64;
            this.lbl_height_s.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_width_s
            // 
            this.lbl_width_s.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_width_s.AutoSize = true;
            this.lbl_width_s.BackColor = System.Drawing.Color.White;
            this.lbl_width_s.Location = new System.Drawing.Point(298, 54);
            this.lbl_width_s.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_width_s.Name = "lbl_width_s";
            this.lbl_width_s.Size = new System.Drawing.Size(50, 25);
            this.lbl_width_s.TabIndex = 63;
            this.lbl_width_s.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_porosity_n
            // 
            this.lbl_porosity_n.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_porosity_n.AutoSize = true;
            this.lbl_porosity_n.BackColor = System.Drawing.Color.White;
            this.lbl_porosity_n.Location = new System.Drawing.Point(465, 26);
            this.lbl_porosity_n.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_porosity_n.Name = "lbl_porosity_n";
            this.lbl_porosity_n.Size = new System.Drawing.Size(110, 25);
            this.lbl_porosity_n.TabIndex = 61;
            this.lbl_porosity_n.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_rows_n
            // 
            this.lbl_rows_n.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_rows_n.AutoSize = true;
            this.lbl_rows_n.BackColor = System.Drawing.Color.White;
            this.lbl_rows_n.Location = new System.Drawing.Point(412, 26);
            this.lbl_rows_n.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_rows_n.Name = "lbl_rows_n";
            this.lbl_rows_n.Size = new System.Drawing.Size(50, 25);
            this.lbl_rows_n.TabIndex = 60;
            this.lbl_rows_n.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_height_n
            // 
            this.lbl_height_n.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_height_n.AutoSize = true;
            this.lbl_height_n.BackColor = System.Drawing.Color.White;
            this.lbl_height_n.Location = new System.Drawing.Point(351, 26);
            this.lbl_height_n.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_height_n.Name = "lbl_height_n";
            this.lbl_height_n.Size = new System.Drawing.Size(58, 25);
            this.lbl_height_n.TabIndex = 59;
            this.lbl_height_n.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_north
            // 
            this.lbl_north.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_north.AutoSize = true;
            this.lbl_north.BackColor = System.Drawing.Color.White;
            this.lbl_north.Location = new System.Drawing.Point(3, 26);
            this.lbl_north.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_north.Name = "lbl_north";
            this.lbl_north.Size = new System.Drawing.Size(50, 25);
            this.lbl_north.TabIndex = 57;
            this.lbl_north.Text = "North";
            this.lbl_north.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_porosity_h
            // 
            this.lbl_porosity_h.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_porosity_h.AutoSize = true;
            this.lbl_porosity_h.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_porosity_h.Location = new System.Drawing.Point(465, 3);
            this.lbl_porosity_h.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_porosity_h.Name = "lbl_porosity_h";
            this.lbl_porosity_h.Size = new System.Drawing.Size(110, 20);
            this.lbl_porosity_h.TabIndex = 56;
            this.lbl_porosity_h.Text = "Porosity";
            this.lbl_porosity_h.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_rows_h
            // 
            this.lbl_rows_h.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_rows_h.AutoSize = true;
            this.lbl_rows_h.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_rows_h.Location = new System.Drawing.Point(412, 3);
            this.lbl_rows_h.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_rows_h.Name = "lbl_rows_h";
            this.lbl_rows_h.Size = new System.Drawing.Size(50, 20);
            this.lbl_rows_h.TabIndex = 55;
            this.lbl_rows_h.Text = "Rows";
            this.lbl_rows_h.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_height_h
            // 
            this.lbl_height_h.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_height_h.AutoSize = true;
            this.lbl_height_h.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_height_h.Location = new System.Drawing.Point(351, 3);
            this.lbl_height_h.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_height_h.Name = "lbl_height_h";
            this.lbl_height_h.Size = new System.Drawing.Size(58, 20);
            this.lbl_height_h.TabIndex = 54;
            this.lbl_height_h.Text = "Height (ft)";
            this.lbl_height_h.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_width_h
            // 
            this.lbl_width_h.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_width_h.AutoSize = true;
            this.lbl_width_h.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_width_h.Location = new System.Drawing.Point(298, 3);
            this.lbl_width_h.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_width_h.Name = "lbl_width_h";
            this.lbl_width_h.Size = new System.Drawing.Size(50, 20);
            this.lbl_width_h.TabIndex = 53;
            this.lbl_width_h.Text = "Width (ft)";
            this.lbl_width_h.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_type
            // 
            this.lbl_type.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_type.AutoSize = true;
            this.lbl_type.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_type.Location = new System.Drawing.Point(56, 3);
            this.lbl_type.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_type.Name = "lbl_type";
            this.lbl_type.Size = new System.Drawing.Size(239, 20);
            this.lbl_type.TabIndex = 51;
            this.lbl_type.Text = "Type";
            this.lbl_type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_sides
            // 
            this.lbl_sides.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_sides.AutoSize = true;
            this.lbl_sides.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_sides.Location = new System.Drawing.Point(3, 3);
            this.lbl_sides.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_sides.Name = "lbl_sides";
            this.lbl_sides.Size = new System.Drawing.Size(50, 20);
            this.lbl_sides.TabIndex = 4;
            this.lbl_sides.Text = "Side";
            this.lbl_sides.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_south
            // 
            this.lbl_south.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_south.AutoSize = true;
            this.lbl_south.BackColor = System.Drawing.Color.White;
            this.lbl_south.Location = new System.Drawing.Point(3, 54);
            this.lbl_south.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_south.Name = "lbl_south";
            this.lbl_south.Size = new System.Drawing.Size(50, 25);
            this.lbl_south.TabIndex = 62;
            this.lbl_south.Text = "South";
            this.lbl_south.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_east
            // 
            this.lbl_east.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_east.AutoSize = true;
            this.lbl_east.BackColor = System.Drawing.Color.White;
            this.lbl_east.Location = new System.Drawing.Point(3, 82);
            this.lbl_east.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_east.Name = "lbl_east";
            this.lbl_east.Size = new System.Drawing.Size(50, 25);
            this.lbl_east.TabIndex = 67;
            this.lbl_east.Text = "East";
            this.lbl_east.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_west
            // 
            this.lbl_west.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_west.AutoSize = true;
            this.lbl_west.BackColor = System.Drawing.Color.White;
            this.lbl_west.Location = new System.Drawing.Point(3, 110);
            this.lbl_west.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_west.Name = "lbl_west";
            this.lbl_west.Size = new System.Drawing.Size(50, 27);
            this.lbl_west.TabIndex = 72;
            this.lbl_west.Text = "West";
            this.lbl_west.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_width_n
            // 
            this.lbl_width_n.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_width_n.AutoSize = true;
            this.lbl_width_n.BackColor = System.Drawing.Color.White;
            this.lbl_width_n.Location = new System.Drawing.Point(298, 26);
            this.lbl_width_n.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_width_n.Name = "lbl_width_n";
            this.lbl_width_n.Size = new System.Drawing.Size(50, 25);
            this.lbl_width_n.TabIndex = 58;
            this.lbl_width_n.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_region_error
            // 
            this.lbl_region_error.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_region_error.BackColor = System.Drawing.Color.White;
            this.lbl_region_error.Image = global::IntegratedErosionToolkit.Properties.Resources.warning;
            this.lbl_region_error.Location = new System.Drawing.Point(523, 0);
            this.lbl_region_error.Name = "lbl_region_error";
            this.lbl_region_error.Size = new System.Drawing.Size(23, 23);
            this.lbl_region_error.TabIndex = 19;
            this.lbl_region_error.Visible = false;
            // 
            // lbl_region_desc
            // 
            this.lbl_region_desc.AutoSize = true;
            this.lbl_region_desc.Location = new System.Drawing.Point(8, 31);
            this.lbl_region_desc.Name = "lbl_region_desc";
            this.lbl_region_desc.Size = new System.Drawing.Size(369, 39);
            this.lbl_region_desc.TabIndex = 18;
            this.lbl_region_desc.Text = resources.GetString("lbl_region_desc.Text");
            // 
            // lbl_region_info
            // 
            this.lbl_region_info.BackColor = System.Drawing.Color.White;
            this.lbl_region_info.Image = global::IntegratedErosionToolkit.Properties.Resources.info;
            this.lbl_region_info.Location = new System.Drawing.Point(432, 37);
            this.lbl_region_info.Name = "lbl_region_info";
            this.lbl_region_info.Size = new System.Drawing.Size(23, 23);
            this.lbl_region_info.TabIndex = 16;
            // 
            // pb_region
            // 
            this.pb_region.Location = new System.Drawing.Point(273, 93);
            this.pb_region.Name = "pb_region";
            this.pb_region.Size = new System.Drawing.Size(331, 235);
            this.pb_region.TabIndex = 15;
            this.pb_region.TabStop = false;
            // 
            // lbl_shape
            // 
            this.lbl_shape.AutoSize = true;
            this.lbl_shape.Location = new System.Drawing.Point(68, 91);
            this.lbl_shape.Name = "lbl_shape";
            this.lbl_shape.Size = new System.Drawing.Size(38, 13);
            this.lbl_shape.TabIndex = 50;
            this.lbl_shape.Text = "Shape";
            // 
            // lbl_x_length
            // 
            this.lbl_x_length.AutoSize = true;
            this.lbl_x_length.Location = new System.Drawing.Point(41, 125);
            this.lbl_x_length.Name = "lbl_x_length";
            this.lbl_x_length.Size = new System.Drawing.Size(50, 13);
            this.lbl_x_length.TabIndex = 51;
            this.lbl_x_length.Text = "Width (ft)";
            // 
            // lbl_y_lenght
            // 
            this.lbl_y_lenght.AutoSize = true;
            this.lbl_y_lenght.Location = new System.Drawing.Point(41, 159);
            this.lbl_y_lenght.Name = "lbl_y_lenght";
            this.lbl_y_lenght.Size = new System.Drawing.Size(55, 13);
            this.lbl_y_lenght.TabIndex = 52;
            this.lbl_y_lenght.Text = "Length (ft)";
            // 
            // lbl_radius
            // 
            this.lbl_radius.AutoSize = true;
            this.lbl_radius.Location = new System.Drawing.Point(51, 193);
            this.lbl_radius.Name = "lbl_radius";
            this.lbl_radius.Size = new System.Drawing.Size(55, 13);
            this.lbl_radius.TabIndex = 53;
            this.lbl_radius.Text = "Radius (ft)";
            // 
            // lbl_area
            // 
            this.lbl_area.AutoSize = true;
            this.lbl_area.Location = new System.Drawing.Point(56, 227);
            this.lbl_area.Name = "lbl_area";
            this.lbl_area.Size = new System.Drawing.Size(50, 13);
            this.lbl_area.TabIndex = 54;
            this.lbl_area.Text = "Area (ac)";
            // 
            // lbl_orientation
            // 
            this.lbl_orientation.AutoSize = true;
            this.lbl_orientation.Location = new System.Drawing.Point(26, 261);
            this.lbl_orientation.Name = "lbl_orientation";
            this.lbl_orientation.Size = new System.Drawing.Size(85, 13);
            this.lbl_orientation.TabIndex = 55;
            this.lbl_orientation.Text = "Orientation (deg)";
            // 
            // cp_RunSimulation
            // 
            this.cp_RunSimulation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cp_RunSimulation.AutoScrollMinSize = new System.Drawing.Size(100, 100);
            this.cp_RunSimulation.BackColor = System.Drawing.Color.White;
            this.cp_RunSimulation.Controls.Add(this.cb_fuel_type);
            this.cp_RunSimulation.Controls.Add(this.btn_run_sim);
            this.cp_RunSimulation.Controls.Add(this.btn_cancel);
            this.cp_RunSimulation.Controls.Add(this.btn_save_result);
            this.cp_RunSimulation.Controls.Add(this.btn_feedback);
            this.cp_RunSimulation.Controls.Add(this.lbl_fuel_type);
            this.cp_RunSimulation.Controls.Add(this.lbl_spinner);
            this.cp_RunSimulation.Controls.Add(this.lbl_sim_desc);
            this.cp_RunSimulation.Controls.Add(this.lbl_sim_info);
            this.cp_RunSimulation.Controls.Add(this.dgv_runs);
            this.cp_RunSimulation.EndColour = System.Drawing.Color.White;
            this.cp_RunSimulation.Image = null;
            this.cp_RunSimulation.Location = new System.Drawing.Point(4, 1810);
            this.cp_RunSimulation.Margin = new System.Windows.Forms.Padding(1);
            this.cp_RunSimulation.Name = "cp_RunSimulation";
            this.cp_RunSimulation.PanelState = PanelState.Expanded;
            this.cp_RunSimulation.Size = new System.Drawing.Size(659, 450);
            this.cp_RunSimulation.StartColour = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cp_RunSimulation.TabIndex = 4;
            this.cp_RunSimulation.TitleFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cp_RunSimulation.TitleFontColour = System.Drawing.Color.Navy;
            this.cp_RunSimulation.TitleText = "Run Simulation";
            this.cp_RunSimulation.ToolTipCaption = "Calculate results for water and wind erosion, soil condition, fuel use, and air p" +
                "articulate matter";
            // 
            // cb_fuel_type
            // 
            this.cb_fuel_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_fuel_type.FormattingEnabled = true;
            this.cb_fuel_type.Location = new System.Drawing.Point(72, 90);
            this.cb_fuel_type.Name = "cb_fuel_type";
            this.cb_fuel_type.Size = new System.Drawing.Size(169, 21);
            this.cb_fuel_type.TabIndex = 0;
            this.cb_fuel_type.SelectedIndexChanged += new System.EventHandler(this.cb_fuel_type_SelectedIndexChanged);
            // 
            // btn_run_sim
            // 
            this.btn_run_sim.Enabled = false;
            this.btn_run_sim.Location = new System.Drawing.Point(15, 117);
            this.btn_run_sim.Name = "btn_run_sim";
            this.btn_run_sim.Size = new System.Drawing.Size(138, 23);
            this.btn_run_sim.TabIndex = 1;
            this.btn_run_sim.Text = "Run Simulation";
            this.btn_run_sim.UseVisualStyleBackColor = true;
            this.btn_run_sim.Click += new System.EventHandler(this.btn_run_sim_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(159, 117);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.TabIndex = 2;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_model_Click);
            // 
            // btn_save_result
            // 
            this.btn_save_result.Enabled = false;
            this.btn_save_result.Location = new System.Drawing.Point(240, 117);
            this.btn_save_result.Name = "btn_save_result";
            this.btn_save_result.Size = new System.Drawing.Size(75, 23);
            this.btn_save_result.TabIndex = 3;
            this.btn_save_result.Text = "Save";
            this.btn_save_result.UseVisualStyleBackColor = true;
            this.btn_save_result.Click += new System.EventHandler(this.btn_save_result_Click);
            // 
            // btn_feedback
            // 
            this.btn_feedback.Enabled = false;
            this.btn_feedback.Location = new System.Drawing.Point(321, 117);
            this.btn_feedback.Name = "btn_feedback";
            this.btn_feedback.Size = new System.Drawing.Size(114, 23);
            this.btn_feedback.TabIndex = 4;
            this.btn_feedback.Text = "Report Bad Results";
            this.btn_feedback.UseVisualStyleBackColor = true;
            this.btn_feedback.Click += new System.EventHandler(this.btn_feedback_Click);
            // 
            // lbl_fuel_type
            // 
            this.lbl_fuel_type.AutoSize = true;
            this.lbl_fuel_type.Location = new System.Drawing.Point(16, 93);
            this.lbl_fuel_type.Name = "lbl_fuel_type";
            this.lbl_fuel_type.Size = new System.Drawing.Size(54, 13);
            this.lbl_fuel_type.TabIndex = 23;
            this.lbl_fuel_type.Text = "Fuel Type";
            // 
            // lbl_spinner
            // 
            this.lbl_spinner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_spinner.BackColor = System.Drawing.Color.Transparent;
            this.lbl_spinner.Image = global::IntegratedErosionToolkit.Properties.Resources.spinner;
            this.lbl_spinner.Location = new System.Drawing.Point(633, -1);
            this.lbl_spinner.Name = "lbl_spinner";
            this.lbl_spinner.Size = new System.Drawing.Size(23, 23);
            this.lbl_spinner.TabIndex = 20;
            this.lbl_spinner.Visible = false;
            // 
            // lbl_sim_desc
            // 
            this.lbl_sim_desc.AutoSize = true;
            this.lbl_sim_desc.Location = new System.Drawing.Point(15, 36);
            this.lbl_sim_desc.Name = "lbl_sim_desc";
            this.lbl_sim_desc.Size = new System.Drawing.Size(283, 39);
            this.lbl_sim_desc.TabIndex = 19;
            this.lbl_sim_desc.Text = "To calculate sheet/rill and wind erosion, \r\nsoil condition index (SCI), soil tilla" +
                "ge intensity rating (STIR), \r\nfuel consumption, and soil air particulate matter";
            // 
            // lbl_sim_info
            // 
            this.lbl_sim_info.BackColor = System.Drawing.Color.White;
            this.lbl_sim_info.Image = global::IntegratedErosionToolkit.Properties.Resources.info;
            this.lbl_sim_info.Location = new System.Drawing.Point(325, 36);
            this.lbl_sim_info.Name = "lbl_sim_info";
            this.lbl_sim_info.Size = new System.Drawing.Size(23, 23);
            this.lbl_sim_info.TabIndex = 15;
            // 
            // dgv_runs
            // 
            this.dgv_runs.AllowUserToAddRows = false;
            this.dgv_runs.AllowUserToDeleteRows = false;
            this.dgv_runs.AllowUserToResizeRows = false;
            this.dgv_runs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_runs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_runs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.status,
            this.timestamp,
            this.stir,
            this.water,
            this.wind,
            this.sci,
            this.fuel,
            this.pm10});
            this.dgv_runs.Location = new System.Drawing.Point(15, 146);
            this.dgv_runs.Name = "dgv_runs";
            this.dgv_runs.RowHeadersVisible = false;
            this.dgv_runs.Size = new System.Drawing.Size(638, 80);
            this.dgv_runs.TabIndex = 4;
            this.dgv_runs.TabStop = false;
            this.dgv_runs.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_runs_CellDoubleClick);
            // 
            // status
            // 
            this.status.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.status.FillWeight = 117.4552F;
            this.status.HeaderText = "Status";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            this.status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // timestamp
            // 
            this.timestamp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.timestamp.FillWeight = 103.4411F;
            this.timestamp.HeaderText = "Timestamp";
            this.timestamp.Name = "timestamp";
            this.timestamp.ReadOnly = true;
            this.timestamp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // stir
            // 
            this.stir.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.stir.FillWeight = 49.72137F;
            this.stir.HeaderText = "Annual STIR";
            this.stir.Name = "stir";
            this.stir.ReadOnly = true;
            this.stir.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // water
            // 
            this.water.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.water.FillWeight = 151.496F;
            this.water.HeaderText = "Water  (tons/acre/yr)";
            this.water.Name = "water";
            this.water.ReadOnly = true;
            this.water.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // wind
            // 
            this.wind.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.wind.FillWeight = 154.8983F;
            this.wind.HeaderText = "Wind  (tons/acre/yr)";
            this.wind.Name = "wind";
            this.wind.ReadOnly = true;
            this.wind.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // sci
            // 
            dataGridViewCellStyle1.NullValue = null;
            this.sci.DefaultCellStyle = dataGridViewCellStyle1;
            this.sci.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.sci.FillWeight = 50.07147F;
            this.sci.HeaderText = "SCI";
            this.sci.Name = "sci";
            this.sci.ReadOnly = true;
            this.sci.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // fuel
            // 
            this.fuel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.fuel.HeaderText = "gal/acre";
            this.fuel.Name = "fuel";
            this.fuel.ReadOnly = true;
            this.fuel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.fuel.Width = 53;
            // 
            // pm10
            // 
            this.pm10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.pm10.FillWeight = 72.91667F;
            this.pm10.HeaderText = "PM10";
            this.pm10.Name = "pm10";
            this.pm10.ReadOnly = true;
            this.pm10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cp_AnalyzeResults
            // 
            this.cp_AnalyzeResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cp_AnalyzeResults.AutoScrollMargin = new System.Drawing.Size(0, 10);
            this.cp_AnalyzeResults.AutoScrollMinSize = new System.Drawing.Size(100, 100);
            this.cp_AnalyzeResults.BackColor = System.Drawing.Color.White;
            this.cp_AnalyzeResults.Controls.Add(this.rtb_mgmt);
            this.cp_AnalyzeResults.Controls.Add(this.lbl_state_county);
            this.cp_AnalyzeResults.Controls.Add(this.gb_fieldDescription);
            this.cp_AnalyzeResults.Controls.Add(this.gb_windBarriers);
            this.cp_AnalyzeResults.Controls.Add(this.gb_waterResults);
            this.cp_AnalyzeResults.Controls.Add(this.gb_windResults);
            this.cp_AnalyzeResults.Controls.Add(this.dgv_results);
            this.cp_AnalyzeResults.Controls.Add(this.lbl_analyze_info);
            this.cp_AnalyzeResults.Controls.Add(this.lbl_analyze_desc);
            this.cp_AnalyzeResults.Controls.Add(this.lbl_mgnt);
            this.cp_AnalyzeResults.EndColour = System.Drawing.Color.White;
            this.cp_AnalyzeResults.Image = null;
            this.cp_AnalyzeResults.Location = new System.Drawing.Point(4, 2262);
            this.cp_AnalyzeResults.Margin = new System.Windows.Forms.Padding(1);
            this.cp_AnalyzeResults.Name = "cp_AnalyzeResults";
            this.cp_AnalyzeResults.PanelState = PanelState.Expanded;
            this.cp_AnalyzeResults.Size = new System.Drawing.Size(659, 450);
            this.cp_AnalyzeResults.StartColour = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cp_AnalyzeResults.TabIndex = 5;
            this.cp_AnalyzeResults.TitleFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cp_AnalyzeResults.TitleFontColour = System.Drawing.Color.Navy;
            this.cp_AnalyzeResults.TitleText = "Analyze Results";
            this.cp_AnalyzeResults.ToolTipCaption = null;
            // 
            // rtb_mgmt
            // 
            this.rtb_mgmt.Location = new System.Drawing.Point(144, 69);
            this.rtb_mgmt.Name = "rtb_mgmt";
            this.rtb_mgmt.ReadOnly = true;
            this.rtb_mgmt.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtb_mgmt.Size = new System.Drawing.Size(283, 40);
            this.rtb_mgmt.TabIndex = 52;
            this.rtb_mgmt.Text = "";
            // 
            // lbl_state_county
            // 
            this.lbl_state_county.AutoSize = true;
            this.lbl_state_county.Location = new System.Drawing.Point(25, 127);
            this.lbl_state_county.Name = "lbl_state_county";
            this.lbl_state_county.Size = new System.Drawing.Size(0, 13);
            this.lbl_state_county.TabIndex = 51;
            // 
            // gb_fieldDescription
            // 
            this.gb_fieldDescription.Controls.Add(this.tb_length);
            this.gb_fieldDescription.Controls.Add(this.tb_steepness);
            this.gb_fieldDescription.Controls.Add(this.tb_rock_frag);
            this.gb_fieldDescription.Controls.Add(this.lbl_rock_frag);
            this.gb_fieldDescription.Controls.Add(this.lbl_steepness);
            this.gb_fieldDescription.Controls.Add(this.lbl_length);
            this.gb_fieldDescription.Location = new System.Drawing.Point(24, 156);
            this.gb_fieldDescription.Name = "gb_fieldDescription";
            this.gb_fieldDescription.Size = new System.Drawing.Size(163, 99);
            this.gb_fieldDescription.TabIndex = 49;
            this.gb_fieldDescription.TabStop = false;
            this.gb_fieldDescription.Text = "Field Description";
            // 
            // tb_length
            // 
            this.tb_length.Location = new System.Drawing.Point(109, 20);
            this.tb_length.Name = "tb_length";
            this.tb_length.ReadOnly = true;
            this.tb_length.Size = new System.Drawing.Size(46, 20);
            this.tb_length.TabIndex = 11;
            // 
            // tb_steepness
            // 
            this.tb_steepness.Location = new System.Drawing.Point(109, 45);
            this.tb_steepness.Name = "tb_steepness";
            this.tb_steepness.ReadOnly = true;
            this.tb_steepness.Size = new System.Drawing.Size(46, 20);
            this.tb_steepness.TabIndex = 13;
            // 
            // tb_rock_frag
            // 
            this.tb_rock_frag.Location = new System.Drawing.Point(109, 70);
            this.tb_rock_frag.Name = "tb_rock_frag";
            this.tb_rock_frag.ReadOnly = true;
            this.tb_rock_frag.Size = new System.Drawing.Size(46, 20);
            this.tb_rock_frag.TabIndex = 14;
            // 
            // lbl_rock_frag
            // 
            this.lbl_rock_frag.AutoSize = true;
            this.lbl_rock_frag.Location = new System.Drawing.Point(1, 75);
            this.lbl_rock_frag.Name = "lbl_rock_frag";
            this.lbl_rock_frag.Size = new System.Drawing.Size(102, 13);
            this.lbl_rock_frag.TabIndex = 15;
            this.lbl_rock_frag.Text = "Rock Fragments (%)";
            // 
            // lbl_steepness
            // 
            this.lbl_steepness.AutoSize = true;
            this.lbl_steepness.Location = new System.Drawing.Point(29, 48);
            this.lbl_steepness.Name = "lbl_steepness";
            this.lbl_steepness.Size = new System.Drawing.Size(74, 13);
            this.lbl_steepness.TabIndex = 12;
            this.lbl_steepness.Text = "Steepness (%)";
            // 
            // lbl_length
            // 
            this.lbl_length.AutoSize = true;
            this.lbl_length.Location = new System.Drawing.Point(18, 23);
            this.lbl_length.Name = "lbl_length";
            this.lbl_length.Size = new System.Drawing.Size(85, 13);
            this.lbl_length.TabIndex = 10;
            this.lbl_length.Text = "Slope Length (ft)";
            // 
            // gb_windBarriers
            // 
            this.gb_windBarriers.Controls.Add(this.tb_north);
            this.gb_windBarriers.Controls.Add(this.tb_south);
            this.gb_windBarriers.Controls.Add(this.tb_east);
            this.gb_windBarriers.Controls.Add(this.tb_west);
            this.gb_windBarriers.Controls.Add(this.lbl_N);
            this.gb_windBarriers.Controls.Add(this.lbl_S);
            this.gb_windBarriers.Controls.Add(this.lbl_E);
            this.gb_windBarriers.Controls.Add(this.lbl_W);
            this.gb_windBarriers.Location = new System.Drawing.Point(201, 154);
            this.gb_windBarriers.Name = "gb_windBarriers";
            this.gb_windBarriers.Size = new System.Drawing.Size(226, 128);
            this.gb_windBarriers.TabIndex = 48;
            this.gb_windBarriers.TabStop = false;
            this.gb_windBarriers.Text = "Wind Barriers";
            // 
            // tb_north
            // 
            this.tb_north.Location = new System.Drawing.Point(30, 19);
            this.tb_north.Name = "tb_north";
            this.tb_north.ReadOnly = true;
            this.tb_north.Size = new System.Drawing.Size(180, 20);
            this.tb_north.TabIndex = 25;
            // 
            // tb_south
            // 
            this.tb_south.Location = new System.Drawing.Point(30, 45);
            this.tb_south.Name = "tb_south";
            this.tb_south.ReadOnly = true;
            this.tb_south.Size = new System.Drawing.Size(180, 20);
            this.tb_south.TabIndex = 27;
            // 
            // tb_east
            // 
            this.tb_east.Location = new System.Drawing.Point(30, 71);
            this.tb_east.Name = "tb_east";
            this.tb_east.ReadOnly = true;
            this.tb_east.Size = new System.Drawing.Size(180, 20);
            this.tb_east.TabIndex = 29;
            // 
            // tb_west
            // 
            this.tb_west.Location = new System.Drawing.Point(30, 99);
            this.tb_west.Name = "tb_west";
            this.tb_west.ReadOnly = true;
            this.tb_west.Size = new System.Drawing.Size(180, 20);
            this.tb_west.TabIndex = 31;
            // 
            // lbl_N
            // 
            this.lbl_N.AutoSize = true;
            this.lbl_N.Location = new System.Drawing.Point(6, 22);
            this.lbl_N.Name = "lbl_N";
            this.lbl_N.Size = new System.Drawing.Size(18, 13);
            this.lbl_N.TabIndex = 24;
            this.lbl_N.Text = "N:";
            // 
            // lbl_S
            // 
            this.lbl_S.AutoSize = true;
            this.lbl_S.Location = new System.Drawing.Point(7, 48);
            this.lbl_S.Name = "lbl_S";
            this.lbl_S.Size = new System.Drawing.Size(17, 13);
            this.lbl_S.TabIndex = 26;
            this.lbl_S.Text = "S:";
            // 
            // lbl_E
            // 
            this.lbl_E.AutoSize = true;
            this.lbl_E.Location = new System.Drawing.Point(7, 74);
            this.lbl_E.Name = "lbl_E";
            this.lbl_E.Size = new System.Drawing.Size(17, 13);
            this.lbl_E.TabIndex = 28;
            this.lbl_E.Text = "E:";
            // 
            // lbl_W
            // 
            this.lbl_W.AutoSize = true;
            this.lbl_W.Location = new System.Drawing.Point(3, 102);
            this.lbl_W.Name = "lbl_W";
            this.lbl_W.Size = new System.Drawing.Size(21, 13);
            this.lbl_W.TabIndex = 30;
            this.lbl_W.Text = "W:";
            // 
            // gb_waterResults
            // 
            this.gb_waterResults.Controls.Add(this.btn_r2_graph);
            this.gb_waterResults.Controls.Add(this.chbl_r2_graphs);
            this.gb_waterResults.Controls.Add(this.tb__soil_water_erosion);
            this.gb_waterResults.Controls.Add(this.tb_contouring);
            this.gb_waterResults.Controls.Add(this.tb_strips);
            this.gb_waterResults.Controls.Add(this.tb_terrace);
            this.gb_waterResults.Controls.Add(this.dgv_r_slope_top);
            this.gb_waterResults.Controls.Add(this.lbl_r_slope_top);
            this.gb_waterResults.Controls.Add(this.lbl_water_graph);
            this.gb_waterResults.Controls.Add(this.lbl_soil_erosion);
            this.gb_waterResults.Controls.Add(this.lbl_contouring_r);
            this.gb_waterResults.Controls.Add(this.lbl_slope_barriers_r);
            this.gb_waterResults.Controls.Add(this.lbl_terrace);
            this.gb_waterResults.Location = new System.Drawing.Point(24, 289);
            this.gb_waterResults.Name = "gb_waterResults";
            this.gb_waterResults.Size = new System.Drawing.Size(403, 411);
            this.gb_waterResults.TabIndex = 47;
            this.gb_waterResults.TabStop = false;
            this.gb_waterResults.Text = "Water Inputs and Results";
            // 
            // btn_r2_graph
            // 
            this.btn_r2_graph.Location = new System.Drawing.Point(163, 235);
            this.btn_r2_graph.Name = "btn_r2_graph";
            this.btn_r2_graph.Size = new System.Drawing.Size(75, 23);
            this.btn_r2_graph.TabIndex = 29;
            this.btn_r2_graph.Text = "Graph";
            this.btn_r2_graph.UseVisualStyleBackColor = true;
            this.btn_r2_graph.Click += new System.EventHandler(this.btn_r2_graph_Click);
            // 
            // chbl_r2_graphs
            // 
            this.chbl_r2_graphs.FormattingEnabled = true;
            this.chbl_r2_graphs.Location = new System.Drawing.Point(163, 120);
            this.chbl_r2_graphs.Name = "chbl_r2_graphs";
            this.chbl_r2_graphs.Size = new System.Drawing.Size(215, 109);
            this.chbl_r2_graphs.TabIndex = 28;
            // 
            // tb__soil_water_erosion
            // 
            this.tb__soil_water_erosion.Location = new System.Drawing.Point(163, 15);
            this.tb__soil_water_erosion.Name = "tb__soil_water_erosion";
            this.tb__soil_water_erosion.ReadOnly = true;
            this.tb__soil_water_erosion.Size = new System.Drawing.Size(215, 20);
            this.tb__soil_water_erosion.TabIndex = 5;
            // 
            // tb_contouring
            // 
            this.tb_contouring.Location = new System.Drawing.Point(163, 41);
            this.tb_contouring.Name = "tb_contouring";
            this.tb_contouring.ReadOnly = true;
            this.tb_contouring.Size = new System.Drawing.Size(215, 20);
            this.tb_contouring.TabIndex = 18;
            // 
            // tb_strips
            // 
            this.tb_strips.Location = new System.Drawing.Point(163, 67);
            this.tb_strips.Name = "tb_strips";
            this.tb_strips.ReadOnly = true;
            this.tb_strips.Size = new System.Drawing.Size(215, 20);
            this.tb_strips.TabIndex = 20;
            // 
            // tb_terrace
            // 
            this.tb_terrace.Location = new System.Drawing.Point(163, 92);
            this.tb_terrace.Name = "tb_terrace";
            this.tb_terrace.ReadOnly = true;
            this.tb_terrace.Size = new System.Drawing.Size(215, 20);
            this.tb_terrace.TabIndex = 22;
            // 
            // dgv_r_slope_top
            // 
            this.dgv_r_slope_top.AllowUserToAddRows = false;
            this.dgv_r_slope_top.AllowUserToDeleteRows = false;
            this.dgv_r_slope_top.AllowUserToResizeRows = false;
            this.dgv_r_slope_top.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_r_slope_top.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgv_r_slope_top.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv_r_slope_top.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_r_slope_top.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
            this.dgv_r_slope_top.Location = new System.Drawing.Point(163, 265);
            this.dgv_r_slope_top.Name = "dgv_r_slope_top";
            this.dgv_r_slope_top.RowHeadersVisible = false;
            this.dgv_r_slope_top.RowHeadersWidth = 25;
            this.dgv_r_slope_top.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgv_r_slope_top.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_r_slope_top.Size = new System.Drawing.Size(215, 134);
            this.dgv_r_slope_top.TabIndex = 26;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Segment";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Steepness";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Length";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lbl_r_slope_top
            // 
            this.lbl_r_slope_top.AutoSize = true;
            this.lbl_r_slope_top.Location = new System.Drawing.Point(63, 265);
            this.lbl_r_slope_top.Name = "lbl_r_slope_top";
            this.lbl_r_slope_top.Size = new System.Drawing.Size(94, 13);
            this.lbl_r_slope_top.TabIndex = 27;
            this.lbl_r_slope_top.Text = "Slope Topography";
            // 
            // lbl_water_graph
            // 
            this.lbl_water_graph.AutoSize = true;
            this.lbl_water_graph.Location = new System.Drawing.Point(85, 120);
            this.lbl_water_graph.Name = "lbl_water_graph";
            this.lbl_water_graph.Size = new System.Drawing.Size(71, 13);
            this.lbl_water_graph.TabIndex = 25;
            this.lbl_water_graph.Text = "Report Graph";
            // 
            // lbl_soil_erosion
            // 
            this.lbl_soil_erosion.AutoSize = true;
            this.lbl_soil_erosion.Location = new System.Drawing.Point(5, 18);
            this.lbl_soil_erosion.Name = "lbl_soil_erosion";
            this.lbl_soil_erosion.Size = new System.Drawing.Size(152, 13);
            this.lbl_soil_erosion.TabIndex = 4;
            this.lbl_soil_erosion.Text = "Soil, Water Erosion (tons/acre)";
            // 
            // lbl_contouring_r
            // 
            this.lbl_contouring_r.AutoSize = true;
            this.lbl_contouring_r.Location = new System.Drawing.Point(98, 46);
            this.lbl_contouring_r.Name = "lbl_contouring_r";
            this.lbl_contouring_r.Size = new System.Drawing.Size(58, 13);
            this.lbl_contouring_r.TabIndex = 19;
            this.lbl_contouring_r.Text = "Contouring";
            // 
            // lbl_slope_barriers_r
            // 
            this.lbl_slope_barriers_r.AutoSize = true;
            this.lbl_slope_barriers_r.Location = new System.Drawing.Point(83, 71);
            this.lbl_slope_barriers_r.Name = "lbl_slope_barriers_r";
            this.lbl_slope_barriers_r.Size = new System.Drawing.Size(73, 13);
            this.lbl_slope_barriers_r.TabIndex = 21;
            this.lbl_slope_barriers_r.Text = "Strips/Barriers";
            // 
            // lbl_terrace
            // 
            this.lbl_terrace.AutoSize = true;
            this.lbl_terrace.Location = new System.Drawing.Point(69, 95);
            this.lbl_terrace.Name = "lbl_terrace";
            this.lbl_terrace.Size = new System.Drawing.Size(87, 13);
            this.lbl_terrace.TabIndex = 23;
            this.lbl_terrace.Text = "Hyd. Ele. System";
            // 
            // gb_windResults
            // 
            this.gb_windResults.Controls.Add(this.btn_weps_graph);
            this.gb_windResults.Controls.Add(this.chbl_weps_graphs);
            this.gb_windResults.Controls.Add(this.tb__soil_wind_erosion);
            this.gb_windResults.Controls.Add(this.tb_salt);
            this.gb_windResults.Controls.Add(this.tb_suspension);
            this.gb_windResults.Controls.Add(this.tb_pm10);
            this.gb_windResults.Controls.Add(this.lbl_wind_graph);
            this.gb_windResults.Controls.Add(this.lbl_pm10);
            this.gb_windResults.Controls.Add(this.lbl_wind_erosion);
            this.gb_windResults.Controls.Add(this.lbl_salt);
            this.gb_windResults.Controls.Add(this.lbl_suspension);
            this.gb_windResults.Location = new System.Drawing.Point(25, 713);
            this.gb_windResults.Name = "gb_windResults";
            this.gb_windResults.Size = new System.Drawing.Size(402, 271);
            this.gb_windResults.TabIndex = 50;
            this.gb_windResults.TabStop = false;
            this.gb_windResults.Text = "Wind Inputs and Results";
            // 
            // btn_weps_graph
            // 
            this.btn_weps_graph.Location = new System.Drawing.Point(162, 243);
            this.btn_weps_graph.Name = "btn_weps_graph";
            this.btn_weps_graph.Size = new System.Drawing.Size(75, 23);
            this.btn_weps_graph.TabIndex = 52;
            this.btn_weps_graph.Text = "Graph";
            this.btn_weps_graph.UseVisualStyleBackColor = true;
            this.btn_weps_graph.Click += new System.EventHandler(this.btn_weps_graph_Click);
            // 
            // chbl_weps_graphs
            // 
            this.chbl_weps_graphs.FormattingEnabled = true;
            this.chbl_weps_graphs.Location = new System.Drawing.Point(162, 128);
            this.chbl_weps_graphs.Name = "chbl_weps_graphs";
            this.chbl_weps_graphs.Size = new System.Drawing.Size(215, 109);
            this.chbl_weps_graphs.TabIndex = 51;
            // 
            // tb__soil_wind_erosion
            // 
            this.tb__soil_wind_erosion.Location = new System.Drawing.Point(162, 19);
            this.tb__soil_wind_erosion.Name = "tb__soil_wind_erosion";
            this.tb__soil_wind_erosion.ReadOnly = true;
            this.tb__soil_wind_erosion.Size = new System.Drawing.Size(215, 20);
            this.tb__soil_wind_erosion.TabIndex = 7;
            // 
            // tb_salt
            // 
            this.tb_salt.Location = new System.Drawing.Point(161, 46);
            this.tb_salt.Name = "tb_salt";
            this.tb_salt.ReadOnly = true;
            this.tb_salt.Size = new System.Drawing.Size(82, 20);
            this.tb_salt.TabIndex = 44;
            // 
            // tb_suspension
            // 
            this.tb_suspension.Location = new System.Drawing.Point(161, 72);
            this.tb_suspension.Name = "tb_suspension";
            this.tb_suspension.ReadOnly = true;
            this.tb_suspension.Size = new System.Drawing.Size(82, 20);
            this.tb_suspension.TabIndex = 46;
            // 
            // tb_pm10
            // 
            this.tb_pm10.Location = new System.Drawing.Point(161, 99);
            this.tb_pm10.Name = "tb_pm10";
            this.tb_pm10.ReadOnly = true;
            this.tb_pm10.Size = new System.Drawing.Size(82, 20);
            this.tb_pm10.TabIndex = 48;
            // 
            // lbl_wind_graph
            // 
            this.lbl_wind_graph.AutoSize = true;
            this.lbl_wind_graph.Location = new System.Drawing.Point(84, 128);
            this.lbl_wind_graph.Name = "lbl_wind_graph";
            this.lbl_wind_graph.Size = new System.Drawing.Size(71, 13);
            this.lbl_wind_graph.TabIndex = 50;
            this.lbl_wind_graph.Text = "Report Graph";
            // 
            // lbl_pm10
            // 
            this.lbl_pm10.AutoSize = true;
            this.lbl_pm10.Location = new System.Drawing.Point(59, 102);
            this.lbl_pm10.Name = "lbl_pm10";
            this.lbl_pm10.Size = new System.Drawing.Size(93, 13);
            this.lbl_pm10.TabIndex = 47;
            this.lbl_pm10.Text = "PM-10 (tons/acre)";
            // 
            // lbl_wind_erosion
            // 
            this.lbl_wind_erosion.AutoSize = true;
            this.lbl_wind_erosion.Location = new System.Drawing.Point(8, 22);
            this.lbl_wind_erosion.Name = "lbl_wind_erosion";
            this.lbl_wind_erosion.Size = new System.Drawing.Size(148, 13);
            this.lbl_wind_erosion.TabIndex = 6;
            this.lbl_wind_erosion.Text = "Soil, Wind Erosion (tons/acre)";
            // 
            // lbl_salt
            // 
            this.lbl_salt.AutoSize = true;
            this.lbl_salt.Location = new System.Drawing.Point(52, 49);
            this.lbl_salt.Name = "lbl_salt";
            this.lbl_salt.Size = new System.Drawing.Size(103, 13);
            this.lbl_salt.TabIndex = 43;
            this.lbl_salt.Text = "Saltation (tons/acre)";
            // 
            // lbl_suspension
            // 
            this.lbl_suspension.AutoSize = true;
            this.lbl_suspension.Location = new System.Drawing.Point(38, 75);
            this.lbl_suspension.Name = "lbl_suspension";
            this.lbl_suspension.Size = new System.Drawing.Size(117, 13);
            this.lbl_suspension.TabIndex = 45;
            this.lbl_suspension.Text = "Suspension (tons/acre)";
            // 
            // dgv_results
            // 
            this.dgv_results.AllowUserToAddRows = false;
            this.dgv_results.AllowUserToDeleteRows = false;
            this.dgv_results.AllowUserToResizeRows = false;
            this.dgv_results.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_results.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.stir_r,
            this.water_r,
            this.wind_r,
            this.sci_r,
            this.fuel_r,
            this.pm10_res});
            this.dgv_results.Location = new System.Drawing.Point(24, 997);
            this.dgv_results.Name = "dgv_results";
            this.dgv_results.RowHeadersVisible = false;
            this.dgv_results.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgv_results.Size = new System.Drawing.Size(612, 70);
            this.dgv_results.TabIndex = 32;
            // 
            // stir_r
            // 
            this.stir_r.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.stir_r.FillWeight = 69.44444F;
            this.stir_r.HeaderText = "Annual STIR";
            this.stir_r.Name = "stir_r";
            this.stir_r.ReadOnly = true;
            this.stir_r.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // water_r
            // 
            this.water_r.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.water_r.FillWeight = 173.6873F;
            this.water_r.HeaderText = "Water Erosion (tons/acre/yr)";
            this.water_r.Name = "water_r";
            this.water_r.ReadOnly = true;
            this.water_r.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // wind_r
            // 
            this.wind_r.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.wind_r.FillWeight = 173.6873F;
            this.wind_r.HeaderText = "Wind Erosion  (tons/acre/yr)";
            this.wind_r.Name = "wind_r";
            this.wind_r.ReadOnly = true;
            this.wind_r.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // sci_r
            // 
            this.sci_r.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.sci_r.FillWeight = 32.46478F;
            this.sci_r.HeaderText = "SCI";
            this.sci_r.Name = "sci_r";
            this.sci_r.ReadOnly = true;
            this.sci_r.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // fuel_r
            // 
            this.fuel_r.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.fuel_r.HeaderText = "gal/acre";
            this.fuel_r.Name = "fuel_r";
            this.fuel_r.ReadOnly = true;
            this.fuel_r.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.fuel_r.Width = 53;
            // 
            // pm10_res
            // 
            this.pm10_res.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.pm10_res.FillWeight = 50.71614F;
            this.pm10_res.HeaderText = "PM10";
            this.pm10_res.Name = "pm10_res";
            this.pm10_res.ReadOnly = true;
            this.pm10_res.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lbl_analyze_info
            // 
            this.lbl_analyze_info.BackColor = System.Drawing.Color.Transparent;
            this.lbl_analyze_info.ForeColor = System.Drawing.Color.Transparent;
            this.lbl_analyze_info.Image = global::IntegratedErosionToolkit.Properties.Resources.info;
            this.lbl_analyze_info.Location = new System.Drawing.Point(244, 30);
            this.lbl_analyze_info.Name = "lbl_analyze_info";
            this.lbl_analyze_info.Size = new System.Drawing.Size(23, 23);
            this.lbl_analyze_info.TabIndex = 42;
            // 
            // lbl_analyze_desc
            // 
            this.lbl_analyze_desc.AutoSize = true;
            this.lbl_analyze_desc.Location = new System.Drawing.Point(15, 35);
            this.lbl_analyze_desc.Name = "lbl_analyze_desc";
            this.lbl_analyze_desc.Size = new System.Drawing.Size(209, 13);
            this.lbl_analyze_desc.TabIndex = 41;
            this.lbl_analyze_desc.Text = "Review the results of the latest model runs.";
            // 
            // lbl_mgnt
            // 
            this.lbl_mgnt.AutoSize = true;
            this.lbl_mgnt.Location = new System.Drawing.Point(25, 71);
            this.lbl_mgnt.Name = "lbl_mgnt";
            this.lbl_mgnt.Size = new System.Drawing.Size(111, 13);
            this.lbl_mgnt.TabIndex = 2;
            this.lbl_mgnt.Text = "Management Name(s)";
            // 
            // cp_PlanningSummary
            // 
            this.cp_PlanningSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cp_PlanningSummary.AutoScrollMargin = new System.Drawing.Size(50, 0);
            this.cp_PlanningSummary.AutoScrollMinSize = new System.Drawing.Size(615, 100);
            this.cp_PlanningSummary.BackColor = System.Drawing.Color.White;
            this.cp_PlanningSummary.Controls.Add(this.dgv_summaries);
            this.cp_PlanningSummary.EndColour = System.Drawing.Color.White;
            this.cp_PlanningSummary.Image = null;
            this.cp_PlanningSummary.Location = new System.Drawing.Point(4, 2714);
            this.cp_PlanningSummary.Margin = new System.Windows.Forms.Padding(1);
            this.cp_PlanningSummary.Name = "cp_PlanningSummary";
            this.cp_PlanningSummary.PanelState = PanelState.Expanded;
            this.cp_PlanningSummary.Size = new System.Drawing.Size(659, 450);
            this.cp_PlanningSummary.StartColour = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cp_PlanningSummary.TabIndex = 6;
            this.cp_PlanningSummary.TitleFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cp_PlanningSummary.TitleFontColour = System.Drawing.Color.Navy;
            this.cp_PlanningSummary.TitleText = "Planning Summary";
            this.cp_PlanningSummary.ToolTipCaption = null;
            // 
            // dgv_summaries
            // 
            this.dgv_summaries.AllowUserToAddRows = false;
            this.dgv_summaries.AllowUserToDeleteRows = false;
            this.dgv_summaries.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_summaries.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgv_summaries.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv_summaries.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.dgv_summaries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_summaries.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.scenario,
            this.name,
            this.aoa,
            this.stir_s,
            this.water_s,
            this.wind_s,
            this.sci_S,
            this.fuel_s});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_summaries.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgv_summaries.Location = new System.Drawing.Point(11, 42);
            this.dgv_summaries.Name = "dgv_summaries";
            this.dgv_summaries.RowHeadersVisible = false;
            this.dgv_summaries.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgv_summaries.Size = new System.Drawing.Size(642, 343);
            this.dgv_summaries.TabIndex = 0;
            this.dgv_summaries.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_summaries_CellMouseClick);
            this.dgv_summaries.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_summaries_CellMouseDoubleClick);
            this.dgv_summaries.Enter += new System.EventHandler(this.dgv_summaries_Enter);
            this.dgv_summaries.Resize += new System.EventHandler(this.dgv_summaries_Resize);
            // 
            // scenario
            // 
            this.scenario.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.scenario.HeaderText = "Planning Scenario";
            this.scenario.Name = "scenario";
            this.scenario.ReadOnly = true;
            // 
            // name
            // 
            this.name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.name.FillWeight = 172.0003F;
            this.name.HeaderText = "Name";
            this.name.Name = "name";
            this.name.ReadOnly = true;
            // 
            // aoa
            // 
            this.aoa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.aoa.FillWeight = 106.599F;
            this.aoa.HeaderText = "AOA";
            this.aoa.Name = "aoa";
            this.aoa.ReadOnly = true;
            // 
            // stir_s
            // 
            this.stir_s.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.stir_s.FillWeight = 84.28014F;
            this.stir_s.HeaderText = "Annual STIR";
            this.stir_s.Name = "stir_s";
            this.stir_s.ReadOnly = true;
            // 
            // water_s
            // 
            this.water_s.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.water_s.FillWeight = 84.28014F;
            this.water_s.HeaderText = "Water (tons/acre/yr)";
            this.water_s.Name = "water_s";
            this.water_s.ReadOnly = true;
            // 
            // wind_s
            // 
            this.wind_s.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.wind_s.FillWeight = 84.28014F;
            this.wind_s.HeaderText = "Wind (tons/acre/yr)";
            this.wind_s.Name = "wind_s";
            this.wind_s.ReadOnly = true;
            // 
            // sci_S
            // 
            this.sci_S.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.sci_S.FillWeight = 84.28014F;
            this.sci_S.HeaderText = "SCI";
            this.sci_S.Name = "sci_S";
            this.sci_S.ReadOnly = true;
            // 
            // fuel_s
            // 
            this.fuel_s.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.fuel_s.FillWeight = 84.28014F;
            this.fuel_s.HeaderText = "gal/arce";
            this.fuel_s.Name = "fuel_s";
            this.fuel_s.ReadOnly = true;
            // 
            // cp_ImportExport
            // 
            this.cp_ImportExport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cp_ImportExport.AutoScrollMinSize = new System.Drawing.Size(100, 100);
            this.cp_ImportExport.BackColor = System.Drawing.Color.White;
            this.cp_ImportExport.EndColour = System.Drawing.Color.White;
            this.cp_ImportExport.Image = null;
            this.cp_ImportExport.Location = new System.Drawing.Point(4, 3166);
            this.cp_ImportExport.Margin = new System.Windows.Forms.Padding(1);
            this.cp_ImportExport.Name = "cp_ImportExport";
            this.cp_ImportExport.PanelState = PanelState.Expanded;
            this.cp_ImportExport.Size = new System.Drawing.Size(659, 450);
            this.cp_ImportExport.StartColour = System.Drawing.SystemColors.GradientInactiveCaption;
            this.cp_ImportExport.TabIndex = 7;
            this.cp_ImportExport.TitleFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cp_ImportExport.TitleFontColour = System.Drawing.Color.Navy;
            this.cp_ImportExport.TitleText = "Import / Export";
            this.cp_ImportExport.ToolTipCaption = null;
            // 
            // IETWizard
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.collapsiblePanelBar1);
            this.Controls.Add(this.pnl_loading);
            this.Controls.Add(this.pnl_header);
            this.Name = "IETWizard";
            this.Size = new System.Drawing.Size(673, 588);
            this.cm_slope_topo.ResumeLayout(false);
            this.pnl_loading.ResumeLayout(false);
            this.pnl_loading.PerformLayout();
            this.gb_progress.ResumeLayout(false);
            this.pnl_header.ResumeLayout(false);
            this.pnl_header.PerformLayout();
            this.ms_menu.ResumeLayout(false);
            this.ms_menu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ep_man)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_rock_water)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_rock_wind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_region_x)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_region_y)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_region_rad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep_region_ore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collapsiblePanelBar1)).EndInit();
            this.collapsiblePanelBar1.ResumeLayout(false);
            this.cp_CropsOperations.ResumeLayout(false);
            this.pnl_managementSegments.ResumeLayout(false);
            this.pnl_managementSegments.PerformLayout();
            this.dblp_managementSegments.ResumeLayout(false);
            this.dblp_managementSegments.PerformLayout();
            this.flp_managementOptions.ResumeLayout(false);
            this.cp_SoilClimate.ResumeLayout(false);
            this.cp_SoilClimate.PerformLayout();
            this.tbl_climate.ResumeLayout(false);
            this.tbl_climate.PerformLayout();
            this.tbl_water.ResumeLayout(false);
            this.tbl_water.PerformLayout();
            this.tbl_wind.ResumeLayout(false);
            this.tbl_wind.PerformLayout();
            this.tbl2_soil_water_comp.ResumeLayout(false);
            this.tbl2_soil_water_comp.PerformLayout();
            this.tbl_soil_water_comp.ResumeLayout(false);
            this.tbl_soil_water_comp.PerformLayout();
            this.cp_SlopePractice.ResumeLayout(false);
            this.cp_SlopePractice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_slope_top)).EndInit();
            this.cp_RegionBarriers.ResumeLayout(false);
            this.cp_RegionBarriers.PerformLayout();
            this.tbl_sides.ResumeLayout(false);
            this.tbl_sides.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_region)).EndInit();
            this.cp_RunSimulation.ResumeLayout(false);
            this.cp_RunSimulation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_runs)).EndInit();
            this.cp_AnalyzeResults.ResumeLayout(false);
            this.cp_AnalyzeResults.PerformLayout();
            this.gb_fieldDescription.ResumeLayout(false);
            this.gb_fieldDescription.PerformLayout();
            this.gb_windBarriers.ResumeLayout(false);
            this.gb_windBarriers.PerformLayout();
            this.gb_waterResults.ResumeLayout(false);
            this.gb_waterResults.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_r_slope_top)).EndInit();
            this.gb_windResults.ResumeLayout(false);
            this.gb_windResults.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_results)).EndInit();
            this.cp_PlanningSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_summaries)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip cm_slope_topo;
        private System.Windows.Forms.ToolStripMenuItem tsm_add_segment;
        private System.Windows.Forms.ToolStripMenuItem tsm_remove_segment;
        private System.Windows.Forms.TextBox tb_soilType;
        private System.Windows.Forms.Label lbl_soilType;
        private System.Windows.Forms.Panel pnl_loading;
        private System.Windows.Forms.GroupBox gb_progress;
        private System.Windows.Forms.ProgressBar pBar_loading;
        private System.Windows.Forms.Label lbl_progress;
        private System.Windows.Forms.Panel pnl_header;
        private System.Windows.Forms.LinkLabel lnk_aoaHeader;
        private System.Windows.Forms.MenuStrip ms_menu;
        private System.Windows.Forms.ToolStripMenuItem ts_file;
        private System.Windows.Forms.ToolStripMenuItem ts_copyTo;
        private System.Windows.Forms.ToolStripMenuItem ts_save;
        private System.Windows.Forms.ToolStripMenuItem ts_load;
        private System.Windows.Forms.ToolStripMenuItem ts_report;
        private System.Windows.Forms.ToolStripMenuItem ts_options;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutIETToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ts_feedback;
        private System.Windows.Forms.ToolStripMenuItem ts_save_NPAD;
        private System.Windows.Forms.ToolStripMenuItem ts_load_NPAD;
        private System.Windows.Forms.ToolStripMenuItem generateIETOutputToolStripMenuItem;
        private System.Windows.Forms.Label lbl_man_search_desc;
        private System.Windows.Forms.ErrorProvider ep_man;
        private System.Windows.Forms.ErrorProvider ep_rock_water;
        private System.Windows.Forms.ErrorProvider ep_rock_wind;
        private System.Windows.Forms.ErrorProvider ep_region_x;
        private System.Windows.Forms.ErrorProvider ep_region_y;
        private System.Windows.Forms.ErrorProvider ep_region_rad;
        private System.Windows.Forms.ErrorProvider ep_region_ore;
        private CollapsiblePanelBar collapsiblePanelBar1;
        private CollapsiblePanel cp_CropsOperations;
        private System.Windows.Forms.Label lbl_man_warning;
        private System.Windows.Forms.Label lbl_cropsOperations_spinner;
        private System.Windows.Forms.Label lbl_man_error;
        private System.Windows.Forms.Panel pnl_managementSegments;
        private System.Windows.Forms.Button btn_builder;
        private DBLayoutPanel dblp_managementSegments;
        private System.Windows.Forms.FlowLayoutPanel flp_managementOptions;
        private System.Windows.Forms.LinkLabel lnk_createManagement;
        private System.Windows.Forms.LinkLabel lnk_managementSearch;
        private System.Windows.Forms.LinkLabel lnk_loadLocal;
        private System.Windows.Forms.Label lbl_managementSegmentsLengthHeader;
        private System.Windows.Forms.Label lbl_managementSegmentsNameHeader;
        private System.Windows.Forms.Label lbl_managementForWeps;
        private System.Windows.Forms.Label lbl_ManagementSegments;
        private RotationBuilder uc_rotationBuilder;
        private CollapsiblePanel cp_SoilClimate;
        private System.Windows.Forms.Label lbl_soilExtendedInfo;
        private DBLayoutPanel tbl_climate;
        private MouseTransparentComboBox cb_climate;
        private System.Windows.Forms.Label lbl_climate_loc;
        private DBLayoutPanel tbl_water;
        private System.Windows.Forms.Label lbl_soil_wind_comp;
        private MouseTransparentComboBox cb_soil_wind;
        private DBLayoutPanel tbl_wind;
        private System.Windows.Forms.Label lbl_per_aoi_wind;
        private System.Windows.Forms.Label lbl_per_aoi_wind_h;
        private System.Windows.Forms.Label lbl_mu_wind_h;
        private System.Windows.Forms.Label lbl_per_sand_h;
        private MouseTransparentComboBox cb_wind_mu;
        private System.Windows.Forms.Label lbl_per_sand;
        private DBLayoutPanel tbl2_soil_water_comp;
        private System.Windows.Forms.Label lbl_soil_water_comp;
        private MouseTransparentComboBox cb_soil_water;
        private DBLayoutPanel tbl_soil_water_comp;
        private System.Windows.Forms.Label lbl_per_aoi_water;
        private System.Windows.Forms.Label lbl_k_factor;
        private System.Windows.Forms.Label lbl_per_Aoa_water_h;
        private System.Windows.Forms.Label lbl_mu_soil_water_h;
        private System.Windows.Forms.Label lbl_k_factor_h;
        private MouseTransparentComboBox cb_water_mu;
        private System.Windows.Forms.TextBox tb_rock_wind;
        private System.Windows.Forms.TextBox tb_rock_water;
        private System.Windows.Forms.Label lbl_rock_wind;
        private System.Windows.Forms.Label lbl_rock_water;
        private System.Windows.Forms.Label lbl_soil_error;
        private System.Windows.Forms.Label lbl_soil_desc;
        private System.Windows.Forms.Label lbl_soil_wind;
        private System.Windows.Forms.Label lbl_soil_water;
        private CollapsiblePanel cp_SlopePractice;
        private System.Windows.Forms.Label lbl_total_length;
        private System.Windows.Forms.TextBox tb_total_length;
        private SlopeGrid slope_grid;
        private System.Windows.Forms.Label lbl_slope_error;
        private System.Windows.Forms.Label lbl_slope_desc;
        private System.Windows.Forms.Label lbl_slope_info;
        private MouseTransparentComboBox cb_diversion;
        private System.Windows.Forms.Label lbl_diversion;
        private System.Windows.Forms.DataGridView dgv_slope_top;
        private System.Windows.Forms.DataGridViewTextBoxColumn s_segment;
        private System.Windows.Forms.DataGridViewTextBoxColumn s_steepness;
        private System.Windows.Forms.DataGridViewTextBoxColumn s_length;
        private MouseTransparentComboBox cb_strips;
        private System.Windows.Forms.Label lbl_topo;
        private System.Windows.Forms.Label lbl_strips_barriers;
        private System.Windows.Forms.Label lbl_contouring;
        private MouseTransparentComboBox cb_contouring;
        private CollapsiblePanel cp_RegionBarriers;
        private MouseTransparentComboBox cb_shape;
        private System.Windows.Forms.TextBox tb_x_len;
        private System.Windows.Forms.TextBox tb_y_len;
        private System.Windows.Forms.TextBox tb_radius;
        private System.Windows.Forms.TextBox tb_area;
        private System.Windows.Forms.TextBox tb_orientation;
        private DBLayoutPanel tbl_sides;
        private MouseTransparentComboBox cb_north;
        private MouseTransparentComboBox cb_south;
        private MouseTransparentComboBox cb_east;
        private MouseTransparentComboBox cb_west;
        private System.Windows.Forms.Label lbl_porosity_w;
        private System.Windows.Forms.Label lbl_rows_w;
        private System.Windows.Forms.Label lbl_height_w;
        private System.Windows.Forms.Label lbl_width_w;
        private System.Windows.Forms.Label lbl_porosity_e;
        private System.Windows.Forms.Label lbl_rows_e;
        private System.Windows.Forms.Label lbl_height_e;
        private System.Windows.Forms.Label lbl_width_e;
        private System.Windows.Forms.Label lbl_porosity_s;
        private System.Windows.Forms.Label lbl_rows_s;
        private System.Windows.Forms.Label lbl_height_s;
        private System.Windows.Forms.Label lbl_width_s;
        private System.Windows.Forms.Label lbl_porosity_n;
        private System.Windows.Forms.Label lbl_rows_n;
        private System.Windows.Forms.Label lbl_height_n;
        private System.Windows.Forms.Label lbl_north;
        private System.Windows.Forms.Label lbl_porosity_h;
        private System.Windows.Forms.Label lbl_rows_h;
        private System.Windows.Forms.Label lbl_height_h;
        private System.Windows.Forms.Label lbl_width_h;
        private System.Windows.Forms.Label lbl_type;
        private System.Windows.Forms.Label lbl_sides;
        private System.Windows.Forms.Label lbl_south;
        private System.Windows.Forms.Label lbl_east;
        private System.Windows.Forms.Label lbl_west;
        private System.Windows.Forms.Label lbl_width_n;
        private System.Windows.Forms.Label lbl_region_error;
        private System.Windows.Forms.Label lbl_region_desc;
        private System.Windows.Forms.Label lbl_region_info;
        private System.Windows.Forms.PictureBox pb_region;
        private System.Windows.Forms.Label lbl_shape;
        private System.Windows.Forms.Label lbl_x_length;
        private System.Windows.Forms.Label lbl_y_lenght;
        private System.Windows.Forms.Label lbl_radius;
        private System.Windows.Forms.Label lbl_area;
        private System.Windows.Forms.Label lbl_orientation;
        private CollapsiblePanel cp_RunSimulation;
        private MouseTransparentComboBox cb_fuel_type;
        private System.Windows.Forms.Button btn_run_sim;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_save_result;
        private System.Windows.Forms.Button btn_feedback;
        private System.Windows.Forms.Label lbl_fuel_type;
        private System.Windows.Forms.Label lbl_spinner;
        private System.Windows.Forms.Label lbl_sim_desc;
        private System.Windows.Forms.Label lbl_sim_info;
        private System.Windows.Forms.DataGridView dgv_runs;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        private System.Windows.Forms.DataGridViewTextBoxColumn timestamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn stir;
        private System.Windows.Forms.DataGridViewTextBoxColumn water;
        private System.Windows.Forms.DataGridViewTextBoxColumn wind;
        private System.Windows.Forms.DataGridViewTextBoxColumn sci;
        private System.Windows.Forms.DataGridViewTextBoxColumn fuel;
        private System.Windows.Forms.DataGridViewTextBoxColumn pm10;
        private CollapsiblePanel cp_AnalyzeResults;
        private System.Windows.Forms.RichTextBox rtb_mgmt;
        private System.Windows.Forms.Label lbl_state_county;
        private System.Windows.Forms.GroupBox gb_fieldDescription;
        private System.Windows.Forms.TextBox tb_length;
        private System.Windows.Forms.TextBox tb_steepness;
        private System.Windows.Forms.TextBox tb_rock_frag;
        private System.Windows.Forms.Label lbl_rock_frag;
        private System.Windows.Forms.Label lbl_steepness;
        private System.Windows.Forms.Label lbl_length;
        private System.Windows.Forms.GroupBox gb_windBarriers;
        private System.Windows.Forms.TextBox tb_north;
        private System.Windows.Forms.TextBox tb_south;
        private System.Windows.Forms.TextBox tb_east;
        private System.Windows.Forms.TextBox tb_west;
        private System.Windows.Forms.Label lbl_N;
        private System.Windows.Forms.Label lbl_S;
        private System.Windows.Forms.Label lbl_E;
        private System.Windows.Forms.Label lbl_W;
        private System.Windows.Forms.GroupBox gb_waterResults;
        private System.Windows.Forms.Button btn_r2_graph;
        private System.Windows.Forms.CheckedListBox chbl_r2_graphs;
        private System.Windows.Forms.TextBox tb__soil_water_erosion;
        private System.Windows.Forms.TextBox tb_contouring;
        private System.Windows.Forms.TextBox tb_strips;
        private System.Windows.Forms.TextBox tb_terrace;
        private System.Windows.Forms.DataGridView dgv_r_slope_top;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.Label lbl_r_slope_top;
        private System.Windows.Forms.Label lbl_water_graph;
        private System.Windows.Forms.Label lbl_soil_erosion;
        private System.Windows.Forms.Label lbl_contouring_r;
        private System.Windows.Forms.Label lbl_slope_barriers_r;
        private System.Windows.Forms.Label lbl_terrace;
        private System.Windows.Forms.GroupBox gb_windResults;
        private System.Windows.Forms.Button btn_weps_graph;
        private System.Windows.Forms.CheckedListBox chbl_weps_graphs;
        private System.Windows.Forms.TextBox tb__soil_wind_erosion;
        private System.Windows.Forms.TextBox tb_salt;
        private System.Windows.Forms.TextBox tb_suspension;
        private System.Windows.Forms.TextBox tb_pm10;
        private System.Windows.Forms.Label lbl_wind_graph;
        private System.Windows.Forms.Label lbl_pm10;
        private System.Windows.Forms.Label lbl_wind_erosion;
        private System.Windows.Forms.Label lbl_salt;
        private System.Windows.Forms.Label lbl_suspension;
        private System.Windows.Forms.DataGridView dgv_results;
        private System.Windows.Forms.DataGridViewTextBoxColumn stir_r;
        private System.Windows.Forms.DataGridViewTextBoxColumn water_r;
        private System.Windows.Forms.DataGridViewTextBoxColumn wind_r;
        private System.Windows.Forms.DataGridViewTextBoxColumn sci_r;
        private System.Windows.Forms.DataGridViewTextBoxColumn fuel_r;
        private System.Windows.Forms.DataGridViewTextBoxColumn pm10_res;
        private System.Windows.Forms.Label lbl_analyze_info;
        private System.Windows.Forms.Label lbl_analyze_desc;
        private System.Windows.Forms.Label lbl_mgnt;
        private CollapsiblePanel cp_PlanningSummary;
        private System.Windows.Forms.DataGridView dgv_summaries;
        private System.Windows.Forms.DataGridViewTextBoxColumn scenario;
        private System.Windows.Forms.DataGridViewTextBoxColumn name;
        private System.Windows.Forms.DataGridViewTextBoxColumn aoa;
        private System.Windows.Forms.DataGridViewTextBoxColumn stir_s;
        private System.Windows.Forms.DataGridViewTextBoxColumn water_s;
        private System.Windows.Forms.DataGridViewTextBoxColumn wind_s;
        private System.Windows.Forms.DataGridViewTextBoxColumn sci_S;
        private System.Windows.Forms.DataGridViewTextBoxColumn fuel_s;
        private CollapsiblePanel cp_ImportExport;
    }
}
