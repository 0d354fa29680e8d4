using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    // The Run Simulation and Analyze Results panels of the hosted wizard on AoA 1 of the start-up layer.
    public class RunTests
    {
        static DataGridView Runs => WizardHost.Find<DataGridView>("dgv_runs");
        static string Status => Runs.Rows[0].Cells[0].Value as string ?? "";

        /// <summary>AoA 1 with one management along its slope, run through RUSLE2 and WEPS until the run ends.</summary>
        internal static void Run()
        {
            WizardHost.Started();
            CropManagementTests.WithManagement();
            WizardHost.Find<CollapsiblePanel>("cp_RunSimulation").PanelState = PanelState.Expanded;
            WizardHost.Find<Button>("btn_run_sim").PerformClick();
            WizardHost.WaitFor(() => !Status.StartsWith("Running"), 180);
        }

        [Fact]
        public void RunSimulationFillsTheRunRowAndTheResults()
        {
            Run();
            Assert.Equal("Completed", Status);
            Assert.All(Enumerable.Range(2, 6), c => Assert.NotEqual("", Runs.Rows[0].Cells[c].Value));
            Assert.True(WizardHost.Find<CheckedListBox>("chbl_r2_graphs").Enabled);
            Assert.True(WizardHost.Find<CheckedListBox>("chbl_weps_graphs").Enabled);
        }
    }
}
