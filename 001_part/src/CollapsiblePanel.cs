using System.Windows.Forms;

/// <summary>
/// Raised before a panel expands or collapses; sender is that panel.
/// </summary>
public delegate void PanelStateChangingEventHandler(object sender, PanelEventArgs e);
