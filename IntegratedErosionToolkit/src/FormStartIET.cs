/*
 * Offers two radio choices with the new-layer option preselected. On OK it copies whether that
 * option is checked into the public createNew field and closes with OK, while Cancel closes
 * without setting it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// Asks whether the selected polygons go into a new IET layer or are added to an existing
    /// one; createNew is read by the caller after OK.
    /// </summary>
    public class FormStartIET : Form
    {
        /// <summary>
        /// Defaults to false and is set only by OK, so a caller must check DialogResult before
        /// reading it.
        /// </summary>
        public bool createNew;
        private Label lbl_question;
        private RadioButton rb_new;
        private RadioButton rb_existing;
        private Button btn_cancel;
        private Button btn_ok;
        private IContainer components = null;

        public FormStartIET()
        {
            InitializeComponent();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // Both radio buttons sit directly on the form, so only one can be checked and
            // rb_new.Checked alone tells which was picked.
            createNew = rb_new.Checked;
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
            this.lbl_question = new Label();
            this.rb_new = new RadioButton();
            this.rb_existing = new RadioButton();
            this.btn_cancel = new Button();
            this.btn_ok = new Button();
            this.SuspendLayout();
            // 
            // lbl_question
            // 
            this.lbl_question.AutoSize = true;
            this.lbl_question.Location = new Point(12, 12);
            this.lbl_question.Name = "lbl_question";
            this.lbl_question.TabIndex = 0;
            this.lbl_question.Text = "Where should the selected polygons go?";
            // 
            // rb_new
            // 
            this.rb_new.AutoSize = true;
            this.rb_new.Checked = true;
            this.rb_new.Location = new Point(24, 40);
            this.rb_new.Name = "rb_new";
            this.rb_new.TabIndex = 1;
            this.rb_new.TabStop = true;
            this.rb_new.Text = "Create a new IET layer";
            this.rb_new.UseVisualStyleBackColor = true;
            // 
            // rb_existing
            // 
            this.rb_existing.AutoSize = true;
            this.rb_existing.Location = new Point(24, 64);
            this.rb_existing.Name = "rb_existing";
            this.rb_existing.TabIndex = 2;
            this.rb_existing.Text = "Add to an existing IET layer";
            this.rb_existing.UseVisualStyleBackColor = true;
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_cancel.Location = new Point(192, 100);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(75, 23);
            this.btn_cancel.TabIndex = 4;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
            // 
            // btn_ok
            // 
            this.btn_ok.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_ok.Location = new Point(111, 100);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new Size(75, 23);
            this.btn_ok.TabIndex = 3;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new EventHandler(this.btn_ok_Click);
            // 
            // FormStartIET
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(279, 135);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.rb_existing);
            this.Controls.Add(this.rb_new);
            this.Controls.Add(this.lbl_question);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStartIET";
            this.Text = "Integrated Erosion Toolkit";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
