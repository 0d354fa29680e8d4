/*
 * Checks the wizard's first layout: eight collapsible panels with only one expanded, and menus
 * that offer the listed commands.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    public class WizardTests
    {
        [Fact]
        public void TheWizardOpensWithItsPanelsAndMenus()
        {
            var bar = WizardHost.Find<CollapsiblePanelBar>("collapsiblePanelBar1");
            var panels = bar.Controls.OfType<CollapsiblePanel>().ToList();
            Assert.Equal(8, panels.Count);
            Assert.Single(panels, p => p.PanelState == PanelState.Expanded);

            var menu = WizardHost.Find<MenuStrip>("ms_menu");
            var items = menu.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).Select(i => i.Text);
            // Subset allows the menus to have extra items as long as every listed caption is
            // present.
            Assert.Subset(items.ToHashSet(), new[] { "Copy To", "Save Layer", "Load AoAs", "Create Report", "Settings", "About IET", "Send Feedback" }.ToHashSet());
        }
    }
}
