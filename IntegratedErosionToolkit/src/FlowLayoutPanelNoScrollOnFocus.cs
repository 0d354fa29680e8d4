/*
 * Keeps the panel's scroll position when a child control takes focus.
 */
using System.Drawing;
using System.Windows.Forms;

class FlowLayoutPanelNoScrollOnFocus : FlowLayoutPanel
{
    protected override Point ScrollToControl(Control activeControl)
    {
        return this.DisplayRectangle.Location;
    }
}
