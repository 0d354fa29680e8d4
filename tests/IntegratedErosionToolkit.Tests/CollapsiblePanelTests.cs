/*
 * Checks the accordion behaviour of CollapsiblePanelBar. With three 200-high panels in a 600-high
 * bar, expanding the third must collapse the others, raise SelectedPanelChanged once and restack
 * the panels.
 */
using System.Drawing;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    public class CollapsiblePanelTests
    {
        [Fact]
        public void ExpandingAPanelCollapsesTheOthersAndRaisesSelectedPanelChanged()
        {
            var bar = new CollapsiblePanelBar { Size = new Size(300, 600), Border = 4, Spacing = 2 };
            var panels = new[] { new CollapsiblePanel(), new CollapsiblePanel(), new CollapsiblePanel() };
            foreach (var p in panels)
            {
                p.Height = 200;
                bar.Controls.Add(p);
            }
            panels[1].PanelState = PanelState.Collapsed;
            panels[2].PanelState = PanelState.Collapsed;
            // Counts how often the event is raised; the single expand must raise it exactly once.
            int raised = 0;
            bar.SelectedPanelChanged += (s, e) => raised++;

            panels[2].PanelState = PanelState.Expanded;

            Assert.Equal(1, raised);
            Assert.Equal(PanelState.Collapsed, panels[0].PanelState);
            Assert.Equal(PanelState.Collapsed, panels[1].PanelState);
            // Collapsed panels shrink to their title bars; the expanded one, stacked under them,
            // fills the rest of the bar.
            Assert.True(panels[0].Height < 50);
            // Each panel's Top is the Bottom of the panel above plus Spacing, 2; the expanded last
            // panel ends at 598 in the 600-high bar.
            Assert.Equal(panels[0].Bottom + 2, panels[1].Top);
            Assert.Equal(panels[1].Bottom + 2, panels[2].Top);
            Assert.Equal(598, panels[2].Bottom);
        }
    }
}
