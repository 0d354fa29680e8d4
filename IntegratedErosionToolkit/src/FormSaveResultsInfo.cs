/*
 * Collects a name and one of five fixed planning scenarios, keeping OK disabled until the trimmed
 * name is non-empty and a scenario is picked. On OK the public name and type fields are filled and
 * the dialog closes with OK. Cancel leaves both fields null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// Asks for the name and the planning scenario under which the latest run is saved; name and
    /// type are read by the caller after OK, which stays disabled until both are given.
    /// </summary>
    public class FormSaveResultsInfo : Form
    {
        public string name;
        public string type;
        private Label lbl_name;
        private TextBox tb_name;
        private Label lbl_type;
        private ComboBox cb_type;
        private Button btn_cancel;
        private Button btn_ok;
        private IContainer components = null;

        public FormSaveResultsInfo()
        {
            InitializeComponent();
        }

        private void input_Changed(object sender, EventArgs e)
        {
            // The text box and combo box change events both use this handler, and a name of only
            // spaces, such as "  ", trims to length 0 and keeps OK disabled.
            btn_ok.Enabled = tb_name.Text.Trim().Length > 0 && cb_type.SelectedItem != null;
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            name = tb_name.Text.Trim();
            // OK is only enabled once a scenario is chosen, so SelectedItem is set here.
            type = cb_type.SelectedItem.ToString();
            DialogResult = DialogResult.OK;
            Close();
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
            this.lbl_name = new Label();
            this.tb_name = new TextBox();
            this.lbl_type = new Label();
            this.cb_type = new ComboBox();
            this.btn_cancel = new Button();
            this.btn_ok = new Button();
            this.SuspendLayout();
            // 
            // lbl_name
            // 
            this.lbl_name.AutoSize = true;
            this.lbl_name.Location = new Point(12, 15);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.TabIndex = 0;
            this.lbl_name.Text = "Name";
            // 
            // tb_name
            // 
            this.tb_name.Location = new Point(125, 12);
            this.tb_name.Name = "tb_name";
            this.tb_name.Size = new Size(142, 20);
            this.tb_name.TabIndex = 1;
            this.tb_name.TextChanged += new EventHandler(this.input_Changed);
            // 
            // lbl_type
            // 
            this.lbl_type.AutoSize = true;
            this.lbl_type.Location = new Point(12, 44);
            this.lbl_type.Name = "lbl_type";
            this.lbl_type.TabIndex = 2;
            this.lbl_type.Text = "Planning Scenario";
            // 
            // cb_type
            // 
            this.cb_type.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_type.Items.AddRange(new object[] { "Benchmark", "Alternative 1", "Alternative 2", "Alternative 3", "Planned" });
            this.cb_type.Location = new Point(125, 41);
            this.cb_type.Name = "cb_type";
            this.cb_type.Size = new Size(142, 21);
            this.cb_type.TabIndex = 3;
            this.cb_type.SelectedIndexChanged += new EventHandler(this.input_Changed);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_cancel.Location = new Point(192, 80);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(75, 23);
            this.btn_cancel.TabIndex = 5;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
            // 
            // btn_ok
            // 
            this.btn_ok.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_ok.Enabled = false;
            this.btn_ok.Location = new Point(111, 80);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new Size(75, 23);
            this.btn_ok.TabIndex = 4;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new EventHandler(this.btn_ok_Click);
            // 
            // FormSaveResultsInfo
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(279, 115);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.cb_type);
            this.Controls.Add(this.lbl_type);
            this.Controls.Add(this.tb_name);
            this.Controls.Add(this.lbl_name);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSaveResultsInfo";
            this.Text = "Save Results";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
