/*
 * Tests the wizard's Settings dialog and the Settings and URLs classes behind it. Each dialog is
 * answered by WizardHost.Answer, which is registered before the menu click that opens the modal
 * form and runs its callback from a timer while the form is shown. A change saved in one wizard is
 * checked by building a second IETWizard and reading what its dialog shows. Tests that touch
 * shared state, such as the static Service settings and URLs or the JSON files in the working
 * folder, put it back in finally blocks so that later tests in the process see the originals.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsLabelTheIETLayersRefuseATimeoutOf0AndAreReadAtTheNextStart()
        {
            // Started returns the "fields" IET layer and creates it on first use, so its label
            // properties can be inspected after OK.
            var layer = WizardHost.Started();
            bool refused = false;
            WizardHost.Answer<FormSettings>(f =>
            {
                WizardHost.Find<CheckBox>(f, "chb_name_labels").Checked = true;
                WizardHost.Find<CheckBox>(f, "chb_tract_labels").Checked = true;
                WizardHost.Find<CheckBox>(f, "chb_plu").Checked = false;
                var timeout = WizardHost.Find<TextBox>(f, "tb_timeout");
                var ok = WizardHost.Find<Button>(f, "btn_ok");
                // A timeout of 0 leaves OK disabled, and the button's state is read before 10 is
                // typed, so the refusal is tested without closing the dialog.
                timeout.Text = "0";
                refused = !ok.Enabled;
                timeout.Text = "10";
                ok.PerformClick();
            });
            WizardHost.Menu("settingsToolStripMenuItem");

            Assert.True(refused);
            // Single also asserts that exactly one label class is set on the layer.
            var label = (LabelEngineLayerPropertiesClass)((IEnumerable<IAnnotateLayerProperties>)layer.AnnotationProperties).Single();
            Assert.True(layer.DisplayAnnotation);
            // With names and tract labels checked and plu unchecked the expression numbers
            // features from FID + 1, so the feature with FID 0 is labelled 1.
            Assert.Equal("\"N:\" + [layer_name]+ \" \"+ (Number([FID])+1)+ \"\\r\" + \"TN:\" + [tract_num]", label.Expression);
            // Each bracketed name in the expression, such as [layer_name], [FID] and [tract_num],
            // must be a field of the layer's feature class.
            foreach (Match field in Regex.Matches(label.Expression, @"\[(\w+)\]"))
                Assert.True(layer.FeatureClass.FindField(field.Groups[1].Value) >= 0, field.Value);

            // The next start of ArcMap makes a new wizard, which reads settings.json
            string timeoutRead = null;
            bool? pluRead = null, namesRead = null;
            // The second wizard is disposed by the using block once its dialog has been read.
            using (var next = new IETWizard(null))
            {
                WizardHost.Answer<FormSettings>(f =>
                {
                    timeoutRead = WizardHost.Find<TextBox>(f, "tb_timeout").Text;
                    pluRead = WizardHost.Find<CheckBox>(f, "chb_plu").Checked;
                    namesRead = WizardHost.Find<CheckBox>(f, "chb_name_labels").Checked;
                    // The values are read before Cancel, so they are what the form showed as it
                    // opened.
                    WizardHost.Find<Button>(f, "btn_cancel").PerformClick();
                });
                // Passing next clicks the menu item of the second wizard instead of
                // WizardHost.Wizard.
                WizardHost.Menu("settingsToolStripMenuItem", next);
            }
            Assert.Equal("10", timeoutRead);
            Assert.False(pluRead);
            Assert.True(namesRead);
        }

        [Fact]
        public void CtrlAltUShowsTheURLsTestURLsColoursThemAndResetDefaultsRestoresThem()
        {
            WizardHost.Started();
            // Service.settings and Service.urls are static and shared by every wizard, so they are
            // kept here and restored in finally even if an assertion or the dialog fails.
            var kept = (Service.settings, Service.urls);
            bool hidden = false;
            Color soil = Color.Empty, weps = Color.Empty;
            string reset = null;
            (bool, string) before = default, after = default;
            try
            {
                using (var next = new IETWizard(null))
                {
                    before = (Service.settings.l_aoa_name, Service.urls.soil_url);
                    WizardHost.Answer<FormSettings>(f =>
                    {
                        // Before the shortcut the soil URL box is not among the form's controls at
                        // all.
                        hidden = f.Controls.Find("tb_soil_url", true).Length == 0;
                        // Ctrl+Alt+U, as the form previews the keys of its focused box
                        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { new KeyEventArgs(Keys.Control | Keys.Alt | Keys.U) });
                        WizardHost.Find<TabControl>(f, "tc_settings").SelectedIndex = 1;
                        // This address has no scheme, which isValidURL rejects (see the last
                        // test), so Test URLs colours its label red while the untouched WEPS URL
                        // turns green.
                        WizardHost.Find<TextBox>(f, "tb_soil_url").Text = "127.0.0.1/soils";
                        var names = WizardHost.Find<CheckBox>(f, "chb_name_labels");
                        // Flipping this checkbox is an unsaved change that Cancel must discard, as
                        // the before and after comparison checks.
                        names.Checked = !names.Checked;
                        WizardHost.Find<Button>(f, "btn_testURLs").PerformClick();
                        soil = WizardHost.Find<Label>(f, "lbl_soil_url").ForeColor;
                        weps = WizardHost.Find<Label>(f, "lbl_weps_url").ForeColor;
                        // Reset Defaults replaces the typed soil URL with the default, which is
                        // read back before Cancel.
                        WizardHost.Find<Button>(f, "btn_reset").PerformClick();
                        reset = WizardHost.Find<TextBox>(f, "tb_soil_url").Text;
                        WizardHost.Find<Button>(f, "btn_cancel").PerformClick();
                    });
                    WizardHost.Menu("settingsToolStripMenuItem", next);
                    // after is read while the second wizard is still alive and before finally
                    // restores the statics.
                    after = (Service.settings.l_aoa_name, Service.urls.soil_url);
                }
            }
            finally
            {
                (Service.settings, Service.urls) = kept;
            }
            // Cancel leaves the settings and URLs as they were before Test URLs and Reset
            Assert.Equal(before, after);
            Assert.True(hidden);
            Assert.Equal(Color.Red, soil);
            Assert.Equal(Color.Green, weps);
            Assert.Equal("http://erosion-services.example:8083/svc-soils/d/wwesoilparams/1.0", reset);
        }

        [Fact]
        public void UnsetSettingsAndMissingURLsGetTheirDefaults()
        {
            WizardHost.Started();
            // Under Mono this Windows path is a relative name, resolved in the scratch folder that
            // WizardHost makes current.
            string dir = "C:\\temp\\iet-toolkit/";
            // A null marks that settings.json did not exist and must be deleted afterwards rather
            // than rewritten.
            string settingsJson = File.Exists(dir + "settings.json") ? File.ReadAllText(dir + "settings.json") : null;
            string urlsJson = File.ReadAllText(dir + "urls.json");
            try
            {
                // A poll count of 0 and every flag set to false are all treated as unset.
                File.WriteAllText(dir + "settings.json", "{\"pollattempts\":0,\"layerName\":false,\"farmNumber\":false,\"tractNumber\":false,\"plu\":false,\"aoaName\":false}");
                var settings = new Settings().loadSettings();
                // 0 becomes 450, and DataDirectory is the folder without its trailing slash.
                Assert.Equal(450, settings.pollattempts);
                Assert.Equal("C:\\temp\\iet-toolkit", settings.DataDirectory);
                Assert.True(settings.layerName && settings.farmNumber && settings.tractNumber && settings.plu && settings.aoaName);

                // Renaming the key leaves weps_url missing from the file.
                File.WriteAllText(dir + "urls.json", urlsJson.Replace("\"weps_url\"", "\"old_weps_url\""));
                var urls = new URLs().loadURLs();
                // soil_url still comes from the file, which points at the local services, while
                // the missing weps_url gets its default.
                Assert.StartsWith("http://127.0.0.1:", urls.soil_url);
                Assert.Equal("http://erosion-services.example:8083/svc-erosion/m/weps/1.4", urls.weps_url);
            }
            finally
            {
                File.WriteAllText(dir + "urls.json", urlsJson);
                if (settingsJson == null) File.Delete(dir + "settings.json"); else File.WriteAllText(dir + "settings.json", settingsJson);
            }
        }

        /// <summary>
        /// Only absolute http or https URLs pass; an ftp scheme and a bare host/path are refused.
        /// </summary>
        [Theory]
        [InlineData("http://127.0.0.1:8083/svc-lmod/d/crop/1.0", true)]
        [InlineData("https://erosion-services.example/svc-report/m/iet/2.0", true)]
        [InlineData("ftp://127.0.0.1/svc-lmod/d/crop/1.0", false)]
        [InlineData("127.0.0.1/soils", false)]
        public void OnlyAbsoluteHttpURLsAreValid(string url, bool valid)
        {
            Assert.Equal(valid, Utils.isValidURL(url));
        }
    }
}
