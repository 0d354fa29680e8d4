using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    // The add-in as the ArcMap stand-in (stubs/ArcMap) loads it from its manifest, Config.esriaddinx.
    public class ArcMapTests
    {
        [Fact]
        public void TheManifestGivesTheWizardWindowAndTheIETButtonEnabledByItsUpdate()
        {
            Assert.NotNull(WizardHost.Wizard);
            var (caption, button) = Assert.Single(WizardHost.Buttons);
            Assert.IsType<Button1>(button);
            button.Enabled = false;
            button.HostUpdate();
            Assert.True(button.Enabled);
        }
    }
}
