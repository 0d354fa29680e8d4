/*
 * Tests starting IET from selected polygons of a land-unit layer. Each test opens its own copy of
 * the example shapefile, selects features and presses the IET button through WizardHost.StartIET,
 * which waits for the start-up threads to finish. The tests cover the new layer, the wizard's
 * lists and their cache file, adding to an existing layer, a copy that fails, start-up with the
 * services stopped, and map selection driving the wizard header. Registry keys, the ItemDeleted
 * handler and the services process are restored after use.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    public class StartupTests
    {
        [Fact]
        public void IETCopiesTheSelectedFieldsLoadsTheirDataAndKeepsTheListsCached()
        {
            WizardHost.Started();
            var plu = WizardHost.OpenPlu("startup_plu");
            WizardHost.App.Document.FocusMap.ClearSelection();
            plu.Select(new[] { 0, 1 });
            WizardHost.StartIET("startup");

            var layer = WizardHost.Layer("startup");
            Assert.Equal(2, layer.FeatureClass.FeatureCount(null));
            Assert.Equal(0, layer.FeatureClass.FindField("FID"));   // the AoA labels count from it
            // The header names the layer and the last AoA: FIDs 0 and 1 give AoA 1 and AoA 2.
            Assert.Equal("startup:AoA 2", WizardHost.Find<LinkLabel>("lnk_aoaHeader").Text);
            Assert.Contains("Diesel", WizardHost.Find<ComboBox>("cb_fuel_type").Items.Cast<object>().Select(f => f.ToString()));
            Assert.True(WizardHost.Find<ComboBox>("cb_contouring").Items.Count > 1);
            string cache = "C:\\temp\\iet-toolkit\\lmodData.dat";
            // This timestamp is compared after the second start to show the lists are read from
            // the cache rather than written again.
            DateTime cached = File.GetLastWriteTimeUtc(cache);

            WizardHost.App.Document.FocusMap.ClearSelection();
            plu.Select(new[] { 2 });
            // an ArcMap whose 10.3 version entry is left empty beside its 10.5 one still starts IET
            bool refused = false;
            // An empty 10.3 RealVersion sits beside the 10.5 entry that WizardHost.Wizard writes.
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\ESRI\Desktop10.3", "RealVersion", "");
            try
            {
                // Any message box counts as a refusal and is closed so that StartIET's wait can
                // end; every: true answers each one that opens.
                using (WizardHost.Answer<Form>(f => { if (f.GetType().Name == "MessageBoxForm") { refused = true; f.Close(); } }, every: true))
                    WizardHost.StartIET(existingLayer: "startup");
            }
            finally
            {
                // false stops the call from throwing if the key is already gone.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\WOW6432Node\ESRI\Desktop10.3", false);
            }
            Assert.False(refused);
            // Feature 2 is added to the two already in the layer, making 3.
            Assert.Equal(3, layer.FeatureClass.FeatureCount(null));
            Assert.Equal(cached, File.GetLastWriteTimeUtc(cache));

            // a copy that fails on a selected field without a shape shows its error and undoes itself: the
            // existing layer keeps only its own features, a new layer never enters the map nor stays on disk
            var errors = new System.Collections.Generic.List<string>();
            var deleted = new System.Collections.Generic.List<string>();
            var noShape = plu.FeatureClass.GetFeature(1);
            // Storing a null shape on feature 1 makes the copy fail on that field.
            noShape.Shape = null;
            noShape.Store();
            // This records every layer removed from the map, to show "copyfail" is never added and
            // then taken out.
            ESRI.ArcGIS.Carto.IActiveViewEvents_ItemDeletedEventHandler removed = item => deleted.Add(((ESRI.ArcGIS.Carto.ILayer)item).Name);
            WizardHost.App.Document.FocusMap.ItemDeleted += removed;
            using (WizardHost.Answer<ErrorForm>(f => { errors.Add(WizardHost.Find<RichTextBox>(f, "rtb_stackTrace").Text); f.Close(); }, every: true))
            {
                WizardHost.SelectOnly(plu, 0, 1);
                WizardHost.StartIET(existingLayer: "startup");
                // Still 3: feature 0 is not kept even though it comes before the failing feature.
                Assert.Equal(3, layer.FeatureClass.FeatureCount(null));
                WizardHost.SelectOnly(plu, 0, 1);
                WizardHost.StartIET("copyfail");
            }
            WizardHost.App.Document.FocusMap.ItemDeleted -= removed;
            Assert.Equal(new[] { "Could not create layer", "Could not create layer" }, errors);
            Assert.DoesNotContain(WizardHost.App.Document.FocusMap.Layers, l => l.Name == "copyfail");
            Assert.DoesNotContain("copyfail", deleted);
            // The path is relative to the scratch working folder where CreateLayer puts new
            // layers.
            Assert.False(File.Exists(".\\Assessments\\copyfail\\Shape Data\\copyfail.shp"));
        }

        [Fact]
        public void WithoutTheServicesStartUpShowsTheErrorAndRemovesTheNewLayer()
        {
            WizardHost.Started();
            var plu = WizardHost.OpenPlu("offline_plu");
            WizardHost.App.Document.FocusMap.ClearSelection();
            plu.Select(new[] { 0 });
            var errors = new System.Collections.Generic.List<string>();
            // With the services stopped, start-up's requests to them fail.
            WizardHost.StopServices();
            using (WizardHost.Answer<ErrorForm>(f => { errors.Add(WizardHost.Find<RichTextBox>(f, "rtb_stackTrace").Text); f.Close(); }, every: true))
            {
                try
                {
                    WizardHost.StartIET("offline");
                    // the start-up shows the add-in's error (the data version's or a list's, whichever comes first) and resets
                    WizardHost.WaitFor(() => errors.Count > 0 && !WizardHost.Wizard.initializing);
                }
                finally
                {
                    // Restarted in finally so later tests can reach the services.
                    WizardHost.StartServices();
                }
            }
            Assert.DoesNotContain(WizardHost.App.Document.FocusMap.Layers, l => l.Name == "offline");
        }

        [Fact]
        public void SelectingAoAsOnTheMapSwitchesTheWizardToThem()
        {
            var layer = WizardHost.Started();
            // Selecting feature 0 of the IET layer switches the wizard to that AoA and fills its
            // lists.
            layer.Select(new[] { 0 });
            Assert.Equal("fields:AoA 1", WizardHost.Find<LinkLabel>("lnk_aoaHeader").Text);
            Assert.NotEmpty(WizardHost.Find<ComboBox>("cb_soil_water").Items);

            // With two AoAs selected the header stops naming one.
            layer.Select(new[] { 0, 1 });
            Assert.Equal("Multiple AoAs Selected", WizardHost.Find<LinkLabel>("lnk_aoaHeader").Text);
        }
    }
}
