/*
 * Checks the Analyze Results side of the wizard after RunTests.Run has completed a simulation on
 * AoA 1. It covers the graph windows and the JPEGs saved from them, saving the latest run as a
 * typed scenario, and the Planning Summary grid that lists the saved scenarios. Dialogs and
 * message boxes are answered through WizardHost.Answer before the click that raises them. The
 * grid's protected mouse handlers are called by reflection so that sorting, double-clicking and
 * right-clicking happen as a user would do them. Saved scenarios build up on the shared AoA, so
 * each save picks a type that AoA 1 has not used yet.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace IntegratedErosionToolkit.Tests
{
    // The graphs of the latest run, saving it as a scenario and the Planning Summary, in the hosted
    // wizard on AoA 1 of the start-up layer after a completed run.
    public class ResultsTests
    {
        /// <summary>
        /// In the summary grid, column 0 is the scenario type, 1 its name, 2 the AoA, 4 water
        /// erosion and 5 wind erosion.
        /// </summary>
        static DataGridView Summaries => WizardHost.Find<DataGridView>("dgv_summaries");

        /// <summary>Those items ticked in the model's list and its Graph clicked: the window it opens and its charts, once drawn.</summary>
        static (ReportGraph, ZedGraphControl[]) Graph(string model, params string[] items)
        {
            var list = WizardHost.Find<CheckedListBox>("chbl_" + model + "_graphs");
            // An item missing from the list gives an index of -1, which makes SetItemChecked
            // throw.
            foreach (string item in items) list.SetItemChecked(list.Items.IndexOf(item), true);
            WizardHost.Find<Button>("btn_" + model + "_graph").PerformClick();
            // The newest ReportGraph is the one the click just opened.
            var window = Application.OpenForms.OfType<ReportGraph>().Last();
            var table = window.Controls.Find("tblp_graphs", true).Single();
            // The chart table fills after the click returns, so it is polled until it holds one
            // panel for each ticked item. Each panel must hold exactly one chart.
            WizardHost.WaitFor(() => table.Controls.Count == items.Length);
            return (window, table.Controls.Cast<Control>().Select(p => p.Controls.OfType<ZedGraphControl>().Single()).ToArray());
        }

        [Fact]
        public void GraphShowsTheTickedChartsAndSavesThemAsOneJpg()
        {
            RunTests.Run();
            WizardHost.Find<CollapsiblePanel>("cp_AnalyzeResults").PanelState = PanelState.Expanded;
            string refused = null;
            WizardHost.Answer<ErrorForm>(f => { refused = WizardHost.Find<RichTextBox>(f, "rtb_stackTrace").Text; f.Close(); });
            WizardHost.Find<Button>("btn_r2_graph").PerformClick();
            // Graph with nothing ticked shows this message in the error form instead of opening a
            // window.
            Assert.Equal("You must select data to graph", refused);

            var (wind, windCharts) = Graph("weps", "Surface Cover", "Total Gross erosion");
            // The two wind charts hold 2 and 3 curves.
            Assert.Equal(new[] { 2, 3 }, windCharts.Select(c => c.GraphPane.CurveList.Count));
            var (window, charts) = Graph("r2", "Canopy cover", "Total surf res");
            Assert.Equal(new[] { "Canopy cover", "Total surf res" }, charts.Select(c => c.GraphPane.Title.Text));
            // Every chart must be visible and every curve must have more than one point, so that
            // each one actually drew a line.
            Assert.All(charts.Concat(windCharts), c => Assert.True(c.Visible && c.GraphPane.CurveList.All(l => l.Points.Count > 1)));
            wind.Close();

            // Removing any earlier file makes sure the image read below comes from this save.
            File.Delete("graphs.jpg");
            WizardHost.ChooseFile("graphs.jpg");
            ((MenuStrip)window.Controls.Find("menuStrip1", true).Single()).Items.Cast<ToolStripMenuItem>().Single().DropDownItems[0].PerformClick();
            window.Close();
            using (var saved = Image.FromFile("graphs.jpg"))
            {
                Assert.Equal(ImageFormat.Jpeg, saved.RawFormat);
                // The charts are stacked with a one-pixel gap, so two charts of 300 pixels give
                // 601 rows.
                Assert.Equal(charts.Sum(c => c.Height) + 1, saved.Height);
            }

            // Generate IET Output (an item on no menu) saves the summary and each chart of the latest run as JPEGs
            ((ToolStripMenuItem)typeof(IETWizard).GetField("generateIETOutputToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(WizardHost.Wizard)).PerformClick();
            // Output opens graph windows and closes them itself, so the files are complete only
            // once none is left open.
            WizardHost.WaitFor(() => !Application.OpenForms.OfType<ReportGraph>().Any());
            var output = Directory.GetFiles(".", "*.jpg").Where(f => f.EndsWith("summary.jpg") || f.Contains(" S= Latest G= ")).ToArray();
            // One summary image plus 6 and 5 chart images of the latest run.
            Assert.Equal(1 + 6 + 5, output.Length);
            Assert.All(output, f => { using (var image = Image.FromFile(f)) Assert.Equal(ImageFormat.Jpeg, image.RawFormat); });
        }

        static readonly string[] Types = { "Benchmark", "Alternative 1", "Alternative 2", "Alternative 3", "Planned" };
        static DataGridViewRow[] Rows => Summaries.Rows.Cast<DataGridViewRow>().ToArray();

        /// <summary>A scenario type AoA 1 has not saved yet (the tests share the AoA).</summary>
        static string Unsaved => Types.First(t => !Rows.Any(r => (string)r.Cells[0].Value == t && (string)r.Cells[2].Value == "AoA 1"));

        /// <summary>Save pressed and the dialog answered with that scenario type and name; what the wizard said then.</summary>
        static string Save(string type, string name)
        {
            string said = null;
            WizardHost.Answer<FormSaveResultsInfo>(f =>
            {
                WizardHost.Find<ComboBox>(f, "cb_type").SelectedItem = type;
                WizardHost.Find<TextBox>(f, "tb_name").Text = name;
                WizardHost.Find<Button>(f, "btn_ok").PerformClick();
            });
            // said stays null when saving raises no message box. Otherwise the box's text is
            // captured and the box closed.
            using (WizardHost.Answer<LocationMessageBox>(m => { said = WizardHost.Find<RichTextBox>(m, "rb_message").Text; m.Close(); }))
                WizardHost.Find<Button>("btn_save_result").PerformClick();
            return said;
        }

        [Fact]
        public void SaveNamesTheLatestRunAsAScenarioOnTheAoAsFeatureOncePerType()
        {
            RunTests.Run();
            // The results grid's first row, column 1, holds the water erosion text, which the
            // saved scenario row must repeat.
            string type = Unsaved, water = WizardHost.Find<DataGridView>("dgv_results").Rows[0].Cells[1].Value as string;
            Assert.Null(Save(type, "plan " + type));
            var row = Rows.Last();
            Assert.Equal(new object[] { type, "plan " + type, "AoA 1", water }, new[] { 0, 1, 2, 4 }.Select(c => row.Cells[c].Value));
            // Save is disabled once the latest run has been saved.
            Assert.False(WizardHost.Find<Button>("btn_save_result").Enabled);
            var runs = WizardHost.Find<DataGridView>("dgv_runs");
            Assert.Equal(new[] { "", "Completed" }, new[] { runs.Rows[0].Cells[0].Value, runs.Rows[1].Cells[0].Value });
            // the summary rebuilt from the AoAs' saved results still holds it
            WizardHost.Wizard.updateSummary();
            Assert.Contains(Rows, r => (string)r.Cells[1].Value == "plan " + type);

            var layer = WizardHost.Layer("fields");
            // Feature 0 of the fields layer is AoA 1, and saving writes the scenario onto its
            // attribute fields.
            var feature = layer.FeatureClass.GetFeature(0);
            object Value(string field) => feature.get_Value(layer.FeatureClass.FindField(field));
            Assert.Equal("plan " + type, Value("scenario"));
            Assert.Equal(WizardHost.Find<TextBox>("tb__soil_water_erosion").Text, Value("water_soil"));
            Assert.Equal(WizardHost.Find<TextBox>("tb__soil_wind_erosion").Text, Value("wind_soil"));
            // The stored doubles, formatted to two significant digits, must match the text shown
            // in the grids.
            Assert.Equal(water, Utils.ToSignificantDigitsString((double)Value("water_eros"), 2));
            Assert.Equal(row.Cells[5].Value, Utils.ToSignificantDigitsString((double)Value("wind_eros"), 2));
            Assert.True((double)Value("water_s_T") > 0 && (double)Value("wind_s_T") > 0);

            RunTests.Run();
            // A second run saved under a type already used for AoA 1 is refused with this message,
            // so only one row of that type stays.
            Assert.Equal("That scenario is already saved for this AoA. Please select a new scenario.", Save(type, "again"));
            Assert.Equal(1, Rows.Count(r => (string)r.Cells[0].Value == type && (string)r.Cells[2].Value == "AoA 1"));
        }

        /// <summary>AoA 1 run again with that contouring and saved as a new scenario; the scenario's row.</summary>
        static DataGridViewRow SavedWith(int contouring)
        {
            WizardHost.Find<ComboBox>("cb_contouring").SelectedIndex = contouring;
            WizardHost.Find<Button>("btn_run_sim").PerformClick();
            // Waits for the runs grid's first row to read Completed before saving.
            WizardHost.WaitFor(() => WizardHost.Find<DataGridView>("dgv_runs").Rows[0].Cells[0].Value as string == "Completed", 180);
            string type = Unsaved;
            Save(type, "contouring " + contouring);
            return Rows.Single(r => (string)r.Cells[0].Value == type && (string)r.Cells[2].Value == "AoA 1");
        }

        static void Mouse(string handler, int column, DataGridViewRow row, MouseButtons button) =>
            typeof(DataGridView).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Summaries,
                new object[] { new DataGridViewCellMouseEventArgs(column, row?.Index ?? -1, 1, 1, new MouseEventArgs(button, 1, 1, 1, 0)) });

        [Fact]
        public void PlanningSummarySortsByAColumnRestoresAScenarioAndShowsItsRunIds()
        {
            RunTests.Run();
            var contouring = WizardHost.Find<ComboBox>("cb_contouring");
            var first = SavedWith(0);
            var second = SavedWith(contouring.Items.Count - 1);
            // The first and last contouring choices must give different water erosion, or the sort
            // and restore checks below would prove nothing.
            Assert.NotEqual(first.Cells[4].Value, second.Cells[4].Value);

            Mouse("OnColumnHeaderMouseClick", 4, null, MouseButtons.Left);
            var water = Rows.Select(r => double.Parse((string)r.Cells[4].Value)).ToArray();
            // The first header click sorts column 4 in ascending numeric order.
            Assert.Equal(water.OrderBy(w => w), water);

            // with another AoA shown, the first scenario selects AoA 1 with the contouring it was saved with
            WizardHost.SelectOnly(WizardHost.Layer("fields"), 1);
            // Double-clicking a scenario selects its AoA and restores the inputs it was saved
            // with, including contouring index 0.
            Mouse("OnCellMouseDoubleClick", 1, first, MouseButtons.Left);
            Assert.Equal("fields:AoA 1", WizardHost.Find<LinkLabel>("lnk_aoaHeader").Text);
            Assert.Equal(0, contouring.SelectedIndex);

            string ids = null;
            var saved = ((AoAResults)first.Cells[0].Tag).resultParams;
            WizardHost.Answer<ErrorForm>(f => { ids = WizardHost.Find<RichTextBox>(f, "rtb_stackTrace").Text; f.Close(); });
            Mouse("OnCellMouseClick", 1, first, MouseButtons.Right);
            // A right click shows both run ids, R2 and then WEPS, one to a line.
            Assert.Equal("R2: " + saved.r2_uuid + "\nWEPS: " + saved.weps_uuid, ids);
            Assert.NotEmpty(saved.r2_uuid);
        }

        [Fact]
        public void SummarySortsTheFirstThreeColumnsAsTextAndTheOthersAsNumbersAnUnreadableOneAsZero()
        {
            WizardHost.Started();
            Summaries.Rows.Clear();
            foreach (string value in new[] { "10", "9", "0.5", "x" })
                Summaries.Rows.Add("AoA " + value, "", "", value, "", "", "", "");
            string[] Column3() => Rows.Select(r => (string)r.Cells[3].Value).ToArray();
            Mouse("OnColumnHeaderMouseClick", 0, null, MouseButtons.Left);
            // Column 0 sorts as text, so "AoA 10" comes before "AoA 9".
            Assert.Equal(new[] { "0.5", "10", "9", "x" }, Column3());
            Mouse("OnColumnHeaderMouseClick", 3, null, MouseButtons.Left);
            // Column 3 sorts as numbers, and the unreadable "x" counts as 0, below 0.5.
            Assert.Equal(new[] { "x", "0.5", "9", "10" }, Column3());
            // a second click reverses it
            Mouse("OnColumnHeaderMouseClick", 3, null, MouseButtons.Left);
            Assert.Equal(new[] { "10", "9", "0.5", "x" }, Column3());
            // equal values compare equal: a summary of twenty rows holding two values sorts too
            Summaries.Rows.Clear();
            for (int i = 0; i < 20; i++)
                Summaries.Rows.Add("AoA " + i, "", "", "", (2 - i % 2).ToString(), "", "", "");
            Mouse("OnColumnHeaderMouseClick", 4, null, MouseButtons.Left);
            Assert.Equal(Enumerable.Repeat("1", 10).Concat(Enumerable.Repeat("2", 10)), Rows.Select(r => (string)r.Cells[4].Value));
            // Rebuilds the summary from the saved results, which replaces the rows made up here.
            WizardHost.Wizard.updateSummary();
        }

        [Fact]
        public void MergedGraphsStackTheSecondUnderTheFirstOnePixelApartAsWideAsTheWider()
        {
            using (var first = new Bitmap(100, 50))
            using (var second = new Bitmap(80, 30))
            {
                Graphics.FromImage(first).Clear(Color.Red);
                Graphics.FromImage(second).Clear(Color.Blue);
                var merged = Utils.mergeTwoImages(first, second);
                // 100 wide is the wider image, and 50 + 1 + 30 gives a height of 81.
                Assert.Equal(new Size(100, 81), merged.Size);
                // (99, 49) is the bottom-right pixel of the first image, copied unchanged.
                Assert.Equal(Color.Red.ToArgb(), merged.GetPixel(99, 49).ToArgb());
                // Row 50 is the one-pixel gap, left transparent.
                Assert.Equal(0, merged.GetPixel(0, 50).A);
                // The second image starts at row 51, so its bottom-right pixel lands at (79, 80).
                Assert.Equal(Color.Blue.ToArgb(), merged.GetPixel(79, 80).ToArgb());
                // Pixels to the right of the narrower second image stay transparent.
                Assert.Equal(0, merged.GetPixel(80, 60).A);
            }
        }
    }
}
