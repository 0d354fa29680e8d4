/*
 * Checks three input panels of the wizard through static helpers on WizardHost, which owns the
 * wizard instance shared by every test here. Each test fills in fields, then leaves through Run
 * Simulation or by switching AoAs, because the panels are checked and saved only then. Errors are
 * read back from each panel's error label and its private tooltip, and Run Simulation's enabled
 * state shows whether they block a run. Because the AoA is shared, each test puts back what it
 * changed, and Dispose reopens the first panel.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    // The Soil / Climate, Slope / Practice and Region / Barriers panels of the hosted wizard on AoA 1
    // of the start-up layer, which has a valid management. Each test leaves the AoA free of errors.
    public class PanelsTests : IDisposable
    {
        /// <summary>
        /// The slope segment grid: column 0 is the one-based segment number, column 1 the steepness
        /// and column 2 the length.
        /// </summary>
        static DataGridView Slope => WizardHost.Find<DataGridView>("dgv_slope_top");
        /// <summary>
        /// The Run Simulation button is disabled while any panel reports an error, so its enabled
        /// state shows whether errors block a run.
        /// </summary>
        static bool CanRun => WizardHost.Find<Button>("btn_run_sim").Enabled;

        /// <summary>
        /// Expanding a panel is the same as a user opening it, and it closes the one open before,
        /// which is what triggers that panel's checks.
        /// </summary>
        static void Expand(string panel) => WizardHost.Find<CollapsiblePanel>(panel).PanelState = PanelState.Expanded;

        /// <summary>The wizard's opening panel shown again.</summary>
        public void Dispose() => Expand("cp_CropsOperations");

        /// <summary>AoA 2 shown, then AoA 1 again, as a user selects them on the map.</summary>
        static void AoA2AndBack()
        {
            // Map feature index 1 is AoA 2 and index 0 is AoA 1, as the header check confirms.
            // Switching away saves the open panel and switching back reloads it, so values that
            // survive show they were stored on the AoA.
            var layer = WizardHost.Layer("fields");
            WizardHost.SelectOnly(layer, 1);
            Assert.Equal("fields:AoA 2", WizardHost.Find<LinkLabel>("lnk_aoaHeader").Text);
            WizardHost.SelectOnly(layer, 0);
        }

        /// <summary>Types into the panel's box and leaves the panel for Run Simulation: the panel is checked as it closes.</summary>
        static void Type(string panel, string box, string text)
        {
            // Opening Run Simulation closes the edited panel, which makes its validation run.
            Expand(panel);
            WizardHost.Find<TextBox>(box).Text = text;
            Expand("cp_RunSimulation");
        }

        /// <summary>The panel's error label: its tooltip when shown, else "".</summary>
        static string Errors(string tip, string label)
        {
            var l = WizardHost.Find<Label>(label);
            // The tooltip is a private field of IETWizard, reached by reflection under the given
            // name. A hidden label means the panel has no errors.
            return l.Visible ? ((ToolTip)typeof(IETWizard).GetField(tip, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(WizardHost.Wizard)).GetToolTip(l) : "";
        }

        /// <summary>Types a grid cell as a user does: the cell edited and the edit ended.</summary>
        static void Edit(int row, int column, string text)
        {
            Slope.CurrentCell = Slope.Rows[row].Cells[column];
            // BeginEdit(true) selects the cell's text, and EndEdit commits what the editing
            // control holds, so the grid's own edit events fire.
            Slope.BeginEdit(true);
            Slope.EditingControl.Text = text;
            Slope.EndEdit();
        }

        [Fact]
        public void SoilClimateShowsTheAoAsSoilsAndKeepsTheChosenOnes()
        {
            // Gives the shared AoA a valid management, so errors found later come only from the
            // panel under test.
            CropManagementTests.WithManagement();
            Expand("cp_SoilClimate");
            var waterUnit = WizardHost.Find<ComboBox>("cb_water_mu");
            var waterSoil = WizardHost.Find<ComboBox>("cb_soil_water");
            var windSoil = WizardHost.Find<ComboBox>("cb_soil_wind");
            // The water map-unit combo lists the AoA's two map units, and the K factor label
            // follows whichever soil is selected.
            Assert.Equal(2, waterUnit.Items.Count);
            Assert.Equal(((Soil)waterSoil.SelectedItem).getKval().ToString(), WizardHost.Find<Label>("lbl_k_factor").Text);
            Assert.Equal("IA/Franklin/GREENVILLE", WizardHost.Find<ComboBox>("cb_climate").Text);

            waterUnit.SelectedIndex = 1;
            // Picking another map unit refills the water soil combo with exactly that unit's soil
            // components, in their stored order.
            Assert.Equal(((MapUnit)waterUnit.SelectedItem).soilComponents, waterSoil.Items.Cast<Soil>());
            windSoil.SelectedIndex = 1;
            // The sand label follows the wind soil that is selected.
            Assert.Equal(((Soil)windSoil.SelectedItem).sand_percent.ToString(), WizardHost.Find<Label>("lbl_per_sand").Text);
            string water = waterSoil.Text, wind = windSoil.Text;
            WizardHost.Find<TextBox>("tb_rock_water").Text = "15";
            WizardHost.Find<TextBox>("tb_rock_wind").Text = "20";
            // Soils and rock covers are captured before the switch; all four must come back
            // unchanged after it.
            AoA2AndBack();

            Assert.Equal(new[] { water, wind, "15", "20" }, new[] { waterSoil.Text, windSoil.Text,
                WizardHost.Find<TextBox>("tb_rock_water").Text, WizardHost.Find<TextBox>("tb_rock_wind").Text });
            // Puts back the start-up choices and zero rock covers so later tests find the AoA as
            // it was.
            waterUnit.SelectedIndex = windSoil.SelectedIndex = 0;
            WizardHost.Find<TextBox>("tb_rock_water").Text = WizardHost.Find<TextBox>("tb_rock_wind").Text = "0";
        }

        [Fact]
        public void SoilsAndMapUnitsUnder10PercentGoLastAndEachGroupIsRankedByKValueOrSandThenArea()
        {
            // e covers 40%, the others under 10%: c has the highest K value, b the most sand; a and f tie but for their area
            var soils = new[] { ("a", 5, 0.24, 30), ("b", 8, 0.20, 50), ("c", 6, 0.37, 20), ("d", 9, 0.10, 10), ("e", 40, 0.15, 5), ("f", 7, 0.24, 30) }
                .Select(s => new Soil(s.Item1, s.Item1, s.Item2, s.Item3, 5, s.Item4, 150, 3, 0, 0)).ToList();
            var unit = new MapUnit("mu", "Unit", "U", 1);
            unit.soilComponents.AddRange(soils);
            var aoa = new AoA("AoA", "");
            // Each map unit wraps a single soil, so ranking the map units must give the same order
            // as ranking the soils.
            aoa.mapUnits.AddRange(soils.Select(s => new MapUnit(s.name, s.name, s.name, 0.1) { soilComponents = { s } }));
            // Soil names, a space, then map unit names, so both rankings can be checked in one
            // string.
            Func<string> order = () => string.Concat(unit.soilComponents.Select(s => s.name)) + " " + string.Concat(aoa.mapUnits.Select(m => m.name));

            unit.sortSoilsWater();
            aoa.sortMapUnitsWater();
            // e alone covers 10% or more and leads. The others are ranked by K descending: c at
            // 0.37, then f and a at 0.24, then b at 0.20 and d at 0.10. f and a tie on K and on
            // sand (30), so area decides: f at 7% comes before a at 5%.
            Assert.Equal("ecfabd ecfabd", order());
            unit.sortSoilsWind();
            aoa.sortMapUnitsWind();
            // For wind, e still leads, and the rest are ranked by sand: b 50, then f and a at 30
            // (f first on its larger area), c 20 and d 10.
            Assert.Equal("ebfacd ebfacd", order());
        }

        [Fact]
        public void RockFragmentsOutOf0To100OrBlankAreErrorsThatBlockRun()
        {
            CropManagementTests.WithManagement();
            Expand("cp_RunSimulation");
            Assert.True(CanRun);
            // 150 is out of range and gives the first error.
            Type("cp_SoilClimate", "tb_rock_water", "150");
            Assert.Equal("1 Error(s)\nvalue must be within 0 and 100", Errors("soil_error", "lbl_soil_error"));
            Assert.False(CanRun);
            // The blank wind box adds a second, different message; the messages follow the count
            // line in the order found.
            Type("cp_SoilClimate", "tb_rock_wind", "");
            Assert.Equal("2 Error(s)\nvalue must be within 0 and 100\nvalue can't be blank", Errors("soil_error", "lbl_soil_error"));
            // switching AoAs saves the panel: the blank wind box keeps the AoA's last rock cover
            AoA2AndBack();
            Assert.Equal("0", WizardHost.Find<TextBox>("tb_rock_wind").Text);
            Assert.Equal("1 Error(s)\nvalue must be within 0 and 100", Errors("soil_error", "lbl_soil_error"));
            Type("cp_SoilClimate", "tb_rock_water", "100");
            Type("cp_SoilClimate", "tb_rock_wind", "0");
            // 100 is accepted, so the range includes both ends.
            Assert.Equal("", Errors("soil_error", "lbl_soil_error"));
            Assert.True(CanRun);
            // Puts the water cover back to 0, which leaves the AoA as the other tests expect.
            Type("cp_SoilClimate", "tb_rock_water", "0");
        }

        [Fact]
        public void SlopePracticeShowsTheAoAsSlopeAndKeepsSegmentsAndPractices()
        {
            CropManagementTests.WithManagement();
            Expand("cp_SlopePractice");
            int last = Slope.Rows.Count - 1;
            // The grid's length column holds the lengths of the AoA's stored slope segments as
            // text, one row for each segment.
            Assert.Equal(RunTests.AoA.slope_segment_rows.Select(r => r.length.ToString()), Slope.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));
            // For example, a full length of 100 gives a half of "50". half is formatted the same
            // way the grid formats its values.
            string steepness = (string)Slope.Rows[last].Cells[1].Value, full = (string)Slope.Rows[last].Cells[2].Value, half = (float.Parse(full) / 2).ToString();

            // Add Segment, the total slope length kept: the last segment's length is shared
            using (WizardHost.Answer<LocationMessageBox>(m => WizardHost.Find<Button>(m, "btn_no").PerformClick()))
                Slope.ContextMenuStrip.Items[0].PerformClick();
            // Steepness 4 goes on the new row, so the test can tell it apart from the one before
            // it.
            Edit(last + 1, 1, "4");
            WizardHost.Find<ComboBox>("cb_contouring").SelectedIndex = 3;
            AoA2AndBack();

            // The new row holds the next one-based number, steepness 4 and half of the old last
            // length.
            Assert.Equal(new[] { (last + 2).ToString(), "4", half }, Slope.Rows[last + 1].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            // The former last segment keeps its steepness and keeps the other half, so the total
            // is unchanged.
            Assert.Equal(new[] { steepness, half }, new[] { Slope.Rows[last].Cells[1].Value, Slope.Rows[last].Cells[2].Value });
            Assert.Equal("Rows at 2 percent grade", WizardHost.Find<ComboBox>("cb_contouring").Text);
            // Remove Segment while the new last length cell is edited: its length joins the one before
            Slope.CurrentCell = Slope.Rows[last + 1].Cells[2];
            Slope.BeginEdit(true);
            // Item 1 removes a segment while a cell is still being edited, and the removal must
            // not be undone when the edit ends.
            Slope.ContextMenuStrip.Items[1].PerformClick();
            Slope.EndEdit();
            AoA2AndBack();
            Assert.Equal(last + 1, Slope.Rows.Count);
            // The removed length is added back to the segment before it, which restores the
            // original full length.
            Assert.Equal(full, Slope.Rows[last].Cells[2].Value);
            // Puts back the contouring chosen at start-up.
            WizardHost.Find<ComboBox>("cb_contouring").SelectedIndex = 0;
        }

        /// <summary>Types over a grid cell's text as a user does (the typing can be undone) and ends the edit.</summary>
        static void TypeOver(int row, int column, string text)
        {
            Slope.CurrentCell = Slope.Rows[row].Cells[column];
            // BeginEdit(true) selects the whole text, so setting SelectedText replaces it through
            // the text box's selection instead of through Text.
            Slope.BeginEdit(true);
            ((TextBox)Slope.EditingControl).SelectedText = text;
            Slope.EndEdit();
        }

        /// <summary>Answers each message box while it is in use: the button paired with the start of its message.</summary>
        static IDisposable Answers(params (string Message, string Button)[] answers) => WizardHost.Answer<LocationMessageBox>(m =>
        {
            string message = WizardHost.Find<RichTextBox>(m, "rb_message").Text.Trim();
            // The message is matched by its start against the pairs, in order. A message that
            // starts with none of them makes First throw.
            WizardHost.Find<Button>(m, answers.First(a => message.StartsWith(a.Message)).Button).PerformClick();
        }, true);

        [Fact]
        public void ASegmentLengthEditIsSharedAsTheUserAnswersAndARefusalKeepsEveryLength()
        {
            CropManagementTests.WithManagement();
            Expand("cp_SlopePractice");
            var total = WizardHost.Find<TextBox>("tb_total_length");
            string[] Lengths() => Slope.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value).Append(total.Text).ToArray();
            // The start-up AoA has a single segment, and the total box matches its length.
            Assert.Equal(1, Slope.Rows.Count);
            string full = (string)Slope.Rows[0].Cells[2].Value;
            // Adding segments is answered No, and each edit's question about the overall length is
            // answered Yes, so the total follows the segment sum.
            using (Answers(("Would you like", "btn_no"), ("Do you want the overall", "btn_yes")))
            {
                Slope.ContextMenuStrip.Items[0].PerformClick();
                Slope.ContextMenuStrip.Items[0].PerformClick();
                Edit(0, 2, "100");
                Edit(1, 2, "100");
                Edit(2, 2, "10");
            }
            // 100 + 100 + 10 gives the new total of 210.
            Assert.Equal(new[] { "100", "100", "10", "210" }, Lengths());

            // the first segment longer, the total kept and shared equally: the last would drop below 0, the user refuses
            using (Answers(("Do you want the overall", "btn_no"), ("Do you want IET", "btn_yes"), ("Requested change", "btn_no"), ("Please enter", "btn_ok_single")))
                TypeOver(0, 2, "150");
            Assert.Equal(new[] { "100", "100", "10", "210" }, Lengths());
            // the last segment shorter, the total kept but not shared equally: the segment before it takes the difference
            using (Answers(("Do you want the overall", "btn_no"), ("Do you want IET", "btn_no")))
                Edit(2, 2, "5");
            // The last segment drops from 10 to 5 with the total kept. Because the difference is
            // not shared equally, the segment before takes all 5: it goes from 100 to 105, and the
            // sum stays 210.
            Assert.Equal(new[] { "100", "105", "5", "210" }, Lengths());

            Slope.ContextMenuStrip.Items[1].PerformClick();
            Slope.ContextMenuStrip.Items[1].PerformClick();
            Edit(0, 2, full);
            // After two removals and the original length typed back in, one segment and the total
            // both equal the start-up length.
            Assert.Equal(new[] { full, full }, Lengths());
        }

        [Fact]
        public void SeveralAoAsShowTheirSharedPracticesWhenTheirPathAndNameMatchThoughTheirKeysDiffer()
        {
            CropManagementTests.WithManagement();
            Expand("cp_SlopePractice");
            // The wizard's selected AoAs, reached by reflection; adding to this list is the same
            // as selecting a second AoA.
            var selected = ((IETWizardData)typeof(IETWizard).GetField("ietData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(WizardHost.Wizard)).selectedAoAs;
            // Calls the private loader that fills the Slope / Practice combos from the selected
            // AoAs.
            Action load = () => typeof(IETWizard).GetMethod("loadSlopePractice", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(WizardHost.Wizard, null);
            ComboBox contours = WizardHost.Find<ComboBox>("cb_contouring"), strips = WizardHost.Find<ComboBox>("cb_strips"), hydros = WizardHost.Find<ComboBox>("cb_diversion");
            var aoa = selected[0];
            // The practices are kept so they can be put back once the test is done.
            var kept = (aoa.contour, aoa.strip, aoa.hydro);
            aoa.contour = contours.Items.Cast<LMODData.LMODContour>().Single(c => c.name == "Rows at 2 percent grade");
            aoa.strip = strips.Items.Cast<LMODData.LMODStrip>().Single(c => c.name == "Grass strip 15 ft wide");
            aoa.hydro = hydros.Items.Cast<LMODData.LMODHydraulicElementSystem>().Single(c => c.name == "Grassed waterway");
            // a second AoA shown with it, its practices of the same path and name kept under other keys
            var twin = new AoA("AoA 2", "") { slope_segment_rows = aoa.slope_segment_rows, total_length = aoa.total_length,
                contour = new LMODData.LMODContour(aoa.contour.name, aoa.contour.path, "old-key"),
                strip = new LMODData.LMODStrip(aoa.strip.name, aoa.strip.path, "old-key"),
                hydro = new LMODData.LMODHydraulicElementSystem(aoa.hydro.name, aoa.hydro.path, "old-key") };
            selected.Add(twin);
            // Both AoAs share each practice's path and name but differ in key, and the combos must
            // still show the shared names.
            load();
            var shown = new[] { contours.Text, strips.Text, hydros.Text };
            twin.contour = contours.Items.Cast<LMODData.LMODContour>().Single(c => c.name == "default");
            // Once the contours differ in name, the contour combo shows "(none)", because the
            // selection has no common contour.
            load();
            string otherContour = contours.Text;
            // Everything is put back before the asserts, so a failed check cannot leave a second
            // AoA selected.
            selected.RemoveAt(1);
            (aoa.contour, aoa.strip, aoa.hydro) = kept;
            load();

            Assert.Equal(new[] { "Rows at 2 percent grade", "Grass strip 15 ft wide", "Grassed waterway" }, shown);
            Assert.Equal("(none)", otherContour);
        }

        [Fact]
        public void SteepnessSegmentLengthAndTotalLengthErrorsBlockRun()
        {
            CropManagementTests.WithManagement();
            Expand("cp_RunSimulation");
            Assert.True(CanRun);
            Expand("cp_SlopePractice");
            int last = Slope.Rows.Count - 1;
            // The original steepness, last length and total are kept so they can be restored at
            // the end.
            string steepness = (string)Slope.Rows[0].Cells[1].Value, length = (string)Slope.Rows[last].Cells[2].Value;
            string total = WizardHost.Find<TextBox>("tb_total_length").Text;
            Edit(0, 1, "0");
            Expand("cp_RunSimulation");
            // A steepness of 0 falls below the 0.001 minimum.
            Assert.Equal("1 Error(s)\nInvalid value - This is a percent from 0.001 and 100", Errors("slope_error", "lbl_slope_error"));
            Assert.False(CanRun);
            // the flat slope, shown again, is drawn along the top of the slope grid
            AoA2AndBack();
            var grid = (System.Drawing.Bitmap)WizardHost.Find<PictureBox>("pb_grid").Image;
            // After the switch, the slope picture is redrawn. Row 30 must hold a red pixel
            // somewhere across its width.
            Assert.Contains(System.Drawing.Color.Red.ToArgb(), Enumerable.Range(0, grid.Width).Select(x => grid.GetPixel(x, 30).ToArgb()));
            Expand("cp_SlopePractice");
            Edit(0, 1, steepness);
            Edit(last, 2, "0");
            Type("cp_SlopePractice", "tb_total_length", "2000");
            // A last length of 0 and a total of 2000 (over the 1410 cap) give two errors, reported
            // in that order.
            Assert.Equal("2 Error(s)\nInvalid value - Must be a value greater than 0\nTotal length must be a valid number between 0.1 and 1410", Errors("slope_error", "lbl_slope_error"));
            Assert.False(CanRun);

            // The total is put back first, then the last length; with both valid again, the errors
            // clear.
            Type("cp_SlopePractice", "tb_total_length", total);
            Expand("cp_SlopePractice");
            Edit(last, 2, length);
            Expand("cp_RunSimulation");
            Assert.Equal("", Errors("slope_error", "lbl_slope_error"));
            Assert.True(CanRun);
        }

        [Fact]
        public void RegionBarriersShowsTheFieldAndKeepsShapeOrientationAndBarriers()
        {
            CropManagementTests.WithManagement();
            Expand("cp_RegionBarriers");
            var x = WizardHost.Find<TextBox>("tb_x_len");
            var y = WizardHost.Find<TextBox>("tb_y_len");
            var area = WizardHost.Find<TextBox>("tb_area");
            Assert.Equal("Rectangle", WizardHost.Find<ComboBox>("cb_shape").Text);
            // The area box is in acres: x times y in square feet, divided by the 43,560 square
            // feet in an acre. For example, 660 by 660 gives 10.
            Assert.Equal(Math.Round(double.Parse(x.Text) * double.Parse(y.Text) / 43560, 1), Math.Round(double.Parse(area.Text), 1));

            // Index 1 is Circle, which disables the side lengths and uses the radius instead.
            WizardHost.Find<ComboBox>("cb_shape").SelectedIndex = 1;
            Assert.False(x.Enabled);
            string radius = WizardHost.Find<TextBox>("tb_radius").Text;
            WizardHost.Find<TextBox>("tb_orientation").Text = "45";
            var north = WizardHost.Find<ComboBox>("cb_north");
            north.SelectedIndex = 1;
            // The north height label shows the barrier's height times 3.28, rounded to two places.
            Assert.Equal(Math.Round(((Barrier)north.SelectedItem).height * 3.28, 2).ToString(), WizardHost.Find<Label>("lbl_height_n").Text);
            AoA2AndBack();

            Assert.Equal(new[] { "Circle", radius, "45", "Conifer, single row" }, new[] { WizardHost.Find<ComboBox>("cb_shape").Text,
                WizardHost.Find<TextBox>("tb_radius").Text, WizardHost.Find<TextBox>("tb_orientation").Text, north.Text });
            // Puts back the Rectangle shape, the first barrier and an orientation of 0.
            WizardHost.Find<ComboBox>("cb_shape").SelectedIndex = north.SelectedIndex = 0;
            WizardHost.Find<TextBox>("tb_orientation").Text = "0";
        }

        [Fact]
        public void RegionSizesAndOrientationErrorsBlockRun()
        {
            CropManagementTests.WithManagement();
            Expand("cp_RunSimulation");
            Assert.True(CanRun);
            Type("cp_RegionBarriers", "tb_orientation", "");
            // A blank orientation is an error of its own, separate from a value out of range.
            Assert.Equal("1 Error(s)\nMust have a value", Errors("region_error", "lbl_region_error"));
            Assert.False(CanRun);
            Type("cp_RegionBarriers", "tb_orientation", "0");
            string x = WizardHost.Find<TextBox>("tb_x_len").Text;
            Type("cp_RegionBarriers", "tb_x_len", "0");
            // the area follows the sides
            Assert.Equal("2 Error(s)\nMust be positive\nMust be positive", Errors("region_error", "lbl_region_error"));
            Assert.False(CanRun);

            Type("cp_RegionBarriers", "tb_x_len", x);
            Assert.Equal("", Errors("region_error", "lbl_region_error"));
            Assert.True(CanRun);

            // the sides and the area cleared, then an area typed key by key: sides without a ratio stay 0
            TextBox xBox = WizardHost.Find<TextBox>("tb_x_len"), yBox = WizardHost.Find<TextBox>("tb_y_len"), area = WizardHost.Find<TextBox>("tb_area");
            string y = yBox.Text;
            foreach (string box in new[] { "tb_x_len", "tb_y_len", "tb_area" })
                Type("cp_RegionBarriers", box, "");
            Type("cp_RegionBarriers", "tb_area", "1");
            Type("cp_RegionBarriers", "tb_area", "12");
            // An area typed key by key cannot set sides that have no ratio, so both stay 0 and
            // both are reported.
            Assert.Equal(new[] { "0", "0" }, new[] { xBox.Text, yBox.Text });
            Assert.Equal("2 Error(s)\nMust be positive\nMust be positive", Errors("region_error", "lbl_region_error"));
            // with the area cleared, a side holding only the decimal point gives nothing; the side typed then gives the area
            Type("cp_RegionBarriers", "tb_y_len", y);
            Type("cp_RegionBarriers", "tb_area", "");
            // A lone decimal point in the x box must be taken as no value, not as a number, and
            // must not fail.
            Type("cp_RegionBarriers", "tb_x_len", ".");
            Type("cp_RegionBarriers", "tb_x_len", x);
            // With y present and the area cleared, typing x gives the area as x times y over
            // 43,560, rounded to two places. For example, 660 and 660 give "10".
            Assert.Equal(Math.Round(double.Parse(x) * double.Parse(y) / 43560, 2).ToString(), area.Text);
            Assert.True(CanRun);
        }
    }
}
