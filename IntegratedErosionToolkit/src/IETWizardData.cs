/*
 * Holds the LMOD lists (operations, crops, residues, contours, strips, hydraulic element systems,
 * barriers, fuels) and the AoA lists, fills them from Service calls, and caches the lists as JSON
 * in lmodData.dat. loadDatabaseData compares the server's data version with the one held, and when
 * they differ or nothing is loaded it clears the lists, runs eight loaders in a fixed chain, and
 * saves the file once all succeed. loadLocationData runs four per-AoA lookups the same way. Each
 * later step runs only if the one before had no error and no stop was requested through a flag
 * another thread may set. Progress goes to progresscb and a failing result to errorcb, so both
 * must be set before either load runs.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// Only [DataMember] members go into lmodData.dat; the AoA lists, callbacks and stop flag are
    /// left out, and deserialization runs no constructor or field initializer, so on a read object
    /// those come back null or false.
    /// </summary>
    [DataContract]
    public class IETWizardData
    {
        /// <summary>
        /// Invoked with no null check before each step, so setprogresscb and setErrorcb must be
        /// called first, also on an object returned by loadLMODDataFromFile.
        /// </summary>
        private progressDelegate progresscb;
        private resetDelegate errorcb;
        /// <summary>
        /// Written by requestStop and read between load steps; volatile makes each read see the
        /// latest write from another thread.
        /// </summary>
        private volatile bool stop;
        private bool _dataLoaded;
        public IETWizardData()
        {
            stop = false;
        }

        /// <summary>
        /// The stop is cooperative: a Service call already running finishes, and only the following
        /// steps are skipped. The flag stays set until resetStop, so later loads also end early.
        /// </summary>
        public void requestStop()
        {
            LOGGER.Debug("A thread stop was requested");
            stop = true;
        }

        public void resetStop()
        {
            stop = false;
        }

        public void setprogresscb(progressDelegate progresscb)
        {
            this.progresscb = progresscb;
        }

        public void setErrorcb(resetDelegate errorcb)
        {
            this.errorcb = errorcb;
        }

        /// <summary>
        /// The setter is private, yet the serializer still restores the value; since saveLMODData
        /// runs only after this becomes true, a file read back reports true.
        /// </summary>
        [DataMember]
        public Boolean dataLoaded
        {
            get { return _dataLoaded; }
            private set { _dataLoaded = value; }
        }
        /// <summary>
        /// The server data version the lists were loaded for; it is saved with them so a cached
        /// copy can be compared against the server on the next load.
        /// </summary>
        [DataMember]
        public String dataVersion = "";
        public List<AoA> allAoAs = new List<AoA>();
        public List<AoA> selectedAoAs = new List<AoA>();
        [DataMember]
        public List<LMODData.LMODOperation> allOps = new List<LMODData.LMODOperation>();
        [DataMember]
        public List<LMODData.LMODCrop> allCrops = new List<LMODData.LMODCrop>();
        [DataMember]
        public List<LMODData.LMODResidue> allResidues = new List<LMODData.LMODResidue>();
        [DataMember]
        public List<LMODData.LMODContour> allContours = new List<LMODData.LMODContour>();
        [DataMember]
        public List<LMODData.LMODStrip> allStrips = new List<LMODData.LMODStrip>();
        [DataMember]
        public List<LMODData.LMODHydraulicElementSystem> allHESs = new List<LMODData.LMODHydraulicElementSystem>();
        [DataMember]
        public List<Barrier> barriers = new List<Barrier>();
        [DataMember]
        public List<LMODData.LMODFuel> fuels = new List<LMODData.LMODFuel>();

        /// <summary>
        /// path is a directory without a trailing separator, for example "C:\data" giving
        /// "C:\data\lmodData.dat". newLayer and newAoAs are only handed on to errorcb.
        /// </summary>
        public void loadDatabaseData(String path, IFeatureLayer newLayer, List<AoA> newAoAs)
        {
            // Captured first because loadDataVersion writes the new version straight into
            // dataVersion through its out parameter.
            String lastDataVersion = dataVersion;

            IETResult result = new IETResult();
            // Check the data version on the server
            progresscb(0, "checking data version");
            LOGGER.Debug("checking data version");
            result = loadDataVersion(newLayer);
            // On an error or a stop here, dataLoaded keeps its earlier value.
            if (!result.error && !stop)
            {
                if (!lastDataVersion.Equals(dataVersion))
                {
                    dataLoaded = false;
                }
            }

            // don't load lmod data if it is already loaded
            if (!dataLoaded)
            {
                // Clearing first stops the loaders from mixing new entries with stale ones, and
                // leaves barriers with a single "(none)" entry after loadBarriers.
                clearAllLMODData();

                // if the lmodData.dat file exists delete it since this is new data
                if (File.Exists(path + "\\lmodData.dat"))
                {
                    File.Delete(path + "\\lmodData.dat");
                }

                // Load the hydraulic element systems
                progresscb(10, "Loading hydraulic element systems");
                LOGGER.Debug("Loading hydraulic element systems");
                // This loader runs even if a stop was already requested; the flag is first checked
                // after it returns.
                result = loadHydraulic();
                if (!result.error && !stop)
                {
                    // Load the strips
                    progresscb(10, "Loading strips");
                    LOGGER.Debug("Loading strips");
                    result = loadStrips();
                    if (!result.error && !stop)
                    {
                        // Load the contours
                        progresscb(10, "Loading contours");
                        LOGGER.Debug("Loading contours");
                        result = loadContours();
                        if (!result.error && !stop)
                        {
                            // Load the residues
                            progresscb(10, "Loading residues");
                            LOGGER.Debug("Loading residues");
                            result = loadResidues();
                            if (!result.error && !stop)
                            {
                                // Load the crops
                                progresscb(10, "Loading crops");
                                LOGGER.Debug("Loading crops");
                                result = loadCrops();
                                if (!result.error && !stop)
                                {
                                    // Load the operations
                                    progresscb(10, "Loading operations");
                                    LOGGER.Debug("Loading operations");
                                    result = loadOps();
                                    if (!result.error && !stop)
                                    {
                                        // Load the barriers
                                        progresscb(10, "Loading barriers");
                                        LOGGER.Debug("Loading barriers");
                                        result = loadBarriers();
                                        if (!result.error && !stop)
                                        {
                                            // Load the fuels
                                            progresscb(5, "Loading fuels");
                                            LOGGER.Debug("Loading fuels");
                                            result = loadFuels();
                                            if (!result.error && !stop)
                                            {
                                                // Set before saving so that the file records true.
                                                dataLoaded = true;
                                                progresscb(5, "LMOD data loaded");
                                                LOGGER.Debug("LMOD data loaded");
                                                saveLMODData(path);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                progresscb(80, "LMOD data loaded");
                LOGGER.Debug("LMOD data loaded");
            }

            // Only errors reach errorcb; a stop ends silently. result holds the last step that
            // ran, so when a load follows the version check, a version-check error is replaced by
            // loadHydraulic's result.
            if (result.error)
                errorcb(result, newLayer, newAoAs);
        }

        /// <summary>
        /// The data thread's entry: the LMOD lists, cached in the data directory's lmodData.dat.
        /// </summary>
        public void load()
        {
            // Passes null for the layer and AoA list, so errorcb receives nulls from this entry
            // point.
            loadDatabaseData(Service.settings.DataDirectory, null, null);
        }

        private void saveLMODData(String path)
        {
            LOGGER.Debug("Saving LMOD data");
            // Serializes this object, limited to its DataMember members.
            DataContractJsonSerializer js = new DataContractJsonSerializer(typeof(IETWizardData));
            MemoryStream msObj = new MemoryStream();
            js.WriteObject(msObj, this);
            string jsonString = Encoding.UTF8.GetString(msObj.ToArray());
            msObj.Close();
            // Overwrites any existing file with the UTF-8 JSON text.
            File.WriteAllText(path + "\\lmodData.dat", jsonString);
        }

        /// <summary>
        /// Fills the out parameter rather than this object. A missing file or read failure yields
        /// an empty new object with the error set; content that does not deserialize to
        /// IETWizardData yields an empty object with no error.
        /// </summary>
        public IETResult loadLMODDataFromFile(out IETWizardData data, string dataDir)
        {
            LOGGER.Debug("loading LMOD data from file");
            IETResult result = new IETResult();
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(IETWizardData));
            FileStream fs = null;
            IETWizardData fileData = new IETWizardData();
            data = new IETWizardData();
            if (File.Exists(dataDir + "\\lmodData.dat"))
            {
                try
                {
                    fs = new FileStream(dataDir + "\\lmodData.dat", FileMode.Open);
                    // The as cast gives null when the file's root object is not an IETWizardData,
                    // leaving data as the empty object.
                    fileData = ser.ReadObject(fs) as IETWizardData;
                    if (fileData != null)
                    {
                        data = fileData;
                        // Without these lines the non-serialized AoA lists would be null, since
                        // deserialization skips field initializers.
                        data.allAoAs = new List<AoA>();
                        data.selectedAoAs = new List<AoA>();
                    }
                }
                catch (Exception ex)
                {
                    result.error = true;
                    result.e_message = "An error occurred reading lmodData.dat\n" + ex.ToString();
                }
                // Closed after the try so both success and a caught failure release the file; fs
                // stays null when opening itself throws.
                if (fs != null)
                    fs.Close();
            }
            else
            {
                result.error = true;
                result.e_message = "Unable to find file lmodData.dat\n";
            }
            return result;
        }

        // load the data version for LMOD
        public IETResult loadDataVersion(ILayer newLayer)
        {
            LOGGER.Debug("loading data version");
            // newLayer is not used; dataVersion is assigned through the out parameter before the
            // caller looks at the result.
            return Service.getDataVersion(out dataVersion);
        }

        // Load all the data that needs to be loaded per location
        public void loadLocationData(List<AoA> newAoAs, IFeatureLayer newLayer)
        {
            // The amounts in this chain add to 20 (5, 0, 5, 5, 5).
            progresscb(5, "Loading soils");
            LOGGER.Debug("Loading soils and climate data");
            // Each stage covers every AoA before the next stage starts, and the chain ends at the
            // first stage that fails.
            IETResult result = loadAoASoils(newAoAs);
            if (!result.error && !stop)
            {
                progresscb(0, "Loading climates");
                result = loadAoAClimates(newAoAs);
                if (!result.error && !stop)
                {
                    progresscb(5, "Loading default cmz");
                    result = loadCMZ(newAoAs);
                    if (!result.error && !stop)
                    {
                        progresscb(5, "Loading state and county");
                        result = loadStateAndCounty(newAoAs);
                        if (!result.error && !stop)
                        {
                            progresscb(5, "Location data loaded");
                            LOGGER.Debug("Locatioin data loaded");
                        }
                    }
                }
            }

            if (result.error)
                errorcb(result, newLayer, newAoAs);
        }

        // Load all of the hydraulic element systems
        private IETResult loadHydraulic()
        {
            IETResult result;
            List<LMODData.LMODHydraulicElementSystem> newData;
            // Service receives the current list and returns a new one; allHESs is replaced only on
            // success, so after a failure it keeps its cleared contents. The message gains a
            // prefix, giving for example "Hydraulic Element Systems service error: \n" followed by
            // the original text.
            result = Service.LoadHydraulicElementSystems(allHESs, out newData);
            if (!result.error)
            {
                this.allHESs = newData;
            }
            else
            {
                result.e_message = "Hydraulic Element Systems service error: \n" + result.e_message;
            }
            return result;
        }

        // Load all the strip data
        private IETResult loadStrips()
        {
            // Unlike loadHydraulic, no replacement list comes back; allStrips is handed over as is
            // and not reassigned here.
            IETResult result = Service.LoadStrips(allStrips);
            if (result.error)
            {
                result.e_message = "Strips service error: \n" + result.e_message;
            }
            return result;
        }

        // Load all of the contour data
        private IETResult loadContours()
        {
            IETResult result = Service.LoadContours(allContours);
            if (result.error)
            {
                result.e_message = "Contouring service error: \n" + result.e_message;
            }
            return result;
        }

        // Load all of the residue data
        private IETResult loadResidues()
        {
            IETResult result;
            List<LMODData.LMODResidue> newData;
            // Same pattern as loadHydraulic: the list is swapped only when the call succeeds.
            result = Service.LoadResidues(allResidues, out newData);
            if (!result.error)
            {
                this.allResidues = newData;
            }
            else
            {
                result.e_message = "Residues service error: \n" + result.e_message;
            }
            return result;
        }

        // Load all of the crop data
        private IETResult loadCrops()
        {
            IETResult result;
            List<LMODData.LMODCrop> newData;
            result = Service.LoadCrops(allCrops, out newData);
            if (!result.error)
            {
                this.allCrops = newData;
            }
            else
            {
                result.e_message = "Crop service error: \n" + result.e_message;
            }
            return result;
        }

        // Load all the operations
        private IETResult loadOps()
        {
            IETResult result;
            List<LMODData.LMODOperation> newData;
            result = Service.LoadOps(allOps, out newData);
            if (!result.error)
            {
                this.allOps = newData;
            }
            else
            {
                result.e_message = "Operation service error: \n" + result.e_message;
            }
            return result;
        }

        private IETResult loadFuels()
        {
            // fuels is handed over as is and not reassigned here.
            IETResult result = Service.loadFuels(fuels);
            if (result.error)
            {
                result.e_message = "Fuel service error: \n" + result.e_message;
            }
            return result;
        }

        // Load the soil data for each AoA
        private IETResult loadAoASoils(List<AoA> newAoAs)
        {
            IETResult result = new IETResult();
            // This is the only per-AoA loader that catches exceptions; the others let them reach
            // the caller of loadLocationData.
            try
            {
                foreach (AoA a in newAoAs)
                {
                    // Each AoA's result replaces the previous one and the loop stops at the first
                    // failure; an empty list returns a result with no error.
                    result = Service.getSoils(a);
                    if (result.error)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                result.error = true;
                result.e_message = e.ToString();
            }
            if (result.error)
                result.e_message = "Soil service error: \n " + result.e_message;
            return result;
        }

        // Load the climates for each AoA
        private IETResult loadAoAClimates(List<AoA> newAoAs)
        {
            IETResult result = new IETResult();
            List<String> climates;
            foreach (AoA a in newAoAs)
            {
                result = Service.getClimate(a, out climates);
                // Assigned before the error check, so a failing AoA still receives whatever
                // getClimate put in climates.
                a.climates = climates;
                if (result.error)
                {
                    break;
                }
            }
            if (result.error)
                result.e_message = "Climate service error: \n" + result.e_message;

            return result;
        }

        // Load the default cmz for each AoA
        private IETResult loadCMZ(List<AoA> newAoAs)
        {
            IETResult result = new IETResult();
            foreach (AoA a in newAoAs)
            {
                GeoCoordinate center = a.getCentroid();
                // The lookup uses the centroid's coordinates, and the out argument writes straight
                // into a.cmz even when the call fails.
                result = Service.getCMZ(center.Latitude, center.Longitude, out a.cmz);
                if (result.error)
                {
                    break;
                }
            }
            if (result.error)
                result.e_message = "CMZ service error: \n" + result.e_message;

            return result;
        }

        // load the county and state for each AoA
        private IETResult loadStateAndCounty(List<AoA> newAoAs)
        {
            IETResult result = new IETResult();
            foreach (AoA a in newAoAs)
            {
               GeoCoordinate center = a.getCentroid();
                // As in loadCMZ, state and county are written into the AoA even when the lookup
                // fails.
                result = Service.getStateAndCounty(center.Latitude, center.Longitude, out a.state, out a.county);
                if (result.error)
                {
                    break;
                }
            }
            if (result.error)
                result.e_message = "State and County service error: \n " + result.e_message;
            return result;
        }


        // Load the barriers
        private IETResult loadBarriers()
        {
            IETResult result = new IETResult();
            // Add an empty barrier to the list to allow the 'none' selection
            barriers.Add(new Barrier("(none)", 0.0, 0.0, 0.0, 0.0, Color.White, "", ""));
            // get the barriers
            result = Service.LoadBarriers(barriers);
            // Sorting happens only on success; on failure the list stays in load order.
            if (!result.error)
                sortBarriers();
            else
                result.e_message = "Barriers service error: \n" + result.e_message;
            return result;
        }

        // Sort the barriers list by name
        private void sortBarriers()
        {
            // string.CompareTo is a culture-sensitive comparison, and List.Sort is not stable, so
            // entries with equal names may swap places.
            barriers.Sort(delegate (Barrier b1, Barrier b2) { return b1.name.CompareTo(b2.name); });
        }
        // Clear all LMOD data
        private void clearAllLMODData()
        {
            // dataVersion and the AoA lists are left untouched.
            allOps.Clear();
            allCrops.Clear();
            allResidues.Clear();
            allContours.Clear();
            allStrips.Clear();
            allHESs.Clear();
            barriers.Clear();
            fuels.Clear();
        }
        private static NLog.Logger LOGGER = NLog.LogManager.GetCurrentClassLogger();
    }
}
