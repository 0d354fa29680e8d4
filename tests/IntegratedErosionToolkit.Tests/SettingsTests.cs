using System.IO;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    public class SettingsTests
    {
        public SettingsTests()
        {
            WizardHost.EnterScratch();
            Directory.CreateDirectory("C:\\temp\\iet-toolkit");
        }

        [Fact]
        public void SettingsAreSavedAndReadBackAndAnEmptyFileGetsTheDefaults()
        {
            var settings = new Settings().loadSettings();
            settings.workDir = "fields";
            settings.pollattempts = 12;
            settings.plu = false;
            settings.saveSettingsToFile();

            var loaded = new Settings().loadSettings();
            Assert.Equal("fields", loaded.workDir);
            Assert.Equal(12, loaded.pollattempts);
            Assert.False(loaded.plu);

            File.WriteAllText("C:\\temp\\iet-toolkit/settings.json", "{}");
            var defaults = new Settings().loadSettings();
            Assert.Equal(450, defaults.pollattempts);
            Assert.Equal("C:\\temp\\iet-toolkit", defaults.DataDirectory);
            Assert.True(defaults.plu && defaults.aoaName && defaults.layerName);
        }

        [Fact]
        public void UrlsKeepWhatWasSavedAndFillMissingKeys()
        {
            var urls = new URLs().loadURLs();
            urls.soil_url = "http://127.0.0.1:9000/soils";
            urls.saveURLsToFile();
            string json = File.ReadAllText("C:\\temp\\iet-toolkit/urls.json");
            File.WriteAllText("C:\\temp\\iet-toolkit/urls.json", json.Replace("\"weps_url\"", "\"old_weps_url\""));

            var loaded = new URLs().loadURLs();
            Assert.Equal("http://127.0.0.1:9000/soils", loaded.soil_url);
            Assert.Equal("http://erosion-services.example:8083/svc-erosion/m/weps/1.4", loaded.weps_url);
        }
    }
}
