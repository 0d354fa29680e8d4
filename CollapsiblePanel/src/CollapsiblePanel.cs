using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// Raised before a panel expands or collapses; sender is that panel.
/// </summary>
public delegate void PanelStateChangingEventHandler(object sender, PanelEventArgs e);

/// <summary>
/// Whether a CollapsiblePanel shows its content or only its title bar.
/// </summary>
public enum PanelState { Expanded, Collapsed }

/// <summary>
/// The panel that is about to expand or collapse and the state it goes to.
/// </summary>
public class PanelEventArgs : EventArgs
{
    public PanelEventArgs(CollapsiblePanel panel, PanelState state)
    {
        Panel = panel;
        PanelState = state;
    }

    public CollapsiblePanel Panel { get; private set; }
    public PanelState PanelState { get; private set; }
}

/// <summary>
/// A panel under a title bar: TitleText in TitleFont and TitleFontColour, after Image, on a
/// gradient from StartColour to EndColour, with ToolTipCaption as the title's tooltip. A click on
/// the title bar toggles PanelState; collapsed, the panel is only as high as its title bar.
/// </summary>
public class CollapsiblePanel : Panel
{
    private const int TitleHeight = 25;
    private PanelState state = PanelState.Expanded;
    private int expandedHeight;
    private bool overTitle;
    private bool autoScroll;
    private ToolTip toolTip = new ToolTip();

    public Color StartColour { get; set; }
    public Color EndColour { get; set; }
    public Image Image { get; set; }
    public Font TitleFont { get; set; }
    public Color TitleFontColour { get; set; }
    public string TitleText { get; set; }
    public string ToolTipCaption { get; set; }

    /// <summary>Raised before the state changes.</summary>
    public event PanelStateChangingEventHandler PanelStateChanging;
    /// <summary>Raised after the panel has been expanded or collapsed.</summary>
    public event EventHandler PanelStateChanged;

    /// <summary>
    /// Scrolls only while expanded, so a collapsed panel shows no scroll bars over its title.
    /// </summary>
    public override bool AutoScroll
    {
        get { return base.AutoScroll; }
        set
        {
            autoScroll = value;
            base.AutoScroll = value && state == PanelState.Expanded;
        }
    }

    /// <summary>
    /// Collapsing keeps the current height, expanding gives it back (in a CollapsiblePanelBar the
    /// bar then sizes the panel).
    /// </summary>
    public PanelState PanelState
    {
        get { return state; }
        set
        {
            if (value == state) return;
            if (PanelStateChanging != null) PanelStateChanging(this, new PanelEventArgs(this, value));
            state = value;
            AutoScroll = autoScroll;
            if (state == PanelState.Collapsed)
            {
                expandedHeight = Height;
                Height = TitleHeight;
            }
            else
                Height = expandedHeight;
            Invalidate();
            if (PanelStateChanged != null) PanelStateChanged(this, EventArgs.Empty);
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (Width <= 0) return;
        Rectangle title = new Rectangle(0, 0, Width, TitleHeight);
        using (LinearGradientBrush brush = new LinearGradientBrush(title, StartColour, EndColour, LinearGradientMode.Horizontal))
            e.Graphics.FillRectangle(brush, title);
        int x = 4;
        if (Image != null)
        {
            e.Graphics.DrawImage(Image, x, (TitleHeight - Image.Height) / 2);
            x += Image.Width + 4;
        }
        // A disabled panel cannot be opened; its title is greyed.
        TextRenderer.DrawText(e.Graphics, TitleText, TitleFont ?? Font, new Rectangle(x, 0, Width - x, TitleHeight),
            Enabled ? TitleFontColour : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        base.OnMouseClick(e);
        if (e.Button == MouseButtons.Left && e.Y < TitleHeight)
            PanelState = state == PanelState.Expanded ? PanelState.Collapsed : PanelState.Expanded;
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (overTitle == e.Y < TitleHeight) return;
        overTitle = e.Y < TitleHeight;
        Cursor = overTitle ? Cursors.Hand : Cursors.Default;
        toolTip.SetToolTip(this, overTitle ? ToolTipCaption : null);
    }

    // The title bar is drawn at the top of the client area, so scrolled content is repainted whole.
    protected override void OnScroll(ScrollEventArgs se)
    {
        base.OnScroll(se);
        Invalidate();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) toolTip.Dispose();
        base.Dispose(disposing);
    }
}
