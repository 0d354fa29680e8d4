/*
 * Exercises Copy To, Save Layer and Load AoAs through the hosted wizard's menus, and the naming
 * rules of FormSaveLocalAoAs on a form built directly. Each dialog is met by a WizardHost.Answer
 * handler set up before the menu or click that shows it, and the handler ticks boxes, reads the
 * message, and clicks a button or closes the dialog. The asserts then read the wizard's controls
 * for the AoA that SelectOnly picks on a layer. The load test chains both sides: the one .iet file
 * that Save Layer writes is the file Load AoAs reads back, first refused and then taken into a new
 * layer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    public class SaveLoadTests
    {
        [Fact]
        public void CopyToCopiesTheTickedPanelsToTheTickedAoAsAndIsRefusedWhileAPanelHasErrors()
        {
            var layer = WizardHost.Started();
            // a layer whose AoA 1 is not shown before the copy (IET opens on AoA 2)
            WizardHost.SelectOnly(WizardHost.OpenPlu("copies_plu"), 1, 2);
            WizardHost.StartIET("copies");
            // AoA 1 with one management along its slope
            CropManagementTests.WithManagement();
            // The slope is kept as it stands before any change, to compare with each AoA after the
            // copy.
            string total = WizardHost.Find<TextBox>("tb_total_length").Text;
            var slope = WizardHost.Find<DataGridView>("dgv_slope_top");
            // the total slope length, then each segment's steepness and length
            string[] Slope() => new[] { WizardHost.Find<TextBox>("tb_total_length").Text }
                .Concat(slope.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + "% " + r.Cells[2].Value)).ToArray();
            string[] copiedSlope = Slope();
            var contouring = WizardHost.Find<ComboBox>("cb_contouring");
            var orientation = WizardHost.Find<TextBox>("tb_orientation");
            // The region values set here are looked for in the target AoA after the copy.
            contouring.SelectedIndex = 1;
            orientation.Text = "45";
            string refused = null;

            // a slope length out of range blocks Copy To
            WizardHost.TypeSlopeLength("0");
            // The handler keeps the error form's text, which holds the refusal message.
            WizardHost.Answer<ErrorForm>(f => { refused = WizardHost.Find<RichTextBox>(f, "rtb_stackTrace").Text; f.Close(); });
            WizardHost.Menu("ts_copyTo");
            Assert.Equal("You have an error in IET that must be resolved before you can use Copy To.", refused);

            // Restoring the original length clears the error, so Copy To opens this time.
            WizardHost.TypeSlopeLength(total);
            bool copyOffered = true;
            string[] offered = null;
            WizardHost.Answer<CopyTo>(f =>
            {
                var aoas = WizardHost.Find<ListView>(f, "lv_aoas");
                offered = aoas.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                aoas.Items.Cast<ListViewItem>().Single(i => i.Text == "fields:AoA 2").Checked = true;
                aoas.Items.Cast<ListViewItem>().Single(i => i.Text == "copies:AoA 1").Checked = true;
                // This is read after the AoAs are ticked but before any panel is ticked.
                // PerformClick does nothing on a disabled button, so the copy that follows shows
                // Copy becomes enabled once the slope and region panels are ticked.
                copyOffered = WizardHost.Find<Button>(f, "btn_copy").Enabled;
                WizardHost.Find<CheckBox>(f, "chb_slope").Checked = true;
                WizardHost.Find<CheckBox>(f, "chb_region").Checked = true;
                WizardHost.Find<Button>(f, "btn_copy").PerformClick();
            });
            WizardHost.Menu("ts_copyTo");
            // The contouring item shown now is compared with what fields:AoA 2 shows after the
            // copy.
            object copied = contouring.SelectedItem;

            // Object ID 1 of the fields layer is fields:AoA 2, one of the ticked targets.
            WizardHost.SelectOnly(layer, 1);
            Assert.Contains("fields:AoA 2", offered);
            // fields:AoA 1 is not offered as a target, and it is reselected last to confirm it
            // still holds the copied slope.
            Assert.DoesNotContain("fields:AoA 1", offered);
            Assert.False(copyOffered);
            Assert.Equal("fields:AoA 2", WizardHost.Find<LinkLabel>("lnk_aoaHeader").Text);
            Assert.Equal(copied, contouring.SelectedItem);
            Assert.Equal("45", orientation.Text);
            // the slope copied as it is, also where the target is first shown, not replaced by its soil's; the source keeps its own
            Assert.Equal(copiedSlope, Slope());
            WizardHost.SelectOnly(WizardHost.Layer("copies"), 0);
            Assert.Equal(copiedSlope, Slope());
            WizardHost.SelectOnly(layer, 0);
            Assert.Equal(copiedSlope, Slope());
        }

        [Fact]
        public void SaveLayerWritesAnIetFilePerAoANamedFromTheChosenPartsAndAsksBeforeOverwriting()
        {
            var layer = WizardHost.Started();
            CropManagementTests.WithManagement();
            string saved = null, overwrite = null;
            bool keptOpen = false;
            WizardHost.Answer<FormSaveLocalAoAs>(f =>
            {
                Choose(f);
                WizardHost.Answer<LocationMessageBox>(m => { saved = WizardHost.Find<RichTextBox>(m, "rb_message").Text; m.Close(); });
                WizardHost.Find<Button>(f, "btn_save").PerformClick();
            });
            // an ArcMap 10.5 whose machine keeps a 10.3 entry too
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\ESRI\Desktop10.3", "RealVersion", "10.3.1");
            try
            {
                WizardHost.Menu("ts_save");
            }
            finally
            {
                // Passing false lets the cleanup go on quietly if the key is already gone, so it
                // cannot hide a failure from the save.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\WOW6432Node\ESRI\Desktop10.3", false);
            }
            Assert.Equal("Layer fields saved.", saved);
            // Choose dropped the farm number and PLU, so each name is the layer, TN= with the
            // feature's tract_num, and the AoA name, and the files land under
            // .\Assessments\fields\AoAs.
            string[] names = { "fields TN=" + Tract(layer, 0) + " AoA 1.iet", "fields TN=" + Tract(layer, 1) + " AoA 2.iet" };
            foreach (string name in names)
                Assert.Contains("\"guid\"", File.ReadAllText(".\\Assessments\\fields\\AoAs\\" + name));

            // saving again asks first; No keeps the dialog open
            WizardHost.Answer<FormSaveLocalAoAs>(f =>
            {
                Choose(f);
                WizardHost.Answer<LocationMessageBox>(m => { overwrite = WizardHost.Find<RichTextBox>(m, "rb_message").Text; WizardHost.Find<Button>(m, "btn_no").PerformClick(); });
                WizardHost.Find<Button>(f, "btn_save").PerformClick();
                // Answering No leaves the form shown, and Cancel then closes it.
                keptOpen = f.Visible;
                WizardHost.Find<Button>(f, "btn_cancel").PerformClick();
            });
            WizardHost.Menu("ts_save");
            Assert.Equal("One or more of the AoAs are already saved. Would you like to overwrite them?", overwrite);
            Assert.True(keptOpen);
        }

        /// <summary>The layer name, tract number and AoA name as the file name; the working folder as the directory.</summary>
        static void Choose(FormSaveLocalAoAs f)
        {
            WizardHost.Find<CheckBox>(f, "chb_farmNumber").Checked = false;
            WizardHost.Find<CheckBox>(f, "chb_plu").Checked = false;
            WizardHost.Find<TextBox>(f, "tb_dir").Text = ".";
        }

        [Fact]
        public void TheFileNameIsMadeOfTheTickedPartsAndSavingNeedsOnePartAndAnExistingFolder()
        {
            // The AoA is built by hand with every name part set, and the form is created without
            // being shown; the using disposes it.
            var aoa = new AoA("AoA 3", "g3") { layerName = "fields", clu_farm = "567", tract_num = 1234, pluID = "7" };
            using (var form = new FormSaveLocalAoAs(new List<AoA> { aoa }, new Settings { workDir = "." }))
            {
                var preview = WizardHost.Find<TextBox>(form, "tb_preview");
                var error = WizardHost.Find<Label>(form, "lbl_error");
                var save = WizardHost.Find<Button>(form, "btn_save");
                // All parts start ticked, so the preview joins the layer, FN=, TN=, PLU= and the
                // AoA name with spaces.
                Assert.Equal("fields FN=567 TN=1234 PLU=7 AoA 3", preview.Text);
                Assert.True(save.Enabled);

                WizardHost.Find<CheckBox>(form, "chb_layer_name").Checked = false;
                WizardHost.Find<CheckBox>(form, "chb_plu").Checked = false;
                Assert.Equal("FN=567 TN=1234 AoA 3", preview.Text);

                foreach (string box in new[] { "chb_farmNumber", "chb_tractNumber", "chb_aoa_name" })
                    WizardHost.Find<CheckBox>(form, box).Checked = false;
                // With no part ticked, the form shows this error and disables Save.
                Assert.Equal("You must check at least one box.", error.Text);
                Assert.False(save.Enabled);

                WizardHost.Find<CheckBox>(form, "chb_aoa_name").Checked = true;
                // A folder that does not exist blocks saving in the same way, even with a part
                // ticked again.
                WizardHost.Find<TextBox>(form, "tb_dir").Text = "no such folder";
                Assert.Equal("The directory entered does not exist.", error.Text);
                Assert.False(save.Enabled);
            }
        }

        /// <summary>
        /// Reads tract_num from the feature with the given object ID in the layer's feature class,
        /// which is the number that goes into the saved file name.
        /// </summary>
        static object Tract(ESRI.ArcGIS.Carto.FeatureLayerClass layer, int oid) => layer.FeatureClass.GetFeature(oid).get_Value(layer.FeatureClass.FindField("tract_num"));

        [Fact]
        public void LoadAoAsBringsSavedAoAsIntoANewLayerAndRefusesAPolygonAlreadyInIET()
        {
            WizardHost.Started();
            var plu = WizardHost.OpenPlu("toload_plu");
            // The toload layer is built from feature 3 of the PLU layer, and its AoA gets a Corn
            // management so that there is something to save.
            WizardHost.SelectOnly(plu, 3);
            WizardHost.StartIET("toload");
            var toload = WizardHost.Layer("toload");
            WizardHost.SelectOnly(toload, 0);
            CropManagementTests.Create("Corn", "Chisel", "Planter", "Harvest, killing");
            WizardHost.Answer<FormSaveLocalAoAs>(f =>
            {
                // Only the folder is set here, so the file name keeps the form's default parts.
                WizardHost.Find<TextBox>(f, "tb_dir").Text = ".";
                WizardHost.Answer<LocationMessageBox>(m => m.Close());
                WizardHost.Find<Button>(f, "btn_save").PerformClick();
            });
            WizardHost.Menu("ts_save");
            // Exactly one .iet file must exist for the toload layer, and the single call fails
            // otherwise.
            string file = Directory.GetFiles(".", ".\\Assessments\\toload\\AoAs\\*.iet").Single();

            string refused = null;
            // The saved file is loaded while toload is still in the map, into a new layer named
            // refused.
            WizardHost.ChooseFile(Path.GetFileName(file));
            WizardHost.Answer<FormLoadAoA>(f => WizardHost.Find<Button>(f, "btn_newLayer").PerformClick());
            WizardHost.CreateLayer("refused");
            WizardHost.Answer<ErrorForm>(f => { refused = WizardHost.Find<RichTextBox>(f, "rtb_stackTrace").Text; f.Close(); });
            WizardHost.Menu("ts_load");
            // The outcome is read only after the wizard's initializing flag has cleared.
            WizardHost.WaitFor(() => !WizardHost.Wizard.initializing);
            Assert.Equal("That polygon already exists in IET in layer: toload", refused);
            // After the refusal, the map holds no layer named refused.
            Assert.DoesNotContain(WizardHost.App.Document.FocusMap.Layers, l => l.Name == "refused");

            // once its layer is gone from the map, the saved AoA loads into a new layer
            WizardHost.App.Document.FocusMap.DeleteLayer(toload);
            WizardHost.ChooseFile(Path.GetFileName(file));
            WizardHost.Answer<FormLoadAoA>(f => WizardHost.Find<Button>(f, "btn_newLayer").PerformClick());
            WizardHost.CreateLayer("loaded");
            WizardHost.Menu("ts_load");
            WizardHost.WaitFor(() => !WizardHost.Wizard.initializing);
            var loaded = WizardHost.Layer("loaded");
            // The new layer holds the one polygon, which shows as AoA 1 with a filled soil list.
            Assert.Equal(1, loaded.FeatureClass.FeatureCount(null));
            WizardHost.SelectOnly(loaded, 0);
            Assert.Equal("loaded:AoA 1", WizardHost.Find<LinkLabel>("lnk_aoaHeader").Text);
            Assert.NotEmpty(WizardHost.Find<ComboBox>("cb_soil_water").Items);
        }
    }
}
