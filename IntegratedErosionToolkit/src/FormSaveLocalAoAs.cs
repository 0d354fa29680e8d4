/*
 * Collects naming choices and a base directory for saving a list of AoAs, and checks them before
 * the dialog can return OK. Each check box change runs optionsCheckChanged, which copies the box
 * states into the public flags, rebuilds a preview name from the first AoA and calls check_errors.
 * Edits to the directory also run check_errors, which enables or disables Save. Save rebuilds the
 * name for every AoA from the same flags, asks once about overwriting if any target file already
 * exists, and stores the directory in dir. This form writes no files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// Chooses file name parts and a base directory for saving AoAs; the public flags and dir are
    /// read by the caller after OK.
    /// </summary>
    public class FormSaveLocalAoAs : Form
    {
        /// <summary>
        /// Kept as passed in and only read; Save walks every entry in list order.
        /// </summary>
        private List<AoA> aoas;
        /// <summary>
        /// These public flags mirror the check boxes, are set only inside optionsCheckChanged, and
        /// are what the caller reads after OK.
        /// </summary>
        public bool layerName;
        public bool aoaName;
        public bool farmNumber;
        public bool tractNumber;
        public bool plu;
        /// <summary>
        /// Set from the directory box each time Save is clicked, whether or not the dialog then
        /// closes.
        /// </summary>
        public string dir;
        private GroupBox gb_name_options;
        private CheckBox chb_layer_name;
        private Label lbl_preview;
        private TextBox tb_preview;
        private Label lbl_dir;
        private TextBox tb_dir;
        private Button btn_dir;
        private Button btn_save;
        private Button btn_cancel;
        private Label lbl_error;
        private CheckBox chb_tractNumber;
        private CheckBox chb_farmNumber;
        private CheckBox chb_plu;
        private CheckBox chb_aoa_name;
        private IContainer components = null;

        public FormSaveLocalAoAs(List<AoA> aoas, Settings settings)
        {
            InitializeComponent();
            this.aoas = aoas;
            // Handlers are attached before each Checked is set so a setting of true rebuilds the
            // preview and flags at once. A box left unchecked raises no event, leaving Save
            // disabled until something changes.
            chb_layer_name.CheckedChanged += optionsCheckChanged;
            chb_layer_name.Checked = settings.layerName;
            chb_farmNumber.CheckedChanged += optionsCheckChanged;
            chb_farmNumber.Checked = settings.farmNumber;
            chb_tractNumber.CheckedChanged += optionsCheckChanged;
            chb_tractNumber.Checked = settings.tractNumber;
            chb_plu.CheckedChanged += optionsCheckChanged;
            chb_plu.Checked = settings.plu;
            chb_aoa_name.CheckedChanged += optionsCheckChanged;
            chb_aoa_name.Checked = settings.aoaName;
            // If workDir differs from the empty box, this raises TextChanged and runs check_errors
            // with the flags set so far. With no box checked, that shows the one-box message and
            // keeps Save disabled.
            tb_dir.Text = settings.workDir;
        }

        /// <summary>
        /// Preview uses only the first AoA, so aoas must not be empty. Parts join with single
        /// spaces in a fixed order, e.g. layer "Fields", farm 12, tract 34 gives "Fields FN=12
        /// TN=34".
        /// </summary>
        public void optionsCheckChanged(Object sender, EventArgs e)
        {
            String preview = "";
            aoaName = false;
            layerName = false;
            // These are assignments, not comparisons: each flag takes its box state and the branch
            // runs when it is checked.
            if (layerName = chb_layer_name.Checked)
                preview += aoas[0].layerName;
            // Values are joined by string concatenation, so a farm value of 12 appears as FN=12
            // and a null value leaves just FN=.
            if (farmNumber = chb_farmNumber.Checked)
            {
                if (preview.Length > 0) preview += " ";
                preview += "FN=" + aoas[0].clu_farm;
            }
            if (tractNumber = chb_tractNumber.Checked)
            {
                if (preview.Length > 0) preview += " ";
                preview += "TN=" + aoas[0].tract_num;
            }
            if (plu = chb_plu.Checked)
            {
                if (preview.Length > 0) preview += " ";
                preview += "PLU=" + aoas[0].pluID;
            }
            if (aoaName = chb_aoa_name.Checked)
            {
                if (preview.Length > 0) preview += " ";
                preview += aoas[0].name;
            }
            tb_preview.Text = preview;
            check_errors();
        }

        /// <summary>
        /// Runs after every check box change and every directory edit, so the error label and the
        /// Save button follow the current inputs.
        /// </summary>
        private void check_errors()
        {
            string err = "";
            // The directory is only checked once a name part is chosen, so one message shows at a
            // time.
            if (!layerName && !farmNumber && !tractNumber && !plu && !aoaName)
                err = "You must check at least one box.";

            // Directory.Exists returns false for an empty or malformed path instead of throwing,
            // so a blank box shows this message.
            if (!Directory.Exists(tb_dir.Text) && err.Length == 0)
                err = "The directory entered does not exist.";

            lbl_error.Text = err;

            // Save is enabled only when err is empty; after setup, this is the one place where its
            // Enabled state changes.
            if (err.Length > 0)
                btn_save.Enabled = false;
            else
                btn_save.Enabled = true;
        }

        private void tb_dir_TextChanged(object sender, EventArgs e)
        {
            check_errors();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            String aoaFN;
            String workDir;
            bool shouldSave = true;
            dir = tb_dir.Text;

            // Builds each name with the same order and spacing as the preview, so the preview
            // matches the real file names.
            foreach(AoA aoa in aoas)
            {
                // Reset for each AoA so parts from the previous AoA never carry over.
                aoaFN = "";
                if (layerName)
                    aoaFN += aoa.layerName;
                if (farmNumber)
                {
                    if (aoaFN.Length > 0) aoaFN += " ";
                    aoaFN += "FN=" + aoa.clu_farm;
                }
                if (tractNumber)
                {
                    if (aoaFN.Length > 0) aoaFN += " ";
                    aoaFN += "TN=" + aoa.tract_num;
                }
                if (plu)
                {
                    if (aoaFN.Length > 0) aoaFN += " ";
                    aoaFN += "PLU=" + aoa.pluID;
                }
                if (aoaName)
                {
                    if (aoaFN.Length > 0) aoaFN += " ";
                    aoaFN += aoa.name;
                }
                // Files go under dir\Assessments\<layer name>\AoAs; an AoA whose folder does not
                // exist is skipped here rather than created.
                workDir = dir + "\\Assessments\\" + aoa.getLayer().Name + "\\AoAs";
                if (!Directory.Exists(workDir))
                    continue;
                // For example, layer Fields with name parts Fields FN=12 gives
                // dir\Assessments\Fields\AoAs\Fields FN=12.iet.
                aoaFN = workDir + "\\" + aoaFN + ".iet";
                // The first existing file stops the scan and one answer covers every AoA; saying
                // No leaves the dialog open.
                if (File.Exists(aoaFN))
                {
                    DialogResult result = LocationMessageBox.show(this, "One or more of the AoAs are already saved. Would you like to overwrite them?", MessageBoxButtons.YesNo);
                    if(result == DialogResult.Yes)
                        shouldSave = true;
                    else
                        shouldSave = false;
                    // The loop stops here even after Yes, so AoAs after this one are not checked
                    // for existing files or missing folders.
                    break;
                }
            }
            // Nothing is written here; the caller writes the files from dir and the flags after
            // OK.
            if (shouldSave)
            {
                // Setting DialogResult after Close still makes ShowDialog return OK. When
                // shouldSave is false, neither line runs and the user can change the options.
                Close();
                DialogResult = DialogResult.OK;
            }
        }

        private void btn_dir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            DialogResult result = fbd.ShowDialog(this);

            // Cancelling the folder browser leaves the directory box unchanged.
            if (result == DialogResult.OK)
            {
                // Setting the text raises TextChanged, which checks the folder again.
                tb_dir.Text = fbd.SelectedPath;
            }
        }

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
            this.gb_name_options = new GroupBox();
            this.chb_plu = new CheckBox();
            this.chb_tractNumber = new CheckBox();
            this.chb_farmNumber = new CheckBox();
            this.chb_layer_name = new CheckBox();
            this.lbl_preview = new Label();
            this.tb_preview = new TextBox();
            this.lbl_dir = new Label();
            this.tb_dir = new TextBox();
            this.btn_dir = new Button();
            this.btn_save = new Button();
            this.btn_cancel = new Button();
            this.lbl_error = new Label();
            this.chb_aoa_name = new CheckBox();
            this.gb_name_options.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_name_options
            // 
            this.gb_name_options.Controls.Add(this.chb_layer_name);
            this.gb_name_options.Controls.Add(this.chb_farmNumber);
            this.gb_name_options.Controls.Add(this.chb_tractNumber);
            this.gb_name_options.Controls.Add(this.chb_plu);
            this.gb_name_options.Controls.Add(this.chb_aoa_name);
            this.gb_name_options.Location = new Point(13, 12);
            this.gb_name_options.Name = "gb_name_options";
            this.gb_name_options.Size = new Size(179, 133);
            this.gb_name_options.TabIndex = 1;
            this.gb_name_options.TabStop = false;
            this.gb_name_options.Text = "Name Options";
            // 
            // chb_plu
            // 
            this.chb_plu.AutoSize = true;
            this.chb_plu.Location = new Point(6, 89);
            this.chb_plu.Name = "chb_plu";
            this.chb_plu.Size = new Size(146, 17);
            this.chb_plu.TabIndex = 3;
            this.chb_plu.Text = "Planning Land Unit (PLU)";
            this.chb_plu.UseVisualStyleBackColor = true;
            // 
            // chb_tractNumber
            // 
            this.chb_tractNumber.AutoSize = true;
            this.chb_tractNumber.Location = new Point(6, 65);
            this.chb_tractNumber.Name = "chb_tractNumber";
            this.chb_tractNumber.Size = new Size(114, 17);
            this.chb_tractNumber.TabIndex = 2;
            this.chb_tractNumber.Text = "FSA Tract Number";
            this.chb_tractNumber.UseVisualStyleBackColor = true;
            // 
            // chb_farmNumber
            // 
            this.chb_farmNumber.AutoSize = true;
            this.chb_farmNumber.Location = new Point(6, 42);
            this.chb_farmNumber.Name = "chb_farmNumber";
            this.chb_farmNumber.Size = new Size(112, 17);
            this.chb_farmNumber.TabIndex = 1;
            this.chb_farmNumber.Text = "FSA Farm Number";
            this.chb_farmNumber.UseVisualStyleBackColor = true;
            // 
            // chb_layer_name
            // 
            this.chb_layer_name.AutoSize = true;
            this.chb_layer_name.Location = new Point(6, 19);
            this.chb_layer_name.Name = "chb_layer_name";
            this.chb_layer_name.Size = new Size(103, 17);
            this.chb_layer_name.TabIndex = 0;
            this.chb_layer_name.Text = "IET Layer Name";
            this.chb_layer_name.UseVisualStyleBackColor = true;
            // 
            // lbl_preview
            // 
            this.lbl_preview.AutoSize = true;
            this.lbl_preview.Location = new Point(10, 158);
            this.lbl_preview.Name = "lbl_preview";
            this.lbl_preview.Size = new Size(45, 13);
            this.lbl_preview.TabIndex = 0;
            this.lbl_preview.Text = "Preview";
            // 
            // tb_preview
            // 
            this.tb_preview.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.tb_preview.BackColor = SystemColors.Window;
            this.tb_preview.Location = new Point(13, 174);
            this.tb_preview.Name = "tb_preview";
            this.tb_preview.ReadOnly = true;
            this.tb_preview.Size = new Size(446, 20);
            this.tb_preview.TabIndex = 2;
            this.tb_preview.TabStop = false;
            // 
            // lbl_dir
            // 
            this.lbl_dir.AutoSize = true;
            this.lbl_dir.Location = new Point(13, 200);
            this.lbl_dir.Name = "lbl_dir";
            this.lbl_dir.Size = new Size(49, 13);
            this.lbl_dir.TabIndex = 3;
            this.lbl_dir.Text = "Directory";
            // 
            // tb_dir
            // 
            this.tb_dir.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.tb_dir.Location = new Point(13, 217);
            this.tb_dir.Name = "tb_dir";
            this.tb_dir.Size = new Size(359, 20);
            this.tb_dir.TabIndex = 2;
            this.tb_dir.TextChanged += new EventHandler(this.tb_dir_TextChanged);
            // 
            // btn_dir
            // 
            this.btn_dir.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btn_dir.Location = new Point(378, 214);
            this.btn_dir.Name = "btn_dir";
            this.btn_dir.Size = new Size(80, 22);
            this.btn_dir.TabIndex = 3;
            this.btn_dir.Text = "Browse";
            this.btn_dir.UseVisualStyleBackColor = true;
            this.btn_dir.Click += new EventHandler(this.btn_dir_Click);
            // 
            // btn_save
            // 
            this.btn_save.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_save.Enabled = false;
            this.btn_save.Location = new Point(378, 243);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new Size(80, 22);
            this.btn_save.TabIndex = 0;
            this.btn_save.Text = "Save";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new EventHandler(this.btn_save_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_cancel.Location = new Point(292, 243);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(80, 22);
            this.btn_cancel.TabIndex = 4;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
            // 
            // lbl_error
            // 
            this.lbl_error.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lbl_error.AutoSize = true;
            this.lbl_error.ForeColor = Color.Red;
            this.lbl_error.Location = new Point(10, 248);
            this.lbl_error.Name = "lbl_error";
            this.lbl_error.Size = new Size(0, 13);
            this.lbl_error.TabIndex = 0;
            // 
            // chb_aoa_name
            // 
            this.chb_aoa_name.AutoSize = true;
            this.chb_aoa_name.Location = new Point(6, 111);
            this.chb_aoa_name.Name = "chb_aoa_name";
            this.chb_aoa_name.Size = new Size(161, 17);
            this.chb_aoa_name.TabIndex = 4;
            this.chb_aoa_name.Text = "Area of Analysis (AoA) Name";
            this.chb_aoa_name.UseVisualStyleBackColor = true;
            // 
            // FormSaveLocalAoAs
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(471, 273);
            this.Controls.Add(this.lbl_error);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.btn_dir);
            this.Controls.Add(this.tb_dir);
            this.Controls.Add(this.lbl_dir);
            this.Controls.Add(this.tb_preview);
            this.Controls.Add(this.lbl_preview);
            this.Controls.Add(this.gb_name_options);
            this.MinimumSize = new Size(487, 309);
            this.Name = "FormSaveLocalAoAs";
            this.Text = "Save AoAs Locally";
            this.gb_name_options.ResumeLayout(false);
            this.gb_name_options.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
