/*
 * Shows an about window whose version label is filled at runtime, with a Close button.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    public partial class Help : Form
    {
        public Help()
        {
            InitializeComponent();
            lbl_ver_num.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();

        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
