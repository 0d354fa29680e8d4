/*
 * Moves assessment-area (AoA) data between AoA objects, the attribute fields of their ArcMap
 * features, and the wizard's tab controls. The save methods copy feature attributes or control
 * values into AoAs, and the load methods write AoA values back to feature fields or to the
 * controls. When several AoAs are selected, the load methods blank or default any control whose
 * values differ from the first AoA, and the save methods leave those blanked values unwritten
 * where they can. Report creation builds a request from one AoA, posts it to a report service and
 * downloads the PDF it returns. The map helpers walk every map's layers to find AoA layers, prune
 * stale AoAs and rebuild label expressions, sharing ietData, settings, mxdoc and version.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using Microsoft.Win32;
using Newtonsoft.Json;
using ESRI.ArcGIS.Geometry;
using System.Threading;
using System.Diagnostics;
using NLog;
using Newtonsoft.Json.Linq;

namespace IntegratedErosionToolkit
{
    public partial class IETWizard : UserControl
    {
        #region Layer Handlings

        #region Save and Load Layers
        /// <summary>
        /// Copies the land-unit id, tract, farm and land-unit status from the AoA's feature into
        /// the AoA; aoa.updateFeature runs before any field is read.
        /// </summary>
        private void saveLayerData(AoA aoa)
        {
            // This runs first so the version it sets is logged below.
            setArcMapVersion();

            aoa.updateFeature();
            //We are saving from the table
            aoa.pluID = (aoa.feature.get_Value(LAND_UNIT_NUMBER) as string);
            // The (int) cast is an unboxing and throws if the tract field holds another type or
            // null, whereas the "as string" reads around it give null instead of throwing.
            aoa.tract_num = (int)aoa.feature.get_Value(TRACT_NUMBER);
            aoa.clu_farm = (aoa.feature.get_Value(FARM_NUMBER) as string);
            logger.Debug("About to cast land unit status value.");
            logger.Debug("The next line needs to have a value!");
            logger.Debug("ArcMap version: " + version);
            logger.Debug("Land Unit Status Type = " + aoa.feature.get_Value(LAND_UNIT_STATUS).GetType());
            // The field value arrives boxed as a short under 10.3 and as an int otherwise, and
            // unboxing only succeeds with the exact type, so this branch follows the boxed type,
            // which is right whichever version's registry entries are found.
            if(aoa.feature.get_Value(LAND_UNIT_STATUS) is short)
                aoa.lu_status = (short)aoa.feature.get_Value(LAND_UNIT_STATUS);
            else
                aoa.lu_status = (int)aoa.feature.get_Value(LAND_UNIT_STATUS);
        }

        /// <summary>
        /// Reads RealVersion from the 10.3 and 10.5 Desktop keys under WOW6432Node and stores the
        /// first four characters in version. For example, a RealVersion of "10.5.1.7333" gives
        /// "10.5".
        /// </summary>
        private void setArcMapVersion()
        {
            // Registry.GetValue gives null when the key or the value is absent, and the string
            // cast of null passes. A value that is not a string makes the cast throw.
            string versionBeforeParsing = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\ESRI\\Desktop10.3", "RealVersion", null);
            string versionBeforeParsingTwo = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\ESRI\\Desktop10.5", "RealVersion", null);
            LOGGER.Debug("registry value for version number in 10.3 directory: " + versionBeforeParsing);
            LOGGER.Debug("registry value for version number in 10.5 directory: " + versionBeforeParsingTwo);
            // Only a non-empty value is cut to four characters, and a value shorter than four
            // characters would make Substring throw.
            if (!string.IsNullOrEmpty(versionBeforeParsing))
                versionBeforeParsing = versionBeforeParsing.Substring(0, 4);
            if (!string.IsNullOrEmpty(versionBeforeParsingTwo))
                versionBeforeParsingTwo = versionBeforeParsingTwo.Substring(0, 4);
            if (!string.IsNullOrEmpty(versionBeforeParsing) || !string.IsNullOrEmpty(versionBeforeParsingTwo))
            {
                // If both registry values are set, the 10.3 value wins; an empty one is passed
                // over. If neither is set, the message is shown and version keeps whatever value
                // it had before.
                version = !string.IsNullOrEmpty(versionBeforeParsing) ? versionBeforeParsing : versionBeforeParsingTwo;
            }
            else
            {
                MessageBox.Show("Could not find ArcMap version.  Please contact the IET development team.");
            }
        }

        /// <summary>
        /// Writes a run's outcome onto currentAoA's feature: the scenario name, the water and wind
        /// soil text, their T values and both erosion values. The numbers come from aoa, while the
        /// field positions come from currentAoA's layer, so the two AoAs can differ. Store commits
        /// the row.
        /// </summary>
        private void saveRunDataToLayer(AoA currentAoA, AoA aoa, string scenarioName)
        {
            IFeatureClass FC = (currentAoA.getLayer() as IFeatureLayer2).FeatureClass;
            // FindField looks up each result field by name on every call, unlike the identity
            // fields, which are set through index constants.
            currentAoA.feature.set_Value(FC.FindField(Constants.SCENARIO), scenarioName);
            currentAoA.feature.set_Value(FC.FindField(Constants.WATER_SOIL), aoa.r_water_soil.ToString());
            currentAoA.feature.set_Value(FC.FindField(Constants.WATER_S_T), aoa.r_water_soil.getTval());
            currentAoA.feature.set_Value(FC.FindField(Constants.WATER_EROSION), aoa.r_water);
            currentAoA.feature.set_Value(FC.FindField(Constants.WIND_SOIL), aoa.r_wind_soil.ToString());
            currentAoA.feature.set_Value(FC.FindField(Constants.WIND_S_T), aoa.r_wind_soil.getTval());
            currentAoA.feature.set_Value(FC.FindField(Constants.WIND_EROSION), aoa.r_wind);
            currentAoA.feature.Store();
        }

        /// <summary>
        /// Writes in the opposite direction from saveLayerData, pushing the AoA's identity values,
        /// its polygon centroid and its latest results into the feature's fields.
        /// </summary>
        private void loadLayerData(AoA aoa)
        {
            // The shape is treated as an area so its centroid can fill CENTROID_X and CENTROID_Y.
            IArea area = aoa.feature.Shape as IArea;
            IPoint centroid = area.Centroid;
            IFeatureClass FC = aoa.getLayer().FeatureClass;
            aoa.feature.set_Value(AOA_NAME, aoa.name);
            aoa.feature.set_Value(LAYER_NAME, aoa.layerName);
            aoa.feature.set_Value(LAND_UNIT_NUMBER, aoa.pluID);
            aoa.feature.set_Value(TRACT_NUMBER, aoa.tract_num);
            aoa.feature.set_Value(FARM_NUMBER, aoa.clu_farm);
            aoa.feature.set_Value(CENTROID_Y, centroid.Y);
            aoa.feature.set_Value(CENTROID_X, centroid.X);
            aoa.feature.set_Value(LAND_UNIT_STATUS, aoa.lu_status);
            aoa.feature.set_Value(GUID, aoa.guid);

            // Only the newest saved result is written. For example, with three saved results, the
            // name and values at index 2 fill the scenario and erosion fields. With a null or
            // empty list, the text fields become "" and the numeric ones 0, so results from an
            // earlier state are not left on the feature.
            if (aoa.savedresults != null && aoa.savedresults.Count > 0)
            {
                AoA result = aoa.savedresults[aoa.savedresults.Count - 1].resultParams;
                aoa.feature.set_Value(FC.FindField(Constants.SCENARIO), aoa.savedresults[aoa.savedresults.Count - 1].name);
                aoa.feature.set_Value(FC.FindField(Constants.WATER_SOIL), result.r_water_soil.ToString());
                aoa.feature.set_Value(FC.FindField(Constants.WATER_S_T), result.r_water_soil.getTval());
                aoa.feature.set_Value(FC.FindField(Constants.WATER_EROSION), result.r_water);
                aoa.feature.set_Value(FC.FindField(Constants.WIND_SOIL), result.r_wind_soil.ToString());
                aoa.feature.set_Value(FC.FindField(Constants.WIND_S_T), result.r_wind_soil.getTval());
                aoa.feature.set_Value(FC.FindField(Constants.WIND_EROSION), result.r_wind);
            }
            else
            {
                aoa.feature.set_Value(FC.FindField(Constants.SCENARIO), "");
                aoa.feature.set_Value(FC.FindField(Constants.WATER_SOIL), "");
                aoa.feature.set_Value(FC.FindField(Constants.WATER_S_T), 0);
                aoa.feature.set_Value(FC.FindField(Constants.WATER_EROSION), 0);
                aoa.feature.set_Value(FC.FindField(Constants.WIND_SOIL), "");
                aoa.feature.set_Value(FC.FindField(Constants.WIND_S_T), 0);
                aoa.feature.set_Value(FC.FindField(Constants.WIND_EROSION), 0);
            }
            // Until Store runs, the values set above exist only on the feature object, not in the
            // feature class.
            aoa.feature.Store();
        }
        #endregion

        /// <summary>
        /// Gathers the attachments for the feedback form: the list from save_all_layers, then the
        /// log file, then the settings file only if it exists on disk. The form is modal and
        /// centred on this control.
        /// </summary>
        public void sendFeedback(string message)
        {
            logger.Debug("Send feedback button clicked");
            List<string> att = save_all_layers();
            att.Add(logger_filename);
            if (File.Exists(settings_filename))
                att.Add(settings_filename);

            Feedback fb = new Feedback(att, urls.feedback_url, message);
            fb.StartPosition = FormStartPosition.CenterParent;
            fb.ShowDialog(this);
        }
        #endregion

        #region Report Handling
        /// <summary>
        /// True when any of the four error lists (management, soil, slope, region) has an entry,
        /// and false only when all are empty.
        /// </summary>
        private bool hasIETInputErrors()
        {
            return man_errors.Count != 0 || soil_errors.Count != 0 || slope_errors.Count != 0 || region_errors.Count != 0;
        }

        /// <summary>
        /// Builds a PDF report for one AoA through the report service. It makes sure the layer's
        /// Reports folder exists and picks a file name. A single report lets the user confirm the
        /// name in a save dialog. It then posts the request, reads the status from the response,
        /// downloads the file on "Finished" or records the error text on "Failed", and returns the
        /// resulting IETResult.
        /// </summary>
        private IETResult createReport(AoA reportAoA, string scenarioName, bool many = false)
        {
            IETResult result = new IETResult();

            string file_name = "";
            // Starts as OK so that batch runs, which show no dialog, go straight on to the
            // request.
            DialogResult saveFD = DialogResult.OK;
            
            // CreateDirectory also creates any missing parent folders, so the Assessments and
            // layer folders appear as needed.
            if (!Directory.Exists(settings.workDir + @"\Assessments\" + reportAoA.layerName + @"\Reports"))
                Directory.CreateDirectory(settings.workDir + @"\Assessments\" + reportAoA.layerName + @"\Reports");

            // The file name comes from the AoA the report is about, reportAoA. A tract of -1
            // or a unit of "-1" means no tract or unit. Example: tract 12, unit "3", scenario
            // "Base" gives "T= 12 F= 3 S= Base.pdf".
            if (reportAoA.tract_num != -1 && reportAoA.pluID != "-1")
                file_name = "T= " + reportAoA.tract_num + " F= " + reportAoA.pluID + " S= " + scenarioName + ".pdf";
            else
                file_name = reportAoA.name + " - " + scenarioName + ".pdf";

            // In batch mode (many true) no dialog is shown, and file_name stays as the bare name
            // built above, with no folder.
            if (!many)
            {
                SaveFileDialog saveReportFD = new SaveFileDialog();
                saveReportFD.Filter = "PDF Files | *.pdf";
                saveReportFD.InitialDirectory = settings.workDir + @"\Assessments\" + reportAoA.layerName + @"\Reports";
                saveReportFD.FileName = file_name;
                saveReportFD.OverwritePrompt = true;
                saveReportFD.ValidateNames = true;
                saveFD = saveReportFD.ShowDialog(this);
                // After OK the dialog's FileName is the full path the user chose. After Cancel,
                // saveFD is not OK, nothing below runs, and the fresh IETResult is returned.
                file_name = saveReportFD.FileName;
            }


            if(saveFD == DialogResult.OK)
            {
                if (!result.error)
                {

                    // The request is built from reportAoA alone, and the target file name is
                    // passed into it.
                    RequestBuilder request = new RequestBuilder(reportAoA);

                    JSONObject requestjson = request.reportRequest(file_name);
                    MyRestClient rc = new MyRestClient();

                    try
                    {
                        // The result is replaced by what restcall returns, and its error flag
                        // decides whether the response is read at all.
                        result = rc.restcall(urls.report_url, requestjson.ToJSONString(null));
                        if (!result.error)
                        {
                            JSONObject response = rc.esriResponse();
                            logger.Debug(response.ToJSONString(null));

                            IJSONObject status;
                            response.TryGetValueAsObject(Constants.KEY_META, out status);
                            string st;
                            // The status string comes from the meta object. Only "Finished" and
                            // "Failed" are acted on, so any other status returns the result from
                            // restcall unchanged.
                            status.TryGetValueAsString(Constants.KEY_STATUS, out st);
                            if (st == "Finished")
                            {
                                IJSONArray value;
                                response.TryGetValueAsArray(Constants.KEY_RESULTS, out value);

                                IJSONObject url;
                                // The download link is the value string of the first element of
                                // the results array.
                                value.TryGetValueAsObject(0, out url);
                                string link;
                                url.TryGetValueAsString(Constants.KEY_VALUE, out link);

                                // The result is replaced again, so a failed download is what the
                                // caller sees, even though the report itself finished.
                                result = rc.restcall_getFile(link, file_name);
                                // The report is opened only for a single report, not in batch
                                // runs; with no PDF viewer installed it stays saved, unopened.
                                if (!result.error && !many)
                                {
                                    logger.Debug("Opening report");
                                    try { Process.Start(file_name); } catch (System.ComponentModel.Win32Exception e) { logger.Debug(e.ToString()); }
                                }
                            }


                            if (st == "Failed")
                            {
                                // A "Failed" status turns the result into an error whose message
                                // is the service's error text from the meta object.
                                result.error = true;
                                string error;
                                status.TryGetValueAsString(Constants.KEY_ERROR, out error);
                                result.e_message = error;
                            }
                        }
                    }
                    catch (System.Net.WebException e)
                    {
                        // Only WebException is caught here, so a network failure in either call
                        // becomes an error result carrying the exception text.
                        result.error = true;
                        result.e_message = e.ToString();
                    }
                }
            }
            return result;
        }
        #endregion

        #region Map Document Handling

        /// <summary>
        /// Enumerates every map in the document recursively, with a null UID so all layer types are
        /// enumerated, and keeps the feature layers whose table has an AoA_Name field. FindField
        /// gives -1 when the field is missing. It also refreshes the shared mxdoc field.
        /// </summary>
        private List<IFeatureLayer> getIETlayers()
        {
            mxdoc = ArcMap.Application.Document as IMxDocument;
            IEnumLayer enL;
            ILayer layer;
            IMaps pMaps = mxdoc.Maps;
            
            List<IFeatureLayer> aoaLayers = new List<IFeatureLayer>();

            for (int i = 0; i < pMaps.Count; i++)
            {
                enL = pMaps.get_Item(i).get_Layers(null, true);
                enL.Reset();
                layer = enL.Next();
                while (layer != null)
                {
                    if (layer is IFeatureLayer)
                    {
                        // The layer is also tested as an ITable so that FindField can be called on
                        // it directly.
                        if (layer is ITable)
                        {
                            ITable FC = layer as ITable;
                            if (FC.FindField("AoA_Name") >= 0)
                            {

                                aoaLayers.Add(layer as IFeatureLayer);
                            }
                        }
                    }
                    layer = enL.Next();
                }
            }
            return aoaLayers;
        }

        /// <summary>
        /// Uses the same walk as getIETlayers but keeps every layer the enumeration yields, map by
        /// map and in enumeration order.
        /// </summary>
        public List<ILayer> getTOCLayers()
        {
            mxdoc = ArcMap.Application.Document as IMxDocument;
            IEnumLayer enL;
            ILayer layer;
            IMaps pMaps = mxdoc.Maps;
            List<ILayer> tocLayers = new List<ILayer>();

            for (int i = 0; i < pMaps.Count; i++)
            {
                enL = pMaps.get_Item(i).get_Layers(null, true);
                enL.Reset();
                layer = enL.Next();
                while (layer != null)
                {
                    tocLayers.Add(layer);
                    layer = enL.Next();
                }
            }
            return tocLayers;
        }

        /// <summary>
        /// Drops from allAoAs each AoA whose layer is no longer among the document's AoA layers.
        /// </summary>
        public void clearData()
        {
            List<IFeatureLayer> current_aoas = this.getIETlayers();
            // The loop runs backwards so that a removal does not shift the indexes still to be
            // visited.
            for (int i = ietData.allAoAs.Count - 1; i >= 0; i--)
            {
                if (!(current_aoas.Contains(ietData.allAoAs[i].getLayer())))
                {
                    ietData.allAoAs.Remove(ietData.allAoAs[i]);
                }
            }
        }

        #endregion

        #region Reponses to changed selection
        /// <summary>
        /// With exactly one selected AoA, the header shows "layer:name" and the climate, water and
        /// wind components are filled. With zero or several AoAs the header reads "Multiple AoAs
        /// Selected", and the components keep what they showed.
        /// </summary>
        private void setAOA()
        {
            logger.Debug("setting aoa");
            if (ietData.selectedAoAs.Count == 1)
            {
                updateAoAHeader(ietData.selectedAoAs[0].getLayer().Name + ":" + ietData.selectedAoAs[0].getName());

                fillClimates(ietData.selectedAoAs[0].climates);
                fillWaterComponent();
                fillWindComponent();

            }
            else
            {
                updateAoAHeader("Multiple AoAs Selected");
            }
        }

        /// <summary>
        /// Builds one label expression from the three label settings and applies it to every AoA
        /// layer. When called off the UI thread, it re-invokes itself on the thread that owns the
        /// controls.
        /// </summary>
        private void toggleLabels()
        {
            logger.Debug("Toggling labels");
            if (lbl_ManagementSegments.InvokeRequired)
            {
                lbl_ManagementSegments.Invoke(new simpleGUIDelegate(toggleLabels));
            }
            else
            {
                bool toggle = false;
                bool name = settings.l_aoa_name;
                bool tract = settings.l_tract;
                bool farm = settings.l_farm;
                string expression = "";
                if (name)
                {
                    // The expression is JScript, run by the AnnotationJScriptEngine set below.
                    // Number() makes FID add rather than join as text, and the +1 numbers labels
                    // from 1. With all three flags set, the result is "N:" + [layer_name]+ " "+
                    // (Number([FID])+1)+ "\r" + "TN:" + [tract_num]+ "\r" + "CLU:" +[clu_farm],
                    // which gives three lines.
                    expression = "\"N:\" + [layer_name]+ \" \"+ (Number([FID])+1)";
                    toggle = true;
                }
                if (tract)
                {
                    // The "\r" joiner is added only when a part is already present, so no label
                    // starts with an empty line.
                    if (expression != "")
                    {
                        expression += "+ \"\\r\" + ";
                    }
                    expression += "\"TN:\" + [tract_num]";
                    toggle = true;
                }
                if (farm)
                {
                    if (expression != "")
                    {
                        expression += "+ \"\\r\" + ";
                    }
                    expression += "\"CLU:\" +[clu_farm]";
                    toggle = true;
                }
                // toggle is true when any flag is set. With none set the expression stays empty
                // and annotation display is switched off, though a label class is still added
                // below.
                if (toggle)
                {
                    logger.Info("Turned labels on");
                }
                else
                {
                    logger.Info("Turned labels off");
                }
                mxdoc = ArcMap.Application.Document as IMxDocument;
                for (int i = 0; i < ietData.allAoAs.Count; i++)
                {
                    AoA current = ietData.allAoAs[i];
                    IGeoFeatureLayer ftrLayer = current.getLayer() as IGeoFeatureLayer;
                    IAnnotateLayerPropertiesCollection props = ftrLayer.AnnotationProperties;
                    // Clearing first makes each call replace the layer's label classes rather than
                    // add to them.
                    props.Clear();
                    ftrLayer.DisplayAnnotation = toggle;
                    IAnnotateLayerProperties lblprop = new LabelEngineLayerPropertiesClass();

                    lblprop.Class = "data";

                    ILabelEngineLayerProperties2 lbleng = lblprop as ILabelEngineLayerProperties2;
                    lbleng.Expression = string.Format(expression);
                    lbleng.Symbol.Size = 12;
                    lbleng.ExpressionParser = new AnnotationJScriptEngine();
                    IBasicOverposterLayerProperties prop = lbleng.BasicOverposterLayerProperties;
                    // Places one label per polygon part and only inside the polygon.
                    prop.NumLabelsOption = esriBasicNumLabelsOption.esriOneLabelPerPart;
                    (prop as IBasicOverposterLayerProperties4).PlaceOnlyInsidePolygon = true;
                    props.Add(lblprop);
                    // The active view is redrawn once per AoA layer, inside the loop.
                    mxdoc.ActiveView.Refresh();
                }
            }
        }
        #endregion

        #region TAB View Updating

        #region Save State

        /// <summary>
        /// Saves the state.
        /// </summary>
        private void saveState()
        {
            // Copies the controls of the crops, soils and climate, slope and region tabs into the
            // selected AoAs, in that order.
            logger.Debug("saving state");
            saveCropsOperations();
            saveSoilsClimate();
            saveSlopePractice();
            saveRegionBarriers();
        }

        /// <summary>
        /// Saves the state of the crops and operations tab.
        /// </summary>
        private void saveCropsOperations()
        {
            logger.Debug("saving crops and operations");
            // The rotation builder control saves its own state.
            uc_rotationBuilder.saveRotation();
        }

        /// <summary>
        /// Saves the soils tab and climates tab state.
        /// </summary>
        private void saveSoilsClimate()
        {
            logger.Debug("saving soils and climates");
            // Only a single selection is written back. With several AoAs selected,
            // loadSoilsClimate disables these controls and nothing here changes the AoAs.
            if (ietData.selectedAoAs.Count == 1)
            {
                // The "as" casts give null when nothing is selected or the item is of another
                // type, and that null is stored.
                ietData.selectedAoAs[0].soil_water = cb_soil_water.SelectedItem as Soil;
                ietData.selectedAoAs[0].soil_water_mu = cb_water_mu.SelectedItem as MapUnit;

                ietData.selectedAoAs[0].soil_wind = cb_soil_wind.SelectedItem as Soil;
                ietData.selectedAoAs[0].soil_wind_mu = cb_wind_mu.SelectedItem as MapUnit;

                ietData.selectedAoAs[0].climate = cb_climate.SelectedItem as string;
                ietData.selectedAoAs[0].rock_water = tb_rock_water.Text;
                // The rock cover for wind is entered as a percent and stored as a fraction, e.g.
                // "25" becomes "0.25". A blank or non-numeric box leaves the stored value as it
                // was, since loadSoilsClimate reads it back as a number.
                if (double.TryParse(tb_rock_wind.Text, out double rock_wind))
                    ietData.selectedAoAs[0].rock_wind = (rock_wind/100).ToString();
            }
        }

        /// <summary>
        /// Saves the slopes and practices.
        /// </summary>
        private void saveSlopePractice()
        {
            logger.Debug("saving slope practice");
            // Every selected AoA gets the rows in the one grid, with a new segment list built for
            // each AoA. Parsing stops at the first row whose cell fails.
            for (int i = 0; i < ietData.selectedAoAs.Count; i++)
            {
                List<SegmentData> segments = new List<SegmentData>();
                bool error = false;
                for (int j = 0; j < dgv_slope_top.Rows.Count; j++)
                {
                    //get the row
                    DataGridViewRow row = dgv_slope_top.Rows[j];

                    //it only holds strings
                    //create an empty row
                    SegmentData segment = new SegmentData();
                    // For example, a row reading "1", "5.5", "150" becomes index 1, steepness 5.5
                    // and length 150. A cell whose value is not a string makes the cast throw.
                    bool parsable = int.TryParse((string)row.Cells[(int)Constants.dgv3_cols.Segment].Value, out int index);
                    if (!parsable)
                    {
                        //if the string can't be parsed, it should break and not save
                        error = true;
                        break;
                    }
                    segment.index = index;
                    parsable = double.TryParse((string)row.Cells[(int)Constants.dgv3_cols.Steepness].Value, out double steepness);
                    // The placeholder row written by loadSlopePractice shows NaN text, which
                    // parses back to NaN, so this check treats it as unfilled rather than as a
                    // slope.
                    if (!parsable || double.IsNaN(steepness))
                    {
                        //if the string can't be parsed, it should break and not save
                        error = true;
                        break;
                    }
                    segment.steepness = steepness;

                    parsable = double.TryParse((string)row.Cells[(int)Constants.dgv3_cols.Length].Value, out double length);
                    if (!parsable || double.IsNaN(length))
                    {
                        //if the string can't be parsed, it should break and not save
                        error = true;
                        break;
                    }
                    segment.length = length;

                    segments.Add(segment);
                }

                //change the total length in the AOA.
                if(Utils.IsNumeric(this.tb_total_length.Text))
                    ietData.selectedAoAs[i].total_length = float.Parse(this.tb_total_length.Text);

                // With an error, a single AoA still takes the rows read before the bad one.
                // Several AoAs keep their previous rows, so a placeholder grid, for example two
                // differing AoAs showing the NaN row, does not overwrite their slopes.
                if (!error || ietData.selectedAoAs.Count == 1)
                {
                    ietData.selectedAoAs[i].slope_segment_rows = segments;
                }

                ietData.selectedAoAs[i].contour = cb_contouring.SelectedItem as LMODData.LMODContour;
                ietData.selectedAoAs[i].strip = cb_strips.SelectedItem as LMODData.LMODStrip;
                ietData.selectedAoAs[i].hydro = cb_diversion.SelectedItem as LMODData.LMODHydraulicElementSystem;
                // slopeEdited is set on every selected AoA even after a parse error, and
                // loadSoilsClimate checks this flag.
                ietData.selectedAoAs[i].slopeEdited = true;
            }
        }

        /// <summary>
        /// Saves the region barriers.
        /// </summary>
        private void saveRegionBarriers()
        {
            logger.Debug("saving region barriers");
            // The region text handlers are detached until addRegionTextEvents at the end, so an
            // exception in between leaves them detached.
            removeRegionTextEvents();
            for (int i = 0; i < ietData.selectedAoAs.Count; i++)
            {
                
                ietData.selectedAoAs[i].shape = cb_shape.SelectedItem as Graphic;
                // An empty box means the selected AoAs differed when loaded, so the text is copied
                // only when present and each AoA keeps its own value otherwise.
                if (tb_x_len.Text.Length > 0)
                    ietData.selectedAoAs[i].x_len = tb_x_len.Text;
                if (tb_y_len.Text.Length > 0)
                    ietData.selectedAoAs[i].y_len = tb_y_len.Text;
                if (tb_radius.Text.Length > 0)
                    ietData.selectedAoAs[i].radius = tb_radius.Text;
                if (tb_area.Text.Length > 0)
                    ietData.selectedAoAs[i].area = tb_area.Text;
                if (tb_orientation.Text.Length > 0)
                    ietData.selectedAoAs[i].orientation = tb_orientation.Text;

                // Unlike the text boxes, the barrier and shape combos are written every time, so
                // whatever each combo shows is applied to every selected AoA.
                ietData.selectedAoAs[i].north_b = cb_north.SelectedItem as Barrier;
                ietData.selectedAoAs[i].south_b = cb_south.SelectedItem as Barrier;
                ietData.selectedAoAs[i].east_b = cb_east.SelectedItem as Barrier;
                ietData.selectedAoAs[i].west_b = cb_west.SelectedItem as Barrier;
            }
            if (ietData.selectedAoAs.Count == 1)
            {
                // The region picture is stored as Base64 of its bytes, and only for a single
                // selection.
                ietData.selectedAoAs[0].image_data = Convert.ToBase64String(Utils.imageToByteArray(pb_region.Image));
            }
            addRegionTextEvents();
        }

        #endregion

        #region Load State
        /// <summary>
        /// Loads the state of the tabs.
        /// </summary>
        private void loadState()
        {
            // Fills the tabs from the selected AoAs in a fixed order: crops, slope, soils and
            // climate, region, then simulation and results. Any exception is shown in ErrorForm,
            // and the loads after the failing one are skipped.
            logger.Debug("loading state");
            try
            {
                loadCropsOperations();
                loadSlopePractice();
                loadSoilsClimate();
                loadRegionBarriers();
                loadSimAndResults();
            }
            catch (Exception e)
            {
                ErrorForm.show(this, e.ToString());
            }
        }

        /// <summary>
        /// Load the state of Crops and Operations tab.
        /// </summary>
        private void loadCropsOperations()
        {
            logger.Debug("loading crops and operations");
            // managementRowEditing is reset to -1 before the management list is reloaded.
            managementRowEditing = -1;
            loadManagementList();


            //check to see if all selected AoAs have the same setting, if so chose that crop and operation set
            for (int i = 1; i < ietData.selectedAoAs.Count; i++)
            {
                // SequenceEqual compares the management lists item by item. removeRowRange runs
                // once for each AoA that differs from the first, so with three AoAs that all
                // differ it is called twice.
                if (!ietData.selectedAoAs[0].managements.SequenceEqual(ietData.selectedAoAs[i].managements))
                {
                    dblp_managementSegments.removeRowRange(1, dblp_managementSegments.RowCount - 2);
                }

            }
            // The segments panel is shown in front and the rotation builder is hidden, so the tab
            // always opens on the segments view.
            uc_rotationBuilder.Visible = false;
            uc_rotationBuilder.SendToBack();
            pnl_managementSegments.Visible = true;
            pnl_managementSegments.BringToFront();
        }

        /// <summary>
        /// Loads the state of Soils and Climates tab.
        /// </summary>
        private void loadSoilsClimate()
        {
            logger.Debug("loading soils and climate");
            // When the first AoA's slopeEdited is set, the soil handler is detached so that
            // setting the combos here does not fire it, and the same unchanged flag reattaches it
            // below. When the flag is false, the handler runs on these assignments.
            if (ietData.selectedAoAs[0].slopeEdited)
            {
                cb_soil_water.SelectedIndexChanged -= cb_soil_water_SelectedIndexChanged;
            }
            // A multiple selection disables the panel, which matches saveSoilsClimate writing back
            // only a single selection.
            if (ietData.selectedAoAs.Count == 1)
            {
                cp_SoilClimate.Enabled = true;
                cb_water_mu.SelectedItem = ietData.selectedAoAs[0].soil_water_mu;
                cb_soil_water.SelectedItem = ietData.selectedAoAs[0].soil_water;

                cb_wind_mu.SelectedItem = ietData.selectedAoAs[0].soil_wind_mu;
                cb_soil_wind.SelectedItem = ietData.selectedAoAs[0].soil_wind;

                cb_climate.SelectedItem = ietData.selectedAoAs[0].climate;
                tb_rock_water.Text = ietData.selectedAoAs[0].rock_water;
                // rock_wind is stored as a fraction and shown as a percent, so "0.25" is shown as
                // "25". A blank or non-numeric stored value makes double.Parse throw, and
                // loadState catches it.
                tb_rock_wind.Text = (double.Parse(ietData.selectedAoAs[0].rock_wind) * 100).ToString();
                lbl_k_factor.Text = ietData.selectedAoAs[0].soil_water.getKval().ToString();
                
                soil_errorCheck();
            }
            else
            {
                cp_SoilClimate.Enabled = false;
            }
            if (ietData.selectedAoAs[0].slopeEdited)
            {
                cb_soil_water.SelectedIndexChanged += cb_soil_water_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Loads the state of the Slopes and Practice tab.
        /// </summary>
        private void loadSlopePractice()
        {
            logger.Debug("loading slope and practice");
            // The cell-change handler is off while the grid is rebuilt so that the cell writes
            // here do not trigger it, and it is restored after checkTopCells.
            dgv_slope_top.CellValueChanged -= dgv_slope_top_CellValueChanged;
            resetDGVs();
            List<SegmentData> segments = ietData.selectedAoAs[0].slope_segment_rows;
            tb_total_length.Text = ietData.selectedAoAs[0].total_length.ToString();
            LMODData.LMODContour contour = ietData.selectedAoAs[0].contour;
            LMODData.LMODStrip strip = ietData.selectedAoAs[0].strip;
            LMODData.LMODHydraulicElementSystem hydro = ietData.selectedAoAs[0].hydro;
            // The single placeholder segment has index 1 and NaN steepness and length. It is shown
            // when the selected AoAs' slopes differ.
            List<SegmentData> placeholder_segments = new List<SegmentData>();
            SegmentData empty_segment = new SegmentData();
            empty_segment.index = 1;
            empty_segment.steepness = double.NaN;
            empty_segment.length = double.NaN;
            placeholder_segments.Add(empty_segment);

            // Each other AoA is compared with the first. A different total length blanks the box,
            // and a different segment count or any different field replaces the rows with the
            // placeholder and sets the box to "300". For example, equal segments with lengths 300
            // and 250 leave the box blank, and a later mismatch can change it again.
            for (int i = 1; i < ietData.selectedAoAs.Count; i++)
            {
                if (ietData.selectedAoAs[i].total_length != ietData.selectedAoAs[0].total_length)
                    tb_total_length.Text = "";
                //check if the slopes and lengths are the same
                if (ietData.selectedAoAs[i].slope_segment_rows.Count == ietData.selectedAoAs[0].slope_segment_rows.Count)
                {
                    for (int j = 0; j < ietData.selectedAoAs[i].slope_segment_rows.Count; j++)
                    {
                        //compare the segments if they are the same move on, if not set 
                        //the steepness and length to "" and break out of the loop
                        if (ietData.selectedAoAs[i].slope_segment_rows[j].index != ietData.selectedAoAs[0].slope_segment_rows[j].index ||
                            ietData.selectedAoAs[i].slope_segment_rows[j].steepness != ietData.selectedAoAs[0].slope_segment_rows[j].steepness ||
                            ietData.selectedAoAs[i].slope_segment_rows[j].length != ietData.selectedAoAs[0].slope_segment_rows[j].length)
                        {
                            //set the segments to clear values
                            segments = placeholder_segments;
                            //if they are ne set to default value in the total length
                            tb_total_length.Text = "300";
                            break;
                        }
                    }
                }
                else //if the values don't make sense set to empty arrays
                {
                    segments = placeholder_segments;
                    //if they are ne set to default value in the total length
                    tb_total_length.Text = "300";
                }
                // A contour, strip or diversion that differs is replaced by a new "(none)" item of
                // the same type.
                if (ietData.selectedAoAs[i].contour != ietData.selectedAoAs[0].contour)
                    contour = new LMODData.LMODContour("(none)", "", "");
                if (ietData.selectedAoAs[i].strip != ietData.selectedAoAs[0].strip)
                    strip = new LMODData.LMODStrip("(none)", "", "");
                if (ietData.selectedAoAs[i].hydro != ietData.selectedAoAs[0].hydro)
                    hydro = new LMODData.LMODHydraulicElementSystem("(none)","","");

            }
            //the first index of an unedited AoA will be empty
            dgv_slope_top.Rows[0].Cells[(int)Constants.dgv3_cols.Segment].Value = segments[0].index.ToString();
            dgv_slope_top.Rows[0].Cells[(int)Constants.dgv3_cols.Steepness].Value = segments[0].steepness.ToString();
            dgv_slope_top.Rows[0].Cells[(int)Constants.dgv3_cols.Length].Value = segments[0].length.ToString();
            // Row 0 and slope_grid segment 0 are updated in place. Each later segment adds both a
            // grid row and a slope_grid segment, so their indexes stay aligned. NaN values stay
            // NaN through the float cast.
            float length = (float)segments[0].length;
            float steepness = (float)segments[0].steepness;
            slope_grid.updateSegment(0, length, steepness);
            for (int i=1; i < segments.Count; i++)
            {
                length = (float)segments[i].length;
                steepness = (float)segments[i].steepness;
                dgv_slope_top.Rows.Add();
                slope_grid.addSegment(length, steepness);
                dgv_slope_top.Rows[i].Cells[(int)Constants.dgv3_cols.Segment].Value = segments[i].index.ToString();
                dgv_slope_top.Rows[i].Cells[(int)Constants.dgv3_cols.Steepness].Value = segments[i].steepness.ToString();
                dgv_slope_top.Rows[i].Cells[(int)Constants.dgv3_cols.Length].Value = segments[i].length.ToString();
            }
           

            cb_contouring.SelectedItem = contour;
            cb_strips.SelectedItem = strip;
            cb_diversion.SelectedItem = hydro;

            // The top cells are checked before the handler is reattached, and the slope and
            // management error checks run after it.
            checkTopCells();
            dgv_slope_top.CellValueChanged += dgv_slope_top_CellValueChanged;
            slope_check_errors();
            man_check_errors();
        }

        /// <summary>
        /// Loads the state of the Particle Deposition tab
        /// </summary>
        private void loadRegionBarriers()
        {
            logger.Debug("loading region barriers");

            // A rectangle shows x and y lengths and clears the radius, while any other shape shows
            // only the radius.
            Graphic shape = ietData.selectedAoAs[0].shape;
            string x, y, radius;
            if (shape is RectangleGraphic)
            {
                x = ietData.selectedAoAs[0].x_len;
                y = ietData.selectedAoAs[0].y_len;
                radius = "";
            }
            else
            {
                radius = ietData.selectedAoAs[0].radius;
                x = "";
                y = "";
            }
            string area = ietData.selectedAoAs[0].area;
            string or = ietData.selectedAoAs[0].orientation;

            Barrier north = ietData.selectedAoAs[0].north_b;
            Barrier south = ietData.selectedAoAs[0].south_b;
            Barrier east = ietData.selectedAoAs[0].east_b;
            Barrier west = ietData.selectedAoAs[0].west_b;


            for (int i = 1; i < ietData.selectedAoAs.Count; i++)
            {
                // Object.Equals accepts null on either side. A differing shape falls back to a new
                // RectangleGraphic.
                if (!Object.Equals(ietData.selectedAoAs[i].shape, ietData.selectedAoAs[0].shape))
                    shape = new RectangleGraphic();
                if (ietData.selectedAoAs[i].x_len != ietData.selectedAoAs[0].x_len)
                    x = "";
                if (ietData.selectedAoAs[i].y_len != ietData.selectedAoAs[0].y_len)
                    y = "";
                if (ietData.selectedAoAs[i].radius != ietData.selectedAoAs[0].radius)
                    radius = "";
                if (ietData.selectedAoAs[i].area != ietData.selectedAoAs[0].area)
                    area = "";
                if (ietData.selectedAoAs[i].orientation != ietData.selectedAoAs[0].orientation)
                    or = "";
                // A differing barrier becomes a "(none)" barrier with zero values and a white
                // colour.
                if (!Object.Equals(ietData.selectedAoAs[i].north_b, ietData.selectedAoAs[0].north_b))
                    north = new Barrier("(none)", 0, 0, 0, 0, Color.White, "","");
                if (!Object.Equals(ietData.selectedAoAs[i].south_b, ietData.selectedAoAs[0].south_b))
                    south = new Barrier("(none)", 0, 0, 0, 0, Color.White, "", "");
                if (!Object.Equals(ietData.selectedAoAs[i].east_b, ietData.selectedAoAs[0].east_b))
                    east = new Barrier("(none)", 0, 0, 0, 0, Color.White, "", "");
                if (!Object.Equals(ietData.selectedAoAs[i].west_b, ietData.selectedAoAs[0].west_b))
                    west = new Barrier("(none)", 0, 0, 0, 0, Color.White, "", "");
            }
            // The shape is chosen once the selection has been compared, before the boxes are set.
            cb_shape.SelectedItem = shape;

            // Only the four dimension boxes are filled with their text handlers detached, while
            // orientation and the barrier combos are set with handlers attached. Each value is
            // then validated by the check methods and by region_check_errors.
            removeRegionTextEvents();
            tb_x_len.Text = x;
            tb_y_len.Text = y;
            tb_radius.Text = radius;
            tb_area.Text = area;
            addRegionTextEvents();
            tb_orientation.Text = or;
            cb_north.SelectedItem = north;
            cb_south.SelectedItem = south;
            cb_east.SelectedItem = east;
            cb_west.SelectedItem = west;

            check_x_len();
            check_y_len();
            check_rad();
            check_ori();
            check_area();
            region_check_errors();
        }

        #endregion
        #endregion

    }
}
