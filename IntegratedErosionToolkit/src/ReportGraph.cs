/*
 * Shows one chart for each requested graph title in a scrolling window, taking daily series from
 * either an R2 or a WEPS report. A constructor stores the report, and initTypes maps each title to
 * its curves. When the form is first shown, ReportGraph_Shown adds a panel and chart per title
 * with addChart, then fills it with plot, using the report's dates as X values. With a scenario
 * name, the charts are saved as JPEG files under the work directory and the form closes itself.
 * Without one, the charts stay on screen and the File menu can save them merged into one image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using NLog;
using ZedGraph;
using Label = System.Windows.Forms.Label;

using ESRI.ArcGIS.Carto;

namespace IntegratedErosionToolkit
{
    public partial class ReportGraph : Form
    {
        /// <summary>
        /// Curve colours by position within a graph; the longest curve list built by initTypes has
        /// three entries, one per colour.
        /// </summary>
        private List<Color> colors = new List<Color>() { Color.Red, Color.Blue, Color.Green };
        private List<string> graphTypes;
        /// <summary>
        /// Maps a graph title to its curves, each stored as (values, units, curve label); titles in
        /// graphTypes must match these keys exactly for plot to find them.
        /// </summary>
        private Dictionary<string, List<Tuple<double[], string, string>>> types;

        private static Logger LOGGER = LogManager.GetCurrentClassLogger();
        private Logger logger;
        private R2ReportData r2Data;
        private WepsReportData wepsData;
        private AoA aoa;
        private string scenarioName;
        private Settings settings;
        private List<ZedGraphControl> graphs;

        /// <summary>
        /// Each constructor sets the other report field to null, and that choice decides both the
        /// titles available and the dates getDates returns. The report must already be parsed,
        /// because initTypes keeps the array references present at this point.
        /// </summary>
        public ReportGraph(R2ReportData r2Data, List<string> graphTypes, Logger logger, AoA selectedAoA, Settings settings, string scenarioName = null)
        {
            this.logger = logger;
            this.graphTypes = graphTypes;
            this.r2Data = r2Data;
            InitializeComponent();
            this.wepsData = null;

            initTypes(r2Data, this.wepsData);

            this.aoa = selectedAoA;
            this.scenarioName = scenarioName;
            this.settings = settings;
        }

        public ReportGraph(WepsReportData wepsData, List<string> graphTypes, Logger logger, AoA selectedAoA, Settings settings, string scenarioName = null)
        {
            this.logger = logger;
            this.graphTypes = graphTypes;
            this.wepsData = wepsData;
            InitializeComponent();
            this.r2Data = null;

            initTypes(this.r2Data, wepsData);

            this.aoa = selectedAoA;
            this.scenarioName = scenarioName;
            this.settings = settings;
        }

        /// <summary>
        /// Builds types for whichever report is non-null. Each tuple holds the array reference read
        /// now, so a report field reassigned later, such as by parseGraphData's filtering into new
        /// arrays, is not seen here.
        /// </summary>
        private void initTypes(R2ReportData r2Data, WepsReportData wepsData)
        {
            types = new Dictionary<string, List<Tuple<double[], string, string>>> { };
            List<Tuple<double[], string, string>> temp;

            if (r2Data != null)
            {
                temp = new List<Tuple<double[], string, string>>() {
                    new Tuple<double[], string, string>(r2Data.totalSurfRes, r2Data.totalSurfResUnits, "Total surf res."),
                };

                types.Add("Total surf res", temp);

                temp = new List<Tuple<double[], string, string>>() {
                    new Tuple<double[], string, string>(r2Data.netSurfCover, r2Data.netSurfCoverUnits, "Net surf. cover"),
                };

                types.Add("Net surf. cover", temp);

                temp = new List<Tuple<double[], string, string>>() {
                    new Tuple<double[], string, string>(r2Data.liveBiomass, r2Data.liveBiomassUnits, "Live biomass"),
                };

                types.Add("Live biomass", temp);

                temp = new List<Tuple<double[], string, string>>() {
                    new Tuple<double[], string, string>(r2Data.canopyCover, r2Data.canopyCoverUnits, "Canopy cover"),
                };

                types.Add("Canopy cover", temp);

                temp = new List<Tuple<double[], string, string>>() {
                    new Tuple<double[], string, string>(r2Data.standingResidueMass, r2Data.StandingResidueMassUnits, "Standing Residue Mass"),
                };

                types.Add("Standing Residue Mass", temp);

                temp = new List<Tuple<double[], string, string>>() {
                    new Tuple<double[], string, string>(r2Data.slopeSoilLossForConsPlan, r2Data.slopeSoilLossForConsPlanUnits, "Slope soil loss for cons plan"),
                };

                types.Add("Slope soil loss for cons plan", temp);
            }

            if (wepsData != null)
            {
                temp = new List<Tuple<double[], string, string>>() {
                new Tuple<double[],string,string>(wepsData.cropCanopyCover, wepsData.cropCanopyCoverUnits , "Crop Canopy Cover"),
                new Tuple<double[],string,string>(wepsData.flatResidueCover, wepsData.flatResidueCoverUnits , "Flat Residue Cover")
            };

                types.Add("Surface Cover", temp);

                temp = new List<Tuple<double[], string, string>>() {
                new Tuple<double[],string,string>(wepsData.grossTotalSoilLoss, wepsData.grossTotalSoilLossUnits, "Gross Total Soil Loss (erosion)"),
                new Tuple<double[],string,string>(wepsData.creepAndSaltationSoilLoss, wepsData.creepAndSaltationSoilLossUnits, "Creep and Saltation Soil Loss (erosion)"),
                new Tuple<double[],string,string>(wepsData.suspensionSoilLoss, wepsData.suspensionSoilLossUnits, "Suspension Soil Loss (erosion)"),
            };

                types.Add("Total Gross erosion", temp);

                temp = new List<Tuple<double[], string, string>>() {
                new Tuple<double[],string,string>(wepsData.windEnergy, wepsData.windEnergyUnits, "Wind Energy"),
            };

                types.Add("Average wind energy", temp);

                temp = new List<Tuple<double[], string, string>>() {
                new Tuple<double[],string,string>(wepsData.standingCropBiomass, wepsData.standingCropBiomassUnits, "Standing Crop Biomass"),
                new Tuple<double[],string,string>(wepsData.flatResidueBiomass, wepsData.flatResidueBiomassUnits, "Flat Residue Biomass"),
                new Tuple<double[],string,string>(wepsData.standingResidueBiomass, wepsData.standingResidueBiomassUnits, "Standing Residue Biomass"),
            };

                types.Add("Live crop leaf and stem mass", temp);

                temp = new List<Tuple<double[], string, string>>() {
                new Tuple<double[],string,string>(wepsData.belowGroundTotalBiomass, wepsData.belowGroundTotalBiomassUnits, "Below Ground Total Biomass (crop and residue mass)"),
            };

                types.Add("All buried root and residue mass", temp);
            }

        }

        /// <summary>
        /// Adds a 300-pixel table row holding a panel with a hidden chart, a progress bar and an
        /// empty error label, and hands the three controls back for plot. The first call reuses the
        /// single row the designer creates; later calls add a row and raise RowCount.
        /// </summary>
        private void addChart(out ZedGraphControl graphz, out ProgressBar pbar, out Label lbl_error)
        {
            graphz = new ZedGraphControl();
            pbar = new ProgressBar();

            Panel pnl = new Panel();
            lbl_error = new Label();

            pnl.Dock = DockStyle.Fill;

            if (tblp_graphs.Controls.Count > 0)
            {
                RowStyle rs = new RowStyle();
                rs.SizeType = SizeType.Absolute;
                rs.Height = 300;
                tblp_graphs.RowStyles.Add(rs);
                tblp_graphs.RowCount += 1;
            }
            else
            {
                tblp_graphs.RowStyles[0].Height = 300;
            }

            // The panel is placed in the table first: a chart added to a panel not yet shown is not drawn.
            tblp_graphs.Controls.Add(pnl);

            pnl.Controls.Add(graphz);

            graphz.Dock = DockStyle.Fill;
            graphz.Visible = false;
            graphz.IsShowPointValues = true;

            graphz.SaveFileDialog.FilterIndex = 4;
            // Chart save dialogs start in workDir\Assessments\<layer name>\Graphs, which is
            // created here if absent.
            if (!Directory.Exists(settings.workDir + "\\Assessments\\" + aoa.getLayer().Name + "\\Graphs"))
            {
                Directory.CreateDirectory(settings.workDir + "\\Assessments\\" + aoa.getLayer().Name + "\\Graphs");
            }
            graphz.SaveFileDialog.InitialDirectory = settings.workDir + "\\Assessments\\" + aoa.getLayer().Name + "\\Graphs";

            pbar.Anchor = AnchorStyles.None;
            // The bar and label are positioned from the panel's size at this moment.
            pbar.Location = new Point(pnl.Size.Width / 2 - pbar.Size.Width / 2, pnl.Size.Height / 2);
            pbar.BringToFront();
            pnl.Controls.Add(pbar);

            lbl_error.Anchor = AnchorStyles.None;
            lbl_error.Location = new Point(pnl.Size.Width / 2, pnl.Size.Height / 2);
            lbl_error.AutoSize = true;
            lbl_error.Padding = new Padding(3);
            pnl.Controls.Add(lbl_error);

            pbar.Visible = true;
            pbar.Value = 10;
        }

        /// <summary>
        /// Fills one chart from the curves stored under title, pairing dates[j] with values[j], so
        /// each series needs at least as many entries as getDates returns. The chart becomes
        /// visible only if at least one curve was added; otherwise only the error label shows.
        /// </summary>
        private void plot(ZedGraphControl graphz, string title, ProgressBar pBar, Label lbl_error)
        {
            LOGGER.Debug("Plotting graph");
            // Default save name; for example, tract_num 12, pluID 3, scenario Base and title
            // Canopy cover give "T= 12 F= 3 S= Base G= Canopy cover".
            graphz.SaveFileDialog.FileName = "T= " + aoa.tract_num.ToString() +
                                             " F= " + aoa.pluID +
                                             " S= " + scenarioName +
                                             " G= " + title;
            pBar.Visible = true;
            pBar.Value = 20;
            pBar.Value = 50;

            List<Tuple<double[], string, string>> crvs;
            GraphPane myPane = graphz.GraphPane;

            myPane.Title.Text = title;
            myPane.XAxis.Type = AxisType.Date;
            myPane.XAxis.Title.Text = "Date";
            myPane.XAxis.Scale.Format = "MM-dd-yyyy";
            myPane.XAxis.Scale.MinorStep = 1;
            myPane.XAxis.Scale.MinorUnit = DateUnit.Month;
            myPane.XAxis.Scale.MinGrace = 0.0;
            myPane.XAxis.Scale.MaxGrace = 0.0;

            types.TryGetValue(title, out crvs);

            List<DateTime> dates = getDates();

            myPane.XAxis.Scale.MaxAuto = true;
            myPane.XAxis.Scale.MinAuto = true;
            myPane.XAxis.Scale.MinorStepAuto = true;
            myPane.XAxis.Scale.MajorStepAuto = true;
            myPane.YAxis.Scale.MaxAuto = true;
            myPane.YAxis.Scale.MinAuto = true;
            myPane.YAxis.Scale.MinorStepAuto = true;
            myPane.YAxis.Scale.MajorStepAuto = true;

            PointPairList list;
            for (int i = 0; i < crvs.Count; ++i)
            {
                list = new PointPairList();
                double[] values = crvs[i].Item1;

                for (int j = 0; j < dates.Count; ++j)
                {
                    // A null series gives no points. Its label is appended to the error text after
                    // a single "Missing data for " prefix, with no separator between labels. The
                    // label is then recentred and the inner loop stops, so the empty list adds no
                    // curve.
                    if (values == null)
                    {
                        if (lbl_error.Text.Length == 0)
                            lbl_error.Text = "Missing data for ";
                        lbl_error.Text += crvs[i].Item3;
                        lbl_error.Location = new Point(lbl_error.Parent.Size.Width / 2 - lbl_error.Size.Width / 2, lbl_error.Parent.Size.Height / 2);
                        break;
                    }

                    list.Add(new XDate(dates[j]), values[j]);
                }

                if (list.Count > 0)
                {
                    myPane.AddCurve(crvs[i].Item3, list, colors[i]);
                    // The Y-axis title takes the units of the last curve added.
                    myPane.YAxis.Title.Text = crvs[i].Item2;
                }
            }

            // Calculate the Axis Scale Ranges
            myPane.AxisChange();
            pBar.Value = 75;

            pBar.Visible = false;


            if (myPane.CurveList.Count > 0)
            {
                graphz.Visible = true;
            }

        }

        /// <summary>
        /// Returns the dates of whichever report is set; WEPS takes precedence if both are set, and
        /// the result is null if neither is.
        /// </summary>
        private List<DateTime> getDates()
        {
            List<DateTime> dates = null;

            if (r2Data != null)
                dates = r2Data.dates;

            if (wepsData != null)
                dates = wepsData.dates;

            return dates;
        }

        /// <summary>
        /// Runs once when the form first appears. The height is 300 pixels per graph plus 80 for
        /// one or two graphs (380 or 680), and a fixed 640 for three or more. The table is sized at
        /// 300 per graph so pnl_full scrolls. Any exception is logged and shown, and the form
        /// closes when the error dialog returns OK.
        /// </summary>
        private void ReportGraph_Shown(object sender, EventArgs e)
        {
            try
            {
                if (graphTypes.Count < 3)
                    Height = graphTypes.Count * 300 + 80;
                else
                    Height = 640;

                tblp_graphs.Size = new Size(this.Width - 50, graphTypes.Count * 300);

                graphs = new List<ZedGraphControl>();

                ZedGraphControl graphz;
                ProgressBar pBar;
                Label lbl_error;

                for (int i = 0; i < graphTypes.Count; ++i)
                {
                    addChart(out graphz, out pBar, out lbl_error);
                    graphs.Add(graphz);
                    plot(graphz, graphTypes[i], pBar, lbl_error);
                }

                // With a scenario name, every chart is written as its default save name plus .jpg
                // in the Graphs folder, and the form then closes without user action.
                for (int i = 0; i < graphs.Count; ++i)
                {
                    if (scenarioName != null)
                    {
                        using (Image image = graphs[i].GetImage()) image.Save(settings.workDir + "\\Assessments\\" + aoa.getLayer().Name + "\\Graphs\\" +
                            "T= " + aoa.tract_num.ToString() + " F= " + aoa.pluID + " S= " + scenarioName +
                            " G= " + graphs[i].GraphPane.Title.Text + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }

                if (scenarioName != null)
                    Close();
            }
            catch (Exception err)
            {
                logger.Error("Error occured generating graphs:\n\n", err);
                DialogResult result = ErrorForm.show("An error occured during report generation: \n\n" + err);
                if (result == DialogResult.OK)
                    Close();
            }

        }

        /// <summary>
        /// Shares the height left after subtracting 80 evenly across the rows, with a floor of 300.
        /// For example, three graphs at a height of 1280 give rows of 400, while at 800 they stay
        /// at 300.
        /// </summary>
        private void ReportGraph_Resize(object sender, EventArgs e)
        {
            int rowHeight = (Height - 80) / graphTypes.Count;

            if (rowHeight < 300)
                rowHeight = 300;

            foreach (RowStyle rs in tblp_graphs.RowStyles)
            {
                rs.Height = rowHeight;
            }

            tblp_graphs.Size = new Size(this.Width - 50, rowHeight * graphTypes.Count);
        }

        /// <summary>
        /// Asks for a path and saves every chart as one JPEG, combining them in order through
        /// Utils.mergeTwoImages. With no charts, the initial 1x1 bitmap is what gets saved.
        /// </summary>
        private void saveGraphsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            DialogResult result;
            Image img = new Bitmap(1, 1);

            saveFileDialog1.Filter = "Image Files (*.jpg)|*.jpg";

            if (!Directory.Exists(settings.workDir + "\\Assessments\\" + aoa.getLayer().Name + "\\Graphs"))
            {
                Directory.CreateDirectory(settings.workDir + "\\Assessments\\" + aoa.getLayer().Name + "\\Graphs");
            }
            saveFileDialog1.InitialDirectory = settings.workDir + "\\Assessments\\" + aoa.getLayer().Name + "\\Graphs";

            saveFileDialog1.FileName = "T= " + aoa.tract_num.ToString() +
                                             " F= " + aoa.pluID;

            result = saveFileDialog1.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                for (int i = 0; i < graphs.Count; ++i)
                {
                    if (i == 0)
                        img = graphs[i].GetImage();
                    else
                    {
                        img = Utils.mergeTwoImages(img, graphs[i].GetImage());
                    }
                }

                img.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }
    }
}
