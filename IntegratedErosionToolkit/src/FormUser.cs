/*
 * Asks for a user name. OK, or Return in the text box, accepts the text only if it contains at
 * least one ASCII letter or digit. An accepted name is stored in user and the dialog closes with
 * DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace IntegratedErosionToolkit
{
    public partial class FormUser : Form
    {
        public string user;

        public FormUser()
        {
            InitializeComponent();

        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // A single letter or digit anywhere in the text is enough, so "x!" passes and "!!"
            // does not.
            Regex regexItem = new Regex("[a-zA-Z0-9]");

            if (tb_user.Text.Length > 0)
            {
                if (!regexItem.IsMatch(tb_user.Text))
                {
                    ErrorForm.show(this, "Your user name must contain at least one letter.");
                }
                else 
                {
                    // This is the only place user is set, so it stays null unless the dialog ends
                    // with OK.
                    this.user = tb_user.Text;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            else
            {
                LocationMessageBox.show(this, "You must provide a user name.");
                return;
            }
        }

        private void tb_user_KeyDown(Object sender, KeyEventArgs e)
        {
            // Return runs the same checks as clicking OK.
            if (e.KeyCode == Keys.Return)
                btn_ok_Click(sender, e);
        }
    }
}
