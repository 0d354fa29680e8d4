/*
 * Creates, fills, saves and reloads the polygon shapefile layers that hold Areas of Analysis
 * (AoAs), and the JSON .iet files each AoA is written to. createLayer builds a WGS84 polygon
 * shapefile with a fixed attribute schema and a hollow cyan outline renderer. setupShapeFile picks
 * its path first and, when the user agrees to overwrite, drops the old layer from the maps and
 * from ietData.allAoAs and deletes its files. The save methods refresh each AoA's polygon and
 * layer data before serialising it, to a file or to the NPAD save event. loadAoAs reverses this:
 * it starts the background data thread, rebuilds each polygon in a scratch shapefile, copies it
 * into the chosen layer and registers the AoA. The methods share the ietData, settings, mxdoc and
 * initializing fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using ESRI.ArcGIS.CartoUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.ArcMapUI;
using NLog;
using System.Threading;
using System.Linq;
using ESRI.ArcGIS.Framework;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Desktop.AddIns;
using ArcMapAddin1.Events;


namespace IntegratedErosionToolkit
{
    public partial class IETWizard : UserControl
    {
        /// <summary>
        /// Splits the full .shp path into directory and file name, opens the directory as a
        /// shapefile workspace, defines the field list, creates the feature class and wraps it in a
        /// new feature layer that is not yet added to any map.
        /// </summary>
        private IFeatureLayer createLayer(String fileNamePath, IETResult result)
        {
            logger.Debug("Saving shape file to " + fileNamePath);
            IFeatureLayer newLayer;
            
            // split the path
            int sep = fileNamePath.LastIndexOf('\\');
            String dir = fileNamePath.Substring(0, sep);
            String fileName = fileNamePath.Substring(sep + 1);

            logger.Info("Creating shape file");
            IWorkspaceFactory workspaceFactory = new ShapefileWorkspaceFactoryClass();
            // The directory must already exist; OpenFromFile is passed 0 as the window handle.
            IWorkspace workspace = workspaceFactory.OpenFromFile(dir, 0);
            IFeatureWorkspace featureWorkspace = (IFeatureWorkspace)workspace;

            // set the fields
            IFieldsEdit fieldsEdit = new FieldsClass();
            // The same variable is pointed at a fresh FieldClass before each field is added, so
            // every entry in the collection is its own field object.
            IFieldEdit fieldEdit = new FieldClass();

            // The object ID field is added first and the shape field second;
            // insertFeatureIntoLayer writes the geometry by field index 1, so it relies on this
            // order.
            fieldEdit.Name = Constants.OBJECT_ID;
            fieldEdit.Type = esriFieldType.esriFieldTypeOID;
            fieldsEdit.AddField(fieldEdit);

            // Create a geometry definition (and spatial reference) for the feature class. 
            IGeometryDefEdit geomDef = new GeometryDefClass();
            // Only polygons can be stored, because the shape field is built from this geometry
            // definition.
            geomDef.GeometryType = esriGeometryType.esriGeometryPolygon;
            ISpatialReferenceFactory spatRefFact = new SpatialReferenceEnvironmentClass();
            int factoryCode = 4326; // WGS84
            // Every layer made here uses this geographic coordinate system, whatever the map's own
            // projection is.
            ISpatialReference spatRef = spatRefFact.CreateGeographicCoordinateSystem(factoryCode);
            geomDef.SpatialReference = spatRef;

            // shape
            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.SHAPE;
            fieldEdit.Type = esriFieldType.esriFieldTypeGeometry;
            fieldEdit.GeometryDef = geomDef;
            fieldsEdit.AddField(fieldEdit);

            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.AOA_NAME; ;
            fieldEdit.Type = esriFieldType.esriFieldTypeString;
            fieldEdit.AliasName = "AoA Name";
            fieldsEdit.AddField(fieldEdit);


            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.LAYER_NAME;
            fieldEdit.Type = esriFieldType.esriFieldTypeString;
            fieldEdit.AliasName = "Layer Name";
            fieldsEdit.AddField(fieldEdit);

            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.LU_ID;
            fieldEdit.Type = esriFieldType.esriFieldTypeString;
            fieldsEdit.AddField(fieldEdit);

            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.TRACT_NUM;
            fieldEdit.Type = esriFieldType.esriFieldTypeInteger;
            fieldEdit.AliasName = "Tract number";
            // Only the tract number and farm number fields are set nullable here; the others are
            // left at their default.
            fieldEdit.IsNullable = true;
            fieldsEdit.AddField(fieldEdit);

            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.CLU_FARM;
            fieldEdit.Type = esriFieldType.esriFieldTypeString;
            fieldEdit.AliasName = "CLU Farm number";
            fieldEdit.IsNullable = true;
            fieldsEdit.AddField(fieldEdit);

            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.LAT;
            fieldEdit.Type = esriFieldType.esriFieldTypeDouble;
            fieldsEdit.AddField(fieldEdit);

            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.LONG;
            fieldEdit.Type = esriFieldType.esriFieldTypeDouble;
            fieldsEdit.AddField(fieldEdit);

            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.LU_STATUS;
            fieldEdit.Type = esriFieldType.esriFieldTypeSmallInteger;
            fieldsEdit.AddField(fieldEdit);

            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.GUID;
            fieldEdit.Type = esriFieldType.esriFieldTypeString;
            fieldsEdit.AddField(fieldEdit);

            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.SCENARIO;
            fieldEdit.Type = esriFieldType.esriFieldTypeString;
            fieldEdit.AliasName = "scenario";
            fieldsEdit.AddField(fieldEdit);

            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.WATER_SOIL;
            fieldEdit.Type = esriFieldType.esriFieldTypeString;
            fieldEdit.AliasName = "Selected water soil";
            fieldsEdit.AddField(fieldEdit);

            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.WATER_S_T;
            fieldEdit.Type = esriFieldType.esriFieldTypeDouble;
            fieldEdit.AliasName = "water soil T value";
            fieldsEdit.AddField(fieldEdit);

            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.WATER_EROSION;
            fieldEdit.Type = esriFieldType.esriFieldTypeDouble;
            fieldEdit.AliasName = "water erosion";
            fieldsEdit.AddField(fieldEdit);

            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.WIND_SOIL;
            fieldEdit.Type = esriFieldType.esriFieldTypeString;
            fieldEdit.AliasName = "Selected wind soil";
            fieldsEdit.AddField(fieldEdit);

            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.WIND_S_T;
            fieldEdit.Type = esriFieldType.esriFieldTypeDouble;
            fieldEdit.AliasName = "wind soil T value";
            fieldsEdit.AddField(fieldEdit);

            fieldEdit = new FieldClass();
            fieldEdit.Name = Constants.WIND_EROSION;
            fieldEdit.Type = esriFieldType.esriFieldTypeDouble;
            fieldEdit.AliasName = "wind erosion";
            fieldsEdit.AddField(fieldEdit);

            // Create the feature class with schema from the fields collection. 
            IFeatureClass pFeatureClass = featureWorkspace.CreateFeatureClass(fileName, fieldsEdit, null, null,
                esriFeatureType.esriFTSimple, Constants.SHAPE, null);


            // The workspace and factory references are released once the feature class exists,
            // while the feature class itself is kept and handed to the layer below.
            if (Marshal.IsComObject(workspace)) Marshal.FinalReleaseComObject(workspace);
            if (Marshal.IsComObject(workspaceFactory)) Marshal.FinalReleaseComObject(workspaceFactory);
            if (Marshal.IsComObject(featureWorkspace)) Marshal.FinalReleaseComObject(featureWorkspace);

            // need to set the layer up with the feature class
            newLayer = new FeatureLayerClass();
            newLayer.FeatureClass = pFeatureClass;
            // The layer's table of contents name is the feature class alias.
            newLayer.Name = pFeatureClass.AliasName;

            // The renderer is set before returning, so a caller can add the layer to the map
            // straight away.
            setLayerOutline(newLayer);
            // end create file

            return newLayer;
        }

        // The IET layer is drawn as a hollow outline, so the map under it stays visible.
        private void setLayerOutline(IFeatureLayer layer)
        {
            // Cyan (0, 255, 255) line, 2 points wide, used as the outline of a hollow fill.
            IRgbColor color = new RgbColorClass();
            color.Red = 0;
            color.Green = 255;
            color.Blue = 255;
            ILineSymbol outline = new SimpleLineSymbolClass();
            outline.Color = color;
            outline.Width = 2;
            ISimpleFillSymbol fill = new SimpleFillSymbolClass();
            fill.Style = esriSimpleFillStyle.esriSFSHollow;
            fill.Outline = outline;
            ISimpleRenderer renderer = new SimpleRendererClass();
            renderer.Symbol = (ISymbol)fill;
            ((IGeoFeatureLayer)layer).Renderer = (IFeatureRenderer)renderer;
        }

        /// <summary>
        /// Shows the path dialog, stores the chosen work directory, and resolves a clash with an
        /// existing file. It always returns the dialog's path, so callers must check result.error
        /// before using it. Example: the path exists, the user answers Yes and clicks OK, and no
        /// selected layer uses it; the old layer is removed, its files are deleted and no error is
        /// set.
        /// </summary>
        private String setupShapeFile(IETResult result)
        {
            // parse fileName and workspace for creation of FC
            String selectedPath = getDefaultDir();

            String filePath;
            bool layerExists = false;
            CreateLayerForm saveDialog = new CreateLayerForm(selectedPath);
            saveDialog.StartPosition = FormStartPosition.CenterParent;

            DialogResult overwriteAnswer = DialogResult.No;
            // Settings and the URL list are written to file whether the dialog was confirmed or
            // cancelled.
            DialogResult dialogResult = saveDialog.ShowDialog(this);
            filePath = saveDialog.filePath;
            settings.workDir = saveDialog.workDir;
            settings.saveSettingsToFile();
            urls.saveURLsToFile();

            // The existence check and overwrite prompt come before the dialog result is examined.
            layerExists = File.Exists(filePath);
            if (layerExists)
            {
                overwriteAnswer = LocationMessageBox.show(this,
                    "File " + filePath + " already exists. \nWould you like to overwrite it?",
                    "File Exists", MessageBoxButtons.YesNo);
            }

            // check if file does not exist or if user wants to overwrite it
            if (!layerExists || overwriteAnswer == DialogResult.Yes)
            {

                logger.Debug("Shape file base path " + filePath);

                // A cancelled dialog for a path that does not exist lands here and gets an error
                // message; a refused overwrite sets the error with no message.
                if (dialogResult == DialogResult.OK)
                {
                    if (layerExists)
                    {
                        String shapeFilePath1 = filePath.Substring(0, filePath.Length - 3);

                        // if the user is overwritting with himself don't do anything
                        if (!overWritingWithSelf(filePath))
                        {
                            // remove current layer
                            removeLayerFromTOCandIET(filePath);
                            // delete out of date local files
                            this.deleteLayerFiles(filePath);
                        }
                        else
                        {
                            result.error = true;
                            result.e_message = "You can not overwrite layer:" + filePath + " with itself.";
                        }
                    }
                }
                else
                {
                    result.error = true;
                    result.e_message = "No path was set for the layer.\n The layer will not be created.";
                }
            }
            else // if the user does not want to overwrite the layer he has to choose another path...i.e. redo
            {
                result.error = true;
            }
            return filePath;
        }

        /// <summary>
        /// Walks every layer of every map (get_Layers with a null UID and recursion lists all
        /// layers, including those inside group layers). It returns true when a feature layer that
        /// has at least one selected feature resolves to exactly the given .shp path. The
        /// comparison is a case-sensitive string match.
        /// </summary>
        private bool overWritingWithSelf(String path)
        {
            bool found = false;
            // if the user is overwriting a selected layer (which is the code we are setting up for new layers)
            // with themselves, that is his mistake and we are not going to prompt him
            mxdoc = (ArcMap.Application.Document as IMxDocument);
            IMaps maps = mxdoc.Maps;
            for (int i = 0; i < maps.Count; i++)
            {
                IEnumLayer enumLayer = maps.Item[i].get_Layers(null, true);
                enumLayer.Reset();
                ILayer layer = enumLayer.Next();
                while (layer != null)
                {
                    if (layer is IFeatureLayer)
                    {
                        IFeatureSelection featureSelection = layer as IFeatureSelection;
                        ISelectionSet2 selectionSet = featureSelection.SelectionSet as ISelectionSet2;
                        // Layers with no selection are skipped, so a file used only by an
                        // unselected layer can still be overwritten.
                        if (selectionSet != null && selectionSet.Count > 0)
                        {
                            String layerPath = getLayerPath(layer, true);
                            if (layerPath != null)
                                if (layerPath == path)
                                    found = true;
                        }
                    }
                    layer = enumLayer.Next();
                }
            }

            return found;
        }

        /// <summary>
        /// For each layer in any map whose .shp path equals the given path, deletes the layer from
        /// that map and removes the AoA that refers to that layer object.
        /// </summary>
        private void removeLayerFromTOCandIET(String path)
        {
            mxdoc = (ArcMap.Application.Document as IMxDocument);
            IMaps maps = mxdoc.Maps;
            for (int i = 0; i < maps.Count; i++)
            {
                IEnumLayer enumLayer = maps.Item[i].get_Layers(null, true);
                enumLayer.Reset();
                ILayer layer = enumLayer.Next();
                while (layer != null)
                {
                    String layerPath = getLayerPath(layer, true);
                    if (layerPath != null)
                    {
                        if (layerPath == path)
                        {
                            maps.Item[i].DeleteLayer(layer);

                            // modified so that code is not dependent of GUI
                            for (int j = 0; j < ietData.allAoAs.Count; j++)
                            {
                                if (ietData.allAoAs[j].getLayer() == layer)
                                {
                                    ietData.allAoAs.RemoveAt(j);
                                    break;
                                }
                            }
                            logger.Debug("Overwriting file " + path);
                        }
                    }
                    layer = enumLayer.Next();
                }
            }
        }

        /// <summary>
        /// Builds the data source path as workspace path + "\" + dataset name, plus ".shp" when ext
        /// is true. Example: workspace "C:\gis" and dataset "fields" give "C:\gis\fields.shp", or
        /// "C:\gis\fields" with ext false. It returns null for layers that are not data and feature
        /// layers, or when the feature class or workspace is null. If the dataset name is null,
        /// only the workspace path is returned.
        /// </summary>
        private String getLayerPath(ILayer layer, bool ext = true)
        {
            String retVal = null;
            logger.Debug("Getting layer path for " + layer.Name + " ++++++++++++++++++++++++++++++++++++++++++++++++++++");

            // make sure it is an feature layer and it does have a file
            if (layer is IDataLayer && layer is IFeatureLayer2)
            {
                IDataLayer2 dataLayer = (IDataLayer2)layer;
                if (dataLayer == null)
                    logger.Debug("dataLayer is null");
                else
                {
                    if (((IFeatureLayer2)layer).FeatureClass == null)
                        logger.Debug("Feature class is null");
                    else
                    {
                        if (((IDataset)((IFeatureLayer2)layer).FeatureClass).Workspace == null)
                            logger.Debug("workspace is null");
                        else
                        {
                            // The workspace path is taken from the layer's feature class, and the
                            // file name from the layer's data source name.
                            retVal = ((IDataset)((IFeatureLayer2)layer).FeatureClass).Workspace.PathName;

                            IDatasetName name = (IDatasetName)dataLayer.DataSourceName;
                            if (name == null)
                                logger.Debug("DatasetName is null");
                            else
                            {
                                retVal += "\\" + name.Name;
                                if (ext)
                                    retVal += ".shp";
                            }

                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Drops the last three characters, so the path is expected to end in "shp". "C:\gis\a.shp"
        /// becomes "C:\gis\a.", and the .shp, .dbf, .prj, .shx and .cpg files are each deleted if
        /// present. Other files sharing the base name are not touched.
        /// </summary>
        private void deleteLayerFiles(String path)
        {
            String basePath = path.Substring(0, path.Length - 3);
            if (File.Exists(path))
                File.Delete(path);
            if (File.Exists(basePath + "dbf"))
                File.Delete(basePath + "dbf");
            if (File.Exists(basePath + "prj"))
                File.Delete(basePath + "prj");
            if (File.Exists(basePath + "shx"))
                File.Delete(basePath + "shx");
            if (File.Exists(basePath + "cpg"))
                File.Delete(basePath + "cpg");
        }

        /// <summary>
        /// Static form usable without an instance. It deletes the same five files without checking
        /// that they exist: File.Delete does not fail on a missing file, but it throws for a
        /// missing directory or a file in use.
        /// </summary>
        public static void deleteLayerFiles(String path, int num)
        {
            String basePath = path.Substring(0, path.Length - 3);
            File.Delete(path);
            File.Delete(basePath + "dbf");
            File.Delete(basePath + "prj");
            File.Delete(basePath + "shx");
            File.Delete(basePath + "cpg");
        }

        /// <summary>
        /// Returns the shapefile workspace directory with a trailing backslash. A layer that is not
        /// a data layer, or whose feature class is null, makes the casts or the property access
        /// throw.
        /// </summary>
        private String getLayerDir(ILayer layer)
        {
            IDataLayer2 dataLayer = (IDataLayer2)layer;
            String dir = ((IDataset)((IFeatureLayer2)layer).FeatureClass).Workspace.PathName;
            return dir + "\\";
        }

        /// <summary>
        /// Replaces all NLog rules with a single rule matching every logger name ("*"). It sends
        /// Debug and above when on, and Info and above when off, to the first configured target,
        /// which must be a FileTarget or the cast throws. ReconfigExistingLoggers applies the
        /// change to loggers already created. The new rule is in place before the confirmation
        /// message is logged, so that message is written in both modes.
        /// </summary>
        private void ToggleDebugMode(bool on)
        {
            if (on)
            {
                // Turn on the logging.
                var config = LogManager.Configuration;
                config.LoggingRules.Clear();
                var fileTarget = (NLog.Targets.FileTarget)config.AllTargets[0];
                var debugRule = new NLog.Config.LoggingRule("*",
                    NLog.LogLevel.Debug,
                    fileTarget);
                config.LoggingRules.Add(debugRule);
                LogManager.Configuration = config;
                logger.Debug("Debugging on");
            }
            else
            {
                // Turn off the logging.
                var config = LogManager.Configuration;
                config.LoggingRules.Clear();
                var fileTarget = (NLog.Targets.FileTarget)config.AllTargets[0];
                var infoRule = new NLog.Config.LoggingRule("*", 
                    NLog.LogLevel.Info, 
                    fileTarget);
                config.LoggingRules.Add(infoRule);
                LogManager.Configuration = config;
                logger.Info("Debugging off");
            }
            NLog.LogManager.ReconfigExistingLoggers();
        }

        /// <summary>
        /// Copies the chosen groups of settings from the first selected AoA to each destination.
        /// Crop/operation drafts come from the rotation builder, not from the source AoA.
        /// Managements and slope segments pass through Utils.jsonClone, so each target has its own; a target
        /// given the slope is marked slopeEdited, and the other slope and region values are assigned as they are.
        /// </summary>
        private void copyTo(List<AoA> dest_AoAs, bool op, bool slope, bool region)
        {
            // The source is always selectedAoAs[0], so at least one AoA must be selected or the
            // index throws; a destination that is also the source is simply assigned its own
            // values.
            foreach (AoA aoa in dest_AoAs)
            {
                if (op)
                {
                    logger.Debug("Copying Crop / Operation from " + ietData.selectedAoAs[0].getName() + " to " + aoa.getName());
                    aoa.management_name_draft = uc_rotationBuilder.getManNameDraft();
                    aoa.managements = Utils.jsonClone(ietData.selectedAoAs[0].managements);
                    aoa.rot_mans_draft = uc_rotationBuilder.getRotationFromBuilder();
                }

                if (slope)
                {
                    logger.Debug("Copying Slope from " + ietData.selectedAoAs[0].getName() + " to " + aoa.getName());
                    aoa.total_length = ietData.selectedAoAs[0].total_length;
                    aoa.slope_segment_rows = Utils.jsonClone(ietData.selectedAoAs[0].slope_segment_rows);
                    // The slopeEdited flag is set even when the copied segments equal what the
                    // target already had.
                    aoa.slopeEdited = true;
                    aoa.contour = ietData.selectedAoAs[0].contour;
                    aoa.strip = ietData.selectedAoAs[0].strip;
                    aoa.hydro = ietData.selectedAoAs[0].hydro;
                }

                if (region)
                {
                    logger.Debug("Copying Region from " + ietData.selectedAoAs[0].getName() + " to " + aoa.getName());
                    aoa.shape = ietData.selectedAoAs[0].shape;
                    aoa.x_len = ietData.selectedAoAs[0].x_len;
                    aoa.y_len = ietData.selectedAoAs[0].y_len;
                    aoa.radius = ietData.selectedAoAs[0].radius;
                    aoa.area = ietData.selectedAoAs[0].area;
                    aoa.orientation = ietData.selectedAoAs[0].orientation;
                    aoa.north_b = ietData.selectedAoAs[0].north_b;
                    aoa.south_b = ietData.selectedAoAs[0].south_b;
                    aoa.east_b = ietData.selectedAoAs[0].east_b;
                    aoa.west_b = ietData.selectedAoAs[0].west_b;
                }
            }
        }

        /// <summary>
        /// Works only when exactly one AoA is selected. It refreshes every AoA, gathers all AoAs on
        /// the selected AoA's layer, asks which parts make up the file names, and writes each as
        /// JSON to &lt;dir&gt;\Assessments\&lt;layer name&gt;\AoAs. Example: layer name, farm
        /// number and AoA name chosen, with "Farm1", 12 and "AoA 2", give "Farm1 FN=12 AoA 2.iet".
        /// With no parts chosen the name is just ".iet".
        /// </summary>
        private void save_chosen_layers()
        {
            logger.Debug("Clicked save chosen aoas");
            if (hasIETInputErrors())
            {
                ErrorForm.show(this, "You have an error in IET that must be resolved before you can save.");
            }
            else
            {
                String json = null;
                List<AoA> layer_aoas = new List<AoA>();
                // save single layer is ok
                if (ietData.selectedAoAs.Count == 1)
                {
                    // make sure all aoas are up to date
                    foreach (AoA aoa in ietData.allAoAs)
                    {
                        // Every AoA is refreshed with saveLayerData, not only those on the
                        // selected layer. AoAs are grouped by layer object identity.
                        saveLayerData(aoa);
                        if (aoa.getLayer() == ietData.selectedAoAs[0].getLayer())
                            layer_aoas.Add(aoa);
                    }

                    FormSaveLocalAoAs saveDialog = new FormSaveLocalAoAs(layer_aoas, settings);
                    saveDialog.StartPosition = FormStartPosition.CenterParent;
                    DialogResult result = saveDialog.ShowDialog(this);

                    if (result == DialogResult.OK)
                    {
                        foreach (AoA aoa in layer_aoas)
                        {
                            // create string which will be file name
                            String fileName = "";
                            if (saveDialog.layerName)
                                fileName += aoa.layerName;
                            if (saveDialog.farmNumber)
                            {
                                // A space goes before each part after the first, so the parts are
                                // separated by single spaces with no leading space.
                                if (fileName.Length > 0)
                                    fileName += " ";
                                fileName += "FN=" + aoa.clu_farm;
                            }
                            if (saveDialog.tractNumber)
                            {
                                if (fileName.Length > 0)
                                    fileName += " ";
                                fileName += "TN=" + aoa.tract_num;
                            }
                            if (saveDialog.plu)
                            {
                                if (fileName.Length > 0)
                                    fileName += " ";
                                fileName += "PLU=" + aoa.pluID;
                            }
                            if (saveDialog.aoaName)
                            {
                                if (fileName.Length > 0)
                                    fileName += " ";
                                fileName += aoa.name;
                            }

                            // verify that the IET files folder is set up
                            String iet_dir = saveDialog.dir + "\\Assessments\\" + aoa.getLayer().Name + "\\AoAs";
                            // The folder uses the layer object's name, which can differ from
                            // aoa.layerName used as a name part.
                            if (!Directory.Exists(iet_dir))
                                Directory.CreateDirectory(iet_dir);

                            // File.WriteAllText below overwrites an existing file, so AoAs whose
                            // chosen parts give the same name end up as one file holding the last
                            // one written.
                            fileName = iet_dir + "\\" + fileName + ".iet";

                            // save the state
                            saveState();
                            aoa.jsonPolygon = Utils.polygonToGeoJSON(aoa.feature.Shape).ToJSONString(null);
                            json = Utils.objectToJSON(aoa);
                            File.WriteAllText(fileName, json);

                            logger.Debug("AoA saved: \n" + aoa.name);
                        }
                        // The confirmation names the layer of the first gathered AoA.
                        LocationMessageBox.show(this, "Layer " + layer_aoas[0].layerName + " saved.");
                    }
                }
                else
                {
                    LocationMessageBox.show(this, "Please select one AoA to save its layer.");
                }
            }
        }

        /// <summary>
        /// Saves every AoA of every IET layer beside its shapefile and returns the written paths.
        /// Paths are taken without extension, so an AoA "AoA 1" on "C:\gis\fields.shp" goes to
        /// "C:\gis\fields_AoA 1.iet". Two layers that resolve to the same path put that path in the
        /// list twice, and their AoAs are then written twice.
        /// </summary>
        private List<String> save_all_layers()
        {
            logger.Debug("saving all layers");
            List<IFeatureLayer> layers = getIETlayers();
            List<String> paths = new List<String>();
            List<String> files = new List<String>();
            String json;
            String path;
            foreach (ILayer myLayer in layers)
            {
                // Layers whose path cannot be resolved get null and are left out, so their AoAs
                // are not saved.
                path = getLayerPath(myLayer, false);
                if (path != null)
                    paths.Add(path);
            }

            // save the loaded state
            saveState();

            // save each iet aoa file for each path
            for (int i = 0; i < paths.Count; i++)
            {
                JSONObject jsonObject = new JSONObjectClass();
                for (int j = 0; j < ietData.allAoAs.Count; j++)
                {
                    path = getLayerPath(ietData.allAoAs[j].getLayer(), false);
                    if (path != null)
                    {
                        // An AoA is matched to a layer by comparing resolved paths, not layer
                        // objects, so AoAs on two layers with the same data source are saved
                        // together.
                        if (paths[i] == path)
                        {
                            // Unlike save_chosen_layers, the polygon is serialised here before
                            // saveLayerData refreshes the rest.
                            ietData.allAoAs[j].jsonPolygon = Utils.polygonToGeoJSON(ietData.allAoAs[j].feature.Shape).ToJSONString(null);
                            saveLayerData(ietData.allAoAs[j]); // make sure data is up to date
                            json = Utils.objectToJSON(ietData.allAoAs[j]);
                            String filePath = paths[i] + "_" + ietData.allAoAs[j].name + ".iet";
                            File.WriteAllText(filePath, json);
                            files.Add(filePath);
                        }
                    }
                }
            }
            return files;
        }

        /// <summary>
        /// Lets the user pick one or more .iet or .json files, turns each into an AoA and passes
        /// them all to loadAoAs together. Cancelling resets the wizard with an empty result.
        /// </summary>
        private void loadFromFile()
        {
            IETResult result = new IETResult();
            OpenFileDialog dialog = new OpenFileDialog();
            DialogResult dialogResult;
            AoA aoa;
            String json;
            List<AoA> aoas = new List<AoA>();
            dialog.Multiselect = true;
            dialog.CheckFileExists = true;
            dialog.Filter = "IET (*.iet) | *.iet| JSON (*.json) | *.json";
            // Show the Dialog.
            dialogResult = dialog.ShowDialog(this);
            if (dialogResult == DialogResult.OK)
            {
                // SafeFileNames only supplies the count; the full paths in FileNames are what get
                // read. A file that cannot be read or parsed throws here, outside the try block in
                // loadAoAs.
                for (int i = 0; i < dialog.SafeFileNames.Length; i++)
                {
                    json = File.ReadAllText(dialog.FileNames[i]);
                    aoa = Utils.jsonToObject<AoA>(json);
                    aoas.Add(aoa);
                }
                loadAoAs(aoas);
            }
            else
                resetStartState(result, null, null);
        }

        /// <summary>
        /// Adds the feature to the layer unless a feature with the same GUID value is already
        /// there. It returns true for an insert and false for a match; featureID holds the new or
        /// existing OID.
        /// </summary>
        private bool insertFeatureIntoLayer(IFeatureLayer layer, IFeature feature, out int featureID)
        {
            featureID = -1;
            bool newFeature = false;
            IQueryFilter filter = new QueryFilterClass();
            // The GUID value is read by field index and put in quotes, with single quotes doubled
            // so the literal stays valid. For example, ab'c becomes GUID = 'ab''c'.
            filter.WhereClause = "GUID = '" + Convert.ToString(feature.get_Value(GUID)).Replace("'", "''") + "' ";
            IFeatureCursor cursor = layer.FeatureClass.Search(filter, false);
            IFeature existingFeature = cursor.NextFeature();
            if (existingFeature == null)
            {
                // The search cursor is released before the insert cursor is opened, because the
                // same variable is reused.
                if (Marshal.IsComObject(cursor)) Marshal.ReleaseComObject(cursor);
                IFeatureBuffer bufer = layer.FeatureClass.CreateFeatureBuffer();
                ((ESRI.ArcGIS.Geodatabase.IRowBuffer)bufer).set_Value(1, feature.Shape);
                Utils.addFields(bufer, feature);
                // Insert(true) opens a buffered insert cursor, so Flush is needed to write the
                // buffered row before the cursor is released.
                cursor = layer.FeatureClass.Insert(true);
                featureID = (int)cursor.InsertFeature(bufer);
                cursor.Flush();
                if (Marshal.IsComObject(cursor)) Marshal.ReleaseComObject(cursor);
                if (Marshal.IsComObject(bufer)) Marshal.ReleaseComObject(bufer);

                newFeature = true;
            }
            else
            {
                featureID = existingFeature.OID;
                if (Marshal.IsComObject(cursor)) Marshal.ReleaseComObject(cursor);
                // For an existing feature, the AOA_NAME value is set to the layer's feature count
                // plus one.
                existingFeature.set_Value(AOA_NAME, layer.FeatureClass.FeatureCount(null) + 1);
            }
            return newFeature;
        }

        /// <summary>
        /// Lets the user pick AoAs, refreshes and serialises each one, and hands the JSON list to
        /// the OnSaved event; no file is written here.
        /// </summary>
        private void save_NPAD()
        {
            logger.Debug("Saving to NPAD");
            List<String> jsonList = new List<String>();
            FormSaveAoAs saveDialog = new FormSaveAoAs(ietData.allAoAs);

            // change what the user sees for user friendliness
            ((System.Windows.Forms.Button)saveDialog.Controls.Find("btn_selected", false)[0]).Text = "Save To NPAD";

            saveDialog.StartPosition = FormStartPosition.CenterParent;
            saveDialog.ShowDialog(this);
            
            if (saveDialog.DialogResult == DialogResult.OK)
            {
                // save the user from any errors that would bog down saving and make it feezz
                saveState();
                List<AoA> aoas_to_save = saveDialog.getSelectedAoAs();
                for (int i = 0; i < aoas_to_save.Count; i++)
                {
                    // make sure all data is saved in the aoa
                    aoas_to_save[i].jsonPolygon = Utils.polygonToGeoJSON(aoas_to_save[i].feature.Shape).ToJSONString(null);
                    saveLayerData(aoas_to_save[i]);
                    jsonList.Add(Utils.objectToJSON(aoas_to_save[i]));
                }

                ArcMapAddin1.Events.IETSaveEventArgs args = new ArcMapAddin1.Events.IETSaveEventArgs();
                args.aoaData = jsonList;
                OnSaved(args);
            }
        }

        /// <summary>
        /// Load Areas of Analysis from NPAD
        /// </summary>
        /// <param name="aoaData">JSON object list of AoA objects.</param>
        public void load_NPAD(List<String> aoaData)
        {
            // Each string is parsed as a JSONObject and also deserialised into an AoA; all AoAs
            // then go to loadAoAs together, the same path loadFromFile uses.
            JSONObject jsonObject;
            List<AoA> aoas = new List<AoA>();

            foreach (var data in aoaData)
            {
                jsonObject = new JSONObjectClass();
                jsonObject.ParseString(data);
                AoA aoa = Utils.jsonToObject<AoA>(data);
                aoas.Add(aoa);
            }
            loadAoAs(aoas);
        }

        // also used for loading files from local disc
        private IETResult loadAoAs(List<AoA> aoas)
        {
            // Runs only when no load is already in progress; otherwise it returns an error-free
            // result and does nothing. It clears the current state, starts the data thread, and
            // asks for a target layer, creating a new shapefile when none is picked. Each AoA's
            // GeoJSON polygon goes first into a scratch shapefile, then into the target layer,
            // skipping AoAs already held. Every failure path stops the data thread and resets the
            // wizard; the scratch files are removed at the end.
            IETResult result = new IETResult();
            IGeometry polygon;
            IFeatureLayer temp_layer = null;
            IFeatureLayer newLayer = null;
            IFeature tempFeature;
            DialogResult layerResult;
            // A placeholder AoA, so the error message in the catch has a name even if the failure
            // comes before the first AoA is reached.
            AoA loadedAoA = new AoA("temp", "");

            try
            {

                //reset stop
                if (!initializing)
                {
                    initializing = true;
                    logger.Debug("init loading started");
                    clearData();
                    clearSelections();
                    ietData.selectedAoAs.Clear();
                    ietData.resetStop();
                    errorStop = false;
                    progress_amount = 0;
                    if (!ietData.dataLoaded)
                        ietData.loadLMODDataFromFile(out ietData, settings.DataDirectory);
                    ietData.setprogresscb(new progressDelegate(updateProgress));
                    ietData.setErrorcb(new resetDelegate(resetStartState));

                    logger.Debug("Starting data thread in load");
                    ThreadStart ts = new ThreadStart(ietData.load);
                    // The thread starts before the layer dialog so data loads while the user
                    // chooses; every exit below that abandons the load calls requestStop on it.
                    new Thread(ts) { Name = "Data Thread" }.Start();

                    // ask user what layer s/he would like to load AoA to
                    FormLoadAoA load = new FormLoadAoA(getIETlayers());
                    load.StartPosition = FormStartPosition.CenterParent;
                    layerResult = load.ShowDialog(this);
                    if (layerResult == DialogResult.OK)
                    {

                        if (load.selectedLayer == null)
                        {
                            // A new shapefile is made only when the path dialog set no error; the
                            // layer is then added to the map before any AoA is inserted.
                            String path = setupShapeFile(result);

                            // finalize add to map
                            if (!result.error)
                            {
                                newLayer = createLayer(path, result);
                                mxdoc.AddLayer(newLayer);
                            }
                        }
                        else
                        {
                            newLayer = load.selectedLayer;
                        }
                        // check if there were errors from the last add's attempt
                        if (!result.error)
                        {
                            updateProgress(10, "Loading AoA data");

                            // used to add all the aoas ashapefile and also rip the polygons for selected aoas
                            temp_layer = createLayer(settings.DataDirectory + "\\temp.shp", result); // outside the loop so it does not get created twice


                            for (int i = 0; i < aoas.Count; i++)
                            {
                                loadedAoA = aoas[i];
                                // build the polygon
                                polygon = Utils.geoJSONTOPolygon(loadedAoA.jsonPolygon);

                                // build shape for shape file
                                tempFeature = temp_layer.FeatureClass.CreateFeature();
                                tempFeature.Shape = polygon;
                                tempFeature.Store();
                                loadedAoA.feature = tempFeature;
                                // While loadLayerData runs, the AoA points at its scratch feature
                                // and layer, but its layerName already names the target layer.
                                loadedAoA.setLayer(temp_layer);
                                loadedAoA.layerName = newLayer.Name;
                                loadLayerData(loadedAoA);

                                // recognize what layer we are loading into and insert based on that, do not let the same polygon spawn mulitple times
                                if (!ietData.allAoAs.Contains(loadedAoA))
                                {
                                    int featureID;
                                    bool newFeature;
                                    newFeature = insertFeatureIntoLayer(newLayer, tempFeature, out featureID);
                                    // The feature is re-read from the target layer by the OID, so
                                    // the AoA ends up on a feature of that layer and not on the
                                    // scratch one.
                                    IFeature new_feature = newLayer.FeatureClass.GetFeature(featureID);

                                    loadedAoA.feature = new_feature;
                                    loadedAoA.setLayer(newLayer);

                                    if(newFeature) // if new feature is unnamed
                                    {
                                        // if the feature is new name it properly
                                        loadedAoA.name = "AoA " + newLayer.FeatureClass.FeatureCount(null);
                                        loadedAoA.feature.set_Value(AOA_NAME, loadedAoA.name);
                                        loadedAoA.feature.Store();
                                    }

                                    ietData.allAoAs.Add(loadedAoA);
                                }
                                else
                                {
                                    AoA existing = ietData.allAoAs.Find(el => el.Equals(loadedAoA));
                                    result.error = true;
                                    result.e_message = "That polygon already exists in IET in layer: " + existing.layerName;
                                }
                            }

                            if (!result.error)
                            {
                                updateProgress(10, "Data Loaded");
                                toggleLabels();
                                updateSummary();
                                mxdoc.ActiveView.Refresh();
                            }
                            else
                            {
                                ietData.requestStop(); // stop the thread now
                                // The target layer is passed to resetStartState so that the reset
                                // can take it into account.
                                this.resetStartState(result, newLayer, null);
                            }
                        }
                        else
                        {
                            ietData.requestStop(); // stop the thread now
                            this.resetStartState(result, null, null);
                        }
                    }
                    else
                    {
                        ietData.requestStop(); // stop the thread now
                        //load was cancelled
                        this.resetStartState(result, null, null);
                    }
                }
            }
            catch (Exception exe)
            {
                // Any exception in the load is turned into one error result naming the last AoA
                // reached, and the wizard is reset.
                logger.Error(exe.Message);
                result.error = true;
                result.e_message = "There is an error in your saved AoA: " + loadedAoA.name + ". Please load a different one.";
                this.resetStartState(result, null, null);
            }
            finally
            {
                // The scratch feature class is released first, so its shapefile is no longer open
                // when its files are deleted. A file that still cannot be deleted is logged, so
                // it does not replace the load's result.
                if (temp_layer != null && Marshal.IsComObject(temp_layer.FeatureClass)) Marshal.FinalReleaseComObject(temp_layer.FeatureClass);
                try
                {
                    if (File.Exists(settings.DataDirectory + "\\temp.shp"))
                        this.deleteLayerFiles(settings.DataDirectory + "\\temp.shp");
                }
                catch (IOException e)
                {
                    logger.Error(e.Message);
                }
            }

            return result;
        }
    }
}
