/*
 * Builds and starts the erosion wizard inside ArcMap: one-time control setup, logging, and the
 * startup run that turns selected map polygons into areas of analysis (AoAs). init prepares
 * panels, handlers and settings once. init_wizard then starts a background data thread that
 * reports back through progress and error callbacks, while the UI thread creates or picks a layer
 * and copies the selected polygons into it with copyAndLoadLU. A location thread then fills soil
 * and climate data for the new AoAs. The main GUI is filled once the progress total reaches 100,
 * and resetStartState undoes partial work on failure. The fields errorStop, initializing,
 * progress_amount and guiFilled are shared across these steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.ExceptionServices;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using NLog;

namespace IntegratedErosionToolkit
{
    public partial class IETWizard : UserControl
    {
        //--------------------------------------------
        //-------INITIALIZATION & LOGGING-------
        //--------------------------------------------
        private void init()
        {
            
            // initialized is set only after every step below succeeds, so a failed run leaves it
            // false and the next call to init tries the whole setup again.
            if (!initialized)
            {
                // Any exception below, including the one init_tooltip rethrows, ends setup at that
                // point and is only logged at Debug level.
                try
                {
                    pnl_loading.BringToFront();
                    //tell IET it's the dockable window
                    setDockableWindow();
                    // The logger is created before the steps that log, because later init_*
                    // methods write to it.
                    init_Logger();
                    // FirstChanceException is raised for every exception thrown in the AppDomain,
                    // even ones that are caught later, so this handler sees far more than just
                    // failures.
                    AppDomain.CurrentDomain.FirstChanceException += firstChanceHandler;
                    //panels
                    cp_CropsOperations.PanelState = PanelState.Expanded;
                    // Only the crops/operations panel starts open; the others stay collapsed until
                    // the user moves through the wizard.
                    cp_SoilClimate.PanelState = PanelState.Collapsed;
                    cp_SlopePractice.PanelState = PanelState.Collapsed;
                    cp_RegionBarriers.PanelState = PanelState.Collapsed;
                    cp_RunSimulation.PanelState = PanelState.Collapsed;
                    cp_AnalyzeResults.PanelState = PanelState.Collapsed;
                    cp_PlanningSummary.PanelState = PanelState.Collapsed;
                    cp_ImportExport.PanelState = PanelState.Collapsed;

                    // Only these four panels get state-change handlers; the crops panel and the
                    // last three do not.
                    cp_SoilClimate.PanelStateChanged += soil_state_changed;
                    cp_SlopePractice.PanelStateChanged += slope_state_changed;
                    cp_RegionBarriers.PanelStateChanged += region_state_changed;
                    cp_RunSimulation.PanelStateChanged += sim_state_changed;
                    collapsiblePanelBar1.SelectedPanelChanged += collapsiblePanelBar1_SelectedPanelChanged;
                    // AutoScroll is switched off on the panel bar itself.
                    collapsiblePanelBar1.AutoScroll = false;


                    dblp_managementSegments.HeaderColor = Color.LightGray;
                    dblp_managementSegments.BackColor = SystemColors.Control;
                    dblp_managementSegments.CellBorderStyle = TableLayoutPanelCellBorderStyle.Inset;

                    // Results, summary and import/export stay disabled until there is simulation
                    // output to work with.
                    cp_AnalyzeResults.Enabled = false;
                    cp_PlanningSummary.Enabled = false;
                    cp_ImportExport.Enabled = false;

                    // This plain tooltip hides after 5000 ms. The HTML tooltips built in
                    // init_tooltip stay up for 30000 ms.
                    toolTip.AutoPopDelay = 5000;
                    toolTip.InitialDelay = 200;
                    toolTip.ReshowDelay = 500;
                    toolTip.ShowAlways = true;

                    // Toolbar save/load/copy handlers are attached here once. init_wizard turns
                    // these buttons off and on again through initGUIcontrols and showIET.
                    ts_copyTo.Click += new System.EventHandler(ts_copyto_Click);
                    ts_save.Click += new System.EventHandler(ts_save_Click);
                    ts_load.Click += new EventHandler(ts_load_Click);
                    ts_save_NPAD.Click += new System.EventHandler(ts_save_NPAD_Click);
                    ts_load_NPAD.Click += new System.EventHandler(ts_load_NPAD_Click);

                    //init panels
                    init_mgmt(); //MANAGEMENT
                    // init_mgmt is called here and again from fillMainGUIdata once the background
                    // data load has finished.
                    init_slope_gui(); //SLOPE PRACTICE
                    init_region_gui(); // REGION BARRIERS
                    init_tooltip(); //TOOLTIPS
                    init_error(); //INPUT VALIDATION ERRORS
                    // init_settings replaces the settings and urls objects, so the Service
                    // assignments below must come after it to hand on the loaded values.
                    init_settings(); //SETTINGS
                    init_run();

                    lbl_spinner.BringToFront();

                    // Service receives references to these objects, so later changes to settings
                    // or urls through these fields are seen there too.
                    Service.settings = settings;
                    Service.urls = urls;

                    logger.Info("Init Complete");
                    // Set last, so a partial run is never recorded as done.
                    initialized = true;
                }
                catch (Exception e)
                {
                    // The failure is logged but not shown to the user; the control stays in
                    // whatever state it reached.
                    logger.Debug("Init failed: " + e.ToString());
                }
            }
        }

        //init logger
        private void init_Logger()
        {
            //logger
            NLog.Config.LoggingConfiguration config = new NLog.Config.LoggingConfiguration();
            // A single file target receives all output; no console or other target is configured.
            NLog.Targets.FileTarget logfile = new NLog.Targets.FileTarget();
            config.AddTarget("file", logfile);

            // Create files with todays date
            logger_filename = settings.DataDirectory + "\\" + "log-" + System.DateTime.Now.ToString("yyyy-MM-dd") + ".txt";

            // NLog would resolve a relative name against its own folder; the full path keeps the log where the code reads it
            logfile.FileName = Path.GetFullPath(logger_filename);
            // Each line holds the timestamp, the logger name ("IETWizard"), the level and the
            // message.
            logfile.Layout = "${date} ${logger} ${level} ${message}";

            // The "*" pattern at Debug sends Debug and every higher level from all loggers to the
            // file.
            NLog.Config.LoggingRule rule1 = new NLog.Config.LoggingRule("*", LogLevel.Debug, logfile);
            config.LoggingRules.Add(rule1);

            // The configuration is applied to the LogManager before GetLogger is called, so the
            // returned logger writes to this file.
            NLog.LogManager.Configuration = config;
            NLog.LogManager.Configuration.Reload();

            // The first logged line records the running assembly version, which ties a log file to
            // the build that wrote it.
            logger = NLog.LogManager.GetLogger("IETWizard");
            logger.Info("==========================Logging started " + Assembly.GetExecutingAssembly().GetName().Version + "==================================");
        }

        //init settings
        private void init_settings()
        {
            // loadSettings and loadURLs each return a new object that replaces the current one, so
            // references taken before this call still point to the old instances.
            settings = settings.loadSettings();
            urls = urls.loadURLs();
        }

        //tooltips with rich text formating
        private void init_tooltip()
        {
            // A failure here is logged as Fatal and rethrown, so init stops before the error,
            // settings and run setup that follow.
            try
            {
                // MaximumSize caps the tooltip at 400 px wide and at the control's height at the
                // moment this runs; a later resize does not change it.
                var htmlToolTip = new HtmlRenderer.HtmlToolTip
                {
                    AutoPopDelay = 30000,
                    InitialDelay = 200,
                    ReshowDelay = 500,
                    ShowAlways = true,

                    MaximumSize = new System.Drawing.Size(400, this.Height)
                };


                // The texts come from project resources as HTML markup that HtmlToolTip renders.
                // Each one is bound to one of the small info labels.
                string str_crops = IntegratedErosionToolkit.Properties.Resources.crops;
                string str_SoilExtended = IntegratedErosionToolkit.Properties.Resources.SoilExtended;
                // Each SetToolTip call binds one resource text to one label, so hovering that
                // label shows the rich tooltip.
                htmlToolTip.SetToolTip(lbl_soilExtendedInfo, str_SoilExtended);

                string str_slope_ext = IntegratedErosionToolkit.Properties.Resources.slope_ext;
                htmlToolTip.SetToolTip(lbl_slope_info, str_slope_ext);

                string str_region_ext = IntegratedErosionToolkit.Properties.Resources.region_ext;
                htmlToolTip.SetToolTip(lbl_region_info, str_region_ext);

                string str_sim_ext = IntegratedErosionToolkit.Properties.Resources.sim_ext;
                htmlToolTip.SetToolTip(lbl_sim_info, str_sim_ext);

                string str_results_ext = IntegratedErosionToolkit.Properties.Resources.results_ext;
                htmlToolTip.SetToolTip(lbl_analyze_info, str_results_ext);
                // Logged only after every label has its tooltip.
                logger.Info("Tooltips loaded");
            }
            catch (Exception e)
            {
                logger.Fatal(e.ToString());
                throw;
            }
        }

        //---INPUT VALIDATION ERROR---
        //init
        private void init_error()
        {
            // The error labels are brought in front of overlapping controls so a validation
            // message is not hidden behind them.
            lbl_man_error.BringToFront();
            lbl_soil_error.BringToFront();
            // Each ErrorProvider is tied to one textbox, with its icon placed on that box's right
            // edge.
            ep_rock_water.SetIconAlignment(tb_rock_water, ErrorIconAlignment.MiddleRight);

            lbl_slope_error.BringToFront();
            lbl_region_error.BringToFront();
            // The region barrier textboxes (orientation, radius, x and y length) each have their
            // own ErrorProvider, so each field can show or clear its error on its own.
            ep_region_ore.SetIconAlignment(this.tb_orientation, ErrorIconAlignment.MiddleRight);
            ep_region_rad.SetIconAlignment(this.tb_radius, ErrorIconAlignment.MiddleRight);
            ep_region_x.SetIconAlignment(this.tb_x_len, ErrorIconAlignment.MiddleRight);
            ep_region_y.SetIconAlignment(this.tb_y_len, ErrorIconAlignment.MiddleRight);
            logger.Debug("errors init");
        }

        //---STARTUP----
        //initialize the wizard
        public void init_wizard(bool createNew)
        {
            // threadresult carries error and e_message between the steps below; its error flag
            // decides which branch runs.
            IETResult threadresult = new IETResult();
            string shapefile = "";
            List<AoA> newAoAs = null;
            IFeatureLayer newLayer = null;

            // errorStop and the data stop flag are cleared so a new run is not blocked by the
            // previous failure. resetStartState sets errorStop again if the data thread reports an
            // error.
            errorStop = false;
            ietData.resetStop();
            progress_amount = 0;
            // initializing stays true until updateProgress reaches 100 or resetStartState runs.
            initializing = true;

            // Handlers come off before the controls are reset and data is cleared, so the changes
            // do not trigger them. setEvents attaches them again later.
            removeEvents();
            initGUIcontrols();

            // LMOD data is read from the data directory only the first time; later runs reuse what
            // is already loaded.
            if (!ietData.dataLoaded)
                ietData.loadLMODDataFromFile(out ietData, settings.DataDirectory);
            // Both callbacks must be registered before the thread starts, because ietData.load
            // reports progress and failures through them.
            ietData.setprogresscb(new progressDelegate(updateProgress));
            ietData.setErrorcb(new resetDelegate(resetStartState));
            clearData();

            // Called here to refresh the count after clearData.
            updateSummary();// for count

            logger.Debug("About to start data thread");
            // ietData.load runs on its own background thread. Its progress and error reports
            // come back through the callbacks registered just above.
            var start = new ThreadStart(delegate
            {
                // The MethodInvoker is called directly, not through a control, so ietData.load
                // runs on the data thread and not on the UI thread.
                var loadData = new  MethodInvoker(delegate
                {
                    ietData.load();
                });

                loadData.Invoke();
            });
            // The thread is named so it can be told apart in logs and the debugger. It runs while
            // the UI thread goes on with the layer setup below.
            var dataThread = new Thread(start) { Name="Data Thread"};

            dataThread.Start();


            // createNew builds a new shapefile layer; otherwise the user picks an existing IET
            // layer in a modal dialog.
            if (createNew)
            {
                shapefile = setupShapeFile(threadresult);
            }
            else
            {
                FormLoadAoA form = new FormLoadAoA(getIETlayers());
                form.switchToAdd();
                form.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks the UI thread while the data thread keeps loading.
                DialogResult dialogresult = form.ShowDialog(this);
                if (dialogresult == DialogResult.OK)
                {
                    newLayer = form.selectedLayer;
                }
                else {
                    // A cancelled dialog is recorded as an error with an empty message, so
                    // resetStartState resets the GUI but shows no error form.
                    threadresult.error = true;
                    threadresult.e_message = "";
                }
            }
            // When the data thread has already failed (errorStop true) but this result has no
            // error, the layer steps are skipped and nothing else is done here.
            if (!threadresult.error)
            {
                if (!errorStop)
                {
                    // copyAndLoadLU fills newAoAs even when it then reports an error, so the
                    // cleanup below can remove what it stored.
                    logger.Debug("Copying layer");
                    if(createNew)
                        newLayer = createLayer(shapefile, threadresult);

                    copyAndLoadLU(newLayer, threadresult, out newAoAs);

                    // On a copy failure a new layer's shapefile (its path ends in .shp) is removed
                    // right away and the layer is dropped, so it is never added to the map. An
                    // existing layer keeps its files; its copied features go with the AoAs below.
                    if (threadresult.error)
                    {
                        logger.Debug("Copy PLU failed. Cleaning up layers");
                        if (createNew)
                        {
                            deleteLayerFiles(shapefile);
                            newLayer = null;
                        }
                    }
                    else if(createNew)
                        mxdoc.AddLayer(newLayer);
                    // The selection is cleared whether or not the copy succeeded.
                    ietData.selectedAoAs.Clear();
                    if (!errorStop && !threadresult.error)
                    {
                        // toggleLabels runs only after a successful copy.
                        toggleLabels();

                        //start the location thread
                        if (!errorStop)
                        {
                            logger.Debug("about to start location thread");
                            // The location thread looks up soils and climates for the AoAs that
                            // have no map units yet.
                            Thread runningThread = new Thread(this.getCondSlopeFromPoint) { Name = "Location Thread" };
                            runningThread.Start();

                            // defaultRegion runs on the UI thread for each new AoA while the
                            // location thread is still running.
                            foreach (AoA newAoA in newAoAs)
                            {
                                defaultRegion(newAoA);
                            }
                        }
                    }
                    else
                    {
                        // The data thread is asked to stop before the GUI reset. For an existing
                        // layer, resetStartState removes the copied features and deletes the layer
                        // if it ends up empty.
                        ietData.requestStop();
                        resetStartState(threadresult, newLayer, newAoAs);
                    }
                }
            }
            else 
            {
                // This branch also covers a cancelled layer dialog and a failed shapefile setup,
                // not only a missing path.
                logger.Debug("Didn't give shape file path");
                // With no layer to work on, the background load is asked to stop and the wizard
                // returns to its waiting state.
                ietData.requestStop();
                resetStartState(threadresult);
            }
        }

        /// <summary>
        /// The location thread's entry: soils, climates, CMZ and state/county for the AoAs that
        /// have no soils yet, the ones just copied in.
        /// </summary>
        private void getCondSlopeFromPoint()
        {
            // An AoA with no map units is treated as newly copied. For example, after a run that
            // copied two polygons, only those two still have zero map units and are picked.
            List<AoA> newAoAs = ietData.allAoAs.FindAll(a => a.mapUnits.Count == 0);
            // The layer is taken from the first match only, so it assumes all matched AoAs share
            // one layer. When nothing matches, it passes null and an empty list.
            ietData.loadLocationData(newAoAs, newAoAs.Count > 0 ? newAoAs[0].getLayer() : null);
        }

        /// <summary>
        /// Stops and disposes every AoA's model poller; AoAs without one are skipped. The result is
        /// always true.
        /// </summary>
        private bool cleanUp() {
            foreach (var aoa in ietData.allAoAs)
            {
                if (aoa.modelPoller != null)
                {
                    aoa.modelPoller.Stop();
                    aoa.modelPoller.Dispose();
                }
            }
            return true;
        }
        
        //delete all traces of layer
        private void deleteLayer(ILayer newLayer)
        {
            // Walks every map's layer list recursively (the second argument to get_Layers is
            // true), so a layer inside a group layer is found too.
            logger.Debug("Deleting layer because something went wrong in wizard_init");
            IMaps maps = mxdoc.Maps;
            for (int i = 0; i < maps.Count; i++)
            {
                IEnumLayer eLyrs = maps.Item[i].get_Layers(null, true);
                eLyrs.Reset();
                ILayer lyr = eLyrs.Next();
                do
                {
                    // Layers are compared by reference, so only the same layer object matches.
                    if (lyr == newLayer)
                    {
                        maps.Item[i].DeleteLayer(lyr);
                        // Iterates backwards so RemoveAt does not shift entries that have not been
                        // checked yet.
                        for (int j = ietData.allAoAs.Count - 1; j >= 0; j--)
                        {
                            if (ietData.allAoAs[j].getLayer() == newLayer)
                            {
                                ietData.allAoAs.RemoveAt(j);
                            }
                        }
                        // The layer's files are deleted only when getLayerPath returns a path.
                        string layerPath = getLayerPath(newLayer, true);
                        if (layerPath != null)
                            deleteLayerFiles(layerPath);
                    }
                    lyr = eLyrs.Next();
                } while (lyr != null);
            }
            // Cleared after the walk, even when no layer matched.
            clearData();
        }

        //begin setup, pre-load AoAs and ccpi.
        private void initGUIcontrols()
        {
            // Puts the GUI into its loading state: the loading panel and progress bar are shown,
            // and saving, copying and loading stay off until showIET runs.
            pnl_loading.Visible = true;
            lnk_aoaHeader.Visible = false;
            pBar_loading.Visible = true;
            ts_save.Enabled = false;
            ts_copyTo.Enabled = false;
            ts_load.Enabled = false;
        }

        // stop loading, finish setup.
        private void showIET()
        {
            // Undoes initGUIcontrols and sets the bar back to zero for the next run.
            logger.Debug("Showing IET");
            pnl_loading.Visible = false;
            lnk_aoaHeader.Visible = true;
            ts_save.Enabled = true;
            ts_copyTo.Enabled = true;
            pBar_loading.Visible = false;
            pBar_loading.Value = 0;
            ts_load.Enabled = true;
        }

        //something is wrong, block GUI and say so
        private void hideIET(string message)
        {
            // Leaves the loading panel over the wizard and writes the message into its label. It
            // also turns off result analysis and saving, which showIET does not turn back on.
            pnl_loading.Visible = true;
            cp_AnalyzeResults.Enabled = false;
            lnk_aoaHeader.Visible = false;
            ts_save.Enabled = false;
            ts_copyTo.Enabled = false;
            btn_save_result.Enabled = false;
            lbl_progress.Text = message;
        }

        //receive progress updates from thread
        private void updateProgress(int amount, string message)
        {
            // Called from the data thread through the callback. BeginInvoke queues the same call
            // on the UI thread without waiting, so the worker is not blocked.
            if (pBar_loading.InvokeRequired)
            {
                pBar_loading.BeginInvoke(new progressDelegate(updateProgress), amount, message);
            }
            else
            {
                // amount is added to progress_amount once in either branch below, when message is
                // null or when amount is not -1. A -1 with a message only changes the label.
                logger.Debug(message);
                //progress amount == -1 indicates an error
                if (amount == -1)
                    updateProgress(message);
                // A null message comes from updateProgress(int) called off the UI thread; that
                // call is queued here, so its value is added as an increment and not set as an
                // absolute bar value.
                if (message == null)
                    progress_amount += amount;
                updateProgress(progress_amount);
                // For example, reports of 40, 30 and 30 with messages raise the total to 40, 70
                // and 100, updating the bar and the label each time.
                if (amount != -1)
                {
                    if (message != null)
                    {
                        progress_amount += amount;

                        pBar_loading.Value = progress_amount;
                        lbl_progress.Text = message;
                    }
                }

                //finished with loading
                if (progress_amount == 100)
                {
                    fillMainGUIdata();
                    setEvents();
                    // selectPoly is called before the indexing below, which needs at least one AoA
                    // in selectedAoAs.
                    selectPoly(); //cause last aoa to appear in edit box
                    // Only the first selected AoA's layer stays selectable, so map clicks only
                    // pick AoA polygons.
                    makeOneLayerSelectable(ietData.selectedAoAs[0].getLayer());
                    logger.Debug("init end");
                    initializing = false;
                }
            }
        }

        //receive messages from thread
        private void updateProgress(string message)
        {
            // Logged on the calling thread before any marshalling; the queued call comes back
            // through the two-argument overload with amount -1.
            logger.Debug(message);
            if (pBar_loading.InvokeRequired)
            {
                pBar_loading.BeginInvoke(new progressDelegate(updateProgress), -1, message);
            }
            else
            {
                lbl_progress.Text = message;
            }
        }

        //receive result of progress from thread
        private void updateProgress(int amount)
        {
            // Off the UI thread the value is queued with a null message, and the two-argument
            // overload treats it as an increment. On the UI thread it sets the bar directly.
            if (pBar_loading.InvokeRequired)
            {
                pBar_loading.BeginInvoke(new progressDelegate(updateProgress), amount, null);
            }
            else
            {
                pBar_loading.Value = amount;
            }
        }

        //some part of the thread didn't work. Let user retry
        private void resetStartState(IETResult result, IFeatureLayer newLayer = null, List<AoA> newAoAs = null)
        {
            // Also registered as the data thread's error callback, so it can arrive from either
            // thread.
            logger.Debug("Resetting IET because wizard init failed");
            if (lbl_progress.InvokeRequired)
            {
                lbl_progress.BeginInvoke(new resetDelegate(resetStartState), result, newLayer, newAoAs);
                return;
            }
            else
            {
                // errorStop tells init_wizard to skip the layer and location steps after a
                // failure.
                errorStop = true;

                // The loading panel stays visible with this prompt, which blocks the wizard until
                // the user starts again.
                lbl_progress.Text = "Please select a polygon and\npress the IET button";
                pnl_loading.Visible = true;
                lnk_aoaHeader.Visible = false;
                pBar_loading.Visible = false;
                pBar_loading.Value = 0;
                ts_load.Enabled = true;
                if (newLayer != null)
                {
                    if (newAoAs != null)
                    {
                        // Walks backwards, removing each new AoA from the shared list and deleting
                        // its stored feature by OID from the layer.
                        for (int i = newAoAs.Count - 1; i >= 0; i--)
                        {
                            ietData.allAoAs.Remove(newAoAs[i]);
                            newLayer.FeatureClass.GetFeature(newAoAs[i].feature.OID).Delete();
                        }
                        // A layer left with no features is deleted from the maps along with its
                        // files.
                        if (newLayer.FeatureClass.FeatureCount(null) == 0)
                            deleteLayer(newLayer);
                    }
                    if (newLayer.FeatureClass.FeatureCount(null) == 0)
                        deleteLayer(newLayer);
                }

                clearSelections();
                // An empty e_message (a cancelled dialog) skips the error form, so the reset
                // happens silently.
                if (result.error && result.e_message.Length > 0)
                    ErrorForm.show(this, result.e_message);
            }
            // This and the setEvents call run on the UI thread only; a call from another thread
            // has returned above once it queued the UI-thread call. Events are re-attached only
            // when AoAs already exist, because otherwise there is nothing for them to act on.
            initializing = false;
            // allAoAs.Count > 0 means AoAs from earlier runs are still there, so their handlers
            // are attached again.
            if (ietData.allAoAs.Count > 0)
                setEvents();
        }

        //thread done, fill in data from db
        private void fillMainGUIdata()
        {
            // guiFilled makes this run only once per control; later wizard runs keep the GUI built
            // the first time.
            if (!guiFilled)
            {
                if (lbl_progress.InvokeRequired)
                {
                    // Invoke waits for the UI thread to finish, unlike the BeginInvoke used for
                    // progress reports, so the caller continues only after the GUI is filled.
                    lbl_progress.Invoke(new simpleGUIDelegate(fillMainGUIdata));
                }
                else
                {
                    // All four steps read the data loaded by the background thread, which is why
                    // this runs only after progress reaches 100.
                    init_mgmt();
                    slope_init();
                    populateBarriers();
                    init_run_gui();
                    guiFilled = true;
                }
            }
        }

        //the GUI for the rest of the wizard
        private void fillAoAGUIdata()
        {
            // Marshals to the UI thread with a blocking Invoke and then calls setAOA there.
            if (lbl_progress.InvokeRequired)
            {
                lbl_progress.Invoke(new simpleGUIDelegate(fillAoAGUIdata));
            }
            else
            {
                setAOA();
            }
        }

        //aoa name at the top right
        private void updateAoAHeader(string header)
        {
            lnk_aoaHeader.Text = header;
        }

        //------SELECTION-----
        //how many features are selected?
        public int selectionCount()
        {
            // Sums the selected feature counts across every feature layer in every map, including
            // layers nested in groups.
            int count = 0;

            // mxdoc is reread from the running application first, so the count uses the current
            // document.
            mxdoc = ArcMap.Application.Document as IMxDocument;

            IMaps maps = mxdoc.Maps;
            for (int i = 0; i < maps.Count; i++)
            {
                IEnumLayer eLyrs = maps.Item[i].get_Layers(null, true);
                eLyrs.Reset();
                ILayer lyr = eLyrs.Next();
                do
                {
                    if (lyr is IFeatureLayer)
                    {
                        IFeatureSelection selectLayer = lyr as IFeatureSelection;
                        ISelectionSet2 selectionSet = selectLayer.SelectionSet as ISelectionSet2;
                        // A layer whose selection set is not an ISelectionSet2 adds nothing.
                        if (selectionSet != null)
                            count += selectionSet.Count;
                    }
                    lyr = eLyrs.Next();
                } while (lyr != null);
            }

            return count;
        }

        //make only one layer selectable
        public void makeOneLayerSelectable(IFeatureLayer layer)
        {
            // Every feature layer in the table of contents is made unselectable first, so
            // afterwards only the given layer accepts map selections.
            mxdoc = ArcMap.Application.Document as IMxDocument;
            List<ILayer> layers = getTOCLayers();
            foreach (ILayer tocLayer in layers)
            {
                if (tocLayer is IFeatureLayer)
                    ((IFeatureLayer)tocLayer).Selectable = false;
            }
            layer.Selectable = true;
            mxdoc.ActiveView.Refresh();
        }

        //copy the selected polygons into IET_AoA
        public void copyAndLoadLU(IFeatureLayer newLayer, IETResult threadresult, out List<AoA> newAoAs)
        {
            // Assigned before the try block, so on failure the caller still gets the AoAs whose
            // features were already stored.
            newAoAs = new List<AoA>();

            //get required layer info
            try
            {
                updateProgress("Loading AOAs");
                mxdoc = ArcMap.Application.Document as IMxDocument;
                IActiveView activeView = mxdoc.ActiveView;
                IContentsView contentsView = mxdoc.CurrentContentsView;
                // Copied polygons are written to the target layer's feature class, which may be
                // one of the layers being read.
                IFeatureClass workingFeatureClass = newLayer.FeatureClass;


                logger.Info("Adding layer " + newLayer.Name);

                //note: db column = layer_name doesn't mean layer selected from arcmap, just needed for arcmap_polys table
                bool foundPolys = false;
                // duplicateCheck holds the OIDs of features created in this call, across all
                // source layers, so the same shape selected twice is stored once.
                IMaps maps = mxdoc.Maps;
                List<int> duplicateCheck = new List<int>();
                for (int i = 0; i < maps.Count; i++)
                {
                    IEnumLayer eLyrs = maps.Item[i].get_Layers(null, true);
                    eLyrs.Reset();
                    ILayer lyr = eLyrs.Next();
                    do
                    {
                        if (lyr is IFeatureLayer)
                        {
                            IFeatureSelection selectLayer = lyr as IFeatureSelection;
                            ISelectionSet2 selectionSet = selectLayer.SelectionSet as ISelectionSet2;
                            if (selectionSet == null)
                            {
                                lyr = eLyrs.Next();
                                continue;
                            }
                            IEnumIDs idList = selectionSet.IDs;


                            //iterate through selected features for copy
                            if (selectionSet.Count == 0)
                            {
                                lyr = eLyrs.Next();
                                continue;
                            }

                            // Each selected feature is copied from its own layer's feature class,
                            // so selections in several layers are merged into one target layer.
                            IFeatureClass currentFeatureClass = (lyr as IFeatureLayer2).FeatureClass;

                            // get desired field indecies, based on if using shp or geodatabase
                            int land_unit_index = currentFeatureClass.FindField("land_unit_number");
                            if (land_unit_index == -1)
                            {
                                land_unit_index = currentFeatureClass.FindField("lu_id");
                            }
                            int tract_index = currentFeatureClass.FindField("tract_number");
                            if (tract_index == -1)
                            {
                                tract_index = currentFeatureClass.FindField("tract_num");
                            }

                            int farm_index = currentFeatureClass.FindField("clu_farm_number");
                            if (farm_index == -1)
                            {
                                farm_index = currentFeatureClass.FindField("clu_farm");
                            }
                            int status_index = currentFeatureClass.FindField("land_unit_status");
                            if (status_index == -1)
                            {
                                status_index = currentFeatureClass.FindField("lu_status");
                            }

                            int oid = idList.Next();
                            // IEnumIDs.Next returns -1 when the selection is used up, which ends
                            // the loop.
                            while (oid >= 0)
                            {
                                IFeature tempSelectedFeature = currentFeatureClass.GetFeature(oid);
                                Guid guid = Guid.NewGuid();

                                //get aoa name, create AOA, polygon will be added to layer at the end of loop
                                foundPolys = true;
                                // The name follows the target layer's feature count, which grows
                                // with each stored feature: a layer holding 2 features gives "AoA
                                // 3", then "AoA 4". A duplicate stores nothing, so the next
                                // polygon reuses the same name.
                                string newName = "AoA " + (newLayer.FeatureClass.FeatureCount(null) + 1);

                                AoA newAoA;
                                updateProgress("Loading " + newName);
                                logger.Info("Loading " + newName);
                                //test setting default management ops
                                newAoA = new AoA(newName, guid.ToString());
                                // Every new AoA starts with one default management entry in its
                                // draft rotation.
                                newAoA.rot_mans_draft.Add(Utils.getDefaultManagement());

                                newAoA.setLayer(newLayer);

                                //copy polygon into IET_AoA
                                //add to arcmap set
                                //centroid for naming aoa
                                IPolygon2 geom = tempSelectedFeature.Shape as IPolygon2;
                                bool isDuplicate = false;
                                // Each candidate is compared with every feature created so far in
                                // this call; the loop keeps going after a match.
                                for (int z = 0; z < duplicateCheck.Count; z = z + 1)
                                {
                                    IFeature workingFeature = workingFeatureClass.GetFeature(duplicateCheck[z]);
                                    IPolygon2 geom2 = workingFeature.Shape as IPolygon2;
                                    if (Utils.polygonsEqual(geom2, geom))
                                    {
                                        isDuplicate = true;

                                    }
                                }
                                if (!isDuplicate)
                                {
                                    IArea geomArea = geom as IArea;
                                    IPoint centroid = geomArea.Centroid;

                                    // The new feature is linked to the AoA before its fields are
                                    // set and stored.
                                    IFeature newFeature = workingFeatureClass.CreateFeature();
                                    newAoA.addFeature(newFeature);

                                    // -1 and "-1" are the values written when the source has no
                                    // tract or farm field.
                                    object tractValue = -1;
                                    string farmNumber = "-1";


                                    //generate new polygon shape
                                    newFeature.Shape = geom;

                                    //populate info
                                    newFeature.set_Value(AOA_NAME, newName);
                                    newFeature.set_Value(LAYER_NAME, newLayer.Name);

                                    if (land_unit_index >= 0)
                                        newFeature.set_Value(LAND_UNIT_NUMBER, tempSelectedFeature.get_Value(land_unit_index));
                                    else
                                        newFeature.set_Value(LAND_UNIT_NUMBER, -1);
                                    if (tract_index >= 0)
                                        tractValue = tempSelectedFeature.get_Value(tract_index);
                                    // tractValue starts at -1, so the tract field defaults to -1 when the
                                    // source has no tract column. A DBNull from a column that does
                                    // exist is mapped to -1 as well.
                                    if (!(tractValue is DBNull))
                                    {
                                        newFeature.set_Value(TRACT_NUMBER, tractValue);
                                    }
                                    else
                                    {
                                        newFeature.set_Value(TRACT_NUMBER, -1);
                                    }
                                    if (farm_index >= 0)
                                        farmNumber = tempSelectedFeature.get_Value(farm_index) as string;
                                    newFeature.set_Value(FARM_NUMBER, farmNumber);
                                    newFeature.set_Value(CENTROID_Y, centroid.Y);
                                    newFeature.set_Value(CENTROID_X, centroid.X);
                                    newFeature.set_Value(LAND_UNIT_STATUS, -1);
                                    newFeature.set_Value(GUID, guid.ToString());
                                    // The feature is stored right away, so the next name's
                                    // FeatureCount includes it.
                                    newFeature.Store();

                                    newAoAs.Add(newAoA);
                                    // The new feature's OID is kept so later polygons in this call
                                    // can be checked against its shape.
                                    duplicateCheck.Add(newFeature.OID);

                                }

                                oid = idList.Next();
                            }

                            //clear selections
                            selectLayer.Clear();
                            // The source layer's selection is cleared after all its features are
                            // copied, so a later run does not copy them again.
                            selectLayer.SelectionChanged();
                            mxdoc.ActivatedView.Refresh();
                        }
                        lyr = eLyrs.Next();
                    } while (lyr != null);
                }

                //see if any polys were copied, refresh contents
                if (foundPolys)
                {
                    // AoAs join the shared list only after every layer has been read, and only
                    // when at least one polygon was found.
                    activeView.Refresh();
                    ietData.allAoAs.AddRange(newAoAs);
                    // Selects the target layer in the table of contents.
                    contentsView.AddToSelectedItems(newLayer);
                }
                else
                {
                    // With no selected polygon in any layer, the caller gets this message and runs
                    // its cleanup path.
                    threadresult.error = true;
                    threadresult.e_message = "No valid polygon was selected";
                }
            }
            catch (Exception e)
            {
                // Any ArcObjects failure is reported with this fixed message; the details go only
                // to the log.
                logger.Error(e.ToString());
                threadresult.error = true;
                threadresult.e_message = "Could not create layer";
            }
        }

        private string getDefaultDir()
        {
            // Returns the folder of the open map document when its path contains
            // "ArcGIS_Projects", otherwise the configured working directory.
            string defaultDir = "";
            //set shape path
            IDocumentInfo2 docinfo = ArcMap.Application.Document as IDocumentInfo2;
            defaultDir = docinfo.Path;
            // The match is case-sensitive and may fall anywhere in the path.
            if (!defaultDir.Contains("ArcGIS_Projects"))
            {
                defaultDir = settings.workDir;
            }
            else
                defaultDir = defaultDir.Substring(0, defaultDir.LastIndexOf("\\"));

            return defaultDir;
        }
    }
}
