using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    public partial class ErrorForm : Form
    {
        // This constant will allow the X located in the top right corner to be disabled
        private const int CP_NOCLOSE_BUTTON = 0x200;
        /// <summary>
        /// Set only when the parent is an IETWizard. The report button is visible only then, so
        /// btn_report_Click can use it.
        /// </summary>
        private Control parent;
        private IETWizard wizard = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Control which called this instance to show</param>
        /// <param name="message">Error message to display</param>
        public ErrorForm(Control parent, String message)
        {
            InitializeComponent();
            this.parent = parent;
            rtb_stackTrace.Text = message;

            if (this.parent is IETWizard)
            {
                wizard = parent as IETWizard;
                btn_report.Visible = true;
            }
            else
                btn_report.Visible = false;

        }

        /// <summary>
        /// This constructor never sets wizard, so the report button is always hidden.
        /// </summary>
        public ErrorForm(string message)
        {
            InitializeComponent();
            rtb_stackTrace.Text = message;

            if (wizard == null)
                btn_report.Visible = false;

        }

        /// <summary>
        /// Shows the ErrorBox with a specified message.
        /// </summary>
        /// <param name="parent">The form which called the ErrorBox</param>
        /// <param name="message">The error message which will be displayed</param>
        public static DialogResult show(Control parent, String message)
        {
            //Create new child instance of frm
            ErrorForm frm = new ErrorForm(parent, message);
            // An empty message returns Cancel without showing the dialog. A null message throws on
            // Length.
            frm.StartPosition = FormStartPosition.CenterParent;

            //show this as a child of frm, disposed once it closes.
            using (frm)
                if (message.Length > 0)
                    return frm.ShowDialog(parent);
                else
                    return DialogResult.Cancel;
        }

        /// <summary>
        /// Shows the ErrorBox with a specified message.
        /// </summary>
        /// <param name="message">The error message which will be displayed</param>
        public static DialogResult show(String message)
        {
            //Create new child instance of frm
            ErrorForm frm = new ErrorForm(message);

            //show this as a child of frm, disposed once it closes.
            using (frm)
                return frm.ShowDialog();
        }

        /// <summary>
        /// Basic info box which will open with as little ErrorForm behavior as possible
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult showInfo(String message)
        {
            //Create new child instance of frm
            ErrorForm frm = new ErrorForm(null, message);
            // The null parent hides the report button. The text box is enlarged into the space
            // freed by removing the label and button, sized from the form's own dimensions.
            frm.rtb_stackTrace.Location = new Point(10, 10);
            frm.rtb_stackTrace.Size = new Size(frm.Width - 35, frm.Height - 85);
            // RemoveByKey matches the designer Name values, so renaming those controls leaves them
            // in place.
            frm.Controls.RemoveByKey("btn_report");
            frm.Controls.RemoveByKey("lbl_error");
            frm.Text = "Information";

            //show this as a child of frm, disposed once it closes.
            using (frm)
                return frm.ShowDialog();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            Close();
            DialogResult = DialogResult.OK;
        }
        
        /// <summary>
        /// Changes the style of the form
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // CP_NOCLOSE_BUTTON is the Win32 class style that disables the title-bar close, so
                // the dialog is dismissed through OK.
                createParams.ClassStyle = createParams.ClassStyle | CP_NOCLOSE_BUTTON;
                return createParams;
            }
        }

        private void btn_report_Click(object sender, EventArgs e)
        {
            wizard.sendFeedback(rtb_stackTrace.Text);
        }
    }
}
