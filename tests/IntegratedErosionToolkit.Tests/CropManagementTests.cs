using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    // The Crops / Operations panel of the hosted wizard: its segments and the rotation builder.
    public class CropManagementTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        static IETWizard W => WizardHost.Wizard;
        static DBLayoutPanel Segments => WizardHost.Find<DBLayoutPanel>("dblp_managementSegments");
        static DBLayoutPanel Rows => WizardHost.Find<DBLayoutPanel>("dblp_rotation");

        /// <summary>
        /// The wizard's data, with the LMOD lists start-up loads from the services.
        /// </summary>
        static IETWizardData Data
        {
            get
            {
                var data = (IETWizardData)typeof(IETWizard).GetField("ietData", Private).GetValue(W);
                if (data.allOps.Count == 0)
                {
                    Service.LoadOps(new List<LMODData.LMODOperation>(), out data.allOps);
                    Service.LoadCrops(new List<LMODData.LMODCrop>(), out data.allCrops);
                    Service.LoadResidues(new List<LMODData.LMODResidue>(), out data.allResidues);
                }
                return data;
            }
        }

        /// <summary>
        /// A new AoA with these segments, alone in the selection, its panel loaded.
        /// </summary>
        static AoA SelectNewAoA(params IETManagement[] segments)
        {
            IETWizardData data = Data;
            var aoa = new AoA("AoA " + (data.allAoAs.Count + 1), Guid.NewGuid().ToString());
            aoa.rot_mans_draft.Add(Utils.getDefaultManagement());
            aoa.managements.AddRange(segments);
            data.allAoAs.Add(aoa);
            data.selectedAoAs.Clear();
            data.selectedAoAs.Add(aoa);
            typeof(IETWizard).GetMethod("loadCropsOperations", Private).Invoke(W, null);
            return aoa;
        }

        static LMODData.LMODOperation Op(string name) => Data.allOps.Single(o => o.name.StartsWith(name));

        static LMODData.ManagementDatum Datum(int month, string op, LMODData.LMODCrop crop = null, string yield = "") =>
            new LMODData.ManagementDatum(new DateTime(2030, month, 1), false, Op(op), crop ?? new LMODData.LMODCrop(), new LMODData.LMODResidue(), "", yield, crop == null ? "" : crop.harvest_units, "");

        static IETManagement Segment(string name, int length, bool weps, params LMODData.ManagementDatum[] data)
        {
            var man = new LMODData.LMODManagement(name, "managements");
            foreach (var datum in data) man.addManDatum(datum);
            return new IETManagement { name = name, rot_mans = new List<LMODData.LMODManagement> { man }, length = length, weps = weps };
        }

        static void Click(LinkLabel link) =>
            typeof(LinkLabel).GetMethod("OnLinkClicked", Private).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });

        static void Click(string link) => Click(WizardHost.Find<LinkLabel>(link));

        static void ChooseOperation(DBLayoutPanel rows, int row, string op) => ((ComboBox)rows.GetAnyControlAt(1, row)).SelectedItem = Op(op);

        static void Save(string name)
        {
            WizardHost.Find<TextBox>("tb_manName").Text = name;
            WizardHost.Find<Button>("btn_saveManagement").PerformClick();
        }

        [Fact]
        public void CreateManagementSavesThreeOperationsAsASegment()
        {
            AoA aoa = SelectNewAoA();
            Click("lnk_createManagement");
            Assert.Equal(4, Rows.RowCount);
            ChooseOperation(Rows, 1, "Chisel");
            ChooseOperation(Rows, 2, "Planter");
            ((ComboBox)Rows.GetAnyControlAt(2, 2)).SelectedItem = Data.allCrops.Single(c => c.name == "Corn, grain");
            ChooseOperation(Rows, 3, "Harvest, killing");
            Save("Corn, chisel");

            IETManagement man = aoa.managements.Single();
            Assert.Equal("Corn, chisel", man.name);
            Assert.Equal(new[] { "Chisel, st. pt.", "Planter, double disk opnr", "Harvest, killing crop 50pct standing stubble" }, man.man.man_data.Select(d => d.op.name));
            Assert.Equal("bu", man.man.man_data[1].yield_unit);
            Assert.True(man.man.man_data[2].interval);
            Assert.Equal(300, man.length);
            Assert.True(man.weps);
            Assert.Equal("Corn, chisel", Segments.GetAnyControlAt(0, 1).Text);
            Assert.Empty(aoa.rot_mans_draft);
        }

        [Fact]
        public void ManagementSearchFindsOneAndAddsIt()
        {
            AoA aoa = SelectNewAoA();
            Click("lnk_managementSearch");
            WizardHost.Find<TextBox>("tb_search").Text = "corn soybean";
            WizardHost.Find<Button>("btn_search").PerformClick();
            var found = WizardHost.Find<ComboBox>("cb_searchResults");
            Assert.Equal(new[] { @"managements\Rotations\Corn; Soybean, conventional tillage" }, found.Items.Cast<string>());
            found.SelectedIndex = 0;
            WizardHost.Find<Button>("btn_saveManagement").PerformClick();

            IETManagement man = aoa.managements.Single();
            Assert.Equal("Corn; Soybean, conventional tillage", man.name);
            Assert.Equal(6, man.man.man_data.Count);
            // The operations of the LMOD lists, with their STIR, not the preview's
            Assert.Equal(42.5, man.man.man_data[0].op.stir);
            Assert.Equal("Soybean, mw 30in rows", man.man.man_data[4].crop.name);
        }

        [Fact]
        public void LoadLocalManagementOpensAFileAndAddsIt()
        {
            AoA aoa = SelectNewAoA();
            LMODData.LMODCrop soybean = Data.allCrops.Single(c => c.name.StartsWith("Soybean"));
            LMODData.LMODManagement local = Segment("Soybean, disked", 0, false, Datum(4, "Disk"), Datum(5, "Planter", soybean, "45")).rot_mans[0];
            string file = Path.GetFullPath("soybean.json");
            File.WriteAllText(file, local.toJsonString());
            WizardHost.Answer<Form>(dialog =>
            {
                dialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
            });
            Click("lnk_loadLocal");
            WizardHost.WaitFor(() => WizardHost.Find<TextBox>("tb_manName").Text != "");
            WizardHost.Find<Button>("btn_saveManagement").PerformClick();

            IETManagement man = aoa.managements.Single();
            Assert.Equal("Soybean, disked", man.name);
            Assert.Equal(new[] { "Disk, tandem secondary op.", "Planter, double disk opnr" }, man.man.man_data.Select(d => d.op.name));
            Assert.Equal("45", man.man.man_data[1].yield);
        }

        [Fact]
        public void ANameLinkEditsItsSegmentAndTheTrashIconRemovesOne()
        {
            AoA aoa = SelectNewAoA(Segment("First", 150, true, Datum(4, "Chisel")), Segment("Second", 150, false, Datum(4, "Chisel")));
            Click((LinkLabel)Segments.GetAnyControlAt(0, 2));
            Assert.Equal("Second", WizardHost.Find<TextBox>("tb_manName").Text);
            ChooseOperation(Rows, 1, "Disk");
            Save("Second, disked");

            Assert.Equal(new[] { "First", "Second, disked" }, aoa.managements.Select(m => m.name));
            Assert.Equal("Disk, tandem secondary op.", aoa.managements[1].man.man_data.Single().op.name);
            Assert.Equal(150, aoa.managements[1].length);
            Assert.Equal("Second, disked", Segments.GetAnyControlAt(0, 2).Text);

            typeof(Control).GetMethod("OnClick", Private).Invoke(Segments.GetAnyControlAt(3, 1), new object[] { EventArgs.Empty });
            Assert.Equal(new[] { "Second, disked" }, aoa.managements.Select(m => m.name));
            Assert.Equal("Second, disked", Segments.GetAnyControlAt(0, 1).Text);
            Assert.Equal(3, Segments.RowCount);
        }

        [Fact]
        public void StripBuilderWritesAStripSystemOfTwoManagements()
        {
            AoA aoa = SelectNewAoA(Segment("Corn, chisel", 300, true, Datum(4, "Chisel")));
            WizardHost.Answer<FormStripCropping>(form =>
            {
                Func<string, Control> find = name => form.Controls.Find(name, true).Single();
                var strips = (DBLayoutPanel)find("dbl_strips");
                ((ComboBox)strips.GetAnyControlAt(0, 1)).SelectedIndex = 0;
                strips.GetAnyControlAt(1, 1).Text = "100";
                var second = (ComboBox)strips.GetAnyControlAt(0, 2);
                second.SelectedIndex = second.Items.Count - 1;
                // "Create new management..." opens the builder
                var rows = (DBLayoutPanel)find("dblp_rotation");
                ChooseOperation(rows, 1, "Disk");
                ChooseOperation(rows, 2, "Drill");
                ChooseOperation(rows, 3, "Harvest, killing");
                find("tb_manName").Text = "Wheat";
                ((Button)find("btn_saveManagement")).PerformClick();
                strips.GetAnyControlAt(1, 2).Text = "50";
                ((Button)find("btn_createSystem")).PerformClick();
            });
            WizardHost.Find<Button>("btn_builder").PerformClick();

            Assert.Equal(new[] { "Corn, chisel", "Wheat", "Corn, chisel", "Wheat" }, aoa.managements.Select(m => m.name));
            Assert.Equal(new[] { 100, 50, 100, 50 }, aoa.managements.Select(m => m.length));
            Assert.Equal(new[] { true, false, false, false }, aoa.managements.Select(m => m.weps));
            Assert.Equal("Wheat", Segments.GetAnyControlAt(0, 4).Text);
        }

        [Fact]
        public void ManagementErrorsListWhatTheSegmentsLack()
        {
            AoA aoa = SelectNewAoA();
            Func<List<string>> errors = () =>
            {
                typeof(IETWizard).GetMethod("man_check_errors", Private).Invoke(W, null);
                return (List<string>)typeof(IETWizard).GetField("man_errors", Private).GetValue(W);
            };
            Assert.Equal(new[] { "You must add at least one management segment." }, errors());

            aoa.managements.Add(Segment("Empty", 300, true));
            Assert.Equal(new[] { "Management Empty has no operations." }, errors());

            aoa.managements[0] = Segment("Corn", 200, false, Datum(4, "Chisel"));
            Assert.Equal(new[] { "The management segment lengths add up to 200ft., not to the total slope length of 300ft.",
                "You must mark one management segment for use with WEPS." }, errors());

            aoa.managements.Add(Segment("Wheat", 100, true, Datum(4, "Drill")));
            Assert.Empty(errors());
        }
    }
}
