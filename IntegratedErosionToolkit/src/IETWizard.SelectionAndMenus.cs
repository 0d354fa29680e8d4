/*
 * Handles the wizard panel's link between ArcMap feature selection and its Areas of Analysis
 * (AoAs), and its menu, toolbar and button handlers. setEvents hooks the focus map's
 * SelectionChanged, FocusMapChanged and ItemDeleted events. onSelectionChanged walks every feature
 * layer in every map and turns the selected features into entries of ietData.selectedAoAs, taken
 * from ietData.allAoAs, and then refreshes the GUI from them. loadSimAndResults copies the run
 * history and results of a single selected AoA into the grids and text boxes. The menu handlers
 * open modal dialogs for copy, settings, reports and help, and generate report files and graph
 * images under settings.workDir. All of these share ietData, mxdoc, settings and the logger.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.CartoUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using System.Diagnostics;
using ESRI.ArcGIS.Geometry;
using System.Threading;
using Newtonsoft.Json;
using ESRI.ArcGIS.SOESupport;
using ESRI.ArcGIS.Display;
using static IntegratedErosionToolkit.LMODData;
using RestSharp;
using NLog;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.ArcMapUI;
using IntegratedErosionToolkit;
using System.Diagnostics.Contracts;

using System.Resources;

namespace IntegratedErosionToolkit
{
	public partial class IETWizard : UserControl
	{
        private ToolTip tTip = new ToolTip();
        private List<string> man_errors = new List<string>();
        private ToolTip man_error = new ToolTip();
        /// <summary>
        /// Starts at -1; nothing in this part of the class changes it.
        /// </summary>
        private int managementRowEditing = -1;
        private ToolTip region_error = new ToolTip();
        private List<string> region_errors = new List<string>();
        private ToolTip slope_error = new ToolTip();
        private List<string> slope_errors = new List<string>();
        private ToolTip soil_error = new ToolTip();
        private List<string> soil_errors = new List<string>();
        /// <summary>
        /// Set once when the panel is built; selectPoly and onSelectionChanged fetch it again, so
        /// they use the document that is open at the time of the call.
        /// </summary>
        private IMxDocument mxdoc = ArcMap.Application.Document as IMxDocument;

        private Settings settings = new Settings();
        private URLs urls = new URLs();
        private bool initialized = false;
        private bool guiFilled = false;
        /// <summary>
        /// volatile, so a write from one thread is seen at once by reads on another thread without
        /// a lock.
        /// </summary>
        private volatile bool errorStop=false;
        public volatile bool initializing = false;
        private string settings_filename = @"C:\temp\iet-toolkit/settings.json";
        private ToolTip toolTip = new ToolTip();
        /// <summary>
        /// Created signaled, so the first WaitOne on it returns at once and the event then resets
        /// itself.
        /// </summary>
        private AutoResetEvent selectEvent = new AutoResetEvent(true);
        IETWizardData ietData = new IETWizardData();
        private System.ComponentModel.IContainer components = null;
        private Logger logger;
        private string logger_filename;
        private int progress_amount;
        public string version;
        private object hook;
        private IETSaveHandler npadSaved;
        private IDockableWindow dockwin;
        /// <summary>
        /// The focus map the handlers were last attached to, kept so that onFocusMapChange can
        /// detach them from that same map after the focus moves.
        /// </summary>
        private IMap oldMap;
        /// <summary>
        /// Delegates are kept in fields so that the instance added to the map's events can later be
        /// passed to -= for removal.
        /// </summary>
        private IActiveViewEvents_SelectionChangedEventHandler m_ActiveViewEventsSelectionChanged;
        private IActiveViewEvents_FocusMapChangedEventHandler m_ActiveViewEventsFocusMapChanged;

        /// <summary>
        /// The designer controls are created first, then the hook is stored, and only after that
        /// does init run.
        /// </summary>
        public IETWizard(object hook)
        {
            InitializeComponent();
            this.Hook = hook;
            init();
        }

        private object Hook
        {
            get { return hook; }
            set { hook = value; }
        }

        /// <summary>
        /// Only when exactly one AoA is selected does it fill the run grid, the results grid and
        /// the analysis text boxes from that AoA; with none or several it disables the run and
        /// analysis panels. The grids and the output and cancel controls are reset first, so
        /// nothing from a previous AoA stays on screen. check_status runs at the end on every path.
        /// </summary>
        private void loadSimAndResults()
        {
            logger.Debug("loading results");
            AoA aoa;
            clearResultTables();
            lbl_spinner.Visible = false;
            generateIETOutputToolStripMenuItem.Enabled = false;
            btn_cancel.Enabled = false;
            if (ietData.selectedAoAs.Count == 1)
            {
                aoa = ietData.selectedAoAs[0];
                cp_RunSimulation.Enabled = true;
                // The spinner shows while any of the R2, STIR or WEPS runs of this AoA is still
                // marked running.
                lbl_spinner.Visible = (aoa.r2_running || aoa.stir_running || aoa.weps_running);
                List<AoAResults> aoaresults = ietData.selectedAoAs[0].run_rows;
                AoAResults row;
                // The fuel column headers take the name of the fuel picked in the combo box, and
                // the fuel values below are converted with that fuel's diesel_conversion.
                LMODFuel fuel = cb_fuel_type.SelectedItem as LMODFuel;
                this.dgv_runs.Columns[6].HeaderText = fuel.name + " (gallons/acre)";
                this.dgv_results.Columns[4].HeaderText = fuel.name + " (gallons/acre)";
                // Run row i is written into grid row i, so dgv_runs must already have at least as
                // many rows as run_rows has entries.
                for (int i = 0; i < aoaresults.Count; i++)
                {
                    row = aoaresults[i];
                    dgv_runs.Rows[i].Cells[0].Value = row.status;
                    dgv_runs.Rows[i].Cells[0].ErrorText = row.error;
                    dgv_runs.Rows[i].Cells[1].Value = row.timestamp;
                    // A NaN measure is shown as an empty cell and any other value is shown to 2
                    // significant digits.
                    if (!double.IsNaN(row.stir)) dgv_runs.Rows[i].Cells[2].Value = row.stir.ToSignificantDigitsString(2); else dgv_runs.Rows[i].Cells[2].Value = "";
                    if (!double.IsNaN(row.water)) dgv_runs.Rows[i].Cells[3].Value = row.water.ToSignificantDigitsString(2); else dgv_runs.Rows[i].Cells[3].Value = "";
                    if (!double.IsNaN(row.weps)) dgv_runs.Rows[i].Cells[4].Value = row.weps.ToSignificantDigitsString(2); else dgv_runs.Rows[i].Cells[4].Value = "";
                    if (!double.IsNaN(row.sci)) dgv_runs.Rows[i].Cells[5].Value = row.sci.ToSignificantDigitsString(2); else dgv_runs.Rows[i].Cells[5].Value = "";
                    // Fuel is stored as a diesel amount and scaled for display. For example, a
                    // fuel value of 1.5 with diesel_conversion 2 puts 3 through
                    // ToSignificantDigitsString(2).
                    if (!double.IsNaN(row.fuel)) dgv_runs.Rows[i].Cells[6].Value = (row.fuel * fuel.diesel_conversion).ToSignificantDigitsString(2); else dgv_runs.Rows[i].Cells[6].Value = "";
                    if (!double.IsNaN(row.pm10)) dgv_runs.Rows[i].Cells[7].Value = row.pm10.ToSignificantDigitsString(2); else dgv_runs.Rows[i].Cells[7].Value = "";
                }
                // Save is enabled here only when the first run row's status is exactly "Complete".
                // The "Completed" branch below can enable it again.
                if (aoaresults.Count > 0 && aoaresults[0].status != null && aoaresults[0].status.Length > 0 && aoaresults[0].status == "Complete") this.btn_save_result.Enabled = true; else this.btn_save_result.Enabled = false;

                // Everything that follows is driven by the status text in the first grid row,
                // which is the first entry of run_rows written just above.
                if (dgv_runs.Rows[0].Cells[0].Value != null)
                {
                    if (dgv_runs.Rows[0].Cells[0].Value.ToString() == "Completed")
                    {
                        cp_AnalyzeResults.Enabled = true;
                        btn_save_result.Enabled = true;
                        generateIETOutputToolStripMenuItem.Enabled = true;
                        rtb_mgmt.Text = "";
                        // Lists the selected AoA's managements by name in the text box, one per
                        // line.
                        foreach (IETManagement ietmgmt in aoa.managements)
                        {
                            rtb_mgmt.Text += ietmgmt.name + "\n";
                        }
                        rtb_mgmt.Enabled = true;
                        // Setting ScrollBars to None and then back to Vertical makes the box apply
                        // its scroll bar setting again for the text it just received.
                        rtb_mgmt.ScrollBars = RichTextBoxScrollBars.None;
                        rtb_mgmt.ScrollBars = RichTextBoxScrollBars.Vertical;
                        rtb_mgmt.Invalidate();
                        tb_length.Text = ietData.selectedAoAs[0].r_length.ToString();
                        tb_steepness.Text = ietData.selectedAoAs[0].r_steepness.ToString();
                        tb__soil_water_erosion.Text = ietData.selectedAoAs[0].r_water_soil.ToString();
                        tb__soil_wind_erosion.Text = ietData.selectedAoAs[0].r_wind_soil.ToString();
                        tb_rock_frag.Text = ietData.selectedAoAs[0].r_rock_water.ToSignificantDigitsString(2);
                        tb_contouring.Text = ietData.selectedAoAs[0].r_contouring;
                        tb_strips.Text = ietData.selectedAoAs[0].r_strips;
                        tb_terrace.Text = ietData.selectedAoAs[0].r_terrace;
                        tb_north.Text = ietData.selectedAoAs[0].n;
                        tb_south.Text = ietData.selectedAoAs[0].s;
                        tb_east.Text = ietData.selectedAoAs[0].e;
                        tb_west.Text = ietData.selectedAoAs[0].w;
                        tb_salt.Text = ietData.selectedAoAs[0].r_saltation.ToSignificantDigitsString(2);
                        tb_suspension.Text = ietData.selectedAoAs[0].r_suspension.ToSignificantDigitsString(2);
                        tb_pm10.Text = ietData.selectedAoAs[0].r_pm10.ToSignificantDigitsString(2);
                        dgv_results.Rows[0].Cells[0].Value = ietData.selectedAoAs[0].r_stir.ToSignificantDigitsString(2);
                        dgv_results.Rows[0].Cells[1].Value = ietData.selectedAoAs[0].r_water.ToSignificantDigitsString(2);
                        dgv_results.Rows[0].Cells[2].Value = ietData.selectedAoAs[0].r_wind.ToSignificantDigitsString(2);
                        dgv_results.Rows[0].Cells[3].Value = ietData.selectedAoAs[0].r_sci.ToSignificantDigitsString(2);
                        // An r_fuel of -1 or less (or NaN) means no fuel value, and the cell is then
                        // shown empty.
                        if (ietData.selectedAoAs[0].r_fuel > -1) dgv_results.Rows[0].Cells[4].Value = (ietData.selectedAoAs[0].r_fuel * fuel.diesel_conversion).ToSignificantDigitsString(2); else dgv_results.Rows[0].Cells[4].Value = "";
                        dgv_results.Rows[0].Cells[5].Value = ietData.selectedAoAs[0].r_pm10.ToSignificantDigitsString(2);
                        // After the latest run has been saved, saving it again is disabled.
                        if (aoaresults[0].saved) btn_save_result.Enabled = false; else btn_save_result.Enabled = true;
                    }
                    // Cancel is offered only while the first row's status contains "Running".
                    if (dgv_runs.Rows[0].Cells[0].Value.ToString().Contains("Running")) btn_cancel.Enabled = true;
                }
                // Output can still be generated from saved results even when the latest run has
                // not completed.
                if (ietData.selectedAoAs[0].savedresults.Count > 0) generateIETOutputToolStripMenuItem.Enabled = true;
            }
            else
            {
                cp_RunSimulation.Enabled = false;
                cp_AnalyzeResults.Enabled = false;
            }

            check_status();
        }
        /// <summary>
        /// Resets the slope profile to one segment 300 long with a steepness of 6.0. It updates
        /// both slope_grid and the top grid so the two stay in step, and it sets the total length
        /// box to match.
        /// </summary>
        private void resetDGVs()
        {
            dgv_slope_top.Rows.Clear();
            // Add a segment and reset the table.
            slope_grid.clearSegments();
            dgv_slope_top.Rows.Add();
            slope_grid.addSegment(300, 6.0f);
            tb_total_length.Text = "300";
            dgv_slope_top.Rows[0].Cells[(int)Constants.dgv3_cols.Segment].Value = "1";
            dgv_slope_top.Rows[0].Cells[(int)Constants.dgv3_cols.Steepness].Value = "6.0";
            dgv_slope_top.Rows[0].Cells[(int)Constants.dgv3_cols.Length].Value = "300";
        }
        /// <summary>
        /// Blanks the value and error text of every dgv_runs cell but keeps the rows, so
        /// loadSimAndResults can write into them by index. dgv_results is not touched here.
        /// </summary>
        private void clearResultTables()
        {
            
            for (int row = 0; row < dgv_runs.RowCount; row++)
            {
                dgv_runs.Rows[row].Cells[0].ErrorText = string.Empty;
                for (int col = 0; col < dgv_runs.ColumnCount; col++)
                    dgv_runs.Rows[row].Cells[col].Value = "";
            }
        }

        /// <summary>
        /// Selects the AoA added last to allAoAs and then reports "Done". allAoAs must not be
        /// empty, because Last throws on an empty list.
        /// </summary>
        private void selectPoly()
        {
            selectPoly(ietData.allAoAs.Last());

            lbl_progress.Text = "Done";
        }

        /// <summary>
        /// Makes the given AoA the only selection, both on the map and in ietData, then loads its
        /// state and shows the wizard.
        /// </summary>
        private void selectPoly(AoA aoa)
        {
            mxdoc = ArcMap.Application.Document as IMxDocument;
            // clearSelections removes every feature selection in every map and empties
            // selectedAoAs, so the selection below starts from nothing.
            clearSelections();
            IFeatureSelection f_selection = aoa.getLayer() as IFeatureSelection;
            IQueryFilter query = new QueryFilterClass();
            // Single quotes in the name are doubled for the SQL literal, and a null name becomes
            // an empty string. For example, a name of Field's gives "AoA_Name" = 'Field''s'.
            query.WhereClause = $"\"AoA_Name\" = '{(aoa.getName() ?? "").Replace("'", "''")}'";
            // esriSelectionResultNew replaces this layer's selection with the features that match
            // the query.
            f_selection.SelectFeatures(query, esriSelectionResultEnum.esriSelectionResultNew, false);
            f_selection.SelectionChanged();
            lbl_progress.Visible = false;
            // The AoA is added directly rather than read back from the map selection.
            ietData.selectedAoAs.Add( aoa );
            fillAoAGUIdata();

            loadState();
            showIET();
            lbl_progress.Visible = true;
            mxdoc.ActiveView.Refresh();
        }

        /// <summary>
        /// Hides the wizard, then removes all feature selections from every feature layer in every
        /// map and leaves the panel prompting the user to pick polygons. onSelectionChanged runs
        /// before selectedAoAs is cleared and before the map selections are removed.
        /// </summary>
        public void clearSelections()
        {
            hideIET("You must select layers with loaded IET data");
            logger.Debug("Clearing selections");
            onSelectionChanged();
            ietData.selectedAoAs.Clear();

            IMaps maps = mxdoc.Maps;
            for( int m = 0; m < maps.Count; m++)
            {
                IEnumLayer layers = maps[m].get_Layers(null, true);
                layers.Reset();
                ILayer lyr = layers.Next();
                // A do-while with a null check inside, so a map whose first Next() returns null is
                // passed over without error.
                do
                {
                    if (lyr != null)
                    {
                        if (lyr is IFeatureLayer2)
                        {
                            logger.Debug($"clearing selection on layer {lyr.Name}");
                            IFeatureSelection fSelect = lyr as IFeatureSelection;
                            if (fSelect.SelectionSet is ISelectionSet2)
                            {
                                ISelectionSet2 sSet = fSelect.SelectionSet as ISelectionSet2;
                                List<int> selected = new List<int>();
                                IEnumIDs ids = sSet.IDs;
                                int id;
                                // IEnumIDs.Next returns a negative value once the IDs run out,
                                // which ends the loop.
                                while ((id = ids.Next()) >= 0)
                                {
                                    selected.Add(id);
                                }
                                // RemoveList takes a count and a reference to the first element of
                                // an array of IDs. The guard matters because indexing [0] of an
                                // empty array would throw.
                                if (selected.Count > 0) sSet.RemoveList(selected.Count, ref selected.ToArray()[0]);
                            }
                            
                        }
                    }
                    lyr = layers.Next();
                }while ( lyr != null );
                
            }
                      
            lbl_progress.Text = "You must select polygons from one of the IET Layers.";
            logger.Debug("You must select polygons from one of the IET Layers. - Nothing was selected");
            pnl_loading.Visible = true;
            lnk_aoaHeader.Visible = false;
            ts_save.Enabled = false;
            ts_copyTo.Enabled = false;
            mxdoc.ActiveView.Refresh();
        }

        /// <summary>
        /// Detaches the selection and focus-map handlers from the focus map of the document's
        /// current active view.
        /// </summary>
        private void removeEvents()
        {
            IDocument doc = ArcMap.Application.Document;
            IMapDocument mapDoc = doc as IMapDocument;
            IActiveView av = mapDoc.ActiveView;
            IMap focusMap = av.FocusMap;
            IActiveViewEvents_Event avEvents = focusMap as IActiveViewEvents_Event;

            avEvents.SelectionChanged -= m_ActiveViewEventsSelectionChanged;
            avEvents.FocusMapChanged -= m_ActiveViewEventsFocusMapChanged;
        }

        /// <summary>
        /// Hooks the focus map's events; handlers already hooked there are taken off first, so
        /// they are never attached twice.
        /// </summary>
        private void setEvents()
        {
            // Stored so the handlers can later be detached from this map after the focus moves
            // elsewhere.
            oldMap = (ArcMap.Application.Document as IMapDocument).ActiveView.FocusMap;
            IActiveViewEvents_Event avEvents = oldMap as IActiveViewEvents_Event;
            m_ActiveViewEventsSelectionChanged = new IActiveViewEvents_SelectionChangedEventHandler(onSelectionChanged);
            m_ActiveViewEventsFocusMapChanged = new IActiveViewEvents_FocusMapChangedEventHandler(onFocusMapChange);

            avEvents.SelectionChanged -= m_ActiveViewEventsSelectionChanged;
            avEvents.FocusMapChanged -= m_ActiveViewEventsFocusMapChanged;
            avEvents.ItemDeleted -= onItemDeleted;
            avEvents.SelectionChanged += m_ActiveViewEventsSelectionChanged;
            avEvents.FocusMapChanged += m_ActiveViewEventsFocusMapChanged;
            avEvents.ItemDeleted += onItemDeleted;
        }

        /// <summary>
        /// Moves the handlers from the previously focused map to the newly focused one, but only
        /// while the docked window is visible. While it is hidden, they stay on the old map.
        /// </summary>
        private void onFocusMapChange()
        {
            if( dockwin.IsVisible() )
            {
                IActiveViewEvents_Event avEvents = oldMap as IActiveViewEvents_Event;

                avEvents.SelectionChanged -= m_ActiveViewEventsSelectionChanged;
                avEvents.FocusMapChanged -= m_ActiveViewEventsFocusMapChanged;

                setEvents();
            }

        }

        /// <summary>
        /// Rebuilds ietData.selectedAoAs from the features currently selected in every map, and
        /// only while the docked window is visible. A selected feature counts only when its layer
        /// has an AoA_Name field and it matches an AoA already in allAoAs. Any exception is logged
        /// and otherwise ignored.
        /// </summary>
        private void onSelectionChanged()
        {
            logger.Debug("selection changed");
            hideCalendars();
            logger.Debug("before init check");
            if ( dockwin.IsVisible() )
            {
                logger.Debug("init check passed");
                try
                {
                    mxdoc = ArcMap.Application.Document as IMxDocument;
                    hideIET("Switching AoA");
                    // saveState runs before the list is cleared, while it still holds the AoAs
                    // that were shown before this change.
                    saveState();
                    ietData.selectedAoAs.Clear();

                    IEnumLayer layers;
                    ILayer lyr;
                    IFeature f;
                    int id = 0, i;
                    IMaps maps = mxdoc.Maps;
                    for (int m = 0; m < maps.Count; m++)
                    {
                        layers = maps[m].get_Layers(null, true);
                        layers.Reset();
                        lyr = layers.Next();
                        do
                        {
                            if (lyr != null)
                            {
                                if (lyr is IFeatureLayer2)
                                {
                                    logger.Debug($"selectionChanged selection on layer {lyr.Name}");
                                    ITable table = lyr as ITable;
                                    IFeatureSelection fSelect = lyr as IFeatureSelection;
                                    if (!( fSelect.SelectionSet is ISelectionSet2 )) logger.Debug("it is NOT a selectionset2");
                                    else logger.Debug("it is a selectionset2");
                                    ISelectionSet2 sSet = fSelect.SelectionSet as ISelectionSet2;
                                    // A layer whose selection set is not an ISelectionSet2 gets a
                                    // message, and the loop moves on to the next layer.
                                    if (sSet == null )
                                    {
                                        LocationMessageBox.show(this, "There is a problem with at least one layer in your Table of contents.");
                                        lyr = layers.Next();
                                        continue;
                                    }
                                    IEnumIDs ids = sSet.IDs;
                                    IFeatureClass f_class = (lyr as IFeatureLayer2).FeatureClass;
                                    while ((id = ids.Next()) >= 0)
                                    {
                                        // In a layer without an AoA_Name field, every selected ID
                                        // is skipped.
                                        if (table.FindField("AoA_Name") < 0)
                                        {
                                            continue; 
                                        }
                                        f = f_class.GetFeature(id);
                                        // The feature's name and GUID values are used to build an
                                        // AoA, which is then looked up in allAoAs with IndexOf.
                                        // The entry found there, not the new object, goes into the
                                        // selection.
                                        AoA aoa = new AoA(f.get_Value(AOA_NAME) as string, f.get_Value(GUID) as string);
                                        i = ietData.allAoAs.IndexOf(aoa);
                                        if (i < 0)
                                        {
                                            continue;
                                        }
                                        ietData.selectedAoAs.Add(ietData.allAoAs[i]);
                                    } // end for each feature
                                }// end if feature layer
                            } // end lyr!=null

                            lyr = layers.Next();
                        } while (lyr != null);
                    }
                    // With no matching AoA, the panel goes back to the select-polygons prompt and
                    // save and copy are disabled. Otherwise the GUI is filled and these are
                    // enabled again.
                    if (ietData.selectedAoAs.Count == 0 )
                    {
                        lbl_progress.Text = "You must select polygons from one of the IET Layer.";
                        logger.Debug("You must select polygons from one of the IET Layer. - Nothing was selected");
                        pnl_loading.Visible = true;
                        lnk_aoaHeader.Visible = false;
                        ts_save.Enabled = false;
                        ts_copyTo.Enabled = false;

                    }
                    else
                    {
                        fillAoAGUIdata();
                        loadState();
                        mxdoc.ActiveView.Refresh();
                        pnl_loading.Visible = false;
                        lnk_aoaHeader.Visible = true;
                        ts_save.Enabled = true;
                        ts_copyTo.Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    logger.Debug($"on select failed {ex.ToString()}");
                }
            }
        }

        /// <summary>
        /// When a feature layer is removed from the map, every AoA whose layer is that same object
        /// is dropped from allAoAs.
        /// </summary>
        private void onItemDeleted( object item )
        {
            if ( item is FeatureLayer)
            {
                IFeatureLayer fl = item as IFeatureLayer;
                // The loop walks backwards, so removing an entry does not shift the entries still
                // to be checked.
                for ( int i = ietData.allAoAs.Count -1; i >= 0; i--)
                {
                    if ( fl == ietData.allAoAs[i].getLayer())
                    {
                        ietData.allAoAs.Remove(ietData.allAoAs[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Hides the IET dockable window, found through the add-in's IETWizard UID.
        /// </summary>
        void btn_cancel_Click(object sender, EventArgs e)
        {
            logger.Debug("cancel clicked");
            UID uid = new UIDClass();
            uid.Value = ThisAddIn.IDs.IETWizard;
            IDockableWindow window = ArcMap.DockableWindowManager.GetDockableWindow(uid);
            window.Show(false);
        }

        /// <summary>
        /// Does the same as the cancel button and hides the IET dockable window.
        /// </summary>
        void btn_finish_Click(object sender, EventArgs e)
        {
            logger.Debug("finish button clicked");
            UID uid = new UIDClass();
            uid.Value = ThisAddIn.IDs.IETWizard;
            IDockableWindow window = ArcMap.DockableWindowManager.GetDockableWindow(uid);
            window.Show(false);
        }

        /// <summary>
        /// With one selected AoA, its feature is flashed three times on the map, 300 ms apart. This
        /// blocks the UI thread for about 600 ms. With several AoAs, a modal list of them opens
        /// instead. With none, nothing happens.
        /// </summary>
        void lnk_aoa_Header_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            logger.Debug("aoa header clicked");
            if (ietData.selectedAoAs.Count != 0)
            {
                if (ietData.selectedAoAs.Count == 1)
                {
                    if (ietData.selectedAoAs[0] != null)
                    {
                        IActiveView av = ArcMap.Document.ActiveView;
                        IFeatureIdentifyObj highlight = new FeatureIdentifyObjectClass();
                        for (int i = 0; i < ietData.selectedAoAs.Count; i++)
                        {
                            highlight.Feature = ietData.selectedAoAs[i].getFeature();
                            IIdentifyObj identifyObj = highlight as IIdentifyObj;
                            identifyObj.Flash(av.ScreenDisplay);
                            Thread.Sleep(300);
                            identifyObj.Flash(av.ScreenDisplay);
                            Thread.Sleep(300);
                            identifyObj.Flash(av.ScreenDisplay);
                        }
                    }
                    return;
                }
                AoAForm aoaForm = new AoAForm(ietData.selectedAoAs);
                aoaForm.StartPosition = FormStartPosition.CenterParent;
                aoaForm.ShowDialog(this);
            }
        }

        void ts_copyto_Click(object sender, EventArgs e)
        {
            try
            {
                logger.Debug("copyTo clicked");
                List<AoA> list = new List<AoA>();
                // Copy To is refused while any IET input error is present.
                if ( hasIETInputErrors() )
                {
                    ErrorForm.show(this, "You have an error in IET that must be resolved before you can use Copy To.");
                    return;
                }
                else
                {
                    for (int i = 0; i < ietData.allAoAs.Count; i++)
                    {
                        list.Add(ietData.allAoAs[i]);
                    }
                    // The dialog offers every loaded AoA except those currently selected. Except
                    // also drops duplicate entries.
                    CopyTo opForm = new CopyTo( list.Except(ietData.selectedAoAs).ToList() );
                    opForm.StartPosition = FormStartPosition.CenterParent;
                    opForm.ShowDialog(this);
                    List<AoA> results = opForm.getselectedAoAs();
                    logger.Debug("got selected aoas");
                    // Closing the dialog with no target AoAs ends the handler without saving or
                    // copying.
                    if (results.Count == 0)
                    {
                        return;
                    }
                    logger.Debug("About to save state");
                    // The edits for the current selection are saved before copyTo runs with the
                    // chosen options.
                    saveState();
                    logger.Debug("About to copy aoa data");
                    copyTo(results, opForm.getOp(), opForm.getSlope(), opForm.getRegion());                    
                }
            }
            catch (System.Exception ex)
            {
                logger.Debug(ex.ToString());
            }
        }

        void ts_save_Click(object sender, EventArgs e)
        {
            save_chosen_layers();
        }

        void ts_load_Click(object sender, EventArgs e)
        {
            // The controls are reset before the file is loaded into them.
            initGUIcontrols();
            loadFromFile();
        }

        void ts_save_NPAD_Click(object sender, EventArgs e)
        {
            save_NPAD();
        }

        void ts_load_NPAD_Click(object sender, EventArgs e)
        {
            
        }

        void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            logger.Debug("settings clicked");
            // The dialog receives the panel's own Settings and URLs objects.
            FormSettings set = new FormSettings(settings, urls);
            set.StartPosition = FormStartPosition.CenterParent;
            DialogResult res = set.ShowDialog(this);
            if ( res == DialogResult.OK )
            {
                // Runs only when the dialog returns OK; a cancelled dialog changes neither the
                // debug mode nor the labels.
                ToggleDebugMode(settings.debug);
                // put some settings/urls in service so access if from any
                // class
                Service.settings = settings;
                // Service then refers to the same instances this panel holds.
                Service.urls = urls;
                toggleLabels();
            }

        }

        void aboutIETToolStripMenuItem_Click(object sender, EventArgs e)
        {
            logger.Debug("about iet clicked");
            Help help = new Help();
            help.StartPosition = FormStartPosition.CenterParent;
            help.ShowDialog(this);
        }

        /// <summary>
        /// Offers every completed result for a report. These are the latest run of the first
        /// selected AoA, when its first run row is "Completed", followed by every completed saved
        /// result of every loaded AoA. The choice is then passed to createReport.
        /// </summary>
        void createReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormReportSelect report_sel;
            DialogResult res;

            AoA aoa;
            IETResult report;
            List<AoAResults> reportChoices = new List<AoAResults>();
            if (ietData.selectedAoAs.Count > 0)
            {
                // An AoA with no run rows has no latest run to offer.
                if (ietData.selectedAoAs[0].run_rows.Count > 0 && ietData.selectedAoAs[0].run_rows[0].status == "Completed")
                {
                    // The "Latest" entry copies the first run row's values and takes the copy of
                    // the AoA that Utils.jsonClone returns as its parameters.
                    AoAResults newResult = new AoAResults();
                    newResult.name = "Latest";
                    newResult.status = ietData.selectedAoAs[0].run_rows[0].status;
                    newResult.timestamp = ietData.selectedAoAs[0].run_rows[0].timestamp;
                    newResult.stir = ietData.selectedAoAs[0].run_rows[0].stir;
                    newResult.water = ietData.selectedAoAs[0].run_rows[0].water;
                    newResult.weps = ietData.selectedAoAs[0].run_rows[0].weps;
                    newResult.sci = ietData.selectedAoAs[0].run_rows[0].sci;
                    newResult.fuel = ietData.selectedAoAs[0].run_rows[0].fuel;
                    newResult.pm10 = ietData.selectedAoAs[0].run_rows[0].pm10;
                    newResult.type = ietData.selectedAoAs[0].run_rows[0].type;
                    newResult.resultParams = Utils.jsonClone<AoA>(ietData.selectedAoAs[0]);
                    reportChoices.Add(newResult);
                }
            }

            foreach (AoA a in ietData.allAoAs )
            {
                foreach( AoAResults rp in a.savedresults)
                {
                    if (rp.status == "Completed")
                    {
                        reportChoices.Add(rp);
                    }
                }
            }
            report_sel = new FormReportSelect(reportChoices);
            report_sel.StartPosition = FormStartPosition.CenterParent;
            res = report_sel.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                // The report is built from the parameters stored with the chosen result, not from
                // the live AoA.
                aoa = report_sel.result.resultParams;
                report = createReport(aoa, report_sel.result.name, false);
                // A failed report is shown to the user as an error message.
                if (report.error) ErrorForm.show(this, report.e_message);
            }
        }

        void ts_feedback_Click(object sender, EventArgs e)
        {
            // The toolbar feedback item and the feedback button both call sendFeedback with an
            // empty string.
            sendFeedback("");
        }

        void btn_feedback_Click(object sender, EventArgs e)
        {
            sendFeedback("");
        }

        void dgv_runs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // There is only one case where we'll do something
            // when a result is clicked. For the First row if
            // it is Completed we want to show the uuids for 
            // the 2 processes that completed.
            if (e.RowIndex < 0) return;
            // Only double clicks on the status column do anything, and only when the clicked
            // status is "Completed".
            if (e.ColumnIndex == 0)
            {
                string status;
                if (e.RowIndex == 0 )
                {
                    status = dgv_runs.Rows[e.RowIndex].Cells[0].Value as string;
                    if (status.Equals("Completed"))
                    {
                        ErrorForm.showInfo("R2 uuid: " + ietData.selectedAoAs[0].r2_uuid + "\nWEPS uuid: " + ietData.selectedAoAs[0].weps_uuid);
                    }

                }
                else
                {
                    // Below the first row, the uuids come from the Tag of the last row of
                    // dgv_summaries, whichever of those rows was clicked.
                    status = dgv_runs.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as string;
                    if (status.Equals("Completed"))
                    {
                        // we want to get the uuids for the selected item.
                        // the information is in dgv_summaries.Rows[dgv_summaries.Rows.Count-1].Cells[0].Tag
                        AoAResults r = dgv_summaries.Rows[dgv_summaries.Rows.Count - 1].Cells[0].Tag as AoAResults;
                        ErrorForm.showInfo("R2 uuid: " + r.resultParams.r2_uuid + "\nWEPS uuid: " + r.resultParams.weps_uuid );
                    }
                }
            
            }
        }

        /// <summary>
        /// Writes output for the first selected AoA into a folder named after its layer under
        /// workDir\Assessments. This output is a summary image, a report and graphs for its
        /// completed latest run, and a report and graphs for each completed saved result of every
        /// loaded AoA.
        /// </summary>
        void generateIETOutputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AoAResults newResult;
            ReportGraph rg;
            CollapsiblePanel currCP = this.cp_CropsOperations;
            // Headings of the series shown on the R2 graphs.
            List<string> r2headings = new List<string>() { "Canopy cover",
                                                            "Live biomass",
                                                    "Net surf. cover",
                                    "Slope soil loss for cons plan",
                                    "Standing Residue Mass",
                                    "Total surf res"};
            // Headings of the series shown on the WEPS graphs.
            List<string> WEPSheadings = new List<string>() {"All buried root and residue mass",
                                        "Average wind energy",
                                        "Live crop leaf and stem mass",
                                        "Surface Cover",
                                        "Total Gross erosion" };
            if (!Directory.Exists(settings.workDir + "\\Assessments\\" + ietData.selectedAoAs[0].getLayer().Name))
                Directory.CreateDirectory(settings.workDir + "\\Assessments\\" + ietData.selectedAoAs[0].getLayer().Name);

            // Finds the panel that is expanded now, so it can be expanded again after the summary
            // image is taken. When several are expanded, the last one in Controls wins. When none
            // is, cp_CropsOperations is used.
            foreach (System.Windows.Forms.Control p in collapsiblePanelBar1.Controls)
            {
                if (p is CollapsiblePanel)
                {
                    if (((CollapsiblePanel)p).PanelState == PanelState.Expanded) currCP = p as CollapsiblePanel;
                }
            }

            // The planning summary panel is expanded so dgv_summaries is shown when its image is
            // saved as summary.jpg. The earlier panel is then expanded again.
            this.cp_PlanningSummary.PanelState = PanelState.Expanded;
            Utils.saveControlImage(dgv_summaries, settings.workDir + "\\Assessments\\" + ietData.selectedAoAs[0].getLayer().Name + "\\summary.jpg");
            currCP.PanelState = PanelState.Expanded;

            if (ietData.selectedAoAs.Count > 0)
            {
                if (ietData.selectedAoAs[0].run_rows.Count > 0 && ietData.selectedAoAs[0].run_rows[0].status == "Completed")
                {                        
                    newResult = new AoAResults();
                    newResult.name = "Latest";
                    newResult.status = ietData.selectedAoAs[0].run_rows[0].status;
                    newResult.timestamp = ietData.selectedAoAs[0].run_rows[0].timestamp;
                    newResult.stir = ietData.selectedAoAs[0].run_rows[0].stir;
                    newResult.water = ietData.selectedAoAs[0].run_rows[0].water;
                    newResult.weps = ietData.selectedAoAs[0].run_rows[0].weps;
                    newResult.sci = ietData.selectedAoAs[0].run_rows[0].sci;
                    newResult.fuel = ietData.selectedAoAs[0].run_rows[0].fuel;
                    newResult.pm10 = ietData.selectedAoAs[0].run_rows[0].pm10;
                    newResult.type = ietData.selectedAoAs[0].run_rows[0].type;
                    newResult.resultParams = Utils.jsonClone<AoA>(ietData.selectedAoAs[0]);
                    // The latest report is built from the live selected AoA under the name
                    // "Latest", with true passed as the flag, unlike the report menu.
                    createReport(ietData.selectedAoAs[0], newResult.name, true);
                    rg = new ReportGraph(ietData.selectedAoAs[0].r2ReportData, r2headings, logger, ietData.selectedAoAs[0], settings, newResult.name);
                    // Each graph window is shown and then moved to x = -1000, off the left edge of
                    // the primary screen.
                    rg.Show();
                    rg.Location = new System.Drawing.Point(-1000, 0);
                    rg = new ReportGraph(ietData.selectedAoAs[0].wepsReportData, WEPSheadings, logger, ietData.selectedAoAs[0], settings, newResult.name);
                    rg.Show();
                    rg.Location = new System.Drawing.Point(-1000, 0);
                }
            }

            foreach (AoA ald in ietData.allAoAs)
            {                

                foreach (AoAResults a in ald.savedresults)
                {
                    if ( a.status == "Completed" )
                    {
                        // Every saved result creates its report from its own saved parameters,
                        // and its graphs from its own data, named after the AoA that saved it.
                        createReport(a.resultParams, a.name, true);
                        rg = new ReportGraph(a.resultParams.r2ReportData, r2headings, logger, ald, settings, a.name );
                        rg.Show();
                        rg.Location = new System.Drawing.Point(-1000, 0);
                        // The WEPS graph for a saved result is moved off screen both before and
                        // after it is shown.
                        rg = new ReportGraph(a.resultParams.wepsReportData, WEPSheadings, logger, ald, settings, a.name );
                        rg.Location = new System.Drawing.Point(-1000, 0);
                        rg.Show();
                        rg.Location = new System.Drawing.Point(-1000, 0);

                    }
                }
            }
        }
    }
}
