using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    // File ▸ Create Report on AoA 1 of the start-up layer after a RUSLE2 and WEPS run. ("Report Bad Results" after
    // a run calls the same sendFeedback("") as Help ▸ Send Feedback, which FeedbackTests covers.)
    public class ReportTests
    {
        /// <summary>
        /// Create Report as a user makes it: the scenario picked in the report list, the save dialog's offered
        /// name kept in the working folder. The list's names, whether OK waited for a pick, the PDFs saved and
        /// the error shown.
        /// </summary>
        static (string[] offered, bool waited, string[] pdfs, string error) Report(string pick)
        {
            string[] offered = null;
            bool waited = false;
            string error = null;
            foreach (string pdf in Directory.GetFiles(".", "*.pdf")) File.Delete(pdf);
            WizardHost.Answer<FormReportSelect>(f =>
            {
                var list = WizardHost.Find<ListBox>(f, "lb_reports");
                offered = list.Items.Cast<AoAResults>().Select(r => r.name).ToArray();
                waited = !WizardHost.Find<Button>(f, "btn_ok").Enabled;
                list.SelectedIndex = Array.IndexOf(offered, pick);
                WizardHost.ChooseFile();
                WizardHost.Find<Button>(f, "btn_ok").PerformClick();
            });
            using (WizardHost.Answer<ErrorForm>(f => { error = WizardHost.Find<RichTextBox>(f, "rtb_stackTrace").Text; f.Close(); }))
                WizardHost.Menu("ts_report");
            return (offered, waited, Directory.GetFiles(".", "*.pdf").Select(Path.GetFileName).ToArray(), error);
        }

        static AoA Aoa(int i) => ((IETWizardData)typeof(IETWizard).GetField("ietData", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(WizardHost.Wizard)).allAoAs.Single(a => a.layerName == "fields" && a.name == "AoA " + i);

        [Fact]
        public void CreateReportSavesThePdfOfTheLatestRunWhereTheUserChooses()
        {
            RunTests.Run();
            var (offered, _, pdfs, error) = Report("Latest");
            Assert.Contains("Latest", offered);
            Assert.Null(error);
            string text = File.ReadAllText(pdfs.Single());
            Assert.StartsWith("%PDF", text);
            Assert.Contains("Corn", text);
        }

        [Fact]
        public void TheListOffersTheLatestRunAndEveryAoAsCompletedScenariosAndTheFileIsNamedFromTractAndPluOrTheAoA()
        {
            RunTests.Run();
            AoA aoa1 = Aoa(1), aoa2 = Aoa(2);
            int tract = aoa1.tract_num;
            var aoa2Rows = aoa2.run_rows;
            aoa1.savedresults.Add(new AoAResults { name = "Base", status = "Completed", resultParams = Utils.jsonClone(aoa1) });
            aoa2.savedresults.Add(new AoAResults { name = "Other", status = "Completed", resultParams = Utils.jsonClone(aoa2) });
            aoa2.savedresults.Add(new AoAResults { name = "Broken", status = "Failed", resultParams = Utils.jsonClone(aoa2) });
            try
            {
                var (offered, waited, pdfs, error) = Report("Base");
                Assert.Equal(new[] { "Latest", "Base", "Other" }, offered.Where(n => n == "Latest" || n == "Base" || n == "Other" || n == "Broken"));
                Assert.True(waited);
                Assert.Null(error);
                Assert.Equal(new[] { "T= " + tract + " F= " + aoa1.pluID + " S= Base.pdf" }, pdfs);

                // an AoA with no tract is named by its name
                aoa1.tract_num = -1;
                Assert.Equal(new[] { "AoA 1 - Latest.pdf" }, Report("Latest").pdfs);

                // with AoA 2 shown, AoA 1's scenario is still named from AoA 1
                WizardHost.SelectOnly(WizardHost.Layer("fields"), 1);
                Assert.Equal(new[] { "T= " + tract + " F= " + aoa1.pluID + " S= Base.pdf" }, Report("Base").pdfs);

                // an AoA loaded with no run rows offers no latest run, and the list still opens
                aoa2.run_rows = new System.Collections.Generic.List<AoAResults>();
                Assert.DoesNotContain("Latest", Report("Base").offered);
            }
            finally
            {
                aoa2.run_rows = aoa2Rows;
                WizardHost.SelectOnly(WizardHost.Layer("fields"), 0);
                aoa1.tract_num = tract;
                aoa1.savedresults.RemoveAll(r => r.name == "Base");
                aoa2.savedresults.RemoveAll(r => r.name == "Other" || r.name == "Broken");
            }
        }

        [Fact]
        public void AReportServiceErrorIsShownAndNoPdfIsSaved()
        {
            RunTests.Run();
            WizardHost.StopServices();
            try
            {
                var (_, _, pdfs, error) = Report("Latest");
                Assert.Contains("Connection refused", error);
                Assert.Empty(pdfs);
            }
            finally
            {
                WizardHost.StartServices();
            }
        }
    }
}
