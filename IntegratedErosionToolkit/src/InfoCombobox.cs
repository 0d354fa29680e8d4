/*
 * Pairs a combo box with a small info button anchored to its right edge.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    public partial class InfoComboBox : UserControl
    {
        public MouseTransparentComboBox ComboBox;
        public Button Button;

        public bool displayButton = true;

        public InfoComboBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Whatever value is passed, this overload hides the button, shrinks it to zero size and
        /// lets the combo box fill the control; the displayButton field keeps true.
        /// </summary>
        public InfoComboBox(bool displayButton)
        {
            InitializeComponent();
            this.Button.Visible = false;
            this.Button.Size = new Size(0, 0);
            this.ComboBox.Dock = DockStyle.Fill;
        }
    }
}
