using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Stacks its CollapsiblePanels top to bottom, Border pixels from its sides and Spacing pixels
/// apart, and keeps one of them expanded, filling the height the others leave: when a panel
/// expands the others collapse and SelectedPanelChanged is raised.
/// </summary>
public class CollapsiblePanelBar : Panel, ISupportInitialize
{
    private int border = 4;
    private int spacing = 2;

    public event EventHandler SelectedPanelChanged;

    public int Border
    {
        get { return border; }
        set { border = value; PerformLayout(); }
    }

    public int Spacing
    {
        get { return spacing; }
        set { spacing = value; PerformLayout(); }
    }

    public void BeginInit() { }

    public void EndInit() { PerformLayout(); }

    protected override void OnControlAdded(ControlEventArgs e)
    {
        base.OnControlAdded(e);
        CollapsiblePanel panel = e.Control as CollapsiblePanel;
        if (panel != null) panel.PanelStateChanged += panel_PanelStateChanged;
    }

    private void panel_PanelStateChanged(object sender, EventArgs e)
    {
        CollapsiblePanel expanded = (CollapsiblePanel)sender;
        if (expanded.PanelState != PanelState.Expanded) return;
        foreach (Control c in Controls)
        {
            if (c != expanded && c is CollapsiblePanel) ((CollapsiblePanel)c).PanelState = PanelState.Collapsed;
        }
        if (SelectedPanelChanged != null) SelectedPanelChanged(this, EventArgs.Empty);
    }

    // A collapsed panel keeps its title bar's height; the expanded panels share what is left, so
    // every title shows and an expanded panel scrolls its own content.
    protected override void OnLayout(LayoutEventArgs levent)
    {
        base.OnLayout(levent);
        int free = ClientSize.Height - spacing;
        int expanded = 0;
        foreach (Control c in Controls)
        {
            CollapsiblePanel panel = c as CollapsiblePanel;
            if (panel == null) continue;
            free -= spacing;
            if (panel.PanelState == PanelState.Collapsed) free -= panel.Height;
            else expanded++;
        }
        int y = spacing + AutoScrollPosition.Y;
        foreach (Control c in Controls)
        {
            CollapsiblePanel panel = c as CollapsiblePanel;
            if (panel == null) continue;
            int height = panel.PanelState == PanelState.Collapsed ? panel.Height : Math.Max(free / expanded, 0);
            panel.SetBounds(border, y, ClientSize.Width - 2 * border, height);
            y += height + spacing;
        }
    }
}
