/*
 * Holds what the toolkit keeps for one area of analysis: its soil map units and chosen water and
 * wind soils, slope segments, managements, field shape and size, four barriers, and the inputs and
 * outputs of its last model runs. The data contract attributes decide what is written out; the
 * ArcGIS layer and feature, the run flags, the poll timer, r2_id and weps_id stay in memory only,
 * and layer and feature come back only through setLayer and addFeature. The constructor seeds a
 * complete default setup. The find methods search mapUnits in its current order, and the two sort
 * methods change that order. Identity rests on guid alone.
 */
using System;
using System.Collections.Generic;
using static IntegratedErosionToolkit.LMODData;
using System.Runtime.Serialization;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;


namespace IntegratedErosionToolkit
{
    /// <summary>
    /// Opt-in contract: only members marked DataMember are written, private ones included. Unmarked
    /// fields come back as type defaults (null, false, 0). When an instance is read back by a data
    /// contract serializer, neither the constructor nor the field initializers run, so defaults set
    /// there apply only to newly built objects.
    /// </summary>
    [DataContract]
    public class AoA
    {

        [DataMember]
        public bool slopeEdited = false;
        [DataMember]
        public String name { get; set; }
        [DataMember]
        public String layerName { get; set; }
        [DataMember]
        public String guid { get; set; }
        [DataMember]
        public List<MapUnit> mapUnits = new List<MapUnit>();
        [DataMember]
        public List<string> climates = new List<string>();
        /// <summary>
        /// Private but still serialized because it carries DataMember; nothing shown here assigns
        /// it after the initializer, and getAcreage only reads it.
        /// </summary>
        [DataMember]
        private double total_soil_acreage = 0.0;
        [DataMember]
        public String management_name_draft { get; set; }
        [DataMember]
        public List<LMODManagement> rot_mans_draft = new List<LMODManagement>();
        [DataMember]
        public List<IETManagement> managements = new List<IETManagement>();
        [DataMember]
        public List<AoAResults> savedresults = new List<AoAResults>();
        [DataMember]
        public String cmz;
        [DataMember]
        public String state;
        [DataMember]
        public String county;
        [DataMember]
        public GeoCoordinate climateLocation;
        /// <summary>
        /// Not serialized. setLayer is the only writer and copies its Name into layerName, so after
        /// a reload layerName can be set while this is null until setLayer runs again.
        /// </summary>
        private IFeatureLayer layer;
        [DataMember]
        public Soil soil_water;
        [DataMember]
        public MapUnit soil_water_mu;
        [DataMember]
        public Soil soil_wind;
        [DataMember]
        public MapUnit soil_wind_mu;
        [DataMember]
        public String climate;
        [DataMember]
        public String rock_water;
        [DataMember]
        public String rock_wind;

        /// <summary>
        /// The constructor fills this with one segment, index 1, steepness 6.0 and length 300.0,
        /// which matches the 300.0 it puts in total_length.
        /// </summary>
        [DataMember]
        public List<SegmentData> slope_segment_rows;
        [DataMember]
        public double slopeWidth;
        [DataMember]
        public String aspect;
        [DataMember]
        public float total_length;
        [DataMember]
        public LMODContour contour;
        [DataMember]
        public LMODStrip strip;
        [DataMember]
        public LMODHydraulicElementSystem hydro;

        [DataMember]
        public Graphic shape;
        [DataMember]
        public String x_len;
        public IFeature feature;
        [DataMember]
        public String y_len;
        [DataMember]
        public String radius;
        [DataMember]
        public String area;
        [DataMember]
        public String orientation;

        /// <summary>
        /// Each side starts as a "(none)" barrier with zero numbers and a white color.
        /// </summary>
        [DataMember]
        public Barrier north_b, south_b, east_b, west_b;

        /// <summary>
        /// The constructor fills this with exactly two rows.
        /// </summary>
        [DataMember]
        public List<AoAResults> run_rows;

        /// <summary>
        /// Volatile, so a flag written on one thread is seen by reads on other threads without a
        /// lock.
        /// </summary>
        public volatile bool r2_running = false;
        public volatile bool stir_running = false;
        public volatile bool weps_running = false;

        public bool failure = false;
        /// <summary>
        /// A Windows Forms timer, which raises Tick on the UI thread that owns the message loop.
        /// </summary>
        public System.Windows.Forms.Timer modelPoller;
        public int modelPollAttemps;

        public string r2_id;
        [DataMember]
        public int pollTime;

        public string weps_id;

        //Results rundependent
        [DataMember]
        public IETManagement r_wepsMan;
        [DataMember]
        public String r_man_name;
        [DataMember]
        public double r_length;
        [DataMember]
        public double r_steepness;
        [DataMember]
        public MapUnit r_mapUnit_water;
        [DataMember]
        public Soil r_water_soil;
        [DataMember]
        public MapUnit r_mapUnit_wind;
        [DataMember]
        public Soil r_wind_soil;
        [DataMember]
        public double r_rock_water;
        [DataMember]
        public String r_rock_wind;
        //Results
        [DataMember]
        public string r_contouring;
        [DataMember]
        public string r_strips;
        [DataMember]
        public string r_terrace;
        [DataMember]
        public double r_field_length;
        [DataMember]
        public double r_field_width;
        [DataMember]
        public double r_orientation;
        [DataMember]
        public string n = "";
        [DataMember]
        public string s = "";
        [DataMember]
        public string e = "";
        [DataMember]
        public string w = "";
        [DataMember]
        public double r_stir;
        [DataMember]
        public double r_water;
        [DataMember]
        public double r_wind;
        [DataMember]
        public double r_sci;
        [DataMember]
        public double r_fuel;
        [DataMember]
        public double r_saltation;
        [DataMember]
        public double r_suspension;
        [DataMember]
        public double r_pm10;
        [DataMember]
        public string r_wepsClimate = "";
        [DataMember]
        public string r_wepsWindStation = "";
        [DataMember]
        public string r2_uuid;
        [DataMember]
        public double r_water_sci;
        [DataMember]
        public double r_wind_sci;
        [DataMember]
        public string weps_uuid;

        [DataMember]
        public List<SegmentData> r_slope_segment_rows;
        [DataMember]
        public string image_data;
        [DataMember]
        public IETReportData ietReportData;
        [DataMember]
        public R2ReportData r2ReportData;
        [DataMember]
        public WepsReportData wepsReportData;
        [DataMember]
        public string jsonPolygon;

        [DataMember]
        public string pluID = null;
        [DataMember]
        public int tract_num = 0;
        [DataMember]
        public string clu_farm = "";
        [DataMember]
        public int lu_status = 0;

        /// <summary>
        /// Builds a new area with neutral inputs so it can be edited or run at once. guid is stored
        /// as given and later decides Equals and GetHashCode.
        /// </summary>
        public AoA(String name, String guid)
        {

            this.guid = guid;
            this.name = name;

            this.slopeEdited = false;
            this.management_name_draft = "";
            this.rock_water = "0";
            this.rock_wind = "0";
            this.slope_segment_rows = new List<SegmentData>();
            SegmentData sd = new SegmentData();
            this.total_length = 300.0F;
            sd.index = 1;
            sd.steepness = 6.0;
            sd.length = 300.0;
            this.contour = new LMODContour("(none)", "", "");
            this.strip = new LMODStrip("(none)", "", "");
            this.hydro = new LMODHydraulicElementSystem("(none)", "", "");
            this.slope_segment_rows.Add(sd);

            
            this.shape = new RectangleGraphic();
            this.x_len = "0";
            this.y_len = "0";
            this.radius = "0";
            this.area = "0";
            this.orientation = "0";
            this.north_b = new Barrier("(none)", 0, 0, 0, 0, System.Drawing.Color.White, "", "");
            this.south_b = new Barrier("(none)", 0, 0, 0, 0, System.Drawing.Color.White, "", "");
            this.east_b = new Barrier("(none)", 0, 0, 0, 0, System.Drawing.Color.White, "", "");
            this.west_b = new Barrier("(none)", 0, 0, 0, 0, System.Drawing.Color.White, "", "");
            this.run_rows = new List<AoAResults>();
            // Both rows start with empty status, timestamp and error and NaN in every numeric
            // result, so a row that has never run is not shown as a zero result.
            this.run_rows.Add(new AoAResults());
            this.run_rows.Add(new AoAResults());
            for (int i = 0; i < run_rows.Count; i++)
            {
                this.run_rows[i].status = "";
                this.run_rows[i].timestamp = "";
                this.run_rows[i].stir = double.NaN;
                this.run_rows[i].water = double.NaN;
                this.run_rows[i].weps = double.NaN;
                this.run_rows[i].sci = double.NaN;
                this.run_rows[i].fuel = double.NaN;
                this.run_rows[i].pm10 = double.NaN;
                this.run_rows[i].error = string.Empty;
            }

            // Result fields start as NaN for numbers or as empty strings; field length, width and
            // orientation start at 0.0 instead.
            r_mapUnit_water = null;
            r_water_soil = null;
            r_mapUnit_wind = null;
            r_wind_soil = null;
            r_man_name = "";
            r_length = double.NaN;
            r_steepness = double.NaN;
            r_rock_water = double.NaN;
            r_rock_wind = "";
            r_contouring = "";
            r_strips = "";
            r_terrace = "";
            r_field_length = 0.0;
            r_field_width = 0.0;
            r_orientation = 0.0;
            n = "";
            s = "";
            e = "";
            w = "";
            r_fuel = double.NaN;
            r_wepsClimate = "";
            r_wepsWindStation = "";
            pollTime = 2000;
            r_slope_segment_rows = new List<SegmentData>();
            ietReportData = new IETReportData();
            r2ReportData = new R2ReportData();
            wepsReportData = new WepsReportData();

        }

        

        public String getName()
        {
            return name;
        }

        /// <summary>
        /// Needs a non-null layer, because its Name is read at once; the name is also kept in the
        /// serialized layerName.
        /// </summary>
        public void setLayer(IFeatureLayer l)
        {
            this.layer = l;
            this.layerName = layer.Name;

        }

        public IFeatureLayer getLayer()
        {
            return this.layer;
        }

        public void addFeature(IFeature f)
        {
            this.feature = f;
        }

        public IFeature getFeature()
        {
            return this.feature;
        }

        public void save(Dictionary<String, Object> values)
        {
        }

        public double getAcreage()
        {
            return total_soil_acreage;
        }
        
        /// <summary>
        /// Searches map units in list order and returns the name of the first component whose key
        /// equals key. A match whose name is empty counts as no match, so the search goes on. The
        /// result is an empty string when nothing matches or mapUnits is empty.
        /// </summary>
        public String findSoilName(String key)
        {
            String name = "";
            for (int i = 0; i < mapUnits.Count; i++)
            {
                Soil found = mapUnits[i].soilComponents.Find(x => x.getKey().Equals(key));
                name = found != null ? found.name : "";
                if (name.Length > 0)
                {
                    break;
                }
            }
            return name;
        }

        /// <summary>
        /// Returns the first component whose key matches, scanning map units in list order, and
        /// hands back its map unit through mapUnit. Both come back null when nothing matches, so
        /// which unit wins among duplicates depends on any earlier sort.
        /// </summary>
        public Soil findSoilByKey(String key, out MapUnit mapUnit)
        {
            mapUnit = null;
            Soil s = null;
            for (int i = 0; i < mapUnits.Count; i++)
            {
                s = mapUnits[i].soilComponents.Find(x => x.getKey().Equals(key));
                if (s != null)
                {
                    mapUnit = mapUnits[i];
                    break;
                }
            }
            return s;
        }

        /// <summary>
        /// Same search as findSoilByKey, but it compares names with ==, an ordinal, case-sensitive
        /// match.
        /// </summary>
        public Soil findSoilByName(String name, out MapUnit mapUnit)
        {
            mapUnit = null;
            Soil s = null;
            for (int i = 0; i < mapUnits.Count; i++)
            {
                s = mapUnits[i].soilComponents.Find(x => x.name == name);
                if (s != null)
                {
                    mapUnit = mapUnits[i];
                    break;
                }
            }
            return s;

        }

        /// <summary>
        /// The map unit symbol is the text between the second and third backslash of path. With
        /// "a\b\c\d" the backslashes sit at 1, 3 and 5, so indexOne is 3, indexTwo is 5 and the
        /// symbol is "c".
        /// </summary>
        public Soil findSoilByPath(String path, out MapUnit mapUnit)
        {
            mapUnit = null;
            Soil s = null;
            int indexOne = path.IndexOf("\\", path.IndexOf("\\") + 1);
            int indexTwo = path.IndexOf("\\", path.IndexOf("\\", path.IndexOf("\\") + 1) + 1);
            // Needs at least three backslashes: with fewer, an index is -1 and Substring throws
            // ArgumentOutOfRangeException.
            String mapunitString = path.Substring(indexOne + 1, indexTwo - indexOne - 1);
            mapUnit = mapUnits.Find(x => x.symbol == mapunitString);
            // The component is then looked up by the string Utils.getFileName returns for the
            // whole path.
            String soilName = Utils.getFileName(path, false);

            // Throws NullReferenceException when no map unit has the parsed symbol, since mapUnit
            // is then null. It returns null when the unit has no component of that name.
            s = mapUnit.soilComponents.Find(x => x.name == soilName);
            return s;
        }


        /// <summary>
        /// Orders map units so the governing water soil comes first. A unit whose first component
        /// covers under 10 percent goes after the others. Within each group, higher K value comes
        /// first, and ties go to the larger area percent. Each map unit needs at least one
        /// component, because only soilComponents[0] is compared.
        /// </summary>
        public void sortMapUnitsWater()
        {
            // Example: a unit at 8 percent with K 0.4 sorts after one at 50 percent with K 0.2,
            // because the under-10 check runs before K. List.Sort is not stable, so units equal in
            // both K and area may swap places.
            this.mapUnits.Sort(delegate (MapUnit x, MapUnit y)
            {
                if (x.soilComponents[0].area_percent < 10.0 && y.soilComponents[0].area_percent >= 10.0) return 1;
                else if (y.soilComponents[0].area_percent < 10.0 && x.soilComponents[0].area_percent >= 10.0) return -1;
                else if (x.soilComponents[0].getKval() > y.soilComponents[0].getKval()) return -1;
                else if (y.soilComponents[0].getKval() > x.soilComponents[0].getKval()) return 1;
                else if (x.soilComponents[0].getKval() == y.soilComponents[0].getKval())
                {
                    if (x.soilComponents[0].area_percent > y.soilComponents[0].area_percent) return -1;
                    else return y.soilComponents[0].area_percent > x.soilComponents[0].area_percent ? 1 : 0;
                }
                    
                else return 0;
            });
        }

        /// <summary>
        /// Same ordering as sortMapUnitsWater, but sand_percent of the first component stands in
        /// for K. Units under 10 percent go last; within each group higher sand comes first, and a
        /// tie goes to the larger area percent. Each map unit needs at least one component.
        /// </summary>
        public void sortMapUnitsWind()
        {
            this.mapUnits.Sort(delegate (MapUnit x, MapUnit y)
            {
                if (x.soilComponents[0].area_percent < 10.0 && y.soilComponents[0].area_percent >= 10.0) return 1;
                else if (y.soilComponents[0].area_percent < 10.0 && x.soilComponents[0].area_percent >= 10.0) return -1;
                else if (x.soilComponents[0].sand_percent > y.soilComponents[0].sand_percent) return -1;
                else if (y.soilComponents[0].sand_percent > x.soilComponents[0].sand_percent) return 1;

                else if (x.soilComponents[0].sand_percent == y.soilComponents[0].sand_percent)
                {
                    if (x.soilComponents[0].area_percent > y.soilComponents[0].area_percent) return -1;
                    else return y.soilComponents[0].area_percent > x.soilComponents[0].area_percent ? 1 : 0;
                }

                else return 0;
            });
        }


        /// <summary>
        /// Re-reads the row with the same object id from the layer's feature class and replaces the
        /// held feature with it. Both layer and feature must already be set.
        /// </summary>
        public void updateFeature()
        {
            this.feature = this.layer.FeatureClass.GetFeature(this.feature.OID);
        }

        /// <summary>
        /// The shape is cast with as, so a shape that is not a polygon reaches Utils.getCentroid as
        /// null.
        /// </summary>
        public GeoCoordinate getCentroid()
        {
            return Utils.getCentroid(this.feature.Shape as ESRI.ArcGIS.Geometry.IPolygon);
        }

        /// <summary>
        /// Returns the first management flagged weps, in list order.
        /// </summary>
        public IETManagement getWEPSManagement()
        {
            foreach (IETManagement m in managements)
                if (m.weps)
                    return m;

            // Show is not modal, so the first management is returned at once while the message
            // stays open. With an empty list the indexer then throws ArgumentOutOfRangeException.
            ErrorForm ef = new ErrorForm("No management was marked for use with WEPS, defaulting to the first management");
            ef.Show();
            return managements[0];
        }



        /// <summary>
        /// Needs the layer to be set; on an instance that was read back and never given setLayer,
        /// layer is null and this throws.
        /// </summary>
        public override String ToString()
        {
            return layer.Name + ":" + name;
        }

        /// <summary>
        /// Two areas are equal when their guid strings are equal, whatever their names or data. Two
        /// null guids also compare equal, and anything that is not an AoA is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            AoA a = obj as AoA;
            if (a == null)
            {
                return false;
            }

            return this.guid == a.guid;
        }

        /// <summary>
        /// Hashes only guid, and null gives 0, which keeps it in line with Equals. Changing guid
        /// while the object sits in a hash-based collection would strand it under the old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.guid == null ? 0 : this.guid.GetHashCode();
        }

        /// <summary>
        /// Same text as ToString plus trailing spaces, so it has the same need for a set layer.
        /// </summary>
        public String checkedListBoxToString()
        {
            return this.ToString() + "      ";
        }

    }
}
