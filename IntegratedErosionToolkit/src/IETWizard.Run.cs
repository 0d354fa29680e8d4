/*
 * Runs the erosion models for the first selected AoA and turns their answers into the wizard's
 * grids and per-interval report data. A run clears the AoA's earlier results and the result panes,
 * copies the slope rows, and builds one interval record per management entry. It then posts the
 * RUSLE2 request, whose response is handed to asyncRun; run_weps posts WEPS the same way.
 * fillR2Results and fillStirResults copy values from the response JSON into the AoA and into
 * run_rows[0]. fillIntervalData sums WEPS and R2 outputs into the list buildIntervalData made.
 * Saving moves run_rows[0] into run_rows[1] and clears row 0; canceling stops modelPoller and asks
 * each running service to cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using System.Net;
using NLog;
using ESRI.ArcGIS.Geodatabase;
using static IntegratedErosionToolkit.LMODData;
using ESRI.ArcGIS.Framework;
using System.Timers;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ZedGraph;

namespace IntegratedErosionToolkit
{
    public partial class IETWizard : UserControl
    {
        /// <summary>
        /// Columns past index 2 are compared as numbers and the first three as text, so "10" sorts
        /// after "9" in a numeric column, while as text it would sort before. Text that fails to
        /// parse counts as 0, because TryParse sets its out value to 0 on failure.
        /// </summary>
        private void dgv_summaries_sortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            double value1;
            double value2;
            int comparison = 0;

            if (e.Column.Index > 2)
            {
                double.TryParse(e.CellValue1.ToString(), out value1);
                double.TryParse(e.CellValue2.ToString(), out value2);

                // A NaN value fails all three tests, so it leaves comparison at 0 and ranks equal
                // to any other value.
                if (value1 > value2)
                    comparison = 1;
                if (value1 < value2)
                    comparison = -1;
                if(value1 == value2)
                    comparison = 0;

                e.SortResult = comparison;
            }
            else
            {
                e.SortResult = String.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());
            }

            // Setting Handled makes the grid use SortResult instead of its own comparison.
            e.Handled = true;
        }

        /// <summary>
        /// Mono's grid sorts a header click by its own rules and never raises SortCompare, so the
        /// rows are put again in the order dgv_summaries_sortCompare gives, in the direction the
        /// click chose.
        /// </summary>
        private void dgv_summaries_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridViewRow[] rows = new DataGridViewRow[dgv_summaries.Rows.Count];
            // Any SortOrder other than Descending, None included, gives an ascending sort.
            int direction = dgv_summaries.SortOrder == SortOrder.Descending ? -1 : 1;

            // The rows are copied into an array, sorted there and added back, because the grid's
            // row collection has no sort of its own that takes a comparer.
            dgv_summaries.Rows.CopyTo(rows, 0);
            Array.Sort(rows, (r1, r2) =>
            {
                // A SortCompare argument is built for each pair so the header click uses exactly
                // the rule of dgv_summaries_sortCompare.
                DataGridViewSortCompareEventArgs args = new DataGridViewSortCompareEventArgs(dgv_summaries.Columns[e.ColumnIndex], r1.Cells[e.ColumnIndex].Value, r2.Cells[e.ColumnIndex].Value, r1.Index, r2.Index);
                dgv_summaries_sortCompare(dgv_summaries, args);
                // Multiplying by -1 reverses the order, so a descending sort puts the largest
                // number first.
                return args.SortResult * direction;
            });
            // Array.Sort is not stable, so rows that compare equal may change their relative order
            // after the grid is refilled.
            dgv_summaries.Rows.Clear();
            dgv_summaries.Rows.AddRange(rows);
        }

        /// <summary>
        /// Builds runningAoA.ietReportData.intervalData with one entry per man_data entry, null
        /// where the entry does not mark an interval. fillIntervalData indexes this list with
        /// man_data positions, so it relies on the two lists lining up. Reads runningAoA.r_wepsMan,
        /// which run_simulation sets first.
        /// </summary>
        private void buildIntervalData(AoA runningAoA)
        {
            List<CropYear> cropYears;
            IntervalData newData = null;
            IETManagement wepsMan = runningAoA.r_wepsMan;
            int cyCounter = 0;
            DateTime lastEndDate;
            bool isFirstInterval = true;
            int duration = wepsMan.man.man_data[wepsMan.man.man_data.Count - 1].date.Year - wepsMan.man.man_data[0].date.Year + 1;

            // cropYears holds one entry per interval in date order, and cyCounter takes the next
            // one each time man_data marks an interval.
            cropYears = wepsMan.getCropYearStirValues();
            // lastEndDate is the end date of the last crop year and anchors the start of the first
            // interval.
            lastEndDate = cropYears[cropYears.Count - 1].endDate;

            // A fresh list replaces any intervals left over from an earlier run.
            runningAoA.ietReportData.intervalData = new List<IntervalData>();

            for (int ctr = 0; ctr < wepsMan.man.man_data.Count; ctr++)
            {
                newData = null;

                // Each interval entry takes the next crop year in turn, so getCropYearStirValues
                // must return at least as many crop years as there are interval entries.
                if (wepsMan.man.man_data[ctr].interval)
                {
                    newData = new IntervalData();
                    newData.startDate = cropYears[cyCounter].startDate;
                    newData.endDate = cropYears[cyCounter].endDate;
                    newData.stir = cropYears[cyCounter].stir;

                    if (isFirstInterval)
                    {
                        // The first interval is counted from the day after the end date moved back
                        // by the management's duration in years, not from its own start date.
                        // Example: lastEndDate = 2020-12-31 and a duration of 3 give 2018-01-01; an end
                        // date of 2018-05-01 then gives 120 + 1 = 121 days.
                        newData.daysInInterval = newData.endDate.Subtract(lastEndDate.AddYears(-wepsMan.getDurationInMan()).AddDays(1)).Days + 1;
                        isFirstInterval = false;
                    }
                    else
                    {
                        // The day count is inclusive: a start of 2019-01-01 and an end of
                        // 2019-12-31 give 364 + 1 = 365 days.
                        newData.daysInInterval = newData.endDate.Subtract(newData.startDate).Days + 1;
                    }

                    // 365 days give 1.0 years and 366 days about 1.0027 years.
                    newData.interval_years = newData.daysInInterval / 365.0;

                    cyCounter++;
                }
                else
                {
                    newData = null;
                }

                // Non-interval entries are added as null so that index ctr still matches
                // man_data[ctr].
                runningAoA.ietReportData.intervalData.Add(newData);
            }
        }

        /// <summary>
        /// Sums the WEPS results and R2 results of the AoA into the intervals of its management
        /// </summary>
        /// <param name="runningAoA"></param>
        /// <param name="wepsman"></param>
        private void fillIntervalData(AoA runningAoA, IETManagement wepsman)
        {
            // Totals keep growing across WEPS results and are only written out and reset when a
            // result's end date reaches an interval entry of the management.
            double total_windErosion = 0.0, total_water = 0.0, total_creepSaltation = 0.0, total_suspension = 0.0, total_pm10 = 0.0, total_fuel = 0.0;
            // man_counter only moves forward, and only past an entry whose date equals the current
            // result's end date. Every man_data date must therefore appear, in order, among the
            // result end dates; otherwise the counter stalls and later intervals stay unfilled.
            int man_counter = 0;
            // Holds the first interval that received totals, so the sums left after the last
            // interval can be added to it.
            IntervalData workingInterval = null;

            //For each set of WEPS results...
            for (int ctr = 0; ctr < runningAoA.wepsReportData.data.Count; ctr++)
            {
                //Sum the results up until we reach the end of an interval
                total_windErosion += runningAoA.wepsReportData.data[ctr].windErosion;
                total_creepSaltation += runningAoA.wepsReportData.data[ctr].creepSaltation;
                total_suspension += runningAoA.wepsReportData.data[ctr].suspension;
                total_pm10 += runningAoA.wepsReportData.data[ctr].pm10;
                total_fuel += runningAoA.wepsReportData.data[ctr].fuel;

                //While the management dates match the WEPS date, store the results in the appropriate interval
                while (man_counter < wepsman.man.man_data.Count && DateTime.Equals(runningAoA.wepsReportData.data[ctr].endDate.Date, wepsman.man.man_data[man_counter].date.Date))
                {
                    if (wepsman.man.man_data[man_counter].interval)
                    {
                        if (workingInterval == null)
                            workingInterval = runningAoA.ietReportData.intervalData[man_counter];

                        // These assignments overwrite rather than add, so each interval holds only
                        // the sums since the previous interval entry.
                        runningAoA.ietReportData.intervalData[man_counter].creepSaltation = total_creepSaltation;
                        runningAoA.ietReportData.intervalData[man_counter].pm10 = total_pm10;
                        runningAoA.ietReportData.intervalData[man_counter].suspension = total_suspension;
                        runningAoA.ietReportData.intervalData[man_counter].windErosion = total_windErosion;
                        runningAoA.ietReportData.intervalData[man_counter].fuel = total_fuel;

                        //Reset totals
                        total_windErosion = 0.0;
                        total_creepSaltation = 0.0;
                        total_suspension = 0.0;
                        total_pm10 = 0.0;
                        total_fuel = 0.0;
                    }

                    man_counter++;
                }
            }

            //Add what is left after the last interval to the first interval
            if (!wepsman.man.man_data[wepsman.man.man_data.Count - 1].interval && workingInterval != null)
            {
                workingInterval.creepSaltation += total_creepSaltation;
                workingInterval.pm10 += total_pm10;
                workingInterval.suspension += total_suspension;
                workingInterval.windErosion += total_windErosion;
                workingInterval.fuel += total_fuel;
            }

            // Water erosion is only filled when the first management's weps flag is set; otherwise
            // waterErosion keeps its default.
            if (runningAoA.managements[0].weps)
            {
                man_counter = 0;
                workingInterval = null;

                //For each R2 result...
                for (int ctr = 0; ctr < runningAoA.r2ReportData.dates.Count; ctr++)
                {
                    //Sum the results up until we reach the end of an interval
                    total_water += runningAoA.r2ReportData.data[ctr].erosion;

                    //While the management dates match the R2 date, store the results in the appropriate interval
                    while (man_counter < wepsman.man.man_data.Count && DateTime.Equals(runningAoA.r2ReportData.data[ctr].startDate.Date, wepsman.man.man_data[man_counter].date.Date))
                    {
                        if (wepsman.man.man_data[man_counter].interval)
                        {
                            if (workingInterval == null)
                                workingInterval = runningAoA.ietReportData.intervalData[man_counter];

                            runningAoA.ietReportData.intervalData[man_counter].waterErosion = total_water;

                            //Reset totals
                            total_water = 0.0;
                        }

                        man_counter++;
                    }
                }

                //Add what is left after the last interval to the first interval
                if (!wepsman.man.man_data[wepsman.man.man_data.Count - 1].interval && workingInterval != null)
                    workingInterval.waterErosion += total_water;

                //Convert R2 units to T/a-yr
                foreach(IntervalData i in runningAoA.ietReportData.intervalData)
                {
                    if(i != null)
                    {
                        i.waterErosion = i.waterErosion / 365.0;
                    }
                }
            }
        }

        #region nav_buttons

        /// <summary>
        /// Runs the simulation with the specified AoA's data.
        /// </summary>
        /// <param name="sender">The object that called this function</param>
        /// <param name="e">Event arguments</param>
        private void btn_run_sim_Click(object sender, EventArgs e)
        {
            // Buttons are disabled before the run so a second run can't start on the same AoA.
            // setFailed or the cancel button enables them again. State and layer data are saved
            // before run_simulation reads the AoA.
            AoA runningAoA = ietData.selectedAoAs[0];

            btn_run_sim.Enabled = false;
            btn_feedback.Enabled = false;
            cp_AnalyzeResults.Enabled = false;
            ts_copyTo.Enabled = false;
            saveState();
            saveLayerData(runningAoA);
            run_simulation(runningAoA);
        }

        /// <summary>
        /// Cancels the running simulation for the specified AoA
        /// </summary>
        /// <param name="sender">The object that called this function</param>
        /// <param name="e">Event arguments</param>
        private void btn_cancel_model_Click(object sender, EventArgs e)
        {
            AoA runningAoA = ietData.selectedAoAs[0];
            IETResult result = new IETResult();
            IETResult r2Result = new IETResult();
            IETResult wepsResult = new IETResult();

            // When neither model is running, nothing is stopped or sent, and only the display is
            // refreshed.
            if (runningAoA.r2_running || runningAoA.weps_running)
            {
                runningAoA.run_rows[0].status = "Canceled";
                // The poller is disposed, not just stopped, so a canceled run stops polling for
                // good.
                runningAoA.modelPoller.Stop();
                runningAoA.modelPoller.Dispose();
                lbl_spinner.Visible = false;
                btn_run_sim.Enabled = true;
                btn_feedback.Enabled = true;
                cp_AnalyzeResults.Enabled = false;
                ts_copyTo.Enabled = true;
                btn_cancel.Enabled = false;

                // A cancel request is only sent to the services whose running flag is set.
                if (runningAoA.r2_running)
                    r2Result = Service.cancelModel(urls.r2_url, runningAoA.r2_id);
                
                if (runningAoA.weps_running)
                    wepsResult = Service.cancelModel(urls.weps_url, runningAoA.weps_id);

                // Both services' messages are joined into one text with no separator, such as "R2
                // ...WEPS ...".
                if (runningAoA.r2_running)
                {
                    if (r2Result.error)
                        result.error = true;
                    result.e_message += "R2 " + r2Result.e_message;
                    runningAoA.r2_running = false;
                }

                if (runningAoA.weps_running)
                {
                    if (wepsResult.error)
                        result.error = true;
                    result.e_message += "WEPS " + wepsResult.e_message;
                    runningAoA.weps_running = false;
                }

                // If either cancel request failed, the combined text goes to the error form;
                // otherwise it is shown as an ordinary message.
                if (result.error)
                    ErrorForm.show(this, result.e_message);
                else
                    LocationMessageBox.show(this, result.e_message);
            }

            // Runs whether or not anything was canceled, so the grids always show the current run
            // state.
            loadSimAndResults();
        }

        #endregion

        #region saving_results

        private void btn_save_result_Click(object sender, EventArgs e)
        {
            FormSaveResultsInfo form = new FormSaveResultsInfo();

            logger.Debug("save result clicked");
            form.StartPosition = FormStartPosition.CenterParent;
            DialogResult result = form.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                string name = form.name;
                string scenario = form.type;
                LMODFuel selectedFuel = cb_fuel_type.SelectedItem as LMODFuel;

                // Each scenario type can be saved only once per AoA; checkForScenario compares the
                // type chosen in the dialog with the types already saved.
                if (!checkForScenario(scenario))
                {
                    // The row is marked saved before addToSummary reads it. Row 1 then receives a
                    // field-by-field copy of row 0, so it always shows the last saved run.
                    ietData.selectedAoAs[0].run_rows[0].saved = true;
                    addToSummary(name, scenario);
                    ietData.selectedAoAs[0].run_rows[1].status = ietData.selectedAoAs[0].run_rows[0].status;
                    ietData.selectedAoAs[0].run_rows[1].timestamp = ietData.selectedAoAs[0].run_rows[0].timestamp;
                    ietData.selectedAoAs[0].run_rows[1].stir = ietData.selectedAoAs[0].run_rows[0].stir;
                    ietData.selectedAoAs[0].run_rows[1].water = ietData.selectedAoAs[0].run_rows[0].water;
                    ietData.selectedAoAs[0].run_rows[1].weps = ietData.selectedAoAs[0].run_rows[0].weps;
                    ietData.selectedAoAs[0].run_rows[1].sci = ietData.selectedAoAs[0].run_rows[0].sci;
                    ietData.selectedAoAs[0].run_rows[1].fuel = ietData.selectedAoAs[0].run_rows[0].fuel;
                    ietData.selectedAoAs[0].run_rows[1].pm10 = ietData.selectedAoAs[0].run_rows[0].pm10;
                    ietData.selectedAoAs[0].run_rows[1].error = ietData.selectedAoAs[0].run_rows[0].error;
                    //Reset the row
                    ietData.selectedAoAs[0].run_rows[0].status = "";
                    ietData.selectedAoAs[0].run_rows[0].timestamp = "";
                    ietData.selectedAoAs[0].run_rows[0].stir = double.NaN;
                    ietData.selectedAoAs[0].run_rows[0].water = double.NaN;
                    ietData.selectedAoAs[0].run_rows[0].weps = double.NaN;
                    ietData.selectedAoAs[0].run_rows[0].sci = double.NaN;
                    ietData.selectedAoAs[0].run_rows[0].fuel = double.NaN;
                    ietData.selectedAoAs[0].run_rows[0].pm10 = double.NaN;
                    ietData.selectedAoAs[0].run_rows[0].error = string.Empty;

                    loadSimAndResults();
                    // Keeps the emptied row from being saved a second time.
                    btn_save_result.Enabled = false;
                }
                else
                {
                    LocationMessageBox.show(this, "That scenario is already saved for this AoA. Please select a new scenario.");
                }
            }
        }

        private void dgv_summaries_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A row index of -1 is the header row, which has no saved result.
            if (e.RowIndex > -1)
            {
                // The saved parameters are cloned through JSON, so the restored AoA can be edited
                // without altering the stored copy.
                AoA saved = Utils.jsonClone<AoA>((dgv_summaries.Rows[e.RowIndex].Cells[0].Tag as AoAResults).resultParams);
                AoA current = null;
                // The live AoA is found by guid; if several share a guid, the last one wins.
                for (int i = 0; i < ietData.allAoAs.Count; i++)
                {
                    if (ietData.allAoAs[i].guid == saved.guid)
                        current = ietData.allAoAs[i];
                }
                if (current != null)
                {
                    // The clone takes the live AoA's layer, feature and saved-result list, so the
                    // restored AoA stays linked to its map polygon and keeps every saved result.
                    saved.setLayer(current.getLayer());
                    saved.feature = current.feature;
                    saved.savedresults = current.savedresults;
                    current = saved;
                    // Each saved result's own parameters lose their saved-result list, so saved
                    // copies do not nest lists of results inside one another.
                    foreach (AoAResults saveR in current.savedresults)
                        saveR.resultParams.savedresults = new List<AoAResults>();
                    // Every AoA in allAoAs with the same guid is replaced by the restored one
                    // before it is selected on the map.
                    for (int i = 0; i < ietData.allAoAs.Count; i++)
                    {
                        if (ietData.allAoAs[i].guid == saved.guid)
                            ietData.allAoAs[i] = current;
                    }
                    selectPoly(current);
                }
            }
        }

        #endregion

        #region results_tab

        private void dgv_summaries_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex > -1)
                {
                    // A right click shows the run identifiers stored with that saved result;
                    // r2_uuid comes from the suid read in fillR2Results.
                    AoA toShow = (dgv_summaries.Rows[e.RowIndex].Cells[0].Tag as AoAResults).resultParams;

                    ErrorForm.showInfo("R2: " + toShow.r2_uuid + "\nWEPS: " + toShow.weps_uuid);
                }
            }
        }

        #endregion

        #region state_changed_triggers

        private void sim_state_changed(object sender, EventArgs e)
        {
            check_status();
        }

        private void dgv_summaries_Enter(object sender, EventArgs e)
        {
            dgv_summaries.Focus();
        }

        /// <summary>
        /// Fuel is kept per area and only multiplied by the chosen fuel's diesel_conversion for
        /// display, at 2 significant digits. For example, 1.5 with a conversion of 1.2 shows as
        /// 1.8. NaN values leave their cells untouched. The column indices 6, 4 and 7 must match
        /// the layouts of the three grids.
        /// </summary>
        private void cb_fuel_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            LMODFuel fuelType = null;

            fuelType = cb_fuel_type.SelectedItem as LMODFuel;
            if (fuelType != null && ietData.selectedAoAs.Count > 0)
            {
                if (!double.IsNaN(ietData.selectedAoAs[0].run_rows[0].fuel))
                {
                    dgv_runs.Rows[0].Cells[6].Value = Utils.ToSignificantDigitsString(ietData.selectedAoAs[0].run_rows[0].fuel * fuelType.diesel_conversion, 2);
                }

                if (!double.IsNaN(ietData.selectedAoAs[0].run_rows[1].fuel))
                {
                    dgv_runs.Rows[1].Cells[6].Value = Utils.ToSignificantDigitsString(ietData.selectedAoAs[0].run_rows[1].fuel * fuelType.diesel_conversion, 2);
                }

                if (!double.IsNaN(ietData.selectedAoAs[0].r_fuel))
                {
                    dgv_results.Rows[0].Cells[4].Value = Utils.ToSignificantDigitsString(ietData.selectedAoAs[0].r_fuel * fuelType.diesel_conversion, 2);
                }

                AoAResults ar;
                for (int ctr = 0; ctr < dgv_summaries.Rows.Count; ctr++)
                {
                    // Every summary row is expected to carry an AoAResults in the Tag of its first
                    // cell.
                    ar = dgv_summaries.Rows[ctr].Cells[0].Tag as AoAResults;
                    if (!double.IsNaN(ar.fuel))
                    {
                        dgv_summaries.Rows[ctr].Cells[7].Value = Utils.ToSignificantDigitsString(ar.fuel * fuelType.diesel_conversion, 2);
                    }
                }
            }

            // Headers are renamed whenever a fuel is chosen, even when no AoA is selected.
            if (fuelType != null)
            {
                dgv_runs.Columns[6].HeaderText = fuelType.name + " (gallons/acre)";
                dgv_results.Columns[4].HeaderText = fuelType.name + " (gallons/acre)";
                dgv_summaries.Columns[7].HeaderText = fuelType.name + " (gallons/acre)";
            }
        }

        #endregion

        /// <summary>
        /// Returns true when any saved result of the first selected AoA has the given type, and
        /// false for an empty list. The scan checks every entry without stopping early.
        /// </summary>
        private bool checkForScenario(string scenario)
        {
            bool result = false;
            AoAResults savedResult;

            for (int ctr = 0; ctr < ietData.selectedAoAs[0].savedresults.Count; ctr++)
            {
                savedResult = ietData.selectedAoAs[0].savedresults[ctr];
                if (savedResult.type == scenario)
                    result = true;
            }

            return result;
        }

        private void run_simulation(AoA runningAoA)
        {
            logger.Debug("running simulations");

            // The earlier run's identifiers and result fields are cleared so the result panes show
            // nothing stale while the new run is going.
            runningAoA.r2_uuid = null;
            runningAoA.weps_uuid = null;

            runningAoA.r_man_name = "";
            runningAoA.r_length = double.NaN;
            runningAoA.r_steepness = double.NaN;
            runningAoA.r_mapUnit_water = null;
            runningAoA.r_water_soil = null;
            runningAoA.r_mapUnit_wind = null;
            runningAoA.r_wind_soil = null;
            runningAoA.r_rock_water = double.NaN;
            runningAoA.r_rock_wind = "";
            runningAoA.r_contouring = "";
            runningAoA.r_strips = "";
            runningAoA.r_terrace = "";
            runningAoA.r_field_length = 0.0;
            runningAoA.r_field_width = 0.0;
            runningAoA.n = "";
            runningAoA.s = "";
            runningAoA.e = "";
            runningAoA.w = "";

            runningAoA.r_wepsClimate = "";
            runningAoA.r_wepsWindStation = "";

            runningAoA.failure = false;
            btn_save_result.Enabled = false;

            rtb_mgmt.Text = runningAoA.r_man_name;

            tb_length.Text = runningAoA.r_length.ToString();
            tb_steepness.Text = runningAoA.r_steepness.ToString();
            tb_rock_frag.Text = runningAoA.r_rock_water.ToString();
            tb_contouring.Text = runningAoA.r_contouring;
            tb_strips.Text = runningAoA.r_strips;
            tb_terrace.Text = runningAoA.r_terrace;
            tb_north.Text = runningAoA.n;
            tb_south.Text = runningAoA.s;
            tb_east.Text = runningAoA.e;
            tb_west.Text = runningAoA.w;
            tb__soil_water_erosion.Text = "";
            // double.Parse throws on text that is not a number. A value such as "0.15" becomes
            // "15".
            runningAoA.r_rock_wind = (double.Parse(runningAoA.rock_wind) * 100.0).ToString();
            tb__soil_wind_erosion.Text = "";

            // The timestamp is used only in the log lines.
            string timestamp = DateTime.Now.ToString("yyyy:MM:dd:HH:mm");

            // Must be set before buildIntervalData, which reads r_wepsMan.
            runningAoA.r_wepsMan = runningAoA.getWEPSManagement();

            runningAoA.run_rows[0].status = "Running";
            runningAoA.run_rows[0].timestamp = "";
            runningAoA.run_rows[0].stir = double.NaN;
            runningAoA.run_rows[0].water = double.NaN;
            runningAoA.run_rows[0].weps = double.NaN;
            runningAoA.run_rows[0].sci = double.NaN;
            runningAoA.run_rows[0].fuel = double.NaN;
            runningAoA.run_rows[0].pm10 = double.NaN;
            runningAoA.run_rows[0].error = string.Empty;

            runningAoA.r_stir = double.NaN;
            runningAoA.r_water = double.NaN;
            runningAoA.r_wind = double.NaN;
            runningAoA.r_sci = double.NaN;
            runningAoA.r_fuel = double.NaN;
            runningAoA.r_pm10 = double.NaN;

            // Shows row 0 as "Running" with empty values before the requests are sent.
            loadSimAndResults();

            runningAoA.r_slope_segment_rows.Clear();

            while (dgv_r_slope_top.Rows.Count > 0)
                dgv_r_slope_top.Rows.RemoveAt(0);

            chbl_r2_graphs.Enabled = false;
            chbl_weps_graphs.Enabled = false;

            chbl_r2_graphs.ClearSelected();
            chbl_weps_graphs.ClearSelected();

            logger.Info("R2 ran at " + timestamp);

            // The slope topography grid is copied into the result grid. slope_segment_rows must
            // hold at least as many entries as the grid has rows, since both are indexed by ctr.
            for (int ctr = 0; ctr < dgv_slope_top.Rows.Count; ctr++)
            {
                var row = new object[3];
                row[0] = dgv_slope_top.Rows[ctr].Cells[0].Value;
                row[1] = dgv_slope_top.Rows[ctr].Cells[1].Value;
                row[2] = dgv_slope_top.Rows[ctr].Cells[2].Value;
                dgv_r_slope_top.Rows.Add(row);
                runningAoA.r_slope_segment_rows.Add(runningAoA.slope_segment_rows[ctr]);
            }

            lbl_spinner.Visible = true;
            btn_cancel.Enabled = true;
            runningAoA.modelPollAttemps = 0;

            // Clear out IETReportData
            runningAoA.ietReportData = new IETReportData();
            runningAoA.r2ReportData = new R2ReportData();
            runningAoA.wepsReportData = new WepsReportData();

            buildIntervalData(runningAoA);

            // Only RUSLE2 is started here; WEPS is posted by run_weps.
            run_rusle2(runningAoA);
            logger.Info("STIR ran at " + timestamp);
        }

        /// <summary>
        /// Set the AoA's run to failed
        /// </summary>
        /// <param name="runningAoA"></param>
        private void setFailed(string time, string error, AoA runningAoA)
        {
            // The poller may be null when the failure comes before any polling started.
            if (runningAoA.modelPoller != null)
            {
                runningAoA.modelPoller.Stop();
                runningAoA.modelPoller.Dispose();
            }

            // Both running flags are cleared, so a later cancel finds nothing to cancel. Analyze
            // results stays disabled after a failure.
            runningAoA.r2_running = false;
            runningAoA.weps_running = false;
            runningAoA.failure = true;
            runningAoA.run_rows[0].status = "Failed";
            runningAoA.run_rows[0].timestamp = time;
            runningAoA.run_rows[0].error = error;
            btn_run_sim.Enabled = true;
            cp_AnalyzeResults.Enabled = false;
            ts_copyTo.Enabled = true;
            btn_feedback.Enabled = true;
            loadSimAndResults();
        }

        /// <summary>
        /// Posts the RUSLE2 request and gives the service's response to asyncRun tagged as R2. An
        /// error flagged by restcall, or a WebException, ends in r2Failed with an empty time. Other
        /// exception types are not caught here.
        /// </summary>
        private void run_rusle2(AoA runningAoA)
        {
            IETResult result = new IETResult();
            RequestBuilder builder = new RequestBuilder(runningAoA);

            logger.Debug("setting up r2 run");

            ESRI.ArcGIS.esriSystem.JSONObject request = builder.rusle2Request();

            logger.Debug("R2 request: " + request.ToJSONString(null));
            MyRestClient req = new MyRestClient();

            try
            {
                result = req.restcall(urls.r2_url, request.ToJSONString(null));
                if (!result.error)
                {
                    logger.Debug("R2 response: " + req.esriResponse().ToJSONString(null));
                    asyncRun(req.esriResponse(), Models.R2, runningAoA);
                }
            }
            catch (WebException e)
            {
                result.error = true;
                result.e_message = e.ToString();
            }

            if (result.error)
            {
                r2Failed(result.e_message, "", runningAoA);
            }

            return;
        }

        /// <summary>
        /// Reads the run identifier from the meta object, then turns the parameter and result
        /// arrays into dictionaries and copies the management name, soil, slope and practice values
        /// into the AoA. Water erosion and the soil condition index come from the result entries.
        /// </summary>
        private IETResult fillR2Results(ESRI.ArcGIS.esriSystem.JSONObject res, AoA runningAoA)
        {
            logger.Debug("filling R2 results");
            IETResult result = new IETResult();
            ESRI.ArcGIS.esriSystem.IJSONObject metaJSON;
            ESRI.ArcGIS.esriSystem.JSONObject mPointerJSON, soilPtrJSON, lengthJSON, steepnessJSON, rockFragJSON, contourJSON, stripJSON, diverJSON, r2_soilcondJSON, soilDegJSON, dieselJSON;
            ESRI.ArcGIS.esriSystem.IJSONArray manPtrJSON, ptrJSON, rockArray;
            // Contours, strips and diversions stay "(none)" when the request had no such
            // parameter.
            string suid, manPtr, soilPtr, r_contours = "(none)", r_strips = "(none)", r_diversions = "(none)";
            double length, steepness, rockFrag, soilDeg, diesel, r2_soil_cond;

            //Grab the result attributes
            res.TryGetValueAsObject(Constants.KEY_META, out metaJSON);
            metaJSON.TryGetValueAsString(Constants.KEY_SUID, out suid);
            runningAoA.r2_uuid = suid;

            ESRI.ArcGIS.esriSystem.IJSONArray paramsArray, resultsArray;
            res.TryGetValueAsArray(Constants.KEY_PARAMS, out paramsArray);
            res.TryGetValueAsArray(Constants.KEY_RESULTS, out resultsArray);

            Dictionary<string, ESRI.ArcGIS.esriSystem.JSONObject> parameters = Utils.JarraytoDictionary(paramsArray);
            Dictionary<string, ESRI.ArcGIS.esriSystem.JSONObject> output = Utils.JarraytoDictionary(resultsArray);
            output.TryGetValue(Constants.KEY_MAN_PTR, out mPointerJSON);
            output.TryGetValue(Constants.KEY_SOILPTR, out soilPtrJSON);
            //new JSON objects to get slope degree and diesel use
            output.TryGetValue("SLOPE_DEGRAD", out soilDegJSON);
            output.TryGetValue("SLOPE_EQUIV_DIESEL_USE_PER_AREA", out dieselJSON);
            output.TryGetValue("#RD:SOIL_COND_INDEX_PTR:SOIL_COND_INDEX_RESULT", out r2_soilcondJSON);
            parameters.TryGetValue(Constants.KEY_LENGTH, out lengthJSON);
            parameters.TryGetValue(Constants.KEY_STEEPNESS, out steepnessJSON);
            parameters.TryGetValue(Constants.KEY_ROCK_FRAG, out rockFragJSON);
            parameters.TryGetValue(Constants.KEY_CONTOURS, out contourJSON);
            parameters.TryGetValue(Constants.KEY_STRIP, out stripJSON);
            parameters.TryGetValue(Constants.KEY_DIVERSION, out diverJSON);

            rockFragJSON.TryGetValueAsArray(Constants.KEY_VALUE, out rockArray);
            mPointerJSON.TryGetValueAsArray(Constants.KEY_VALUE, out manPtrJSON);
            manPtrJSON.TryGetValueAsString(0, out manPtr);
            soilPtrJSON.TryGetValueAsArray(Constants.KEY_VALUE, out ptrJSON);
            ptrJSON.TryGetValueAsString(0, out soilPtr);

            lengthJSON.TryGetValueAsDouble(Constants.KEY_VALUE, out length);
            steepnessJSON.TryGetValueAsDouble(Constants.KEY_VALUE, out steepness);
            rockArray.TryGetValueAsDouble(0, out rockFrag);
            //new lines below to get slope degree and diesel use
            soilDegJSON.TryGetValueAsDouble(Constants.KEY_VALUE, out soilDeg);
            r2_soilcondJSON.TryGetValueAsDouble(Constants.KEY_VALUE, out r2_soil_cond);
            dieselJSON.TryGetValueAsDouble(Constants.KEY_VALUE, out diesel);
            // The practice parameters are read only when present, so a missing one keeps its
            // "(none)" default.
            if (contourJSON != null) contourJSON.TryGetValueAsString(Constants.KEY_VALUE, out r_contours);
            if (stripJSON != null) stripJSON.TryGetValueAsString(Constants.KEY_VALUE, out r_strips);
            if (diverJSON != null) diverJSON.TryGetValueAsString(Constants.KEY_VALUE, out r_diversions);

            //Assign them to our class variables appropriately
            runningAoA.r_man_name = Utils.getFileName(manPtr, true);
            Utils.getValuefromJSONDictionary(output, "climatePtr", out runningAoA.r2ReportData.climateFile);
            runningAoA.r_water_soil = runningAoA.findSoilByPath(soilPtr, out runningAoA.r_mapUnit_water);

            runningAoA.r_length = length;
            runningAoA.r_steepness = steepness;
            runningAoA.r_rock_water = rockFrag;
            runningAoA.r_contouring = Utils.getFileName(r_contours, true);
            runningAoA.r_strips = Utils.getFileName(r_strips, true);
            runningAoA.r_terrace = Utils.getFileName(r_diversions, true);

            // Water erosion below 0.1 is stored as 0.0 in both places: 0.07 becomes 0.0, while 0.1
            // is kept.
            runningAoA.r_water = runningAoA.run_rows[0].water = soilDeg;
            if (runningAoA.r_water < 0.1)
            {
                runningAoA.r_water = runningAoA.run_rows[0].water = 0.0;
            }

            runningAoA.r_water_sci = r2_soil_cond;

            return result;
        }

        /// <summary>
        /// Takes the "annual_stir" result and stores it both on the AoA and in run_rows[0], so the
        /// result pane and the run grid show the same value.
        /// </summary>
        private void fillStirResults(ESRI.ArcGIS.esriSystem.JSONObject res, AoA runningAoA)
        {
            logger.Debug("filling stir results");

            //store the JSON results into these variables
            ESRI.ArcGIS.esriSystem.IJSONObject metaJSON;
            ESRI.ArcGIS.esriSystem.JSONObject stirJSON;
            ESRI.ArcGIS.esriSystem.IJSONArray resultsArray;
            double stir;

            //Grab the result attributes
            res.TryGetValueAsObject(Constants.KEY_META, out metaJSON);

            res.TryGetValueAsArray(Constants.KEY_RESULTS, out resultsArray);
            Dictionary<string, ESRI.ArcGIS.esriSystem.JSONObject> output = Utils.JarraytoDictionary(resultsArray);
            output.TryGetValue("annual_stir", out stirJSON);
            //Get the value of our double from the JSON object.
            stirJSON.TryGetValueAsDouble(Constants.KEY_VALUE, out stir);

            //Assign our STIR value to the aoa and the run_row
            runningAoA.r_stir = stir;
            runningAoA.run_rows[0].stir = stir;
        }

        /// <summary>
        /// Mirrors run_rusle2 for WEPS: the response goes to asyncRun tagged as WEPS, and any error
        /// ends in wepsFailed with an empty time.
        /// </summary>
        private void run_weps(AoA runningAoA)
        {
            IETResult result = new IETResult();
            RequestBuilder builder = new RequestBuilder(runningAoA);

            logger.Debug("setting up weps run");

            ESRI.ArcGIS.esriSystem.JSONObject request = builder.wepsRequest();

            logger.Debug("WEPS request: " + request.ToJSONString(null));
            MyRestClient req = new MyRestClient();

            try
            {
                result = req.restcall(urls.weps_url, request.ToJSONString(null));
                if (!result.error)
                {
                    logger.Debug("WEPS response: " + req.esriResponse().ToJSONString(null));
                    asyncRun(req.esriResponse(), Models.WEPS, runningAoA);
                }
            }
            catch (WebException e)
            {
                result.error = true;
                result.e_message = e.ToString();
            }

            if(result.error)
            {
                wepsFailed(result.e_message, "", runningAoA);
            }

            return;
        }
    }
}
