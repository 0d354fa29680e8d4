/*
 * Dialog that lists AoAResults objects and hands back the one the user picks in result, with OK
 * enabled only while an item is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    public class FormReportSelect : Form
    {
        public AoAResults result;
        private ListBox lb_reports;
        private Button btn_cancel;
        private Button btn_ok;
        private IContainer components = null;

        public FormReportSelect(List<AoAResults> results)
        {
            InitializeComponent();
            foreach (AoAResults a in results)
            {
                // The objects themselves are stored, so each shows through its ToString and
                // SelectedItem returns it directly.
                lb_reports.Items.Add(a);
            }
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            Close();
            DialogResult = DialogResult.Cancel;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // The as cast yields null for any item that is not an AoAResults.
            result = lb_reports.SelectedItem as AoAResults;
            Close();
            DialogResult = DialogResult.OK;
        }

        private void lb_reports_SelectedValueChanged(object sender, EventArgs e)
        {
            // OK follows the selection, so clearing it disables OK again, matching its initial
            // disabled state.
            if (lb_reports.SelectedItem != null)
                btn_ok.Enabled = true;
            else
                btn_ok.Enabled = false;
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
            this.lb_reports = new ListBox();
            this.btn_cancel = new Button();
            this.btn_ok = new Button();
            this.SuspendLayout();
            // 
            // lb_reports
            // 
            this.lb_reports.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.lb_reports.FormattingEnabled = true;
            this.lb_reports.Location = new Point(12, 12);
            this.lb_reports.Name = "lb_reports";
            this.lb_reports.Size = new Size(255, 186);
            this.lb_reports.TabIndex = 0;
            this.lb_reports.SelectedValueChanged += new EventHandler(this.lb_reports_SelectedValueChanged);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_cancel.Location = new Point(192, 215);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(75, 23);
            this.btn_cancel.TabIndex = 1;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
            // 
            // btn_ok
            // 
            this.btn_ok.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_ok.Enabled = false;
            this.btn_ok.Location = new Point(111, 215);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new Size(75, 23);
            this.btn_ok.TabIndex = 2;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new EventHandler(this.btn_ok_Click);
            // 
            // FormReportSelect
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(279, 250);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.lb_reports);
            this.Name = "FormReportSelect";
            this.Text = "Select Report";
            this.ResumeLayout(false);
        }
    }
}
