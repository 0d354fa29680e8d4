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
        static DataGridView Slope => WizardHost.Find<DataGridView>("dgv_slope_top");
        static bool CanRun => WizardHost.Find<Button>("btn_run_sim").Enabled;

        static void Expand(string panel) => WizardHost.Find<CollapsiblePanel>(panel).PanelState = PanelState.Expanded;

        /// <summary>The wizard's opening panel shown again.</summary>
        public void Dispose() => Expand("cp_CropsOperations");

        /// <summary>AoA 2 shown, then AoA 1 again, as a user selects them on the map.</summary>
        static void AoA2AndBack()
        {
            var layer = WizardHost.Layer("fields");
            WizardHost.SelectOnly(layer, 1);
            Assert.Equal("fields:AoA 2", WizardHost.Find<LinkLabel>("lnk_aoaHeader").Text);
            WizardHost.SelectOnly(layer, 0);
        }

        /// <summary>Types into the panel's box and leaves the panel for Run Simulation: the panel is checked as it closes.</summary>
        static void Type(string panel, string box, string text)
        {
            Expand(panel);
            WizardHost.Find<TextBox>(box).Text = text;
            Expand("cp_RunSimulation");
        }

        /// <summary>The panel's error label: its tooltip when shown, else "".</summary>
        static string Errors(string tip, string label)
        {
            var l = WizardHost.Find<Label>(label);
            return l.Visible ? ((ToolTip)typeof(IETWizard).GetField(tip, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(WizardHost.Wizard)).GetToolTip(l) : "";
        }

        /// <summary>Types a grid cell as a user does: the cell edited and the edit ended.</summary>
        static void Edit(int row, int column, string text)
        {
            Slope.CurrentCell = Slope.Rows[row].Cells[column];
            Slope.BeginEdit(true);
            Slope.EditingControl.Text = text;
            Slope.EndEdit();
        }

        [Fact]
        public void SoilClimateShowsTheAoAsSoilsAndKeepsTheChosenOnes()
        {
            CropManagementTests.WithManagement();
            Expand("cp_SoilClimate");
            var waterUnit = WizardHost.Find<ComboBox>("cb_water_mu");
            var waterSoil = WizardHost.Find<ComboBox>("cb_soil_water");
            var windSoil = WizardHost.Find<ComboBox>("cb_soil_wind");
            Assert.Equal(2, waterUnit.Items.Count);
            Assert.Equal(((Soil)waterSoil.SelectedItem).getKval().ToString(), WizardHost.Find<Label>("lbl_k_factor").Text);
            Assert.Equal("IA/Franklin/GREENVILLE", WizardHost.Find<ComboBox>("cb_climate").Text);

            waterUnit.SelectedIndex = 1;
            Assert.Equal(((MapUnit)waterUnit.SelectedItem).soilComponents, waterSoil.Items.Cast<Soil>());
            windSoil.SelectedIndex = 1;
            Assert.Equal(((Soil)windSoil.SelectedItem).sand_percent.ToString(), WizardHost.Find<Label>("lbl_per_sand").Text);
            string water = waterSoil.Text, wind = windSoil.Text;
            WizardHost.Find<TextBox>("tb_rock_water").Text = "15";
            WizardHost.Find<TextBox>("tb_rock_wind").Text = "20";
            AoA2AndBack();

            Assert.Equal(new[] { water, wind, "15", "20" }, new[] { waterSoil.Text, windSoil.Text,
                WizardHost.Find<TextBox>("tb_rock_water").Text, WizardHost.Find<TextBox>("tb_rock_wind").Text });
            waterUnit.SelectedIndex = windSoil.SelectedIndex = 0;
            WizardHost.Find<TextBox>("tb_rock_water").Text = WizardHost.Find<TextBox>("tb_rock_wind").Text = "0";
        }

        [Fact]
        public void RockFragmentsOutOf0To100OrBlankAreErrorsThatBlockRun()
        {
            CropManagementTests.WithManagement();
            Expand("cp_RunSimulation");
            Assert.True(CanRun);
            Type("cp_SoilClimate", "tb_rock_water", "150");
            Assert.Equal("1 Error(s)\nvalue must be within 0 and 100", Errors("soil_error", "lbl_soil_error"));
            Assert.False(CanRun);
            Type("cp_SoilClimate", "tb_rock_wind", "");
            Assert.Equal("2 Error(s)\nvalue must be within 0 and 100\nvalue can't be blank", Errors("soil_error", "lbl_soil_error"));
            Type("cp_SoilClimate", "tb_rock_water", "100");
            Type("cp_SoilClimate", "tb_rock_wind", "0");
            Assert.Equal("", Errors("soil_error", "lbl_soil_error"));
            Assert.True(CanRun);
            Type("cp_SoilClimate", "tb_rock_water", "0");
        }

        [Fact]
        public void SlopePracticeShowsTheAoAsSlopeAndKeepsSegmentsAndPractices()
        {
            CropManagementTests.WithManagement();
            Expand("cp_SlopePractice");
            int last = Slope.Rows.Count - 1;
            Assert.Equal(RunTests.AoA.slope_segment_rows.Select(r => r.length.ToString()), Slope.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));
            string steepness = (string)Slope.Rows[last].Cells[1].Value, full = (string)Slope.Rows[last].Cells[2].Value, half = (float.Parse(full) / 2).ToString();

            // Add Segment, the total slope length kept: the last segment's length is shared
            using (WizardHost.Answer<LocationMessageBox>(m => WizardHost.Find<Button>(m, "btn_no").PerformClick()))
                Slope.ContextMenuStrip.Items[0].PerformClick();
            Edit(last + 1, 1, "4");
            WizardHost.Find<ComboBox>("cb_contouring").SelectedIndex = 3;
            AoA2AndBack();

            Assert.Equal(new[] { (last + 2).ToString(), "4", half }, Slope.Rows[last + 1].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            Assert.Equal(new[] { steepness, half }, new[] { Slope.Rows[last].Cells[1].Value, Slope.Rows[last].Cells[2].Value });
            Assert.Equal("Rows at 2 percent grade", WizardHost.Find<ComboBox>("cb_contouring").Text);
            // Remove Segment while the new last length cell is edited: its length joins the one before
            Slope.CurrentCell = Slope.Rows[last + 1].Cells[2];
            Slope.BeginEdit(true);
            Slope.ContextMenuStrip.Items[1].PerformClick();
            Slope.EndEdit();
            AoA2AndBack();
            Assert.Equal(last + 1, Slope.Rows.Count);
            Assert.Equal(full, Slope.Rows[last].Cells[2].Value);
            WizardHost.Find<ComboBox>("cb_contouring").SelectedIndex = 0;
        }

        [Fact]
        public void SteepnessSegmentLengthAndTotalLengthErrorsBlockRun()
        {
            CropManagementTests.WithManagement();
            Expand("cp_RunSimulation");
            Assert.True(CanRun);
            Expand("cp_SlopePractice");
            int last = Slope.Rows.Count - 1;
            string steepness = (string)Slope.Rows[0].Cells[1].Value, length = (string)Slope.Rows[last].Cells[2].Value;
            string total = WizardHost.Find<TextBox>("tb_total_length").Text;
            Edit(0, 1, "0");
            Expand("cp_RunSimulation");
            Assert.Equal("1 Error(s)\nInvalid value - This is a percent from 0.001 and 100", Errors("slope_error", "lbl_slope_error"));
            Assert.False(CanRun);
            // the flat slope, shown again, is drawn along the top of the slope grid
            AoA2AndBack();
            var grid = (System.Drawing.Bitmap)WizardHost.Find<PictureBox>("pb_grid").Image;
            Assert.Contains(System.Drawing.Color.Red.ToArgb(), Enumerable.Range(0, grid.Width).Select(x => grid.GetPixel(x, 30).ToArgb()));
            Expand("cp_SlopePractice");
            Edit(0, 1, steepness);
            Edit(last, 2, "0");
            Type("cp_SlopePractice", "tb_total_length", "2000");
            Assert.Equal("2 Error(s)\nInvalid value - Must be a value greater than 0\nTotal length must be a valid number between 0.1 and 1410", Errors("slope_error", "lbl_slope_error"));
            Assert.False(CanRun);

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
            Assert.Equal(Math.Round(double.Parse(x.Text) * double.Parse(y.Text) / 43560, 1), Math.Round(double.Parse(area.Text), 1));

            WizardHost.Find<ComboBox>("cb_shape").SelectedIndex = 1;
            Assert.False(x.Enabled);
            string radius = WizardHost.Find<TextBox>("tb_radius").Text;
            WizardHost.Find<TextBox>("tb_orientation").Text = "45";
            var north = WizardHost.Find<ComboBox>("cb_north");
            north.SelectedIndex = 1;
            Assert.Equal(Math.Round(((Barrier)north.SelectedItem).height * 3.28, 2).ToString(), WizardHost.Find<Label>("lbl_height_n").Text);
            AoA2AndBack();

            Assert.Equal(new[] { "Circle", radius, "45", "Conifer, single row" }, new[] { WizardHost.Find<ComboBox>("cb_shape").Text,
                WizardHost.Find<TextBox>("tb_radius").Text, WizardHost.Find<TextBox>("tb_orientation").Text, north.Text });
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
        }
    }
}
