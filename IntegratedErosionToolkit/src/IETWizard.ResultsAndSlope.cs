/*
 * Turns model runs for an AoA into stored results and report text, and runs the slope segment
 * editor. asyncRun reads a job submission reply and starts a Windows Forms timer. Each tick stops
 * that timer, and model_check asks R2 and/or WEPS for the job at "/q/res/" plus its id; a finished
 * job gets its results and report data filled before the finished, failed or canceled handler
 * runs. r2Finished computes STIR and calls run_weps, so the WEPS step follows a finished R2 run,
 * and checkTestStatus builds the combined report once no model is running and no failure is
 * flagged. The runningAoA fields (running flags, modelPoller, run_rows[0], the r_ values and
 * report data objects) are the state these methods share. The slope part keeps the table rows and
 * slope_grid segments in step, detaching CellValueChanged while it writes cells.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;
using System.Security.Policy;
using ESRI.ArcGIS.esriSystem;
using System.Threading;
using System.Drawing.Imaging;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using NLog;
using Newtonsoft.Json.Linq;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geometry;
using Newtonsoft.Json;
using System.Text.RegularExpressions;

namespace IntegratedErosionToolkit
{
    public partial class IETWizard : UserControl
    {
        /// <summary>
        /// Copies a finished WEPS response into runningAoA: the job id from meta, the inputs echoed
        /// in the parameters array (soil, field size and orientation, barriers) and the outputs in
        /// the results array. Both arrays are first turned into name-keyed dictionaries, so each
        /// value is looked up by name rather than by position. Wind erosion, PM10 and fuel also go
        /// into run_rows[0]. fillIETreportData later reads the r_ fields set here.
        /// </summary>
        private void fillWEPSresults(JSONObject res, AoA runningAoA)
        {
            logger.Debug("filling weps results");
            IJSONObject meta;
            res.TryGetValueAsObject(Constants.KEY_META, out meta);
            string uuid;
            // weps_uuid is the id fillWEPSreportData uses when it asks for the report.
            meta.TryGetValueAsString(Constants.KEY_SUID, out uuid);
            runningAoA.weps_uuid = uuid;
            IJSONArray parameters; 
            res.TryGetValueAsArray(Constants.KEY_PARAMS, out parameters);
            IJSONArray results;
            res.TryGetValueAsArray(Constants.KEY_RESULTS, out results);
            Dictionary<string, JSONObject> param_dict = Utils.JarraytoDictionary(parameters);
            Dictionary<string, JSONObject> results_dict = Utils.JarraytoDictionary(results);
            JSONObject management_json;
            // The management entry is nested: its value object holds the LMOD file object, whose
            // name is read further down.
            param_dict.TryGetValue("management", out management_json);
            IJSONObject man_obj;
            management_json.TryGetValueAsObject(Constants.KEY_VALUE, out man_obj);
            IJSONObject lmod_file;
            man_obj.TryGetValueAsObject(Constants.KEY_LMOD_FILE, out lmod_file);
            string management_name;
            string soilKey;
            Utils.getValuefromJSONDictionary(param_dict, "soil", out soilKey);
            // findSoilByKey resolves the soil key to a soil and, through the out argument, its map
            // unit; fillIETreportData later reads both by name.
            runningAoA.r_wind_soil = runningAoA.findSoilByKey(soilKey, out runningAoA.r_mapUnit_wind);
            Utils.getValuefromJSONDictionary(param_dict, "field_length", out runningAoA.r_field_length);
            Utils.getValuefromJSONDictionary(param_dict, "field_width", out runningAoA.r_field_width);
            Utils.getValuefromJSONDictionary(param_dict, "field_orientation", out runningAoA.r_orientation);
            IJSONArray wind_barriers;
            // Barriers come in a fixed order and are read by index as north, south, east and west.
            Utils.getValuefromJSONDictionary(param_dict, "wind_barriers", out wind_barriers);
            IJSONObject n;
            wind_barriers.TryGetValueAsObject(0, out n);
            IJSONObject s;
            wind_barriers.TryGetValueAsObject(1, out s);
            IJSONObject e;
            wind_barriers.TryGetValueAsObject(2, out e);
            IJSONObject w;
            wind_barriers.TryGetValueAsObject(3, out w);
            IJSONObject barrierValue;
            IJSONObject barrierFile;
            // A null value object marks a side without a barrier, which is recorded as "(none)" so
            // the report has text for every side.
            n.TryGetValueAsObject(Constants.KEY_VALUE, out barrierValue);
            if (barrierValue != null)
            {
                barrierValue.TryGetValueAsObject(Constants.KEY_LMOD_FILE, out barrierFile);
                barrierFile.TryGetValueAsString(Constants.KEY_NAME, out runningAoA.n);
            }
            else { runningAoA.n = "(none)"; }
            // barrierValue is an out argument, so each call assigns it anew before the next null
            // check.
            s.TryGetValueAsObject(Constants.KEY_VALUE, out barrierValue);
            if (barrierValue != null)
            {
                barrierValue.TryGetValueAsObject(Constants.KEY_LMOD_FILE, out barrierFile);
                barrierFile.TryGetValueAsString(Constants.KEY_NAME, out runningAoA.s);
            }
            else { runningAoA.s = "(none)"; }
            e.TryGetValueAsObject(Constants.KEY_VALUE, out barrierValue);
            if (barrierValue != null)
            {
                barrierValue.TryGetValueAsObject(Constants.KEY_LMOD_FILE, out barrierFile);
                barrierFile.TryGetValueAsString(Constants.KEY_NAME, out runningAoA.e);
            }
            else { runningAoA.e = "(none)"; }
            w.TryGetValueAsObject(Constants.KEY_VALUE, out barrierValue);
            if (barrierValue != null)
            {
                barrierValue.TryGetValueAsObject(Constants.KEY_LMOD_FILE, out barrierFile);
                barrierFile.TryGetValueAsString(Constants.KEY_NAME, out runningAoA.w);
            }
            else { runningAoA.w = "(none)"; }
            lmod_file.TryGetValueAsString(Constants.KEY_NAME, out management_name);
            double wind_eros;
            // Each output is read by its name from the results dictionary.
            Utils.getValuefromJSONDictionary(results_dict, "wind_eros", out wind_eros);
            double saltation;
            Utils.getValuefromJSONDictionary(results_dict, "saltation", out saltation);
            double suspension;
            Utils.getValuefromJSONDictionary(results_dict, "suspension", out suspension);
            double pm10;
            Utils.getValuefromJSONDictionary(results_dict, "pm10", out pm10);
            double fuel, sci;
            Utils.getValuefromJSONDictionary(results_dict, "soil_conditioning_index", out sci);
            Utils.getValuefromJSONDictionary(results_dict, "diesel_energy", out fuel);
            Utils.getValuefromJSONDictionary(results_dict, "cli_station", out runningAoA.r_wepsClimate);
            Utils.getValuefromJSONDictionary(results_dict, "wind_station", out runningAoA.r_wepsWindStation);
            
            // Average biomass goes straight into wepsReportData, where fillIETreportData formats
            // it as total biomass residue.
            Utils.getValuefromJSONDictionary(results_dict, "average_biomass", out runningAoA.wepsReportData.biomassResidue);
            // The chained assignments store each value both on runningAoA and on the first run
            // row, the row every status update in this file writes to.
            runningAoA.r_wind = runningAoA.run_rows[0].weps = wind_eros;
            runningAoA.r_pm10 = runningAoA.run_rows[0].pm10 = pm10;
            runningAoA.r_saltation = saltation;
            runningAoA.r_suspension = suspension;
            runningAoA.r_wind_sci = sci;
            runningAoA.r_fuel = runningAoA.run_rows[0].fuel = fuel;

        }

        /// <summary>
        /// Builds the combined report text from values gathered by the R2 and WEPS steps.
        /// checkTestStatus calls it only after neither model is running and no failure is flagged,
        /// so r_wepsMan, the soils and map units and both report data objects have been filled.
        /// Numbers are formatted to two significant digits and field sizes to one decimal.
        /// </summary>
        private void fillIETreportData(AoA runningAoA)
        {
            IETManagement tempMan = null;
            runningAoA.ietReportData.aoaName = runningAoA.name;
            runningAoA.ietReportData.county = runningAoA.county;
            runningAoA.ietReportData.state = runningAoA.state;

            // The assessment date is the local date at the time the report is built, in the
            // machine's short date format.
            runningAoA.ietReportData.assessmentDate = DateTime.Now.ToShortDateString();

            tempMan = runningAoA.r_wepsMan;

            runningAoA.ietReportData.cropRotation = runningAoA.r_wepsMan.name;
            // The fuel type comes from the combo box's current selection, so it reflects the panel
            // at report time and must not be null.
            LMODData.LMODFuel tempFuel = cb_fuel_type.SelectedItem as LMODData.LMODFuel;
            runningAoA.ietReportData.fuelType = tempFuel.name;
            runningAoA.ietReportData.contouring = runningAoA.r_contouring;
            runningAoA.ietReportData.stripBarrier = runningAoA.r_strips;
            runningAoA.ietReportData.hydraulicElement = runningAoA.r_terrace;
            // Strip cropping is reported as "Yes" whenever the AoA has more than one management.
            runningAoA.ietReportData.stripcropping = runningAoA.managements.Count>1?"Yes":"No";

            runningAoA.ietReportData.climateFile = runningAoA.r2ReportData.climateFile;
            runningAoA.ietReportData.mapunit_water = runningAoA.r_mapUnit_water.name;
            runningAoA.ietReportData.soilComponent_water = runningAoA.r_water_soil.name;
            runningAoA.ietReportData.slopeLength = runningAoA.r_length.ToString();
            runningAoA.ietReportData.steepness = runningAoA.r_steepness.ToString();
            runningAoA.ietReportData.slopeShape = "";
            runningAoA.ietReportData.soilLossTolerance_water = Utils.ToSignificantDigitsString(runningAoA.r_water_soil.getTval(), 2);
            runningAoA.ietReportData.soilLossSimulated_water = Utils.ToSignificantDigitsString(runningAoA.r_water, 2);
            runningAoA.ietReportData.fieldLength = runningAoA.r_field_length.ToString("N1");
            runningAoA.ietReportData.fieldWidth = runningAoA.r_field_width.ToString("N1");
            runningAoA.ietReportData.orientation = runningAoA.r_orientation.ToString();
            runningAoA.ietReportData.northBarrier = runningAoA.n;
            runningAoA.ietReportData.southBarrier = runningAoA.s;
            runningAoA.ietReportData.eastBarrier = runningAoA.e;
            runningAoA.ietReportData.westBarrier = runningAoA.w;
            runningAoA.ietReportData.climateStation = runningAoA.r_wepsClimate;
            runningAoA.ietReportData.windStation = runningAoA.r_wepsWindStation;
            runningAoA.ietReportData.mapunit_wind = runningAoA.r_mapUnit_wind.name;
            runningAoA.ietReportData.soilComponent_wind = runningAoA.r_wind_soil.name;
            runningAoA.ietReportData.totalBiomassResidue = Utils.ToSignificantDigitsString(runningAoA.wepsReportData.biomassResidue, 2);
            runningAoA.ietReportData.soilLossTolerance_wind = Utils.ToSignificantDigitsString(runningAoA.r_wind_soil.getTval(), 2);
            runningAoA.ietReportData.soilLossSimulated_wind = Utils.ToSignificantDigitsString(runningAoA.r_wind, 2);

            runningAoA.ietReportData.averageStir = Utils.ToSignificantDigitsString(runningAoA.r_stir, 2);
            runningAoA.ietReportData.averagePm10 = Utils.ToSignificantDigitsString(runningAoA.r_pm10, 2);
            // Average fuel use scales total fuel by the fuel type's diesel conversion and divides
            // by getDurationInMan. For example, 12 total with conversion 0.9 over a duration of 3
            // gives 3.6. r_fuel is a double, so a zero duration yields infinity or NaN rather than
            // an exception.
            runningAoA.ietReportData.averageFuelUse = Utils.ToSignificantDigitsString((runningAoA.r_fuel * tempFuel.diesel_conversion) / tempMan.getDurationInMan(), 2);
            runningAoA.ietReportData.sci = Utils.ToSignificantDigitsString(runningAoA.r_sci, 2);

            // om, fo and er come from the model that reported more soil loss: WEPS when wind loss
            // exceeds water loss, otherwise R2, so a tie uses R2. For example, water 2.1 and wind
            // 3.4 take the WEPS values.
            if (runningAoA.r_water < runningAoA.r_wind)
            {
                runningAoA.ietReportData.om = Utils.ToSignificantDigitsString(runningAoA.wepsReportData.om, 2);
                runningAoA.ietReportData.fo = Utils.ToSignificantDigitsString(runningAoA.wepsReportData.fo, 2);
                runningAoA.ietReportData.er = Utils.ToSignificantDigitsString(runningAoA.wepsReportData.er, 2);
            }
            else
            {
                runningAoA.ietReportData.om = Utils.ToSignificantDigitsString(runningAoA.r2ReportData.om, 2);
                runningAoA.ietReportData.fo = Utils.ToSignificantDigitsString(runningAoA.r2ReportData.fo, 2);
                runningAoA.ietReportData.er = Utils.ToSignificantDigitsString(runningAoA.r2ReportData.er, 2);
            }
            // Total STIR multiplies average annual STIR by the same duration, so 40 per year over
            // 3 gives 120. Total fuel, in contrast, is the raw WEPS value without the diesel
            // conversion.
            runningAoA.ietReportData.totalStir = Utils.ToSignificantDigitsString(runningAoA.r_stir * tempMan.getDurationInMan(), 2);
            runningAoA.ietReportData.totalFuelUse = Utils.ToSignificantDigitsString(runningAoA.r_fuel, 2);

            runningAoA.ietReportData.management = tempMan;
            // Interval data is filled only when the management has per-crop-year STIR values.
            if (tempMan.getCropYearStirValues().Count > 0)
                fillIntervalData(runningAoA, tempMan);

        }


        /// <summary>
        /// Asks R2 for report data, once per second, for up to 10 tries, and stops early when the
        /// response has no error key. Thread.Sleep runs on the UI thread, so the panel does not
        /// respond for up to about 10 seconds. An error key still there after the 10th try is
        /// treated as "report not ready" and turned into an error result. An error in the given
        /// result of the results step is returned as it is, and its warning is kept.
        /// </summary>
        private IETResult fillR2reportData(AoA runningAoA, IETResult result)
        {
	    JSONObject res;
	    string err = null;
	    int counter = 0;
            IETResult resultsStep = result;
            // An error from the results step skips the report request entirely.
            if (resultsStep.error)
                return resultsStep;
            // counter rises only for calls without a transport error; a failed call ends the loop
            // at once because the condition also tests result.error.
            do   //wait until results are generated
            {
                result = Service.getReportData(urls.r2_url, runningAoA.r2_uuid, out res);
                if (!result.error)
                {
                    logger.Debug("R2 REPORT RESPONSE: " + res.ToJSONString(null));
                    // Each call assigns err anew, so it becomes null, and the loop ends, on the
                    // first response without the error key.
                    res.TryGetValueAsString(Constants.KEY_ERROR, out err);
                    counter++;
                    Thread.Sleep(1000);
                }
            }
            while (err != null && counter < 10 && !result.error);

			// There are three outcomes: a transport error is passed on as it is, a response
			// without an error key is parsed, and an error key after ten tries becomes a report
			// error.
			if (!result.error)
			{
			  if (err == null)
			  {
                                // Both parsers read the same response and take the management from
                                // r_wepsMan, which must already be set when R2 finishes.
                                runningAoA.r2ReportData.parseData(res, runningAoA.r_wepsMan.man);
                                runningAoA.r2ReportData.parseGraphData(res, runningAoA.r_wepsMan.man);
			  }
			  else
			  {
			      result.error = true;
			      result.e_message = "R2 report could not be generated";
			  }
			}
            if (resultsStep.warning)
            {
                result.warning = true;
                result.w_message = resultsStep.w_message;
            }

            return result;
        }

        /// <summary>
        /// Polls the same way as fillR2reportData, for the WEPS report keyed by the weps_uuid that
        /// fillWEPSresults stored. It makes up to ten calls a second apart on the calling thread
        /// and stops early on a response without an error key or on a failed call. There is no
        /// incoming result, so nothing is short-circuited and no warning is carried over.
        /// </summary>
        private IETResult fillWEPSreportData(AoA runningAoA)
        {
            IETResult result = new IETResult();
	   
	    JSONObject res;
	    string err = null;
	    int counter = 0;
            do   //wait until results are generated
            {
                result = Service.getReportData(urls.weps_url, runningAoA.weps_uuid, out res);
                if (!result.error)
                {
                    logger.Debug("WEPS REPORT RESPONSE: " + res.ToJSONString(null));
                    res.TryGetValueAsString(Constants.KEY_ERROR, out err);
                    counter++;
                    Thread.Sleep(1000);
                }
            } 
            while (err != null && counter < 10 && !result.error);
     
            if (!result.error)
            {
                if (err == null)
                {
                    runningAoA.wepsReportData.parseData(res, runningAoA.r_wepsMan.man);
                    runningAoA.wepsReportData.parseGraphData(res, runningAoA.r_wepsMan.man);
                }
                else
                {
                    // An error key still present after the tenth try becomes an error result, and
                    // its message is what wepsFailed receives.
                    result.error = true;
                    result.e_message = "WEPS report could not be generated";
                }
            }
            return result;
        }

        /// <summary>
        /// Handles an R2 job the server reports as canceled. The run row shows "Canceled" and the
        /// poller is stopped and disposed so no further tick arrives. The run, feedback and copy
        /// controls are re-enabled, cancel and analysis are disabled, and the results table is
        /// reloaded. Only the R2 running flag is cleared here.
        /// </summary>
        private void r2Canceled(string timestamp, AoA runningAoA)
        {
            runningAoA.run_rows[0].status = "Canceled";
            runningAoA.modelPoller.Stop();
            runningAoA.modelPoller.Dispose();
            lbl_spinner.Visible = false;
            btn_run_sim.Enabled = true;
            btn_feedback.Enabled = true;
            cp_AnalyzeResults.Enabled = false;
            ts_copyTo.Enabled = true;
            btn_cancel.Enabled = false;
            runningAoA.r2_running = false;
            ErrorForm.show(this, "R2 was cancelled by the server");
            loadSimAndResults();
        }

        /// <summary>
        /// Logs the failure time and passes the message to setFailed, which the WEPS path and the
        /// poll timeout also use.
        /// </summary>
        private void r2Failed(string error, string timestamp, AoA runningAoA)
        {
            logger.Info("R2 failed at " + timestamp);
            setFailed(timestamp, error, runningAoA);

        }

        /// <summary>
        /// Runs after R2 results and report data were filled. It clears the R2 running flag,
        /// enables the R2 graph list and computes annual STIR into both r_stir and the run row. It
        /// disposes the poller and then calls run_weps, so the WEPS step starts only after a
        /// successful R2 run.
        /// </summary>
        private void r2Finished(string timestamp, AoA runningAoA)
        {
            runningAoA.r2_running = false;
            logger.Info("R2 completed at " + timestamp);
            chbl_r2_graphs.Enabled = true;
            runningAoA.r_stir = Calculation.calculateTotalAnnualSTIR(runningAoA);
            runningAoA.run_rows[0].stir = runningAoA.r_stir;
            // modelPoller is null until a job has been submitted through asyncRun.
            if (runningAoA.modelPoller != null)
                runningAoA.modelPoller.Dispose();
            run_weps(runningAoA);
        }

        /// <summary>
        /// WEPS counterpart of r2Canceled; it clears only the WEPS running flag.
        /// </summary>
        private void wepsCanceled(string timestamp, AoA runningAoA)
        {
            runningAoA.run_rows[0].status = "Canceled";
            runningAoA.modelPoller.Stop();
            runningAoA.modelPoller.Dispose();
            lbl_spinner.Visible = false;
            btn_run_sim.Enabled = true;
            btn_feedback.Enabled = true;
            cp_AnalyzeResults.Enabled = false;
            ts_copyTo.Enabled = true;
            btn_cancel.Enabled = false;
            runningAoA.weps_running = false;
            ErrorForm.show(this, "WEPS was cancelled by the server");
            loadSimAndResults();
        }

        /// <summary>
        /// WEPS counterpart of r2Failed, sharing setFailed.
        /// </summary>
        private void wepsFailed(string error, string timestamp, AoA runningAoA)
        {

            logger.Info("WEPS failed at " + timestamp);
            setFailed(timestamp, error, runningAoA);

        }

        /// <summary>
        /// Runs once WEPS results and report data are in. It clears the WEPS running flag, enables
        /// the WEPS graph list and stores SCI in both the run row and r_sci, which
        /// fillIETreportData formats. The final status and report come from checkTestStatus, which
        /// the poll tick calls after model_check returns.
        /// </summary>
        private void wepsFinished(string timestamp, AoA runningAoA)
        {
            runningAoA.weps_running = false;
            logger.Info("WEPS completed at " + timestamp);
            chbl_weps_graphs.Enabled = true;
            double sci = Calculation.calculateSCI(runningAoA);
            
            runningAoA.run_rows[0].sci = sci;
            runningAoA.r_sci = sci;
            if (runningAoA.modelPoller != null)
                runningAoA.modelPoller.Dispose();
        }

        /// <summary>
        /// Shows server progress text in the run row while WEPS runs; R2 gets no such update.
        /// </summary>
        private void wepsUpdateProgress(IJSONObject meta, AoA runningAoA)
        {

            string progress;
            if (meta.TryGetValueAsString("progress", out progress))
            {
                // The pattern matches any run of two or more whitespace characters and replaces it
                // with one space, so "Year 2   of 5" becomes "Year 2 of 5".
                progress = (System.Text.RegularExpressions.Regex.Replace(progress, @"[\s\s]{2,}", " "));
                runningAoA.run_rows[0].status = "Running " + progress;
            }
        }

        /// <summary>
        /// Handles the server's reply to a job submission. It reads the first poll delay, status,
        /// timestamp and job id from the meta object. A submitted or running job sets that model's
        /// running flag and starts a fresh timer whose ticks go to modelPoller_Tick. Failed,
        /// canceled and unrecognised statuses go straight to the matching handler.
        /// </summary>
        private void asyncRun(JSONObject initRes, Models model, AoA runningAoA)
        {
            IJSONObject job;
            initRes.TryGetValueAsObject(Constants.KEY_META, out job);

            int poll;
            // fpoll is the first timer interval in milliseconds; later intervals use
            // runningAoA.pollTime, which model_check applies.
            job.TryGetValueAsLong(Constants.KEY_FPOLL, out poll);
            string status;
            job.TryGetValueAsString(Constants.KEY_STATUS, out status);
            string timestamp = "";

            job.TryGetValueAsString(Constants.KEY_TIMESTAMP, out timestamp);
            // A missing or non-positive value falls back to one second.
            if (poll < 1) poll = 1000;

            string error = null;
            
            if (status == "Failed")
            {
                // The error text is read only for a failed status and stays null otherwise.
                job.TryGetValueAsString(Constants.KEY_ERROR, out error);
            }
            switch (model)
            {
                case Models.R2:
                    if (status == "Submitted" || status == "Running")
                    {

                        runningAoA.r2_running = true;
                        logger.Info("R2 submitted at " + timestamp);
                        // The job id saved here is what model_check appends to the query path.
                        job.TryGetValueAsString(Constants.KEY_SUID, out runningAoA.r2_id);
                                                
                        // Any earlier timer is disposed first, so only one poller drives this AoA.
                        if (runningAoA.modelPoller != null)
                        {
                            runningAoA.modelPoller.Dispose();
                        }
                        runningAoA.modelPoller = new System.Windows.Forms.Timer();
                        runningAoA.modelPoller.Interval = poll;
                        // Tick is attached just after Start. A Windows Forms timer raises Tick
                        // through the message loop of its thread, so no tick can fire before the
                        // handler is attached.
                        runningAoA.modelPoller.Start();
                        runningAoA.modelPoller.Tick += (sender, e) => modelPoller_Tick(sender, e, runningAoA);

                    }
                    else
                    {
                        if (status == "Failed")
                        {
                            r2Failed(error, timestamp, runningAoA);
                        }
                        else
                        {
                            if (status == "Canceled")
                            {
                                r2Canceled(timestamp, runningAoA);
                            }
                            else r2Failed("The server returned an unexpected status for R2", timestamp, runningAoA);
                        }
                    }
                    break;
                case Models.WEPS:
                    // Same handling as the R2 case, using the WEPS flag, job id and handlers.
                    if (status == "Submitted" || status == "Running")
                    {
                        runningAoA.weps_running = true;
                        logger.Info("WEPS submitted at " + timestamp);
                        job.TryGetValueAsString(Constants.KEY_SUID, out runningAoA.weps_id);

                        //timer settings
                        if (runningAoA.modelPoller != null)
                        {
                            runningAoA.modelPoller.Dispose();
                        }
                        runningAoA.modelPoller = new System.Windows.Forms.Timer();
                        runningAoA.modelPoller.Interval = poll;
                        runningAoA.modelPoller.Start();
                        runningAoA.modelPoller.Tick += (sender, e) => modelPoller_Tick(sender, e, runningAoA);

                    }
                    else
                    {
                        if (status == "Failed")
                        {
                            wepsFailed(error, timestamp, runningAoA);
                        }
                        else
                        {
                            if (status == "Canceled")
                            {
                                wepsCanceled(timestamp, runningAoA);
                            }
                            else wepsFailed("The server returned an unexpected status for WEPS", timestamp, runningAoA);
                        }
                    } 
                    break;
            }

        }

        /// <summary>
        /// Runs on each poller tick. The timer is stopped first so a slow check cannot overlap the
        /// next tick; model_check starts it again only while a job reports "Running".
        /// </summary>
        private void modelPoller_Tick(object sender, EventArgs e, AoA runningAoA)
        {
            // Ticks that arrive while the control is being torn down do nothing.
            if (!this.IsDisposed && !this.Disposing)
            {
                string timestamp = "";
                runningAoA.modelPoller.Stop();
                // Both models can be checked in one tick; when both run, the WEPS timestamp
                // replaces the R2 one.
                if (runningAoA.r2_running)
                    model_check(Models.R2, runningAoA, out timestamp);
                if (runningAoA.weps_running)
                    model_check(Models.WEPS, runningAoA, out timestamp);
                checkTestStatus(timestamp, runningAoA);

                // Attempts count ticks, not checks per model. For example, with pollattempts set
                // to 120, the 120th tick fails the run as "Models have timed out".
                runningAoA.modelPollAttemps++;
                if (runningAoA.modelPollAttemps >= settings.pollattempts)
                {            
                    setFailed(timestamp, "Models have timed out", runningAoA);
                }

            }
        }

        /// <summary>
        /// Asks for one model's job status and acts on it. The response is checked in layers:
        /// transport error, an error key at the top level, a missing meta object, then the status
        /// inside meta. Each failure leads to the failed handler with its own message. Running
        /// restarts the timer, Finished fills results and report data, and Failed and Canceled go
        /// to their handlers.
        /// </summary>
        private void model_check(Models model, AoA runningAoA, out string timestamp)
        {
            timestamp = "";
            IETResult result = new IETResult();
            JSONObject res = new JSONObjectClass();
            IJSONObject meta;
            string status;
            MyRestClient restclient = new MyRestClient();
            string url;
            string query = "/q/res/";
            switch (model)
            {
                case Models.R2:

                    // The query path is appended to the context that getURLContext returns, not to
                    // the full configured URL.
                    string r2Context = Utils.getURLContext(urls.r2_url);
                    url = r2Context + query + runningAoA.r2_id;
                    result = restclient.restcall_get(url);
                    if (!result.error)
                    {
                        res = restclient.esriResponse();
                        logger.Info("R2 RESPONSE: " + res.ToJSONString(null));
                        string error = null;
                        res.TryGetValueAsString(Constants.KEY_ERROR, out error);
                        if (error == null)
                        {
                            if (res.TryGetValueAsObject(Constants.KEY_META, out meta))
                            {
                                meta.TryGetValueAsString(Constants.KEY_STATUS, out status);
                                meta.TryGetValueAsString(Constants.KEY_TIMESTAMP, out timestamp);
                                if (status == "Running")
                                {
                                    // Later polls use pollTime instead of the fpoll value from the
                                    // submission.
                                    runningAoA.modelPoller.Interval = runningAoA.pollTime;
                                    runningAoA.modelPoller.Start();
                                }
                                else
                                {
                                    if (status == "Finished")
                                    {

                                        // The outcome of fillR2Results is passed into
                                        // fillR2reportData, which returns it unchanged if it holds
                                        // an error, so one result decides between finished and
                                        // failed.
                                        result = fillR2Results(res, runningAoA);
                                        result = fillR2reportData(runningAoA, result);
                                        if (!result.error)
                                            r2Finished(timestamp, runningAoA);
                                        else
                                            r2Failed(result.e_message, timestamp, runningAoA);
                                        // The warning is shown after the finished or failed
                                        // handler has run, whichever of the two ran.
                                        if (result.warning)
                                            LocationMessageBox.show(this, result.w_message, "Warning");

                                    }
                                    else
                                    {
                                        if (status == "Failed")
                                        {
                                            // For a failed job the message is read from meta
                                            // rather than from the top level of the response.
                                            meta.TryGetValueAsString(Constants.KEY_ERROR, out error);
                                            r2Failed(error, timestamp, runningAoA);
                                        }
                                        else
                                        {
                                            if (status == "Canceled")
                                            {
                                                r2Canceled(timestamp, runningAoA);
                                            }
                                            else r2Failed("The server returned an unexpected status for R2", timestamp, runningAoA);
                                        }
                                    }
                                }
                            }
                            else
                                r2Failed("No status was returned", timestamp, runningAoA);
                        }
                        else
                            
                            r2Failed(error, timestamp, runningAoA);
                    }
                    else
                        r2Failed(result.e_message, timestamp, runningAoA);
                    break;
                case Models.WEPS:
                    string wepsContext = Utils.getURLContext(urls.weps_url);
                    url = wepsContext + query + runningAoA.weps_id;
                    result = restclient.restcall_get(url);
                    if (!result.error)
                    {

                        res = restclient.esriResponse();

                        logger.Info("WEPS RESPONSE: " + res.ToJSONString(null));
                        string error = null;
                        res.TryGetValueAsString(Constants.KEY_ERROR, out error);
                        if (error == null)
                        {
                            if (res.TryGetValueAsObject(Constants.KEY_META, out meta))
                            {
                                meta.TryGetValueAsString(Constants.KEY_STATUS, out status);
                                meta.TryGetValueAsString(Constants.KEY_TIMESTAMP, out timestamp);

					            if (status == "Running")
					            {
						            // Only WEPS reports progress text while it runs.
						            wepsUpdateProgress(meta, runningAoA);
						            runningAoA.modelPoller.Interval = runningAoA.pollTime;
						            runningAoA.modelPoller.Start();
					            }
                                else
                                {
                                    if (status == "Finished")
                                    {
                                        // fillWEPSresults returns nothing, so unlike R2 only the
                                        // report step can turn a finished WEPS job into a failure.
                                        fillWEPSresults(res, runningAoA);
                                        result = fillWEPSreportData(runningAoA);
                                        if (!result.error)
                                            wepsFinished(timestamp, runningAoA);
                                        else
                                            wepsFailed(result.e_message, timestamp, runningAoA);
                                    }
                                    else
                                    {
                                        if (status == "Failed")
                                        {
                                            meta.TryGetValueAsString(Constants.KEY_ERROR, out error);
                                            wepsFailed(error, timestamp, runningAoA);
                                        }
                                        else
                                        {
                                            if (status == "Canceled")
                                            {
                                                wepsCanceled(timestamp, runningAoA);
                                            }
                                            else wepsFailed("The server returned an unexpected status for WEPS", timestamp, runningAoA);
                                        }
                                    }
                                }
                            }
                            else
                                wepsFailed("No status was returned", timestamp, runningAoA);
                        }
                        else
                        {
                            wepsFailed(error, timestamp, runningAoA);
                        }
                    }
                    else
                        wepsFailed(result.e_message, timestamp, runningAoA);
                    break;
            }
            // The table is reloaded after every check, whatever the branch, so it shows the latest
            // status.
            loadSimAndResults();
        }

        /// <summary>
        /// Acts only when no model is running, no STIR step is running and no failure is flagged.
        /// In that case it marks the first run row completed with the check's timestamp and as
        /// unsaved, re-enables run, summary, feedback and copy controls, saves layer data and
        /// builds the combined report. Otherwise it does nothing, and the returned result is always
        /// a fresh one.
        /// </summary>
        private IETResult checkTestStatus(string timestamp, AoA runningAoA)
        {
            IETResult result = new IETResult();
            if (!runningAoA.r2_running && !runningAoA.weps_running && !runningAoA.stir_running && !runningAoA.failure)
            {
                logger.Info("all models completed");
                btn_run_sim.Enabled = true;
                cp_PlanningSummary.Enabled = true;
                runningAoA.run_rows[0].status = "Completed";
                runningAoA.run_rows[0].timestamp = timestamp;
                runningAoA.run_rows[0].saved = false;
                btn_feedback.Enabled = true;
                ts_copyTo.Enabled = true;
                // County and state are joined by a comma with no space, for example "Story,IA".
                lbl_state_county.Text = runningAoA.county + "," + runningAoA.state;
                saveLayerData(runningAoA);
                fillIETreportData(runningAoA);
                loadSimAndResults();

            }
            return result;
        }

        #region Slope Stuff

        /// <summary>
        /// Fills the three slope practice lists in order (contouring, strips, then hydraulic
        /// element systems) and stops at the first step that returns an error.
        /// </summary>
        private IETResult slope_init()
        {
            IETResult result = new IETResult();

            result = contour_init();
            if (!result.error)
            {
                result = strip_init();
                if (!result.error)
                {
                    result = hyd_element_system_init();
                }
            }

            return result;
        }

        /// <summary>
        /// Sets up the slope table. The segment number column is greyed and the context menu's
        /// first two items add and remove segments. A single starting segment (number 1, steepness
        /// 6, length 300) is put in both the table and slope_grid, and the total length box is set
        /// to match.
        /// </summary>
        private void init_slope_gui()
        {
            dgv_slope_top.Columns[0].DefaultCellStyle.BackColor = Color.LightGray;

            dgv_slope_top.ContextMenuStrip.Items[0].Click += new EventHandler(add_segment);
            dgv_slope_top.ContextMenuStrip.Items[1].Click += new EventHandler(remove_segment);
            string[] row = new string[] { "1", "6", "300" };
            dgv_slope_top.Rows.Add(row);
            // slope_grid.addSegment takes length before steepness, the reverse of the column order
            // in the row added above.
            slope_grid.addSegment(300, 6);
            tb_total_length.Text = "300";
            // The change handler is attached only after the starting row is in place, so adding
            // that row does not run it.
            dgv_slope_top.CellValueChanged += dgv_slope_top_CellValueChanged;

            // Both key handlers run in the order attached: the numeric filter first, then the
            // total length handler.
            tb_total_length.KeyPress += new KeyPressEventHandler(tb_KeyPress_Numeric_Only);
            tb_total_length.KeyPress += new KeyPressEventHandler(tb_total_length_KeyPress);

        }

        /// <summary>
        /// Adds every contour from ietData to its combo box and selects the first; with no contours
        /// the box stays without a selection.
        /// </summary>
        private IETResult contour_init()
        {

            IETResult result = new IETResult();
            if (!result.error)
            {
                foreach (LMODData.LMODContour m in ietData.allContours)
                {
                    cb_contouring.Items.Add(m);
                    // Selection and drop-down width are set again on each pass, so the end state
                    // is index 0 and a width fitted to the full list.
                    cb_contouring.SelectedIndex = 0;
                    Utils.setDropDownWidth(cb_contouring);

                }
            }
            return result;
        }

        /// <summary>
        /// Fills the strip combo box the same way as the contour box; an empty list leaves it
        /// without a selection.
        /// </summary>
        private IETResult strip_init()
        {
            IETResult result = new IETResult();
            foreach (LMODData.LMODStrip m in ietData.allStrips)
            {
                cb_strips.Items.Add(m);
                cb_strips.SelectedIndex = 0;
                Utils.setDropDownWidth(cb_strips);

            }
            return result;
        }

        /// <summary>
        /// Fills the hydraulic element system combo box and selects its first item.
        /// </summary>
        private IETResult hyd_element_system_init()
        {
            IETResult result = new IETResult();
            foreach (LMODData.LMODHydraulicElementSystem m in ietData.allHESs)
                cb_diversion.Items.Add(m);
            // SelectedIndex 0 is set after the loop, so allHESs must hold at least one item; an
            // empty list makes the combo box throw ArgumentOutOfRangeException.
            cb_diversion.SelectedIndex = 0;
            Utils.setDropDownWidth(cb_diversion);
            return result;
        }

        #region SlopeGUI
        /// <summary>
        /// Appends a segment after checking that the last row has both values and that
        /// slope_check_errors reports none; the new row copies the last row's steepness. If the
        /// added length would push the slope_grid total past the total length box, the user is
        /// asked whether to enlarge it. No halves the length so the last segment is split in two,
        /// while Yes keeps the full length and the total grows. The table, slope_grid and total box
        /// are then brought in step and the practice is saved.
        /// </summary>
        private void add_segment(object sender, EventArgs e)
        {
            logger.Debug("adding segment");

            // row_index is the current last row, and segment_number is the number the new row gets
            // after insertion, for example 3 when two rows exist.
            int row_index = dgv_slope_top.Rows.Count - 1;
            int segment_number = dgv_slope_top.Rows.Count + 1;

 
            if (dgv_slope_top.Rows[row_index].Cells[(int)Constants.dgv3_cols.Steepness].Value == null || dgv_slope_top.Rows[row_index].Cells[(int)Constants.dgv3_cols.Length].Value == null || slope_check_errors())
            {
                ErrorForm.show("Please fix error before adding a segment.");
                logger.Debug("Please fix error before adding a segment.");
            }
            else if(!slope_check_errors())
            {
                // The change handler is detached while cells are written here, so these writes do
                // not run it.
                dgv_slope_top.CellValueChanged -= dgv_slope_top_CellValueChanged;
                dgv_slope_top.Rows.Insert(dgv_slope_top.Rows.Count, 1);

                // After insertion, the former last row sits at Count - 2.
                row_index = dgv_slope_top.Rows.Count - 2;
                float steepness;
                // TryParse leaves 0 when a cell does not parse.
                float.TryParse(dgv_slope_top.Rows[row_index].Cells[(int)Constants.dgv3_cols.Steepness].Value.ToString(), out steepness);
                float length;
                float.TryParse(dgv_slope_top.Rows[row_index].Cells[(int)Constants.dgv3_cols.Length].Value.ToString(), out length);
                float total_length;
                float.TryParse(tb_total_length.Text, out total_length);

                // Worked case: one segment of 300 with a total of 300 gives 300 + 300 > 300. No
                // yields two segments of 150 (total 300), and Yes yields two of 300 (total 600).
                if (slope_grid.getTotalLength() + length > total_length)
                {
                    DialogResult choice = LocationMessageBox.show(this, "Would you like to increase the total slope length?", MessageBoxButtons.YesNo);
                    if (choice == DialogResult.No)
                        length /= 2;
                    if (choice == DialogResult.Cancel)
                    {
                        dgv_slope_top.Rows.RemoveAt(dgv_slope_top.Rows.Count - 1);
                        return;
                    }
                }
                
                // The new segment is added to slope_grid and the former last segment, at index
                // RowCount - 2, is given the same length, matching the table writes below.
                slope_grid.addSegment(length, steepness);
                slope_grid.updateSegment(dgv_slope_top.RowCount - 2, length, steepness);


                dgv_slope_top.Rows[row_index].Cells[(int)Constants.dgv3_cols.Length].Value = length.ToString();
                dgv_slope_top.Rows[row_index + 1].Cells[(int)Constants.dgv3_cols.Segment].Value = (segment_number).ToString();
                dgv_slope_top.Rows[row_index + 1].Cells[(int)Constants.dgv3_cols.Steepness].Value = steepness.ToString();
                dgv_slope_top.Rows[row_index + 1].Cells[(int)Constants.dgv3_cols.Length].Value = length.ToString();
                // The box shows the grid's sum, so after Yes it grows to include the new segment.
                tb_total_length.Text = slope_grid.getTotalLength().ToString();
                dgv_slope_top.CellValueChanged += dgv_slope_top_CellValueChanged;
                // With the handler attached again, the practice is saved and management errors are
                // checked again.
                saveSlopePractice();
                man_check_errors();


            }
        }

        /// <summary>
        /// Merges the last segment into the one before it by adding their lengths and keeping the
        /// earlier steepness, so 150 at 6 and 150 at 4 become 300 at 6. Nothing happens with a
        /// single row, and missing lengths or slope errors stop the removal with a message.
        /// </summary>
        public void remove_segment(object sender, EventArgs e)
        {
            logger.Debug("removing segment");
            if (dgv_slope_top.Rows.Count > 1)
            {   
                int row_index = dgv_slope_top.Rows.Count - 1;
if (dgv_slope_top.Rows[row_index - 1].Cells[(int)Constants.dgv3_cols.Length].Value == null || dgv_slope_top.Rows[row_index].Cells[(int)Constants.dgv3_cols.Length].Value == null || slope_check_errors())
            {
                ErrorForm.show("Please fix error before removing a segment.");
                logger.Debug("Please fix error before removing a segment");
            }
            else {    

float length_final, steepness;
                float.TryParse(dgv_slope_top.Rows[row_index - 1].Cells[(int)Constants.dgv3_cols.Steepness].Value.ToString(), out steepness);
                float.TryParse(dgv_slope_top.Rows[row_index - 1].Cells[(int)Constants.dgv3_cols.Length].Value.ToString(), out length_final);

                float length;
                float.TryParse(dgv_slope_top.Rows[row_index].Cells[(int)Constants.dgv3_cols.Length].Value.ToString(), out length);
                length_final += length;

                // No cell stays current, so the grid opens no edit whose old text would overwrite the merged length.
                dgv_slope_top.CurrentCell = null;
                dgv_slope_top.Rows.RemoveAt(row_index);
                slope_grid.removeSegment();
                // After RemoveAt, RowCount - 1 is the index of the new last row, which receives
                // the merged length.
                slope_grid.updateSegment((dgv_slope_top.RowCount - 1),length_final, steepness);

                // CellValueChanged is still attached here, so this write runs the change handler
                // for the merged length.
                dgv_slope_top.Rows[row_index - 1].Cells[(int)Constants.dgv3_cols.Length].Value = length_final.ToString();

                // The grid is redrawn only when neither check_steepness nor check_length returns
                // true for the merged row.
                if(!check_steepness(dgv_slope_top.Rows[row_index - 1].Cells[(int)Constants.dgv3_cols.Steepness]) && !check_length(dgv_slope_top.Rows[row_index - 1].Cells[(int)Constants.dgv3_cols.Length]))
                {
                    slope_grid.drawGrid();
                }
                // The two lengths are added, so the total stays the same after a merge; the box is
                // refreshed from slope_grid.
                tb_total_length.Text = slope_grid.getTotalLength().ToString();
            }
            }
        }

        /// <summary>
        /// Writes a new length into each table row and the matching slope_grid segment by index,
        /// keeping each row's steepness. lengths must hold at least as many items as the table has
        /// rows. The change handler is detached during the writes.
        /// </summary>
        private void updateSegments(List<float> lengths)
        {
            dgv_slope_top.CellValueChanged -= dgv_slope_top_CellValueChanged;
            float steepness;
            for (int i = 0; i < dgv_slope_top.RowCount; i++)
            {
                dgv_slope_top.Rows[i].Cells[(int)Constants.dgv3_cols.Length].Value = lengths[i].ToString();
                // A steepness that does not parse is passed to slope_grid as 0.
                float.TryParse(dgv_slope_top.Rows[i].Cells[(int)Constants.dgv3_cols.Steepness].Value.ToString(), out steepness);
                slope_grid.updateSegment(i, lengths[i], steepness);
            }
            dgv_slope_top.CellValueChanged += dgv_slope_top_CellValueChanged;
        }

        /// <summary>
        /// Redraws slope_grid on every paint of the slope practice panel, so the drawing is
        /// restored after resizes and repaints.
        /// </summary>
        private void cp_SlopePractice_Paint(object sender, PaintEventArgs e)
        {
            slope_grid.drawGrid();

        }


        #endregion
        #endregion

    }
}
