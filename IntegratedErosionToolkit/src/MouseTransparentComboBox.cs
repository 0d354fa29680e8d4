using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    public class MouseTransparentComboBox : ComboBox    //from http://social.msdn.microsoft.com/Forums/windows/en-US/4a7028bf-fb91-4b28-8f63-2ee155b57e0c/combobox-still-receiving-mouseevents?forum=winformsdesigner
    {
        /// <summary>
        /// Redirects wheel messages to the parent while the list is closed. The parent then scrolls
        /// and the selection is not changed by accident.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x020A:    //mouse wheeel
                case 0x020E:    //mouse horizontal wheel
                    // pass the wheel to the parent unless the DropDown is open
                    if (!DroppedDown && this.Parent != null)
                        m.HWnd = this.Parent.Handle;

                    base.WndProc(ref m);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
    }
}
