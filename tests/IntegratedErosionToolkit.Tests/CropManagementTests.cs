/*
 * Drives the hosted wizard's crop management panel through its controls the way a user would, then
 * reads the segments table back as text. Shared helpers reset AoA 1 to no segments (SelectAoA),
 * add a three-operation management (Create), pick builder items by name (Choose) and fire link or
 * label clicks through the controls' protected handlers (Click). The tests cover Create Management
 * with the STIR table's column drag, the management search, loading a management file, editing and
 * removing segments, the Strip Builder, and when the error label shows. Lengths are compared with
 * the slope total that SelectAoA returns, so no test hard-codes the AoA's length.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    // The Crops / Operations panel of the hosted wizard on AoA 1 of the start-up layer: its segments,
    // the rotation builder and the Strip Builder. Each test starts from the AoA with no segment and
    // leaves it with valid ones.
    public class CropManagementTests
    {
        /// <summary>
        /// Reflection flags for the non-public instance members used below: OnClick, OnLinkClicked,
        /// OnMouseDown/Move/Up and the strip form's ietData field.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        static DBLayoutPanel Segments => WizardHost.Find<DBLayoutPanel>("dblp_managementSegments");
        static DBLayoutPanel Rows => WizardHost.Find<DBLayoutPanel>("dblp_rotation");
        static Label Error => WizardHost.Find<Label>("lbl_man_error");

        /// <summary>The segment rows as "name length weps".</summary>
        static IEnumerable<string> SegmentRows => Enumerable.Range(1, Segments.RowCount - 2).Select(row =>
            Segments.GetAnyControlAt(0, row).Text + " " + Segments.GetAnyControlAt(1, row).Text + " " + ((RadioButton)Segments.GetAnyControlAt(2, row)).Checked);

        /// <summary>AoA 1 selected alone: the wizard shows it anew.</summary>
        static void ShowAoA()
        {
            var layer = WizardHost.Started();
            WizardHost.App.Document.FocusMap.ClearSelection();
            layer.Select(new[] { 0 });
        }

        /// <summary>AoA 1 shown with its segments removed; its total slope length.</summary>
        internal static int SelectAoA()
        {
            // After the AoA is shown, column 3 of row 1 removes that segment, so clicking it until
            // only two rows remain empties the table.
            ShowAoA();
            while (Segments.RowCount > 2) Click(Segments.GetAnyControlAt(3, 1));
            // The total slope length text is rounded to a whole number, and the tests build their
            // expected lengths from it.
            return (int)Math.Round(double.Parse(WizardHost.Find<TextBox>("tb_total_length").Text));
        }

        /// <summary>AoA 1 shown with one management, Corn, along its whole slope.</summary>
        internal static void WithManagement()
        {
            SelectAoA();
            Create("Corn", "Chisel", "Planter", "Harvest, killing");
        }

        static void Click(Control label)
        {
            // A LinkLabel reacts to OnLinkClicked with its first link, other controls to OnClick;
            // both methods are protected, so they are invoked by reflection rather than through a
            // mouse event.
            if (label is LinkLabel link)
                typeof(LinkLabel).GetMethod("OnLinkClicked", Private).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            else
                typeof(Control).GetMethod("OnClick", Private).Invoke(label, new object[] { EventArgs.Empty });
        }

        static void Click(string link) => Click(WizardHost.Find<LinkLabel>(link));

        /// <summary>Picks the operation (column 1) or crop (column 2) of a builder row by its name.</summary>
        static void Choose(DBLayoutPanel rows, int column, int row, string name)
        {
            var list = (ComboBox)rows.GetAnyControlAt(column, row);
            // Matches on a backslash followed by the name, so "Chisel" finds
            // "operations\Tillage\Chisel, st. pt." by the start of a path part. First throws if
            // nothing matches, which fails the test.
            list.SelectedItem = list.Items.Cast<object>().First(item => item.ToString().Contains("\\" + name));
        }

        /// <summary>
        /// Reads column 1 of rows 1 through RowCount - 1; unlike SegmentRows, this includes the
        /// panel's last row.
        /// </summary>
        static IEnumerable<string> Operations => Enumerable.Range(1, Rows.RowCount - 1).Select(row => Rows.GetAnyControlAt(1, row).Text);

        static void Save(string name = null)
        {
            if (name != null) WizardHost.Find<TextBox>("tb_manName").Text = name;
            WizardHost.Find<Button>("btn_saveManagement").PerformClick();
        }

        /// <summary>Create Management with an operation in each of the new management's three rows.</summary>
        internal static void Create(string name, params string[] operations)
        {
            Click("lnk_createManagement");
            // Needs at least three operations, since each of rows 1 to 3 takes operations[row -
            // 1]; a shorter array throws IndexOutOfRangeException.
            for (int row = 1; row <= 3; row++) Choose(Rows, 1, row, operations[row - 1]);
            Save(name);
        }

        [Fact]
        public void CreateManagementSavesThreeOperationsAsASegment()
        {
            int total = SelectAoA();
            Click("lnk_createManagement");
            Choose(Rows, 1, 1, "Chisel");
            Choose(Rows, 1, 2, "Planter");
            Choose(Rows, 2, 2, "Corn, grain");
            Choose(Rows, 1, 3, "Harvest, killing");
            // Choosing a crop in row 2 puts "bu" in that row's column 6.
            Assert.Equal("bu", Rows.GetAnyControlAt(6, 2).Text);
            // The crop years' STIR table: a drag from the header cell left of the divider after
            // column 1 moves that divider only, by as far as the pointer went
            double[] widths = null, dragged = null;
            // This handler is set up before the click on lnk_stir below, and it fills widths and
            // dragged for the assertion that follows that click.
            WizardHost.Answer<CropYearSTIRForm>(form =>
            {
                var table = WizardHost.Find<DBTableLayoutPanel>(form, "dblp_cropYears");
                var header = table.GetControlFromPosition(1, 0);
                double[] Widths() => table.ColumnStyles.Cast<ColumnStyle>().Select(c => Math.Round(c.Width, 2)).ToArray();
                void Mouse(string raise, int x) => typeof(Control).GetMethod(raise, Private).Invoke(header, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0) });
                widths = Widths();
                // x0 is the divider after column 1, in the header cell's own coordinates. With
                // columns 120 and 80 wide and the header at Left 120, x0 = 200 - 120 = 80, the
                // cell's right edge.
                int x0 = table.GetColumnWidths().Take(2).Sum() - header.Left;
                Mouse("OnMouseDown", x0);
                Mouse("OnMouseMove", x0 + 10);
                Mouse("OnMouseUp", x0 + 10);
                dragged = Widths();
                // Column widths are percentages, so a 10-pixel move is 10 / table.Width * 100
                // percent. On a 400-pixel table that is 2.5, added to column 1 and taken from
                // column 2.
                double moved = Math.Round(10.0 / table.Width * 100, 2);
                widths[1] += moved;
                widths[2] -= moved;
                form.Close();
            });
            Click("lnk_stir");
            Assert.Equal(widths, dragged);
            Save("Corn, chisel");

            // SegmentRows reads rows 1 through RowCount - 2, leaving out the panel's first and
            // last rows; with RowCount 3 that is row 1 alone. Here the only segment takes the
            // whole slope and is the one marked for WEPS.
            Assert.Equal(new[] { "Corn, chisel " + total + " True" }, SegmentRows);
            Assert.False(Error.Visible);
            // Clicking the name reopens the segment in the builder, where each operation shows its
            // full path.
            Click(Segments.GetAnyControlAt(0, 1));
            Assert.Equal(new[] { @"operations\Tillage\Chisel, st. pt.", @"operations\Planting\Planter, double disk opnr",
                @"operations\Harvest\Harvest, killing crop 50pct standing stubble" }, Operations);
            Assert.Equal(@"crops\Corn\Corn, grain", Rows.GetAnyControlAt(2, 2).Text);
            Save();
        }

        [Fact]
        public void ManagementSearchFindsOneAndAddsIt()
        {
            int total = SelectAoA();
            Click("lnk_managementSearch");
            WizardHost.Find<TextBox>("tb_search").Text = "corn soybean";
            WizardHost.Find<Button>("btn_search").PerformClick();
            var found = WizardHost.Find<ComboBox>("cb_searchResults");
            // The search terms give exactly one result here, and selecting it loads the builder's
            // six rows.
            Assert.Equal(new[] { @"managements\Rotations\Corn; Soybean, conventional tillage" }, found.Items.Cast<string>());
            found.SelectedIndex = 0;
            Assert.Equal(6, Operations.Count());
            // The STIR of the LMOD lists' operations, which the search's preview rows do not carry
            Assert.Equal("STIR: 38.4", WizardHost.Find<LinkLabel>("lnk_stir").Text);
            Save();

            Assert.Equal(new[] { "Corn; Soybean, conventional tillage " + total + " True" }, SegmentRows);
        }

        [Fact]
        public void LoadLocalManagementOpensAFileAndAddsIt()
        {
            int total = SelectAoA();
            var local = new LMODData.LMODManagement("Soybean, disked", "managements");
            local.addManDatum(new LMODData.ManagementDatum(new DateTime(2030, 4, 20), false, new LMODData.LMODOperation("Disk, tandem secondary op.", @"operations\Tillage", "", false, false, 0),
                new LMODData.LMODCrop(), new LMODData.LMODResidue(), "", "", "", ""));
            string file = Path.GetFullPath("soybean.json");
            File.WriteAllText(file, local.toJsonString());
            // Mono's file dialog opens on the folder it last showed, or else on the desktop folder,
            // which must exist for Open: the scratch folder
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Environment.CurrentDirectory);
            WizardHost.ChooseFile("soybean.json");
            Click("lnk_loadLocal");
            // Loading is done only once the name box is filled, so the test waits for that rather
            // than reading right after the click.
            WizardHost.WaitFor(() => WizardHost.Find<TextBox>("tb_manName").Text != "");
            Assert.Equal(new[] { @"operations\Tillage\Disk, tandem secondary op." }, Operations);
            Save();

            Assert.Equal(new[] { "Soybean, disked " + total + " True" }, SegmentRows);

            // a file with no management rows is refused before the builder opens, which then lays out its next rows
            File.WriteAllText("notes.json", "{\"notes\": \"x\"}");
            string refused = null;
            WizardHost.ChooseFile("notes.json");
            // The refusal shows in an ErrorForm; its text box is read and the form closed.
            WizardHost.Answer<ErrorForm>(f => { refused = WizardHost.Find<RichTextBox>(f, "rtb_stackTrace").Text; f.Close(); });
            Click("lnk_loadLocal");
            Assert.Equal("The file " + Path.GetFullPath("notes.json") + " does not hold a management.", refused);
            Create("Chiseled", "Chisel", "Planter", "Harvest, killing");
            // A nonzero Top for row 1 shows that the builder laid out its rows after the refused
            // load.
            Assert.NotEqual(0, Rows.GetAnyControlAt(1, 1).Top);
            // The new segment gets no length, because the loaded one already takes the whole
            // slope, and it is not the WEPS one.
            Assert.Equal(new[] { "Soybean, disked " + total + " True", "Chiseled 0 False" }, SegmentRows);
        }

        [Fact]
        public void ANameLinkEditsItsSegmentTheTrashIconRemovesOneAndTheRowsKeepLengthAndWEPS()
        {
            int total = SelectAoA();
            Create("First", "Chisel", "Planter", "Harvest, killing");
            Create("Second", "Disk", "Drill", "Harvest, killing");
            // A second segment starts at 0 length and unchecked for WEPS, while the first keeps
            // both.
            Assert.Equal(new[] { "First " + total + " True", "Second 0 False" }, SegmentRows);

            Click(Segments.GetAnyControlAt(0, 2));
            Assert.Equal("Second", WizardHost.Find<TextBox>("tb_manName").Text);
            Choose(Rows, 1, 1, "Chisel");
            Save("Second, chiseled");
            Assert.Equal(new[] { "First " + total + " True", "Second, chiseled 0 False" }, SegmentRows);
            Click(Segments.GetAnyControlAt(0, 2));
            Assert.Equal(@"operations\Tillage\Chisel, st. pt.", Operations.First());
            Save();

            // Removing First leaves Second with 0 length and no WEPS mark, so both are set by hand
            // before the error label is checked.
            Click(Segments.GetAnyControlAt(3, 1));
            Segments.GetAnyControlAt(1, 1).Text = total.ToString();
            ((RadioButton)Segments.GetAnyControlAt(2, 1)).Checked = true;
            Assert.False(Error.Visible);
            // Showing the AoA again reads the segments back, which proves the edits were kept.
            ShowAoA();
            Assert.Equal(new[] { "Second, chiseled " + total + " True" }, SegmentRows);
        }

        [Fact]
        public void StripBuilderWritesAStripSystemOfTwoManagements()
        {
            int total = SelectAoA();
            Create("Corn, chisel", "Chisel", "Planter", "Harvest, killing");
            bool zeroRefused = false;
            Exception pasted = null;
            string[] cancelled = null;
            // Every step in the Strip Builder runs in this handler, which is set up before
            // btn_builder is clicked below.
            WizardHost.Answer<FormStripCropping>(form =>
            {
                var strips = WizardHost.Find<DBLayoutPanel>(form, "dbl_strips");
                var create = WizardHost.Find<Button>(form, "btn_createSystem");
                ((ComboBox)strips.GetAnyControlAt(0, 1)).SelectedIndex = 0;
                // a length of 0 written as "00" is refused
                strips.GetAnyControlAt(1, 1).Text = "00";
                // Checked right after the text change: a zero length leaves btn_createSystem
                // disabled.
                zeroRefused = !create.Enabled;
                strips.GetAnyControlAt(1, 1).Text = (total - 50).ToString();
                var second = (ComboBox)strips.GetAnyControlAt(0, 2);
                second.SelectedIndex = second.Items.Count - 1;
                // "Create new management..." opens the builder
                var rows = WizardHost.Find<DBLayoutPanel>(form, "dblp_rotation");
                Choose(rows, 1, 1, "Disk");
                Choose(rows, 1, 2, "Drill");
                Choose(rows, 1, 3, "Harvest, killing");
                WizardHost.Find<TextBox>(form, "tb_manName").Text = "Wheat";
                WizardHost.Find<Button>(form, "btn_saveManagement").PerformClick();
                // text pasted into the Times amount
                WizardHost.Find<RadioButton>(form, "rb_times").Checked = true;
                // Record.Exception catches anything the text change throws; the later assertion
                // expects nothing was thrown.
                pasted = Record.Exception(() => WizardHost.Find<RichTextBox>(form, "tb_amount").Text = "2x");
                WizardHost.Find<RadioButton>(form, "rb_lengthOfSlope").Checked = true;
                // Cancel on the unmanaged-length prompt keeps the AoA's management to edit the lengths
                strips.GetAnyControlAt(1, 2).Text = "40";
                // Strip lengths of total - 50 and 40 leave 10 unmanaged, so the prompt shows, and
                // its cancel button is pressed.
                WizardHost.Answer<LocationMessageBox>(m => WizardHost.Find<Button>(m, "btn_cancel_ok").PerformClick());
                create.PerformClick();
                // The form's private ietData is read to see the AoA's managements straight after
                // the cancelled create.
                var aoa = ((IETWizardData)typeof(FormStripCropping).GetField("ietData", Private).GetValue(form)).selectedAoAs[0];
                cancelled = aoa.managements.Select(m => m.name).ToArray();
                // With 50, the strips add up to the slope total and the create goes through.
                strips.GetAnyControlAt(1, 2).Text = "50";
                create.PerformClick();
            });
            WizardHost.Find<Button>("btn_builder").PerformClick();

            Assert.True(zeroRefused);
            Assert.Null(pasted);
            Assert.Equal(new[] { "Corn, chisel" }, cancelled);
            Assert.Equal(new[] { "Corn, chisel " + (total - 50) + " True", "Wheat 50 False" }, SegmentRows);
            Assert.False(Error.Visible);

            // A slope of a fractional length: the first strip and the Feet amount start at its whole feet
            string first = null, feet = null, system = null;
            // The slope is set 0.5 short of total; with total 300 that is 299.5, and the three
            // readings below are each asserted as 299.
            WizardHost.TypeSlopeLength((total - 0.5).ToString());
            try
            {
                WizardHost.Answer<FormStripCropping>(form =>
                {
                    var strips = WizardHost.Find<DBLayoutPanel>(form, "dbl_strips");
                    ((ComboBox)strips.GetAnyControlAt(0, 1)).SelectedIndex = 0;
                    first = strips.GetAnyControlAt(1, 1).Text;
                    WizardHost.Find<RadioButton>(form, "rb_ft").Checked = true;
                    feet = WizardHost.Find<RichTextBox>(form, "tb_amount").Text;
                    system = WizardHost.Find<Label>(form, "lbl_stripSystemLengthValue").Text;
                    Click(WizardHost.Find<LinkLabel>(form, "lnk_Cancel"));
                });
                WizardHost.Find<Button>("btn_builder").PerformClick();
            }
            finally
            {
                // Restores the whole slope length even if a step fails, so the AoA keeps the
                // length that later tests read.
                WizardHost.TypeSlopeLength(total.ToString());
            }
            Assert.Equal((total - 1).ToString(), first);
            Assert.Equal((total - 1).ToString(), feet);
            Assert.Equal((total - 1).ToString(), system);
        }

        [Fact]
        public void TheErrorLabelShowsForNoSegmentOneWithNoOperationsLengthsOffTheSlopeAndNoWEPSSegment()
        {
            int total = SelectAoA();
            Assert.True(Error.Visible);

            Click("lnk_createManagement");
            // Column 8 of each builder row removes it; going from row 3 up to row 1 clears all
            // three rows, so "Empty" is saved with no operations.
            for (int row = 3; row > 0; row--) Click(Rows.GetAnyControlAt(8, row));
            Save("Empty");
            Assert.Equal(new[] { "Empty " + total + " True" }, SegmentRows);
            Assert.True(Error.Visible);
            Click(Segments.GetAnyControlAt(0, 1));
            Click("lnk_addOperation");
            Choose(Rows, 1, 1, "Chisel");
            // Adding one operation to the reopened segment clears the error.
            Save("Chisel");
            Assert.False(Error.Visible);

            // Lengths are checked as the AoA is shown again
            Segments.GetAnyControlAt(1, 1).Text = (total - 1).ToString();
            // The shortened length is asserted only after ShowAoA, which shows the error;
            // restoring total and showing the AoA again hides it.
            ShowAoA();
            Assert.True(Error.Visible);
            Segments.GetAnyControlAt(1, 1).Text = total.ToString();
            ShowAoA();
            Assert.False(Error.Visible);
            // A new segment gets what length is left: none
            Create("Second", "Disk", "Drill", "Harvest, killing");
            Assert.True(Error.Visible);
            // Giving Second the whole slope and then removing the first segment leaves the lengths
            // right but no segment marked for WEPS.
            Segments.GetAnyControlAt(1, 2).Text = total.ToString();
            // the segment marked for WEPS removed
            Click(Segments.GetAnyControlAt(3, 1));
            Assert.Equal(new[] { "Second " + total + " False" }, SegmentRows);
            Assert.True(Error.Visible);
            ((RadioButton)Segments.GetAnyControlAt(2, 1)).Checked = true;
            Assert.False(Error.Visible);
        }
    }
}
