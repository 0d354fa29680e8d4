/*
 * Shows a modal message dialog centered on a parent, called much like MessageBox.Show. The shorter
 * show overloads supply an empty caption or a single OK button and pass everything to the full
 * overload. That overload builds a new instance, shows the caption, message and the button set for
 * the requested MessageBoxButtons, waits in ShowDialog, disposes the form and returns the result.
 * Each button handler sets its own DialogResult and closes the form, which ends ShowDialog.
 */
using System;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    public partial class LocationMessageBox : Form
    {
        /// <summary>
        /// Private, so instances come only from show.
        /// </summary>
        private LocationMessageBox()
        {
            InitializeComponent();
        }


        public static DialogResult show(Control parent, string message)
        {
            return show(parent, message, "", MessageBoxButtons.OK);
        }

        public static DialogResult show(Control parent, string message, string caption)
        {
            return show(parent, message, caption, MessageBoxButtons.OK);
        }

        public static DialogResult show(Control parent, string message, MessageBoxButtons buttons)
        {
            return show(parent, message, "", buttons);
        }

        public static DialogResult show(Control parent, string message, string caption, MessageBoxButtons buttons)
        {
            DialogResult dr;
            LocationMessageBox lmb = new LocationMessageBox();

            // An empty caption leaves the designer's label hidden, so no caption line appears.
            if (caption.Length > 0)
            {
                lmb.lbl_caption.Visible = true;
                lmb.lbl_caption.Text = caption;
            }
            if (message.Length > 0)
            {
                lmb.rb_message.Visible = true;
                lmb.rb_message.Text = message;
            }
            // Button sets not handled below, such as RetryCancel, leave every button hidden, so
            // the dialog can only be closed from the title bar, which gives Cancel.
            if (buttons == MessageBoxButtons.OK)
                lmb.btn_ok_single.Visible = true;
            if (buttons == MessageBoxButtons.OKCancel)
            {
                lmb.btn_ok.Visible = true;
                lmb.btn_cancel_ok.Visible = true;
            }
            if (buttons == MessageBoxButtons.YesNo)
            {
                lmb.btn_yes.Visible = true;
                lmb.btn_no.Visible = true;
            }
            if (buttons == MessageBoxButtons.YesNoCancel)
            {
                lmb.btn_yes.Visible = true;
                lmb.btn_no.Visible = true;
                lmb.btn_cancel.Visible = true;
            }

            lmb.StartPosition = FormStartPosition.CenterParent;
            // Blocks until a button handler or the window's close box sets DialogResult.
            dr = lmb.ShowDialog(parent);
            // The result is already held in dr, so the form can be released before returning.
            lmb.Dispose();
            return dr;
        }

        private void btn_ok_single_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btn_cancel_ok_Click(object sender, EventArgs e)
        {
            // Cancel in the OK/Cancel set and in the Yes/No/Cancel set both return
            // DialogResult.Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btn_yes_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btn_no_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }
    }
}
