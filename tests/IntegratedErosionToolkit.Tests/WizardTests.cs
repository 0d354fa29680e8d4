using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.esriSystem;
using IntegratedErosionToolkit.Internal;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    // The add-in as ArcMap hosts it: the add-in keeps the first application it is given, so the
    // process has one, with the startup object initialized and the wizard's window created once.
    static class WizardHost
    {
        public static readonly MxApplication App = new MxApplication();
        static IETWizard wizard;

        public static IETWizard Wizard
        {
            get
            {
                if (wizard == null)
                {
                    new AddInStartupObject().HostInitialize(App);
                    App.RegisterDockableWindow(ThisAddIn.IDs.IETWizard, typeof(IETWizard.AddinImpl));
                    App.GetDockableWindow(new UIDClass { Value = ThisAddIn.IDs.IETWizard });
                    wizard = AddIn.FromID<IETWizard.AddinImpl>(ThisAddIn.IDs.IETWizard).wizard;
                }
                return wizard;
            }
        }

        public static T Find<T>(string name) where T : Control => (T)Wizard.Controls.Find(name, true).Single();
    }

    public class WizardTests
    {
        [Fact]
        public void TheWizardOpensWithItsPanelsAndMenus()
        {
            var bar = WizardHost.Find<CollapsiblePanelBar>("collapsiblePanelBar1");
            var panels = bar.Controls.OfType<CollapsiblePanel>().ToList();
            Assert.Equal(8, panels.Count);
            Assert.Single(panels, p => p.PanelState == PanelState.Expanded);
            Assert.Equal(PanelState.Expanded, WizardHost.Find<CollapsiblePanel>("cp_CropsOperations").PanelState);

            var menu = WizardHost.Find<MenuStrip>("ms_menu");
            var items = menu.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).Select(i => i.Text);
            Assert.Subset(items.ToHashSet(), new[] { "Copy To", "Save Layer", "Load AoAs", "Create Report", "Settings", "About IET", "Send Feedback" }.ToHashSet());
        }
    }
}
