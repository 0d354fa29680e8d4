/*
 * Turns a JSON search reply into lists of managements, operations, crops, residues, contours,
 * strips, hydraulic element systems and fuels, and can write that graph back out as JSON through
 * DataContract serialization. The LMODData constructor checks the reply's metainfo status, takes
 * the first result's value object, and passes each category array to a loader that builds one
 * nested object per entry. The loaders read values through the static Get* helpers. The fallbacks
 * those helpers use for missing keys (empty text, -1, false, an empty object) decide what the
 * loaded objects hold. Each management's preview entries are expanded into dated ManagementDatum
 * records in reply order, and these are rolled forward a year from the first date that falls in
 * the past. The nested types define their own equality, mostly by file_key or by path-and-name,
 * and the ManagementDatum and LMODManagement comparisons are built on top of those rules.
 */
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using ESRI.ArcGIS.Geodatabase;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// The only constructor takes a parsed reply. After loading, the public lists can still grow
    /// through addError and addManagement, or through direct access.
    /// </summary>
    [DataContract]
    public class LMODData
    {
        /// <summary>
        /// A static logger shared by the whole class. The nested classes log through it directly,
        /// while instance code uses the logger field copied from it.
        /// </summary>
        private static Logger LOGGER = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Truncated to an int from the reply's managementCount. A missing key gives -1 through
        /// GetDoubleValue, so the stored count is -1.
        /// </summary>
        [DataMember]
        public int managementCount;
        /// <summary>
        /// Serialized alongside the lists, but its value does not track operations.Count.
        /// </summary>
        [DataMember]
        public int operatoinCount;
        [DataMember]
        public int cropCount;
        [DataMember]
        public int residueCount;
        [DataMember]
        public int contourCount;
        [DataMember]
        public int stripCount;
        [DataMember]
        public int hydraulicElementSystemCount;

        /// <summary>
        /// Filled only through addError. A failed status makes the constructor throw rather than
        /// add an entry here.
        /// </summary>
        [DataMember]
        public List<LMODError> errors = new List<LMODError>();
        /// <summary>
        /// Each management holds its raw preview lines and its dated data, both built from the
        /// management's preview array during loading.
        /// </summary>
        [DataMember]
        public List<LMODManagement> managements = new List<LMODManagement>();
        /// <summary>
        /// The full operation records with their processes. Preview loading creates separate
        /// LMODOperation objects that are never added to this list.
        /// </summary>
        [DataMember]
        public List<LMODOperation> operations = new List<LMODOperation>();
        [DataMember]
        public List<LMODCrop> crops = new List<LMODCrop>();
        [DataMember]
        public List<LMODResidue> residues = new List<LMODResidue>();
        [DataMember]
        public List<LMODContour> contours = new List<LMODContour>();
        [DataMember]
        public List<LMODStrip> strips = new List<LMODStrip>();
        [DataMember]
        public List<LMODHydraulicElementSystem> hydraulicElementSystems = new List<LMODHydraulicElementSystem>();
        [DataMember]
        public List<LMODFuel> fuels = new List<LMODFuel>();

        /// <summary>
        /// Set to the shared LOGGER as the first step of the constructor, so the failure paths
        /// below can log.
        /// </summary>
        private Logger logger;

        /// <summary>
        /// Loads every category in a fixed order and then reads managementCount. Any exception
        /// inside the try block is logged and rethrown, so the caller never receives a partly
        /// filled object.
        /// </summary>
        public LMODData(JObject o)
        {
            logger = LOGGER;
            // A missing metainfo gives an empty object, so the status check below reads empty text
            // and loading goes ahead.
            JObject metainfo = GetJObject(o, "metainfo");
            // A reply whose status is "Failed" is logged and raised as a SearchException before
            // any result parsing; the error text is empty if the reply has none.
            if (GetStringValue(metainfo, "status") == "Failed")
            {
                logger.Info("Search Failed: " + GetStringValue(metainfo, "error"));
                // The throw is outside the try block, so this failure is logged once at Info level
                // and not again as an Error.
                throw new SearchException("Search Failed: " + GetStringValue(metainfo, "error"));
            }
            // GetJArray has no fallback for a missing key, so a reply without "result", or without
            // any of the category arrays below, throws rather than giving empty lists.
            JArray ja = GetJArray(o, "result");
            // A failure in the result lookup above happens outside this block, so it propagates
            // without the Error log entry.
            try
            {
                // Only the first result element is read; any further elements are ignored.
                JObject joresult = GetJObject(ja, 0);
                // A result element without a value member gives an empty object, and the first
                // category lookup on that object then throws inside the try block.
                JObject jovalue = GetJObject(joresult, "value");
                JArray managements = GetJArray(jovalue, "managements");
                JArray operations = GetJArray(jovalue, "operations");
                JArray crops = GetJArray(jovalue, "crops");
                JArray residues = GetJArray(jovalue, "residues");
                JArray contours = GetJArray(jovalue, "contours");
                JArray strips = GetJArray(jovalue, "strips");
                JArray hess = GetJArray(jovalue, "hydraulicElementSystems");
                JArray fuels = GetJArray(jovalue, "fuels");

              
                // Each loader writes only its own list. Management previews build fresh operation,
                // crop and residue objects instead of looking them up in the lists loaded below,
                // so the order of these calls does not change the result.
                setManagementsFromJson(managements);
                setOperationsFromJson(operations);
                setCropsFromJson(crops);
                setResiduesFromJson(residues);
                setContoursFromJson(contours);
                setStripsFromJSON(strips);
                setHydraulicElementSystemsFromJson(hess);
                setFuelsFromJSON(fuels);
                // Only managementCount is read from the reply. The other count fields stay 0
                // unless something else sets them.
                this.managementCount = (int)GetDoubleValue(jovalue, "managementCount");
                
            }
            catch (Exception e)
            {
                // Logs the exception's full text, including its stack trace. The bare throw keeps
                // the original stack for the caller.
                logger.Error(e.ToString());
                throw;
            }
            
        }

        #region "Load"
        /// <summary>
        /// Builds one LMODManagement per entry, in reply order, and fills its preview lines and
        /// dated data from the entry's preview array. An entry without a preview array throws in
        /// GetJArray. A missing name or path becomes empty text, which getManagement then matches
        /// against an empty argument.
        /// </summary>
        private void setManagementsFromJson(JArray managements)
        {
            for (int i = 0; i < managements.Count; i++)
            {
                JObject management = GetJObject(managements, i);
                string name = GetStringValue(management, "name");
                string path = GetStringValue(management, "path");
                JArray preview = GetJArray(management, "preview");
                LMODManagement man = new LMODManagement(name, path);
                setPreviewFromJson(man, preview);
                this.managements.Add(man);
            }
        }

        /// <summary>
        /// Builds one LMODOperation per entry, each with its own process list. Each process element
        /// becomes a SurfaceAreaDisturbed or a plain Process according to its name. An entry
        /// without a processes array throws. Missing flags load as false and a missing stir loads
        /// as -1.
        /// </summary>
        private void setOperationsFromJson(JArray ops)
        {
            JObject op;
            Process process;

            List<Process> processes;
            string name, tillType;
            double incorpDepth, ridgeHeight, surfRough;
            for(int i = 0; i< ops.Count; i++)
            {
                JObject jo = GetJObject(ops, i);

                // A fresh list for each operation, so no two operations share a process list.
                processes = new List<Process>();

                string opname = GetStringValue(jo, "name");
                string oppath = GetStringValue(jo, "path");
                string opkey = GetStringValue(jo, "file_key");
                bool begin = GetBoolValue(jo, "begin_growth");
                bool addres = GetBoolValue(jo, "add_residue");
                double stir = GetDoubleValue(jo, "stir");

                JArray ja_processes = GetJArray(jo, "processes");
                for (int j = 0; j < ja_processes.Count; j++)
                {
                    op = GetJObject(ja_processes, j);
                    // This placeholder is replaced in both branches below, and the branch taken
                    // decides the runtime type stored in the list.
                    process = new Process();
                    // A missing name gives empty text, which takes the plain Process branch.
                    name = GetStringValue(op, "name");
                    // Only OP_PROCESS_DISTURB_SURF carries extra values. Every other process keeps
                    // just its name, and killsCrop depends on that name being preserved.
                    if (name == "OP_PROCESS_DISTURB_SURF")
                    {

                        // Missing values come back as -1; SurfaceAreaDisturbed.propertiesToString
                        // skips negatives, so absent values are not shown.
                        incorpDepth = GetDoubleValue(op, "incorpDepth");

                        ridgeHeight = GetDoubleValue(op, "ridgeHeight");
                        surfRough = GetDoubleValue(op, "surfRoughness");
                        tillType = GetStringValue(op, "tillageType");
                        process = new SurfaceAreaDisturbed(incorpDepth, ridgeHeight, surfRough, tillType);
                    }
                    else
                    {
                        process = new Process();
                        
                    }
                    // The name is assigned after construction because neither constructor takes
                    // it. killsCrop later matches on this value exactly.
                    process.name = name;
                    processes.Add(process);

                }
                // stir is passed through as read, so a missing stir stays -1 here. Fuel conversion
                // factors, by contrast, are mapped from -1 to 1.
                LMODOperation o = new LMODOperation(opname, oppath, opkey, begin, addres, stir, processes);
                operations.Add(o);
                
            }
        }

        /// <summary>
        /// Creates one LMODCrop per entry. Harvest units and default yield stay as text, and
        /// missing keys become empty text. notes is set after construction because the constructor
        /// has no parameter for it.
        /// </summary>
        private void setCropsFromJson(JArray ja_crops)
        {
            for (int i = 0; i < ja_crops.Count; i++)
            {
                JObject jo = GetJObject(ja_crops, i);
                string name = GetStringValue(jo, "name");
                string path = GetStringValue(jo, "path");
                string key = GetStringValue(jo, "file_key");
                string harvestUnits = GetStringValue(jo, "harvestUnits");
                string def_yield = GetStringValue(jo, "defaultYield");
                LMODCrop c = new LMODCrop(name, path, key, harvestUnits, def_yield);
                c.cropNotes = GetStringValue(jo, "notes");
                crops.Add(c);
            }
        }

        /// <summary>
        /// Residues, contours, strips and hydraulic element systems each carry only name, path and
        /// file_key, and each is loaded the same way, one object per entry in reply order.
        /// </summary>
        private void setResiduesFromJson(JArray ja_residues)
        {
            for(int i = 0; i < ja_residues.Count; i++)
            {
                JObject jo = GetJObject(ja_residues, i);
                string name = GetStringValue(jo, "name");
                string path = GetStringValue(jo, "path");
                string key = GetStringValue(jo, "file_key");
                LMODResidue r = new LMODResidue(name, path, key);
                residues.Add(r);
            }
        }

        /// <summary>
        /// A missing file_key gives empty text here. Under the contour == operator, two contours
        /// with empty keys compare equal whatever their names.
        /// </summary>
        private void setContoursFromJson(JArray ja_contours)
        {
            for (int i = 0; i < ja_contours.Count; i++)
            {
                JObject jo = GetJObject(ja_contours, i);
                string name = GetStringValue(jo, "name");
                string path = GetStringValue(jo, "path");
                string key = GetStringValue(jo, "file_key");
                LMODContour r = new LMODContour(name, path, key);
                contours.Add(r);
            }
        }

        private void setStripsFromJSON(JArray ja_strips)
        {
            for (int i = 0; i < ja_strips.Count; i++)
            {
                JObject jo = GetJObject(ja_strips, i);
                string name = GetStringValue(jo, "name");
                string path = GetStringValue(jo, "path");
                string key = GetStringValue(jo, "file_key");
                LMODStrip r = new LMODStrip(name, path, key);
                strips.Add(r);
            }
        }

        private void setHydraulicElementSystemsFromJson(JArray ja_hess)
        {
            for (int i = 0; i < ja_hess.Count; i++)
            {
                JObject jo = GetJObject(ja_hess, i);
                string name = GetStringValue(jo, "name");
                string path = GetStringValue(jo, "path");
                string key = GetStringValue(jo, "file_key");
                LMODHydraulicElementSystem r = new LMODHydraulicElementSystem(name, path, key);
                this.hydraulicElementSystems.Add(r);
            }
        }

        /// <summary>
        /// Builds one LMODFuel per entry from its name and its convert value, which becomes the
        /// diesel conversion factor. Fuel equality later ignores that factor.
        /// </summary>
        private void setFuelsFromJSON(JArray ja_fuels)
        {
            JObject joFuel;
            string name;
            double convert;
            
            for (int i = 0; i < ja_fuels.Count; i++)
            {
                joFuel = GetJObject(ja_fuels, i);
                name = GetStringValue(joFuel, "name");
                convert = GetDoubleValue(joFuel, "convert");
                // GetDoubleValue returns -1 for a missing key, so a fuel with no conversion factor
                // gets 1 instead. A factor that really is -1 is also turned into 1.
                if (convert == -1) convert = 1;
                LMODFuel result = new LMODFuel(name, convert);
                this.fuels.Add(result);
            }
        }
        #endregion "Load"
        /// <summary>
        /// For each preview entry this first records a display line with the raw strings, then
        /// builds a dated ManagementDatum with new operation, crop and residue objects. Missing
        /// operation, crop or residue objects give empty text through the empty-object fallback. A
        /// missing or malformed date throws. Entries are handled in array order, and the year-shift
        /// flag carries from one entry to the next, so the reply's order decides which dates move a
        /// year ahead.
        /// </summary>
        private void setPreviewFromJson(LMODManagement management, JArray previews)
        {
            // Starts false on every call, so a year shift never carries from one management to the
            // next.
            bool pushedToNextYear = false;
            for (int i = 0; i < previews.Count; i++)
            {
                JObject preview = GetJObject(previews, i);
                string date = GetStringValue(preview, "date");
                // A missing operation object gives empty name, path and key and false flags. The
                // crop and residue lookups below fall back the same way.
                JObject operation = GetJObject(preview, "operation");
                string O_name = GetStringValue(operation, "name");
                string O_path = GetStringValue(operation, "path");
                string O_key = GetStringValue(operation, "file_key");
                bool O_begin = GetBoolValue(operation, "begin_growth");
                bool O_addRes = GetBoolValue(operation, "add_residue");
                

                JObject crop = GetJObject(preview, "crop");
                string C_name = GetStringValue(crop, "name");
                string C_path = GetStringValue(crop, "path");
                string C_key = GetStringValue(crop, "file_key");
                string C_harvestUnits = GetStringValue(crop, "harvestUnits");
                string C_defaultYield = GetStringValue(crop, "defaultYield");

                JObject residue = GetJObject(preview, "residue");
                string R_name = GetStringValue(residue, "name");
                string R_path = GetStringValue(residue, "path");
                string R_key = GetStringValue(residue, "file_key");

                // residue_added and yield are kept as the reply's text. They are stored on the
                // datum without parsing and compared later as strings.
                string R_added = GetStringValue(preview, "residue_added");
                string yield = GetStringValue(preview, "yield");

                // The preview line keeps the raw date string, including any " BC" suffix, because
                // it is recorded before the date is rewritten below.
                management.addPreview(date, O_name, C_name, R_name, R_added);


                // The date arrives as a year offset plus month and day, optionally suffixed " BC";
                // the suffix is stripped and the offset is added to the year before the current
                // one. Example: "2-04-15 BC" becomes year 2 + current year - 1, April 15. A string
                // that is empty or lacks three dash-separated numbers throws here.
                if (date.Contains("BC")) date = date.Replace(" BC", "");

                string[] date_ints = date.Split('-');
                // The offset counts from one. With a current year Y, an offset of 1 gives Y - 1 +
                // 1 = Y, and an offset of 2 gives Y + 1. Only the first three dash-separated parts
                // are read.
                int year = Convert.ToInt32(date_ints[0]) + DateTime.Now.Year - 1;
                int month = Convert.ToInt32(date_ints[1]);
                int day = Convert.ToInt32(date_ints[2]);
                // An impossible month or day, such as month 2 with day 30, makes the DateTime
                // constructor throw ArgumentOutOfRangeException.
                DateTime dt = new DateTime(year, month, day);
                // Once one entry has been pushed forward a year, every later entry is pushed too,
                // so the schedule keeps its order instead of wrapping back into the past partway
                // through.
                if (dt < DateTime.Now || pushedToNextYear)
                {
                    pushedToNextYear = true;
                    // Example: if today falls mid-year and the first entry is dated January of the
                    // current year, that entry moves to next January. Every later entry then moves
                    // a year too, even a December entry that was still ahead. dt has no time of
                    // day, so an entry dated today is also earlier than now and moves. AddYears
                    // keeps the month and day, except that February 29 becomes February 28 in a
                    // non-leap year.
                    dt = dt.AddYears(1);
                }

                // Preview operations get a stir of 1 and no processes, unlike the full operations
                // list, which carries both from the reply.
                LMODOperation o = new LMODOperation(O_name, O_path, O_key, O_begin, O_addRes, 1, null);
                // This constructor does not set cropNotes, so preview crops keep it null.
                LMODCrop c = new LMODCrop(C_name, C_path, C_key, C_harvestUnits, C_defaultYield);
                LMODResidue r = new LMODResidue(R_name, R_path, R_key);

                // The interval flag is set only when the operation kills the crop. The operation
                // here is built with no processes, so killsCrop sees an empty list and this flag
                // is always false for preview data.
                ManagementDatum md = new ManagementDatum(dt, o.killsCrop(), o, c, r, R_added, yield, C_harvestUnits, "0");
                // The row direction is the fixed text "0" for every preview datum, and the yield
                // unit is taken from the crop's harvestUnits.
                management.addManDatum(md);
            }
        }

        
        /// <summary>
        /// Appends one error entry holding the given text exactly as passed.
        /// </summary>
        public void addError(string errorText)
        {
            LMODError e = new LMODError(errorText);
            errors.Add(e);
        }

        /// <summary>
        /// Adds a management with an empty preview and no data. It does not check for an existing
        /// entry with the same name and path, so if duplicates are added, getManagement returns the
        /// first one.
        /// </summary>
        public void addManagement(string name, string path)
        {
            LMODManagement m = new LMODManagement(name, path);
            managements.Add(m);
        }

        /// <summary>
        /// Matches on both name and path with ordinal string equality and returns the first hit, or
        /// null if none matches. A list entry with a null name or path throws.
        /// </summary>
        public LMODManagement getManagement(string path, string name)
        {
            foreach (LMODManagement m in managements)
            {
                if (m.name.Equals(name) && m.path.Equals(path))
                    return m;
            }
            return null;
        }



        /// <summary>
        /// Same lookup as getManagement: returns the first operation whose name and path both
        /// match, or null. It searches only the full operations list, not the operations held
        /// inside management data.
        /// </summary>
        public LMODOperation getOperation(string path, string name)
        {
            foreach (LMODOperation o in operations)
            {
                if (o.name.Equals(name) && o.path.Equals(path))
                    return o;
            }
            return null;
        }

        /// <summary>
        /// Returns the first crop matching both name and path, or null. Crops loaded without a name
        /// or path hold empty text, which matches an empty argument.
        /// </summary>
        public LMODCrop getCrop(string path, string name)
        {
            foreach (LMODCrop c in crops)
            {
                if (c.name.Equals(name) && c.path.Equals(path))
                    return c;
            }
            return null;
        }

        #region "JSON Parse Functions"
        public static string GetStringValue(JObject o, string key)
        {
            JToken jtoken;
            string value;
            // A missing key yields an empty string rather than null. A key present with a JSON
            // null value still yields null.
            if (o.TryGetValue(key, out jtoken)) value = jtoken.Value<string>(); else value = ""; return value;
        }
        /// <summary>
        /// A present value is converted with Value&lt;double&gt;, so a JSON string that cannot be
        /// read as a number throws instead of returning -1.
        /// </summary>
        public static double GetDoubleValue(JObject o, string key)
        {
            JToken jtoken;
            double value;
            // A missing key yields -1. Callers that treat -1 as "absent" cannot tell it apart from
            // a real -1.
            if (o.TryGetValue(key, out jtoken)) value = jtoken.Value<double>(); else value = -1; return value;
        }
        /// <summary>
        /// An index outside the array throws from JArray's indexer.
        /// </summary>
        public static string GetStringValue(JArray a, int index)
        {
            return a[index].Value<string>();
        }

        /// <summary>
        /// Unlike the other helpers, this is an instance method. In this class it reads
        /// begin_growth and add_residue for both full and preview operations.
        /// </summary>
        private bool GetBoolValue(JObject o, string key)
        {
            JToken jtoken;
            bool value;
            // A missing key yields false.
            if (o.TryGetValue(key, out jtoken)) value = jtoken.Value<bool>(); else value = false; return value;
        }
        
        /// <summary>
        /// The index must lie within the array. The loaders only pass indexes below Count.
        /// </summary>
        public static JObject GetJObject(JArray a, int index)
        {
            return a[index].Value<JObject>();
        } 

        /// <summary>
        /// Every category array, every processes array and every preview array is read through
        /// this, so each of those keys is required in the reply.
        /// </summary>
        public static JArray GetJArray(JObject o, string key)
        {
            JToken jtoken;
            // The TryGetValue result is ignored. When the key is missing, jtoken is null and the
            // next line throws.
            o.TryGetValue(key, out jtoken);
            return jtoken.Value<JArray>();
        }

        public static JObject GetJObject(JObject o, string key)
        {
            JToken jtoken;
            JObject value;
            // A missing key yields a new empty JObject, so later lookups on it fall back to their
            // defaults instead of throwing.
            if (o.TryGetValue(key, out jtoken)) value = jtoken.Value<JObject>(); else value = new JObject();
            return value;
        }

        /// <summary>
        /// Like the other index-based helpers, this requires an index within the array.
        /// </summary>
        public static JArray GetJArray(JArray a, int index)
        {
            return a[index].Value<JArray>();
        }
        #endregion


        /// <summary>
        /// Serialises the whole object graph through the DataContract members. Private fields
        /// without [DataMember], such as the loggers, are left out.
        /// </summary>
        public string toJsonString()
        {
            LOGGER.Debug("LMODData.toJsonString");
            DataContractJsonSerializer djs = new DataContractJsonSerializer(typeof(LMODData));
            MemoryStream stream1 = new MemoryStream();
            djs.WriteObject(stream1, this);
            // The serializer writes UTF-8, so the bytes are decoded the same way.
            string r = Encoding.UTF8.GetString(stream1.ToArray());
            // Closing the stream after ToArray does not affect the string, because ToArray has
            // already copied the bytes.
            stream1.Close();
            return r;
        }



        #region "Management Classes"


        /// <summary>
        /// Wraps one message so that it serializes as an object with an errorText member inside the
        /// errors list.
        /// </summary>
        [DataContract]
        public class LMODError
        {
            [DataMember]
            public string errorText;
            public LMODError(string errorString)
            {
                errorText = errorString;
            }
        }

        /// <summary>
        /// A named management with two views of its schedule: preview keeps the raw strings for
        /// display, and man_data keeps the parsed, dated records. When a management is loaded from
        /// a reply, both get one entry per preview element, in the same order. addManDatum and
        /// addPreview can also change either list on its own.
        /// </summary>
        [Serializable]
        [DataContract]
        public class LMODManagement
        {
            [DataMember]
            public string name;
            [DataMember]
            public string path;

            [DataMember]
            public List<ManagementDatum> man_data = new List<ManagementDatum>();

            /// <summary>
            /// Created in the constructor, so it is not null after construction. DataContract
            /// deserialization skips constructors and field initializers, so JSON read back without
            /// a preview member leaves this null.
            /// </summary>
            [DataMember]
            public List<LMODManPreviewLine> preview;

            public LMODManagement(string name, string path)
            {
                this.name = name;
                this.path = path;
                this.preview = new List<LMODManPreviewLine>();
            }

            /// <summary>
            /// Stores the five strings unchanged as one display line. getPreviewArrays and
            /// getPreviewString read the lines back in insertion order.
            /// </summary>
            public void addPreview(string date, string operation, string crop, string residue, string residue_added)
            {
                LMODManPreviewLine prev = new LMODManPreviewLine(date, operation, crop, residue, residue_added);
                this.preview.Add(prev);
            }

            public void addManDatum(ManagementDatum datum)
            {
                this.man_data.Add(datum);
            }

            /// <summary>
            /// Serializes this management alone, with its preview lines and its full data,
            /// including the nested operations, crops and residues. convertR2OperationNames uses
            /// this text as the source of its copy.
            /// </summary>
            public string toJsonString()
            {
                LOGGER.Debug("LMODManagement.toJsonString");
                DataContractJsonSerializer djs = new DataContractJsonSerializer(typeof(LMODManagement));
                MemoryStream stream1 = new MemoryStream();
                djs.WriteObject(stream1, this);
                string r = Encoding.UTF8.GetString(stream1.ToArray());
                stream1.Close();
                return r;
            }

            /// <summary>
            /// Each row has five columns in a fixed order: date, operation, crop, residue, residue
            /// added. Rows follow the order of the preview list.
            /// </summary>
            public List<string[]> getPreviewArrays()
            {
                List<string[]> result = new List<string[]>();
                string[] s;
                foreach (LMODManPreviewLine l in preview)
                {
                    s = new string[5];
                    s[0] = l.date;
                    s[1] = l.operation;
                    s[2] = l.crop;
                    s[3] = l.residue;
                    s[4] = l.residue_added;
                    result.Add(s);
                }
                return result;
            }

            /// <summary>
            /// The first line is the path, a backslash and the name. For example, path "a" with
            /// name "b" gives "a\b". Each preview line follows with its five values joined by " |
            /// ", and every line ends with the platform newline.
            /// </summary>
            public string getPreviewString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(this.path + @"\" + this.name + Environment.NewLine);
                foreach (LMODManPreviewLine temp in this.preview)
                {

                    sb.Append(temp.date + " | " + temp.operation + " | " + temp.crop + " | " + temp.residue + " | " + temp.residue_added + Environment.NewLine);
                }
                return sb.ToString();
            }

            /// <summary>
            /// Works on a deep copy made by a JSON round trip, so this management is left
            /// unchanged. In the copy, operations whose name starts with "Irrigation" are dropped,
            /// '/' becomes '_' in names and paths, and ':' becomes '-' in names.
            /// </summary>
            public LMODManagement convertR2OperationNames()
            {
                DataContractJsonSerializer djs = new DataContractJsonSerializer(typeof(LMODManagement));
                string json = this.toJsonString();
                LMODManagement temp = (LMODManagement)djs.ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(json)));
                // index tracks the position in man_data so that removals can be applied after the
                // loop. Removing items inside the foreach would make the list enumerator throw.
                int index = 0;
                List<int> removeables = new List<int>();
                foreach (ManagementDatum datum in temp.man_data)
                {
                    // Indexes are recorded against the unmodified list; the check runs before the
                    // rename, which does not touch the "Irrigation" prefix.
                    if (datum.op.name.StartsWith("Irrigation"))
                        removeables.Add(index);
                    // Example: an operation named "a/b:c" becomes "a_b-c", and a path "x/y"
                    // becomes "x_y". Colons in paths are left as they are.
                    datum.op.name = datum.op.name.Replace('/', '_').Replace(':', '-');
                    datum.op.path = datum.op.path.Replace('/', '_');
                    index++;
                }

                // Removal runs from the highest index down so earlier removals do not shift the
                // indexes still waiting.
                for (int i = removeables.Count - 1; i >= 0; i--)
                {
                    temp.man_data.RemoveAt(removeables[i]);
                }
                // Returns the altered copy. Its preview lines are carried over untouched.
                return temp;
            }
            /// <summary>
            /// Two managements are equal when their names match and their data match entry by entry
            /// in order. Path is not compared.
            /// </summary>
            public override bool Equals(object obj)
            {
                LMODManagement man = obj as LMODManagement;
                if (man == null)
                    return false;
                if (this.name != man.name)
                    return false;
                // Differing counts end the check early, so the loop below never indexes past
                // either list.
                if (this.man_data.Count != man.man_data.Count)
                    return false;
                for (int i = 0; i < this.man_data.Count; i++)
                {
                    // This uses ManagementDatum's != operator, which compares field values, not
                    // references.
                    if (this.man_data[i] != man.man_data[i])
                        return false;
                }
                return true;
            }
            /// <summary>
            /// The hash is reference-based while Equals is value-based, so equal managements can
            /// hash differently in dictionaries and sets.
            /// </summary>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            /// <summary>
            /// Follows the same rule as Equals: two nulls are equal and a single null is unequal.
            /// Path plays no part.
            /// </summary>
            public static bool operator ==(LMODManagement m1, LMODManagement m2)
            {
                if (ReferenceEquals(m1, null) && ReferenceEquals(m2, null))
                {
                    return true;
                }
                if (ReferenceEquals(m1, null) || ReferenceEquals(m2, null))
                {
                    return false;
                }
                if (m1.name != m2.name)
                    return false;
                if (m1.man_data.Count != m2.man_data.Count)
                    return false;
                for (int i = 0; i < m1.man_data.Count; i++)
                {
                    if (m1.man_data[i] != m2.man_data[i])
                        return false;
                }
                return true;
            }
            public static bool operator !=(LMODManagement m1, LMODManagement m2)
            {
                if (ReferenceEquals(m1, null) && ReferenceEquals(m2, null))
                {
                    return false;
                }
                if (ReferenceEquals(m1, null) || ReferenceEquals(m2, null))
                {
                    return true;
                }
                // Entries are compared up to the first difference. The result is "not equal"
                // unless every entry matched and the names and counts agree.
                int i = 0;
                for (; i < m1.man_data.Count && i < m2.man_data.Count; i++)
                {
                    if (m1.man_data[i] != m2.man_data[i])
                    {
                        break;
                    }
                }
                // Example: equal names, three entries in each list, all matching. The loop ends
                // with i at 3, every condition holds, and the result is false. If the second entry
                // differs, i stops at 1 and the result is true.
                if (i == m1.man_data.Count && m1.name == m2.name && m1.man_data.Count == m2.man_data.Count)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// One dated step in a management: the operation on that date, the crop and residue it
        /// refers to, and text values for residue added, yield, yield unit and row direction.
        /// </summary>
        [Serializable]
        [DataContract]
        public class ManagementDatum
        {
            [DataMember]
            public DateTime date;
            /// <summary>
            /// Set from the operation's killsCrop when loaded. It is stored and serialized, but ==
            /// and != do not compare it.
            /// </summary>
            [DataMember]
            public bool interval;
            [DataMember]
            public LMODOperation op;
            [DataMember]
            public LMODCrop crop;
            [DataMember]
            public LMODResidue residue;
            [DataMember]
            public string res_added;
            [DataMember]
            public string yield;
            [DataMember]
            public string yield_unit;
            /// <summary>
            /// Left out of == and !=, although ToString, and therefore GetHashCode, include it.
            /// </summary>
            [DataMember]
            public string row_direction;


            public ManagementDatum(DateTime date, bool interval, LMODOperation op, LMODCrop crop, LMODResidue residue, string res_added, string yield, string yield_unit, string row_direction)
            {
                this.date = date;
                this.interval = interval;
                this.op = op;
                this.crop = crop;
                this.residue = residue;
                this.res_added = res_added;
                this.yield = yield;
                // A datum built through this constructor never holds a null unit, so ToString
                // shows empty text for a missing one.
                this.yield_unit = yield_unit ?? "";
                this.row_direction = row_direction;
            }

            /// <summary>
            /// The date is formatted with the current culture, so the text, and the hash built on
            /// it, depend on regional settings.
            /// </summary>
            public override string ToString()
            {
                string s = "";
                s += date.ToShortDateString();
                // op, crop and residue must be non-null, or this throws. The text shows their file
                // keys, not their names.
                s += "|" + op.file_key;
                s += "|" + crop.file_key;
                s += "|" + residue.file_key;
                s += "|" + res_added;
                s += "|" + yield;
                s += "|" + yield_unit;
                s += "|" + row_direction;
                return s;
            }

            /// <summary>
            /// The hash is built from ToString, which includes row_direction and the file keys. ==
            /// ignores row_direction and can match an operation by full name alone, so data that
            /// are equal under == can still hash differently.
            /// </summary>
            public override int GetHashCode()
            {
                return this.ToString().GetHashCode();
            }

            /// <summary>
            /// Equals uses reference identity, unlike the == operator, which compares field values.
            /// </summary>
            public override bool Equals(object obj)
            {
                return base.Equals(obj);
            }

            public static bool operator ==(ManagementDatum d1, ManagementDatum d2)
            {
                if (ReferenceEquals(d1, null) && ReferenceEquals(d2, null))
                {
                    return true;
                }
                if (ReferenceEquals(d1, null) || ReferenceEquals(d2, null))
                {
                    return false;
                }
                // Only the calendar date is compared; the time of day is ignored.
                if (d1.date.Day != d2.date.Day || d1.date.Month != d2.date.Month || d1.date.Year != d2.date.Year)
                    return false;
                // Operation, crop and residue are compared with their own == operators, which
                // match on file_key or on the full path-and-name.
                if (d1.op != d2.op)
                    return false;
                if (d1.crop != d2.crop)
                    return false;
                if (d1.residue != d2.residue)
                    return false;
                // These text fields are compared with ordinal string equality, so "1.0" and "1"
                // count as different.
                if (d1.res_added != d2.res_added)
                    return false;
                if (d1.yield != d2.yield)
                    return false;
                if (d1.yield_unit != d2.yield_unit)
                    return false;
                return true;
            }

            /// <summary>
            /// Checks the same fields in the same order as ==, and gives the opposite result for
            /// every pair.
            /// </summary>
            public static bool operator !=(ManagementDatum d1, ManagementDatum d2)
            {
                if (ReferenceEquals(d1, null) && ReferenceEquals(d2, null))
                {
                    return false;
                }
                if (ReferenceEquals(d1, null) || ReferenceEquals(d2, null))
                {
                    return true;
                }
                if (d1.date.Day != d2.date.Day || d1.date.Month != d2.date.Month || d1.date.Year != d2.date.Year)
                    return true;
                if (d1.op != d2.op)
                    return true;
                if (d1.crop != d2.crop)
                    return true;
                if (d1.residue != d2.residue)
                    return true;
                if (d1.res_added != d2.res_added)
                    return true;
                if (d1.yield != d2.yield)
                    return true;
                if (d1.yield_unit != d2.yield_unit)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// A plain holder for one preview row's five raw strings. Nothing in it is parsed.
        /// </summary>
        [Serializable]
        [DataContract]
        public class LMODManPreviewLine
        {
            [DataMember]
            public string date;
            [DataMember]
            public string operation;
            [DataMember]
            public string crop;
            [DataMember]
            public string residue;
            [DataMember]
            public string residue_added;

            public LMODManPreviewLine(string date, string operation, string crop, string residue, string residue_added)
            {
                this.date = date;
                this.operation = operation;
                this.crop = crop;
                this.residue = residue;
                this.residue_added = residue_added;
            }
        }

        /// <summary>
        /// An operation is identified by its path and name; file_key gives a second way to match in
        /// the == operator.
        /// </summary>
        [Serializable]
        [DataContract]
        public class LMODOperation
        {
            [DataMember]
            public string name;
            [DataMember]
            public string path;
            [DataMember]
            public string file_key;
            [DataMember]
            public bool begin_growth;
            [DataMember]
            public bool add_residue;
            /// <summary>
            /// For full operations this holds the reply's stir value, or -1 when the reply has
            /// none.
            /// </summary>
            [DataMember]
            public double stir;
            [DataMember]
            public List<Process> processes;

            public LMODOperation This { get { return this; } }

            public LMODOperation(string name, string path, string file_key, bool begin_growth, bool add_residue, double stir, List<Process> processes = null)
            {
                this.name = name;
                this.path = path;
                this.file_key = file_key;
                this.begin_growth = begin_growth;
                this.add_residue = add_residue;
                this.stir = stir;
                this.processes = processes ?? new List<Process>();
            }

            public override string ToString()
            {
                // Operations under the top-level "operations" path display by name only; all
                // others show the full path.
                if (path == "operations")
                    return name;
                else
                    return fullName();
            }

            /// <summary>
            /// Joins path and name with a backslash. String concatenation treats a null part as
            /// empty, so a null name still gives a usable key here.
            /// </summary>
            public string fullName()
            {
                return this.path + @"\" + this.name;
            }

            /// <summary>
            /// Equals compares only the full path-and-name, while == also matches on equal
            /// file_key, so the two can disagree.
            /// </summary>
            public override bool Equals(object obj)
            {
                // A DBNull argument returns false before the cast, so it never reaches the logged
                // failure path.
                if (obj == null || obj.GetType() == typeof(DBNull))
                    return false;
                try
                {

                    // A non-operation argument throws on this cast, gets logged and returns false.
                    LMODOperation o = (LMODOperation)obj;
                    return this.fullName().Equals(o.fullName());
                }
                catch (Exception e)
                {
                    LOGGER.Error("Operation Equivalence failed", e);
                    return false;
                }
            }

            public static bool operator ==(LMODOperation o1, LMODOperation o2)
            {
                if (ReferenceEquals(o1, null) && ReferenceEquals(o2, null))
                {
                    return true;
                }
                if (ReferenceEquals(o1, null) || ReferenceEquals(o2, null))
                {
                    return false;
                }
                // Matching file_keys count as equal even when the names differ; two empty keys
                // count as a match.
                if (o1.file_key == o2.file_key)
                    return true;
                if (o1.fullName().Equals(o2.fullName()))
                    return true;
                return false;
            }

            /// <summary>
            /// Mirrors ==: a matching file_key or a matching full name gives false.
            /// </summary>
            public static bool operator !=(LMODOperation o1, LMODOperation o2)
            {
                if (ReferenceEquals(o1, null) && ReferenceEquals(o2, null))
                {
                    return false;
                }
                if (ReferenceEquals(o1, null) || ReferenceEquals(o2, null))
                {
                    return true;
                }
                if (o1.file_key == o2.file_key)
                    return false;
                if (o1.fullName().Equals(o2.fullName()))
                    return false;
                return true;
            }

            /// <summary>
            /// Hashes the full name only, consistent with Equals. Operations that == matches
            /// through a shared key but that have different names hash differently.
            /// </summary>
            public override int GetHashCode()
            {
                return this.fullName().GetHashCode();
            }

            /// <summary>
            /// Returns whether this operation kills the crop;
            /// This is used to determine if the management should have an interval set.
            /// </summary>
            /// <returns></returns>
            internal bool killsCrop()
            {
                // Relies on the process name set by setOperationsFromJson. Operations built with a
                // null process list get an empty one, so they never kill the crop.
                foreach(Process p in this.processes)
                {
                    // The comparison is exact and case-sensitive.
                    if (p.name == "OP_PROCESS_KILL_CROP")
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// A crop is identified like an operation: by path and name, with file_key as an extra
        /// match in ==. cropNotes takes no part in any comparison.
        /// </summary>
        [Serializable]
        [DataContract]
        public class LMODCrop
        {
            [DataMember]
            public string name;
            [DataMember]
            public string path;
            [DataMember]
            public string file_key;
            [DataMember]
            public string harvest_units;
            [DataMember]
            public string default_yield;
            [DataMember]
            public string cropNotes;

            public LMODCrop This { get { return this; } }

            /// <summary>
            /// Sets every string except cropNotes to empty text; cropNotes stays null.
            /// </summary>
            public LMODCrop()
            {
                this.name = "";
                this.path = "";
                this.file_key = "";
                this.harvest_units = "";
                this.default_yield = "";
            }

            public LMODCrop(string name, string path, string file_key, string harvest_units, string default_yield)
            {
                this.name = name;
                this.path = path;
                this.file_key = file_key;
                this.harvest_units = harvest_units;
                this.default_yield = default_yield;
            }

            public override string ToString()
            {
                // Crops under the top-level "vegetations" path display by name only.
                if (path == "vegetations")
                    return name;
                else
                    return fullName();
            }

            public string fullName()
            {
                return this.path + @"\" + this.name;
            }

            /// <summary>
            /// Same shape as LMODOperation.Equals: null and DBNull give false, the full names
            /// decide the match, and a failed cast is logged and gives false.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || obj.GetType() == typeof(DBNull))
                    return false;
                try
                {

                    LMODCrop c = (LMODCrop)obj;
                    return this.fullName().Equals(c.fullName());
                }
                catch (Exception e)
                {
                    LOGGER.Error("Crop Equivalence Failed", e);
                    return false;
                }
            }

            /// <summary>
            /// A null argument throws here, unlike the object overload.
            /// </summary>
            public bool Equals(LMODCrop other)
            {
                if (this.fullName().Equals(other.fullName()))
                    return true;
                return false;
            }

            public static bool operator ==(LMODCrop c1, LMODCrop c2)
            {
                if (ReferenceEquals(c1, null) && ReferenceEquals(c2, null))
                {
                    return true;
                }
                if (ReferenceEquals(c1, null) || ReferenceEquals(c2, null))
                {
                    return false;
                }
                // Matching file_keys count as equal. Crops from the parameterless constructor have
                // empty keys, so any two of them match.
                if (c1.file_key == c2.file_key)
                    return true;
                if (c1.fullName().Equals(c2.fullName()))
                    return true;
                return false;
            }

            /// <summary>
            /// Mirrors ==, giving false for a matching key or a matching full name.
            /// </summary>
            public static bool operator !=(LMODCrop c1, LMODCrop c2)
            {
                if (ReferenceEquals(c1, null) && ReferenceEquals(c2, null))
                {
                    return false;
                }
                if (ReferenceEquals(c1, null) || ReferenceEquals(c2, null))
                {
                    return true;
                }
                if (c1.file_key == c2.file_key)
                    return false;
                if (c1.fullName().Equals(c2.fullName()))
                    return false;
                return true;
            }

            public override int GetHashCode()
            {
                return this.fullName().GetHashCode();
            }
        }

        /// <summary>
        /// Residues follow the crop rules: path and name for Equals and hashing, with file_key
        /// checked first in ==.
        /// </summary>
        [Serializable]
        [DataContract]
        public class LMODResidue
        {
            [DataMember]
            public string name;
            [DataMember]
            public string path;
            [DataMember]
            public string file_key;

            public LMODResidue()
            {
                this.name = "";
                this.path = "";
                this.file_key = "";
            }

            public LMODResidue(string name, string path, string file_key)
            {
                this.name = name;
                this.path = path;
                this.file_key = file_key;
            }

            public override string ToString()
            {
                // Residues under the top-level "residues" path display by name only.
                if (path == "residues")
                    return name;
                else
                    return fullName();
            }

            public string fullName()
            {
                return path + @"\" + name;
            }

            /// <summary>
            /// Unlike the operation and crop versions, this uses one result variable. It stays
            /// false when the cast fails, after the exception is logged.
            /// </summary>
            public override bool Equals(object obj)
            {
                bool result = false;
                if (obj == null || obj.GetType() == typeof(DBNull))
                    return result;
                try
                {
                    LMODResidue res = (LMODResidue)obj;
                    result = this.fullName().Equals(res.fullName());
                }
                catch (Exception e)
                {
                    LOGGER.Error("Residue Equivalence Failed", e);
                }
                return result;
            }

            public static bool operator ==(LMODResidue r1, LMODResidue r2)
            {
                if (ReferenceEquals(r1, null) && ReferenceEquals(r2, null))
                {
                    return true;
                }
                if (ReferenceEquals(r1, null) || ReferenceEquals(r2, null))
                {
                    return false;
                }
                // Matching file_keys count as equal regardless of name; empty keys match each
                // other.
                if (r1.file_key == r2.file_key)
                    return true;
                if (r1.fullName().Equals(r2.fullName()))
                    return true;
                return false;
            }

            public static bool operator !=(LMODResidue r1, LMODResidue r2)
            {
                if (ReferenceEquals(r1, null) && ReferenceEquals(r2, null))
                {
                    return false;
                }
                if (ReferenceEquals(r1, null) || ReferenceEquals(r2, null))
                {
                    return true;
                }
                if (r1.file_key == r2.file_key)
                    return false;
                if (r1.fullName().Equals(r2.fullName()))
                    return false;
                return true;
            }
            public override int GetHashCode()
            {
                return this.fullName().GetHashCode();
            }
        }

        /// <summary>
        /// Contours always display by bare name, whatever their path, unlike operations, crops and
        /// residues.
        /// </summary>
        [Serializable]
        [DataContract]
        public class LMODContour
        {
            [DataMember]
            public string name;
            [DataMember]
            public string path;
            [DataMember]
            public string file_key;

            public LMODContour(string name, string path, string file_key)
            {
                this.name = name;
                this.path = path;
                this.file_key = file_key;
            }

            public override string ToString()
            {
                return name;
            }

            public string fullName()
            {
                return path + @"\" + name;
            }

            public static bool operator ==(LMODContour c1, LMODContour c2)
            {
                if (ReferenceEquals(c1, null) && ReferenceEquals(c2, null))
                {
                    return true;
                }
                if (ReferenceEquals(c1, null) || ReferenceEquals(c2, null))
                {
                    return false;
                }
                // Either a matching path-and-name or a matching file_key makes two contours equal.
                if (c1.fullName().Equals(c2.fullName()))
                    return true;
                if (c1.file_key == c2.file_key)
                    return true;
                return false;
            }

            public static bool operator !=(LMODContour c1, LMODContour c2)
            {
                if (ReferenceEquals(c1, null) && ReferenceEquals(c2, null))
                {
                    return false;
                }
                if (ReferenceEquals(c1, null) || ReferenceEquals(c2, null))
                {
                    return true;
                }
                // The negation of ==: a matching file_key or path-and-name makes the pair equal.
                if (c1.file_key == c2.file_key)
                    return false;
                if (c1.fullName().Equals(c2.fullName()))
                    return false;
                return true;
            }

            public bool Equals(LMODContour c)
            {
                // This null check goes through the overloaded ==, whose reference checks return
                // true only when c is null.
                if (c == null)
                    return false;
                return this.fullName().Equals(c.fullName());
            }

            public override bool Equals(object obj)
            {
                LMODContour c = obj as LMODContour;
                if (c == null)
                    return false;
                return this.fullName().Equals(c.fullName());
            }

            public override int GetHashCode()
            {
                return this.fullName().GetHashCode();
            }
        }
        /// <summary>
        /// Same fields, display rule and comparison rules as LMODContour. Its typed Equals checks
        /// for null through the overloaded == in the same way.
        /// </summary>
        [Serializable]
        [DataContract]
        public class LMODStrip
        {
            [DataMember]
            public string name;
            [DataMember]
            public string path;
            [DataMember]
            public string file_key;

            public LMODStrip(string name, string path, string file_key)
            {
                this.name = name;
                this.path = path;
                this.file_key = file_key;
            }

            public override string ToString()
            {
                return name;
            }

            public string fullName()
            {
                return path + @"\" + name;
            }

            public static bool operator ==(LMODStrip s1, LMODStrip s2)
            {
                if (ReferenceEquals(s1, null) && ReferenceEquals(s2, null))
                {
                    return true;
                }
                if (ReferenceEquals(s1, null) || ReferenceEquals(s2, null))
                {
                    return false;
                }
                // Either a matching file_key or a matching path-and-name makes two strips equal.
                if (s1.file_key == s2.file_key)
                    return true;
                if (s1.fullName().Equals(s2.fullName()))
                    return true;
                return false;
            }

            public static bool operator !=(LMODStrip s1, LMODStrip s2)
            {
                if (ReferenceEquals(s1, null) && ReferenceEquals(s2, null))
                {
                    return false;
                }
                if (ReferenceEquals(s1, null) || ReferenceEquals(s2, null))
                {
                    return true;
                }
                // As with contours, this is the negation of ==.
                if (s1.file_key == s2.file_key)
                    return false;
                if (s1.fullName().Equals(s2.fullName()))
                    return false;
                return true;
            }

            public bool Equals(LMODStrip s)
            {
                if (s == null)
                    return false;
                return s.fullName().Equals(this.fullName());
            }

            public override int GetHashCode()
            {
                return this.fullName().GetHashCode();
            }
            public override bool Equals(object obj)
            {
                LMODStrip s = obj as LMODStrip;
                if (s == null)
                    return false;
                return this.fullName().Equals(s.fullName());
            }
        }

        /// <summary>
        /// Follows the same pattern as contours and strips: display by name, Equals and hashing by
        /// full name, and == also matching on file_key.
        /// </summary>
        [Serializable]
        [DataContract]
        public class LMODHydraulicElementSystem
        {
            [DataMember]
            public string name;
            [DataMember]
            public string path;
            [DataMember]
            public string file_key;

            public LMODHydraulicElementSystem(string name, string path, string file_key)
            {
                this.name = name;
                this.path = path;
                this.file_key = file_key;
            }

            public override string ToString()
            {
                return name;
            }

            public string fullName()
            {
                return path + @"\" + name;
            }

            public static bool operator ==(LMODHydraulicElementSystem s1, LMODHydraulicElementSystem s2)
            {
                if (ReferenceEquals(s1, null) && ReferenceEquals(s2, null))
                {
                    return true;
                }
                if (ReferenceEquals(s1, null) || ReferenceEquals(s2, null))
                {
                    return false;
                }
                if (s1.file_key == s2.file_key)
                    return true;
                if (s1.fullName().Equals(s2.fullName()))
                    return true;
                return false;
            }

            public static bool operator !=(LMODHydraulicElementSystem s1, LMODHydraulicElementSystem s2)
            {
                if (ReferenceEquals(s1, null) && ReferenceEquals(s2, null))
                {
                    return false;
                }
                if (ReferenceEquals(s1, null) || ReferenceEquals(s2, null))
                {
                    return true;
                }
                // As with contours, this is the negation of ==: a matching key or path-and-name
                // makes it return false.
                if (s1.file_key == s2.file_key)
                    return false;
                if (!s1.fullName().Equals(s2.fullName()))
                    return true;
                return false;
            }

            public bool Equals(LMODHydraulicElementSystem h)
            {
                if (h == null)
                    return false;
                return this.fullName().Equals(h.fullName());
            }

            public override int GetHashCode()
            {
                return this.fullName().GetHashCode();
            }

            public override bool Equals(object obj)
            {
                LMODHydraulicElementSystem h = obj as LMODHydraulicElementSystem;
                if (h == null)
                    return false;
                return this.fullName().Equals(h.fullName());
            }
        }

        /// <summary>
        /// Fuels are identified by name alone; the conversion factor takes no part in equality or
        /// hashing.
        /// </summary>
        [Serializable]
        [DataContract]
        public class LMODFuel
        {
            [DataMember]
            public string name;
            [DataMember]
            public double diesel_conversion;

            public LMODFuel(string name, double conversion)
            {
                this.name = name;
                this.diesel_conversion = conversion;
            }

            public override string ToString()
            {
                return name;
            }

            public static bool operator ==(LMODFuel s1, LMODFuel s2)
            {
                if (ReferenceEquals(s1, null) && ReferenceEquals(s2, null))
                {
                    return true;
                }
                if (ReferenceEquals(s1, null) || ReferenceEquals(s2, null))
                {
                    return false;
                }
                // Names are compared ordinally and case-sensitively.
                if (s1.name != s2.name)
                    return false;
                return true;
            }

            public static bool operator !=(LMODFuel s1, LMODFuel s2)
            {
                if (ReferenceEquals(s1, null) && ReferenceEquals(s2, null))
                {
                    return false;
                }
                if (ReferenceEquals(s1, null) || ReferenceEquals(s2, null))
                {
                    return true;
                }
                if (s1.name != s2.name)
                    return true;
                return false;
            }

            public override bool Equals(object obj)
            {
                LMODFuel f = obj as LMODFuel;
                if (f == null)
                    return false;
                return this.name == f.name;
            }

            public override int GetHashCode()
            {
                // A null name throws here, while == and Equals handle null names through the
                // string operators.
                return this.name.GetHashCode();
            }
        }

        /// <summary>
        /// The KnownType entry lets the DataContract serializer write and read SurfaceAreaDisturbed
        /// items inside a Process list.
        /// </summary>
        [Serializable]
        [DataContract]
        [KnownType(typeof(SurfaceAreaDisturbed))]
        public class Process
        {
            /// <summary>
            /// Set by the loader after construction. killsCrop reads it to find the kill-crop
            /// process.
            /// </summary>
            [DataMember]
            public string name;
            public Process() { }
            /// <summary>
            /// Base processes contribute no display properties. SurfaceAreaDisturbed overrides this
            /// method.
            /// </summary>
            public virtual List<string> propertiesToString()
            {
                return new List<string>();
            }
        }

        [Serializable]
        [DataContract]
        public class SurfaceAreaDisturbed : Process
        {
            /// <summary>
            /// These fields are private, but DataContract serialization still writes and reads them
            /// because they carry DataMember.
            /// </summary>
            [DataMember]
            double tillageDepth;
            [DataMember]
            double ridgeHeight;
            [DataMember]
            double surfaceRoughness;
            [DataMember]
            string tillageType;
            /// <summary>
            /// The values are stored in the order depth, ridge height, roughness, type. The loader
            /// passes the reply's incorpDepth as the depth.
            /// </summary>
            public SurfaceAreaDisturbed(double tillDepth, double ridgeheight, double surfaceRoughness, string tillType)
            {
                tillageDepth = tillDepth;
                ridgeHeight = ridgeheight;
                this.surfaceRoughness = surfaceRoughness;
                tillageType = tillType;
            }

            /// <summary>
            /// Negative values, including the -1 used for missing JSON keys, are left out of the
            /// output. An empty tillage type is left out too, and a null one throws.
            /// </summary>
            public override List<string> propertiesToString()
            {
                List<string> properties = new List<string>();
                // Example: depth 15, ridge -1, roughness 2 and type "" give two lines, Tillage
                // Depth and Surface Roughness. The numbers are formatted with the current culture,
                // so decimal separators follow regional settings.
                if (tillageDepth >= 0)
                    properties.Add("Tillage Depth: " + tillageDepth.ToString());
                if (ridgeHeight >= 0)
                    properties.Add("RidgeHeight: " + ridgeHeight.ToString());
                if (surfaceRoughness >= 0)
                    properties.Add("Surface Roughness: " + surfaceRoughness.ToString());
                if (tillageType != "")
                    properties.Add("Tillage Type: " + tillageType.ToString());
                return properties;
            }
        }
        #endregion
    }

}
