/*
 * Drives the hosted wizard through RUSLE2 and WEPS runs and checks the run grid, the results
 * panels and the dialogs a run raises. Run prepares the AoA, clicks Run and waits until the first
 * run row's status no longer starts with "Running". The other tests read the grid through Runs and
 * Status, and the run's AoA through AoA, which reaches the wizard's private ietData by reflection.
 * xUnit calls Dispose after each test, and it expands the crops and operations panel again.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    // The Run Simulation and Analyze Results panels of the hosted wizard on AoA 1 of the start-up layer.
    public class RunTests : IDisposable
    {
        static DataGridView Runs => WizardHost.Find<DataGridView>("dgv_runs");
        /// <summary>
        /// Reads the first cell of the first run row, or empty text when that cell holds no string.
        /// </summary>
        static string Status => Runs.Rows[0].Cells[0].Value as string ?? "";
        static Button RunButton => WizardHost.Find<Button>("btn_run_sim");
        /// <summary>
        /// ietData is private, so it is read by reflection, and the first of its selected AoAs is
        /// returned.
        /// </summary>
        internal static AoA AoA => ((IETWizardData)typeof(IETWizard).GetField("ietData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(WizardHost.Wizard)).selectedAoAs[0];

        /// <summary>The wizard's opening panel shown again.</summary>
        public void Dispose() => WizardHost.Find<CollapsiblePanel>("cp_CropsOperations").PanelState = PanelState.Expanded;

        /// <summary>AoA 1 with one management along its slope, run through RUSLE2 and WEPS until the run ends.</summary>
        internal static void Run()
        {
            WizardHost.Started();
            CropManagementTests.WithManagement();
            WizardHost.Find<CollapsiblePanel>("cp_RunSimulation").PanelState = PanelState.Expanded;
            WizardHost.Find<Button>("btn_run_sim").PerformClick();
            // Any status that does not start with "Running" ends the wait, a failure included, so
            // callers must check Status themselves.
            WizardHost.WaitFor(() => !Status.StartsWith("Running"), 180);
        }

        [Fact]
        public void RunSimulationFillsTheRunRowAndTheResults()
        {
            Run();
            Assert.Equal("Completed", Status);
            // Enumerable.Range(2, 6) covers columns 2 to 7 of the run row, and each must hold a
            // value.
            Assert.All(Enumerable.Range(2, 6), c => Assert.NotEqual("", Runs.Rows[0].Cells[c].Value));
            Assert.True(WizardHost.Find<CheckedListBox>("chbl_r2_graphs").Enabled);
            Assert.True(WizardHost.Find<CheckedListBox>("chbl_weps_graphs").Enabled);
            Assert.True(WizardHost.Find<CollapsiblePanel>("cp_AnalyzeResults").Enabled);
            Assert.Equal("Corn\n", WizardHost.Find<RichTextBox>("rtb_mgmt").Text);
            // rows flattens a grid's cell values row by row, so the results copy of the slope must
            // match the input slope cell for cell.
            Func<string, object[]> rows = grid => WizardHost.Find<DataGridView>(grid).Rows.Cast<DataGridViewRow>()
                .SelectMany(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)).ToArray();
            Assert.Equal(rows("dgv_slope_top"), rows("dgv_r_slope_top"));
        }

        [Fact]
        public void AnOrientationWEPSCannotTakeEndsTheRunFailedWithTheServicesError()
        {
            CropManagementTests.WithManagement();
            WizardHost.Find<CollapsiblePanel>("cp_RegionBarriers").PanelState = PanelState.Expanded;
            var orientation = WizardHost.Find<TextBox>("tb_orientation");
            // 400 is typed before Run and set back to 0 right after it, before any assert can stop
            // the test.
            orientation.Text = "400";
            Run();
            orientation.Text = "0";

            Assert.Equal("Failed", Status);
            // The service's message appears as the error text on the status cell.
            Assert.Equal("field_orientation must be from 0 to 360 degrees", Runs.Rows[0].Cells[0].ErrorText);
            Assert.True(RunButton.Enabled);
            Assert.False(WizardHost.Find<CollapsiblePanel>("cp_AnalyzeResults").Enabled);
        }

        [Fact]
        public void CancelWhileRunningEndsTheRunCanceledAndRunIsEnabledAgain()
        {
            CropManagementTests.WithManagement();
            WizardHost.Find<CollapsiblePanel>("cp_RunSimulation").PanelState = PanelState.Expanded;
            RunButton.PerformClick();
            // The status already reads Running right after the click, so the run is still going
            // when Cancel is clicked.
            Assert.Equal("Running", Status);
            string message = null;
            // The handler keeps the text of the message box that the cancel raises and closes it,
            // and the using ends the handler once the click returns.
            using (WizardHost.Answer<LocationMessageBox>(m => { message = WizardHost.Find<RichTextBox>(m, "rb_message").Text; m.Close(); }))
                WizardHost.Find<Button>("btn_cancel").PerformClick();

            Assert.Equal("R2  service was canceled. ", message);
            Assert.Equal("Canceled", Status);
            Assert.True(RunButton.Enabled);
        }

        [Fact]
        public void AnotherFuelTypeConvertsTheFuelFiguresAndNamesTheHeaders()
        {
            Run();
            var fuels = WizardHost.Find<ComboBox>("cb_fuel_type");
            var gasoline = fuels.Items.Cast<LMODData.LMODFuel>().Single(f => f.name == "Gasoline");
            fuels.SelectedItem = gasoline;
            // The expected figure is the stored r_fuel times the gasoline conversion, at two
            // significant digits.
            string expected = Utils.ToSignificantDigitsString(AoA.r_fuel * gasoline.diesel_conversion, 2);
            var results = WizardHost.Find<DataGridView>("dgv_results");
            string headers = Runs.Columns[6].HeaderText + "|" + results.Columns[4].HeaderText + "|" + WizardHost.Find<DataGridView>("dgv_summaries").Columns[7].HeaderText;
            string[] figures = { (string)Runs.Rows[0].Cells[6].Value, (string)results.Rows[0].Cells[4].Value };
            // Diesel is chosen again before the asserts, so the grid returns to the unconverted
            // figure that the last assert reads.
            fuels.SelectedIndex = fuels.Items.Cast<LMODData.LMODFuel>().ToList().FindIndex(f => f.name == "Diesel");

            // A conversion of 1 would leave the figures unchanged, and the comparison would then
            // show nothing.
            Assert.NotEqual(1, gasoline.diesel_conversion);
            Assert.Equal(new[] { expected, expected }, figures);
            Assert.Equal("Gasoline (gallons/acre)|Gasoline (gallons/acre)|Gasoline (gallons/acre)", headers);
            Assert.Equal(Utils.ToSignificantDigitsString(AoA.r_fuel, 2), Runs.Rows[0].Cells[6].Value);

            // AoA 2 shown with a completed run that gave no fuel figure: none is shown, not AoA 1's
            var aoa2 = ((IETWizardData)typeof(IETWizard).GetField("ietData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(WizardHost.Wizard))
                .allAoAs.Single(a => a.layerName == "fields" && a.name == "AoA 2");
            // AoA 2 gets a Completed status and AoA 1's soil results but no fuel figure, and the
            // finally undoes all three and shows AoA 1 again.
            aoa2.run_rows[0].status = "Completed";
            aoa2.r_water_soil = AoA.r_water_soil;
            aoa2.r_wind_soil = AoA.r_wind_soil;
            try
            {
                Assert.NotEqual("", results.Rows[0].Cells[4].Value);
                WizardHost.SelectOnly(WizardHost.Layer("fields"), 1);
                Assert.Equal("fields:AoA 2", WizardHost.Find<LinkLabel>("lnk_aoaHeader").Text);
                Assert.Equal("", results.Rows[0].Cells[4].Value);
            }
            finally
            {
                aoa2.run_rows[0].status = "";
                aoa2.r_water_soil = aoa2.r_wind_soil = null;
                WizardHost.SelectOnly(WizardHost.Layer("fields"), 0);
            }
        }

        [Fact]
        public void DoubleClickingTheRunsStatusShowsItsRunIds()
        {
            Run();
            string info = null;
            // OnCellDoubleClick is protected, so reflection raises the double-click on column 0,
            // row 0, the first run's status, and the error form's text is kept.
            using (WizardHost.Answer<ErrorForm>(f => { info = WizardHost.Find<RichTextBox>(f, "rtb_stackTrace").Text; f.Close(); }))
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Runs, new object[] { new DataGridViewCellEventArgs(0, 0) });

            // Both ids have the 36-character GUID form and are this AoA's own r2_uuid and
            // weps_uuid.
            Assert.Matches("^R2 uuid: [0-9a-f-]{36}\nWEPS uuid: [0-9a-f-]{36}$", info);
            Assert.Equal("R2 uuid: " + AoA.r2_uuid + "\nWEPS uuid: " + AoA.weps_uuid, info);
        }
    }
}
