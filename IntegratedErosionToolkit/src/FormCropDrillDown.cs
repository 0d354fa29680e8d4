/*
 * Shows one crop's notes in a modal dialog. The static show creates a new form, loads the notes
 * into the text box and blocks in ShowDialog until the form closes. It then disposes the form and
 * returns the dialog result, so no instance outlives the call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// Modal dialog that shows one crop's notes.
    /// </summary>
    public class FormCropDrillDown : Form
    {
        private System.Windows.Forms.Label lbl_processes;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.RichTextBox rtb_Notes;
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Private so the form is only opened through show.
        /// </summary>
        private FormCropDrillDown()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the dialog result; the form is disposed after ShowDialog.
        /// </summary>
        public static DialogResult show(Control parent, LMODData.LMODCrop crop)
        {
            DialogResult result;

            // show the crop notes dialog form
            FormCropDrillDown form = new FormCropDrillDown();
            form.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            // The notes box is editable, but edits are never copied back to the crop.
            form.rtb_Notes.Text = crop.cropNotes;
            // With CenterParent set, the dialog is centred over parent; the call returns only
            // after the form closes.
            result = form.ShowDialog(parent);
            form.Dispose();

            return result;
        }

        /// <summary>
        /// Close on a modal form with no DialogResult set ends ShowDialog with Cancel, so show also
        /// returns Cancel when OK is pressed.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            this.Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCropDrillDown));
            this.lbl_processes = new System.Windows.Forms.Label();
            this.btn_ok = new System.Windows.Forms.Button();
            this.rtb_Notes = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // lbl_processes
            // 
            this.lbl_processes.AutoSize = true;
            this.lbl_processes.Location = new System.Drawing.Point(13, 9);
            this.lbl_processes.Name = "lbl_processes";
            this.lbl_processes.Size = new System.Drawing.Size(38, 13);
            this.lbl_processes.TabIndex = 3;
            this.lbl_processes.Text = "Notes:";
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(228, 243);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 4;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // rtb_Notes
            // 
            this.rtb_Notes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtb_Notes.Location = new System.Drawing.Point(16, 25);
            this.rtb_Notes.Name = "rtb_Notes";
            this.rtb_Notes.Size = new System.Drawing.Size(287, 212);
            this.rtb_Notes.TabIndex = 5;
            this.rtb_Notes.Text = "";
            // 
            // FormCropDrillDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(315, 271);
            this.Controls.Add(this.rtb_Notes);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.lbl_processes);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormCropDrillDown";
            this.Text = "Crop";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
