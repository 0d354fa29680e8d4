/*
 * Static helpers that convert ArcObjects polygons to coordinate lists and GeoJSON and back, shift
 * or buffer geometry, lay out and draw WinForms controls and images, read values out of JSON
 * parameter lists and plain dictionaries, serialize objects with DataContract JSON, and format
 * numbers and dates. The methods share no state except the logger, which only JarraytoDictionary
 * uses. Shift and buffer both work on a copy that is projected to system 102003, changed there,
 * and projected back to 4326. JarraytoDictionary builds the name-keyed dictionary that the
 * getValuefromJSONDictionary and getUnitsfromJSONDictionary overloads read. jsonClone chains
 * objectToJSON and jsonToObject, and both polygon-to-JSON methods use wrapMultipolygonArrays for
 * multi-ring shapes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SOESupport;
using ESRI.ArcGIS.SOESupport.ags.esriSystem;
using IntegratedErosionToolkit;
using static IntegratedErosionToolkit.LMODData;
using Newtonsoft.Json;
using NLog;
using RestSharp;
using JSONArray = ESRI.ArcGIS.esriSystem.JSONArray;

namespace IntegratedErosionToolkit
{ 
    public static class Utils
    {
        /// <summary>
        /// Class-wide logger; JarraytoDictionary logs through it before rethrowing.
        /// </summary>
        private static Logger LOGGER = LogManager.GetCurrentClassLogger();


  
        //get list of coordinates from ESRI polygon
        public static List<GeoCoordinate> getCoordinates(IPolygon poly)
        {
            // Walks every vertex of every ring in point order, so each closed ring's repeated
            // closing vertex also appears in the list.
            List<GeoCoordinate> coordinates = new List<GeoCoordinate>();
            IPointCollection4 pCollection = (IPointCollection4)poly;
            for (int i = 0; i < pCollection.PointCount; i++)
            {
                double lat;
                double lon;
                // QueryCoords returns X first, so X is taken as longitude and Y as latitude, which
                // assumes the polygon is in geographic coordinates.
                pCollection.Point[i].QueryCoords(out lon, out lat);
                GeoCoordinate coord = new GeoCoordinate(lat, lon);
                coordinates.Add(coord);
            }
            return coordinates;
        }

        //get centroid point of the polygon
        public static GeoCoordinate getCentroid(IPolygon poly)
        {
            IArea area = (IArea)poly;
            IPoint point = area.Centroid;
            // GeoCoordinate takes latitude first, so the centroid's Y is passed before its X.
            return new GeoCoordinate(point.Y, point.X);
        }

        public static IPoint getCentroidPoint(IPolygon poly)
        {
            IArea area = (IArea) poly;
            // The centroid stays in the polygon's own spatial reference, unlike getCentroid, which
            // returns a latitude/longitude pair.
            return area.Centroid;
        }

        public static IPoint shiftCoordinate(IPoint p, string direction, double amount)
        {
            // The shift runs in a projected system so that amount is a linear distance in that
            // system's units rather than degrees. The result comes back in 4326.
            ISpatialReferenceFactory sf = new SpatialReferenceEnvironmentClass();
            var PCS = sf.CreateProjectedCoordinateSystem(102003);
            var GCS = sf.CreateGeographicCoordinateSystem(4326);


            IPoint copPoint;
            IObjectCopy objectCopy = new ObjectCopyClass();
            // Works on a copy so that projecting and moving it leave the caller's point unchanged.
            copPoint = objectCopy.Copy(p) as IPoint;


            copPoint.Project(PCS);
            // Direction must match one of four lowercase words exactly. Any other value still
            // projects the point and projects it back, with no shift.
            if (direction == "north") copPoint.Y += amount;
            if (direction == "south") copPoint.Y -= amount;
            if (direction == "east") copPoint.X += amount;
            if (direction == "west") copPoint.X -= amount;

            copPoint.Project(GCS);

            return copPoint;
        }


        public static IPolygon bufferPolygon(IPolygon poly, double amount)
        {
            

            // Like shiftCoordinate, the buffer distance is applied in projected units. A caller
            // who passes degrees gets a very different result.
            ISpatialReferenceFactory sf = new SpatialReferenceEnvironmentClass();

            var PCS = sf.CreateProjectedCoordinateSystem(102003);
            var GCS = sf.CreateGeographicCoordinateSystem(4326);


            IPolygon copPoly;
            IObjectCopy objectCopy = new ObjectCopyClass();
            // Copied first because Project changes the geometry in place.
            copPoly = objectCopy.Copy(poly) as IPolygon;
            
            copPoly.Project(PCS);

            IPointCollection4 pColl = copPoly as IPointCollection4;
            ITopologicalOperator tOp = pColl as ITopologicalOperator;
            
            // Buffer returns a new polygon, so the copy is replaced, and that new polygon is the
            // one projected back to the geographic system.
            copPoly = tOp.Buffer(amount) as IPolygon;

            copPoly.Project(GCS);

            return copPoly;
        }




        public static JSONObject polygonToGeoJSON(IGeometry polygon)
        {
            IJSONObject geoJson = new JSONObject();
            IJSONObject jsonObject = new JSONObject();
            // Serializes to Esri JSON, whose rings array of point arrays already has the nesting
            // that GeoJSON expects for a single polygon.
            byte[] jsonBytes = Conversion.ToJson((IPolygon2)polygon);
            string jsonString = System.Text.Encoding.ASCII.GetString(jsonBytes);

            jsonObject.ParseString(jsonString);
            IJSONArray coords;
 
            jsonObject.TryGetValueAsArray("rings", out coords);

            // The type depends only on the exterior ring count. With zero exterior rings neither
            // branch runs and the returned object has no members.
            int ringCount = ((IPolygon) polygon).ExteriorRingCount;

            if (ringCount == 1)
            {
                geoJson.Add("type", "Polygon");
                // With one exterior ring every ring, interior ones included, goes into one
                // Polygon, so any interior rings follow as holes.
                geoJson.Add("coordinates", coords);
            }

            if (ringCount > 1)
            {
                geoJson.Add("type", "MultiPolygon");
                // With several exterior rings, each Esri ring, interior rings too, becomes a
                // separate one-ring polygon of the MultiPolygon.
                geoJson.Add("coordinates", wrapMultipolygonArrays(coords));
            }

            return (JSONObject) geoJson;
        }

        /// <summary>
        /// Same conversion as polygonToGeoJSON, but the type and coordinates members are written
        /// into the caller's aoa object instead of a new one.
        /// </summary>
        public static void polygonToSoilJSON(IGeometry polygon, JSONObject aoa)
        {
            IJSONObject jsonObject = new JSONObject();
            byte[] jsonBytes = Conversion.ToJson((IPolygon2)polygon);
            string jsonString = System.Text.Encoding.ASCII.GetString(jsonBytes);

            jsonObject.ParseString(jsonString);
            IJSONArray coords;

            jsonObject.TryGetValueAsArray("rings", out coords);

            int ringCount = ((IPolygon)polygon).ExteriorRingCount;

            if (ringCount == 1)
            {
                aoa.Add("type", "Polygon");
                aoa.Add("coordinates", coords);
            }

            if (ringCount > 1)
            {
                aoa.Add("type", "MultiPolygon");
                aoa.Add("coordinates", wrapMultipolygonArrays(coords));
            }
        }


        /// <summary>
        /// Wraps each ring in its own array so that [r1, r2] becomes [[r1], [r2]], the
        /// polygon-of-rings level that a GeoJSON MultiPolygon needs.
        /// </summary>
        private static JSONArray wrapMultipolygonArrays(IJSONArray coords)
        {
            JSONArray newCoord = new JSONArray();
            IJSONArray arr = null;
            for (int i = 0; i < coords.Count; i++)
            {
                // The same arr variable is reused as the target for each ring. A fresh newArr is
                // created each pass, so each polygon holds only its own ring.
                coords.TryGetValueAsArray(i, ref arr);
                JSONArray newArr = new JSONArray();
                newArr.Add(arr);
                newCoord.Add(newArr);
            }
            return newCoord;
        }

       
        /// <summary>
        /// Reads only the coordinates member and ignores type. The array is passed through
        /// unchanged as the Esri rings, so it must have the Polygon nesting of rings of points.
        /// </summary>
        public static IGeometry geoJSONTOPolygon(string jsonString)
        {
            IJSONObject jsonObject = new JSONObject();
            IJSONObject jsonOut = new JSONObject();
            jsonObject.ParseString(jsonString);
            IJSONArray arr;
            jsonObject.TryGetValueAsArray("coordinates", out arr);
            jsonOut.Add("rings", arr);

            // No spatial reference is added to the Esri JSON before it is turned into a polygon
            // geometry.
            return Conversion.ToGeometry(jsonOut.ToJSONString(null), esriGeometryType.esriGeometryPolygon);
        }

        /// <summary>
        /// Copies attribute values from feature into featureBuffer by field name, so the two
        /// schemas may differ in field order. The geometry is not copied here.
        /// </summary>
        public static void addFields(IFeatureBuffer featureBuffer, IFeature feature)
        {
            var outputRow = (IRowBuffer)featureBuffer;
            var outFields = outputRow.Fields;
            var inFields = feature.Fields;

            for (int i = 0; i <= inFields.FieldCount - 1; ++i)
            {
                var field = inFields.get_Field(i);

                // ObjectID fields are assigned by the output dataset and geometry is handled
                // separately, so both are skipped.
                if (field.Type == esriFieldType.esriFieldTypeOID || field.Type == esriFieldType.esriFieldTypeGeometry)
                    continue;

                //use the name to find the corresponding field in the output buffer
                var outputIndex = outFields.FindField(field.Name);
                // Input fields with no field of the same name in the output are silently dropped.
                if (outputIndex == -1)
                    continue;

                featureBuffer.set_Value(outputIndex, feature.get_Value(i));

            }
        }

        public static LMODManagement getDefaultManagement()
        {
            DateTime date = DateTime.Now.Date;
            // On 29 February the date moves back to the 28th, so the default never carries a
            // leap-day date.
            if (date.Month == 2 && date.Day == 29)
            {
                date = date.AddDays(-1);
            }

            LMODManagement mng = new LMODManagement("default", "managements");

            // A single placeholder operation with no crop or residue data, dated today, is used
            // for every entry.
            LMODOperation ope = new LMODOperation("default", "operations", "0", false, false, 1.0, null);

            LMODCrop crop = new LMODCrop();
            LMODResidue res = new LMODResidue();
            ManagementDatum md = new ManagementDatum(date, false, ope, crop, res, "", "", "", "");

            // The same ManagementDatum instance is added three times, so all three entries share
            // one object.
            mng.addManDatum(md);
            mng.addManDatum(md);
            mng.addManDatum(md);

            return mng;
        }

        public static string getFileName(string path, bool ext = true)
        {
            string s = path;
            // Only backslash counts as a separator: "C:\data\soil.shp" gives "soil.shp", and with
            // ext false gives "soil".
            if (path.Contains('\\')) s = path.Substring(path.LastIndexOf('\\') + 1);
            // Only the text after the last dot is removed, so "a.tar.gz" with ext false gives
            // "a.tar". A name without a dot is returned unchanged.
            if (s.Contains('.') && !ext) s = s.Substring(0, s.LastIndexOf('.'));
            return s;
        }

        public static bool hasWriteAccessToFolder(string folderPath)
        {
            try
            {
                // Creating a temporary file raises an exception if the folder is not writable.
                using (File.Create(Path.Combine(folderPath, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose))
                { }
                // The file was opened with DeleteOnClose, so leaving the using block deletes it
                // and the check leaves nothing behind.
                return true;
            }
            catch
            {
                // Any failure gives false, so a missing folder and a folder without write
                // permission cannot be told apart.
                return false;
            }
        }


 

        public static bool IsNumeric(string text)
        {

            //Exclude for now
            if (text == "NaN")
                return false;

            double test;
            
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

         
            // Null and empty text, and the literal "NaN", are already rejected. TryParse uses the
            // current culture, so the decimal separator it accepts depends on the machine
            // settings.
            return double.TryParse(text, out test);
            }

        public static byte[] imageToByteArray(System.Drawing.Image pic)
        {
            ImageConverter converter = new ImageConverter();
            // ImageConverter encodes the image into a byte array; the target type is looked up by
            // name as byte[].
            return (byte[]) converter.ConvertTo(pic, System.Type.GetType("System.Byte[]"));
        }


        /// <summary>
        /// Suspends c and then, recursively, every descendant. Call ResumeAllChildLayouts on the
        /// same root afterwards, or layout stays suspended for the whole tree.
        /// </summary>
        public static void SuspendAllChildLayouts(Control c)
        {
            c.SuspendLayout();

            foreach (Control child in c.Controls)
            {
                SuspendAllChildLayouts(child);
            }
        }

        public static void ResumeAllChildLayouts(Control c)
        {
            // Each control is resumed with performLayout true before its children are visited, so
            // a pending layout runs at every level.
            c.ResumeLayout(true);

            foreach (Control child in c.Controls)
            {
                ResumeAllChildLayouts(child);
            }
        }


        /// <summary>
        /// Stretches to exactly width by height without keeping the aspect ratio. The caller owns
        /// the returned Bitmap and should dispose it.
        /// </summary>
        public static        Bitmap
ResizeImage(Image image, int width, int height)
        {
            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height);

            // Copies the source DPI so the resized image keeps the same physical resolution
            // metadata.
            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (var wrapMode = new System.Drawing.Imaging.ImageAttributes())
                {
                    // TileFlipXY mirrors the source past its edges while sampling, so bicubic
                    // interpolation does not blend in a faint border at the image edges.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }
            return destImage;
        }

       

        /// <summary>
        /// Adds up the Location of c and each of its ancestors except the top-level one, whose
        /// Location is in screen space. The result is c's offset inside the top-level control.
        /// </summary>
        public static Point LocationOnClient(Control c)
        {
            Point p = new Point(0, 0);
            while (c.Parent != null)
            {
                // Offset moves p by the control's X and Y, which are relative to that control's
                // own parent.
                p.Offset(c.Location);
                c = c.Parent;
            }
            return p;
        }

        /// <summary>
        /// Compute the offset of control child to the control parent. (That is, the sum of all
        /// X and Y locations from the child to the parent.)
        /// 
        /// This method assumes that child actually is a (possibly indirect) child of parent.
        /// </summary>
        public static Point LocationOnControl(Control parent, Control child)
        {
            Point p = new Point(0, 0);

            p.Offset(child.Location);

            // Stops as soon as the direct parent is reached, so parent's own Location is never
            // included.
            if (child.Parent == parent)
                return p;
            else
            {
                // Climbs one level per call. If child is not under parent, Parent eventually
                // becomes null and the next call fails on the null child.
                p.Offset(LocationOnControl(parent, child.Parent));
                return p;
            }
        }


        /// <summary> 
        /// Calculates the height of a DataGridView, taking into account
        /// - The row count
        /// - Individually modified row heights
        /// - Visibility of the columns header.
        /// 
        /// Compatible with DataGridView Forms being AutoScaleMode.Font 
        /// </summary> 
        /// <param name="dataGridView">The DataGridView to calculate the height of.</param> 
        /// <returns>The calculated height, in pixels.</returns> 
        public static int GetDataGridViewHeight(DataGridView dataGridView)
        {
            // Only the header and the row heights are summed. Borders, scroll bars and padding are
            // not included.
            var height = dataGridView.ColumnHeadersVisible ?
dataGridView.ColumnHeadersHeight : 0;
            // Every row in Rows is counted, including rows whose Visible is false.
            foreach (DataGridViewRow dataGridViewRow in dataGridView.Rows)
            {
                height += dataGridViewRow.Height;
            }
            return height;
        }


        ///<summary>Sets the maximum elements width for combobox, so the ddl will blend to largest item</summary>
        public static void setDropDownWidth(this MouseTransparentComboBox myCombo)
        {
            int maxWidth = 0;
            int itemWidth = 0;
            // A throwaway Label serves as a text measure: its PreferredWidth for each item's text
            // gives the widest item.
            Label label1 = new Label();
            foreach (var item in myCombo.Items)
            {
                label1.Text = item.ToString();
                itemWidth = label1.PreferredWidth;
                if (itemWidth > maxWidth)
                { maxWidth = itemWidth; }
            }
            label1.Dispose();
            // Adds 5 pixels of margin; an empty list gives a width of 5.
            myCombo.DropDownWidth = maxWidth + 5;
        }


        /// <summary>
        /// Turns a JSON array of parameter objects into a dictionary keyed by each object's
        /// KEY_NAME string, for the getValuefromJSONDictionary overloads.
        /// </summary>
        public static Dictionary<string, JSONObject> JarraytoDictionary(IJSONArray param)
        {
            try
            {
                Dictionary<string, JSONObject> values = new Dictionary<string, JSONObject>();
                for (int i = 0; i < param.Count; i++)
                {
                    JSONObject entry = param.get_Value(i) as JSONObject;
                    string name;
                    entry.TryGetValueAsString(Constants.KEY_NAME, out name);
                    // A duplicate name, a missing name (null key) or a non-object entry (null
                    // entry) throws here. The catch logs the error and rethrows it, so the caller
                    // gets no partial dictionary.
                    values.Add(name, entry);
                }
                return values;
            }
            catch (Exception e)
            {
                LOGGER.Error(e.ToString());
                throw;
            }
        }

        public static void getValuefromJSONDictionary(Dictionary<string, JSONObject> values, string name, out string value)
        {
            // Each overload sets a default before the lookup: "" for strings, false, -1 for
            // numbers, and an empty array or object. If name is not in the dictionary, the default
            // is returned.
            value = "";
            values.TryGetValue(name, out JSONObject obj);
            if (obj != null) obj.TryGetValueAsString(Constants.KEY_VALUE, out value);
        }

        public static void getValuefromJSONDictionary(Dictionary<string, JSONObject> values, string name, out bool value)
        {
            value = false;
            values.TryGetValue(name, out JSONObject obj);
            if (obj != null) obj.TryGetValueAsBoolean(Constants.KEY_VALUE, ref value);
        }

        public static void getValuefromJSONDictionary(Dictionary<string, JSONObject> values, string name, out int value)
        {
            // -1 is also a possible real value, so a caller cannot use it alone to tell a missing
            // entry from a stored -1.
            value = -1;
            values.TryGetValue(name, out JSONObject obj);
            if (obj != null) obj.TryGetValueAsLong(Constants.KEY_VALUE, out value);
        }


        public static void getValuefromJSONDictionary(Dictionary<string, JSONObject> values, string name, out double value)
        {
            value = -1;
            values.TryGetValue(name, out JSONObject obj);
            if (obj != null) obj.TryGetValueAsDouble(Constants.KEY_VALUE, out value);
        }

        public static void getValuefromJSONDictionary(Dictionary<string, JSONObject> values, string name, out IJSONArray value)
        {
            value = new JSONArray();
            values.TryGetValue(name, out JSONObject obj);
            if (obj != null) obj.TryGetValueAsArray(Constants.KEY_VALUE, out value);
        }

        public static void getValuefromJSONDictionary(Dictionary<string, JSONObject> values, string name, out IJSONObject value)
        {
            value = new JSONObject();
            values.TryGetValue(name, out JSONObject obj);
            if (obj != null) obj.TryGetValueAsObject(Constants.KEY_VALUE, out value);
        }


        public static void getUnitsfromJSONDictionary(Dictionary<string, JSONObject> values, string name, out string units)
        {
            // Reads KEY_UNITS instead of KEY_VALUE from the same named entry, with "" when the
            // name is absent.
            units = "";
            values.TryGetValue(name, out JSONObject obj);
            if (obj != null) obj.TryGetValueAsString(Constants.KEY_UNITS, out units);
        }


        public static string objectToJSON<T>(T serObject)
        {
            // Uses DataContractJsonSerializer, so only the members that serializer handles for T
            // appear in the output.
            System.Runtime.Serialization.Json.DataContractJsonSerializer js = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(T));

            MemoryStream st = new MemoryStream();

            js.WriteObject(st, serObject);

            // ToArray copies the written bytes, which are decoded as UTF-8, so the stream can be
            // closed afterwards.
            var json = System.Text.Encoding.UTF8.GetString(st.ToArray());
            st.Close();

            return json;
        }

        public static T jsonToObject<T>(string json)
        {
            System.Runtime.Serialization.Json.DataContractJsonSerializer js = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(T));
            MemoryStream stream = new MemoryStream();

            // StreamWriter writes UTF-8 by default, which matches the encoding objectToJSON uses.
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(json);
            // Flush pushes the buffered text into the stream. Without it the stream could still be
            // empty when it is read.
            writer.Flush();

            // The writer left the position at the end, so it is rewound before reading.
            stream.Position = 0;

            return (T) js.ReadObject(stream);
        }

        public static T jsonClone<T>(T coppiedObject)
        {
            // Deep copy through a serialize/deserialize round trip. Members the serializer skips
            // come back at their default values.
            return jsonToObject<T>(objectToJSON<T>(coppiedObject));
        }


        public static IETResult checkResponseError(IJSONObject res)
        {
            IETResult r = new IETResult();
            IJSONObject meta;
            // Expects a KEY_META object holding an optional KEY_ERROR string. The returned result
            // is marked as an error only when that string is non-null.
            res.TryGetValueAsObject (Constants.KEY_META, out meta);
            string error;
            meta.TryGetValueAsString(Constants.KEY_ERROR, out error);
            if (error != null)
            {
                r.error = true;
                r.e_message = error;
            }

            return r;
        }

        public static void getValuefromDictionary(Dictionary<string, object> parameters, string name, out string value)
        {
            parameters.TryGetValue(name, out object obj);
            // A missing key, or a value that is not a string, gives null. The overload below turns
            // that null into "".
            value = obj as string;
        }

        public static string getValuefromDictionary(Dictionary<string, object> parameters, string name)
        {
            string value;
            parameters.TryGetValue(name, out object obj);
            value = obj as string;

            if (value == null) value = "";

            return value;
        }

        public static void getValuefromDictionary(Dictionary<string, object> parameters, string name, out bool value)
        {
            parameters.TryGetValue(name, out object obj);
            // This and the int and double overloads unbox directly. The key must exist and hold
            // exactly that boxed type. A missing key throws NullReferenceException, and an int
            // stored for a double throws InvalidCastException.
            value = (bool)obj;
        }

        public static void getValuefromDictionary(Dictionary<string, object> parameters, string name, out int value)
        {
            parameters.TryGetValue(name, out object obj);
            value = (int) obj;
        }


        public static void getValuefromDictionary(Dictionary<string, object> parameters, string name, out double value)
        {
            parameters.TryGetValue(name, out object obj);
            value = (double) obj;
        }


        public static void SetDoubleBuffered(System.Windows.Forms.Control c)
        {
            // In a remote desktop session the control is left unchanged.
            if (System.Windows.Forms.SystemInformation.TerminalServerSession)
                return;

            // DoubleBuffered is protected on Control, so it is set through reflection on the
            // non-public instance property.
            System.Reflection.PropertyInfo aProp =
                  typeof(System.Windows.Forms.Control).GetProperty(
                        "DoubleBuffered",
                        System.Reflection.BindingFlags.NonPublic |
                        System.Reflection.BindingFlags.Instance);

            aProp.SetValue(c, true, null);
        }



        /// <summary>
        /// Check whether two polygons are equal
        /// </summary>
        /// <param name="poly1"></param>
        /// <param name="poly2"></param>
        /// <returns></returns>
        public static bool polygonsEqual(IPolygon2 poly1, IPolygon2 poly2)
        {
            IPointCollection points1 = poly1 as IPointCollection;
            IPointCollection points2 = poly2 as IPointCollection;


            // Compares vertex by vertex in stored order with exact floating-point equality. The
            // same shape with a different start vertex or ring direction counts as unequal, and Z
            // and M values are ignored.
            if (points1.PointCount != points2.PointCount)
            {
                return false;
            }

            for (int i = 0; i < points1.PointCount; i++)
            {
                if (!(points1.Point[i].X == points2.Point[i].X && points1.Point[i].Y == points2.Point[i].Y))
                {
                    return false;
                }
            }
            return true;
        }


        public static void parseGraphData(IJSONArray jdata, List<DateTime> dates, out double[] double_data)
        {
            int t = 0;
            // The array length comes from dates.Count, not from jdata. Only the count of dates is
            // used, and position t in jdata is assumed to match dates[t].
            double_data = new double[dates.Count];
            for (t = 0; t < double_data.Length; t++)
            {
                jdata.TryGetValueAsDouble(t, out double d);
                double_data[t] = d;
            }
        }


        /// <summary>
        /// Converts two dates to ordinal numbers and substracts them
        /// </summary>
        /// <param name="date"></param>
        /// <param name="minDate"></param>
        /// <returns></returns>
        public static string dateToZeroBasedString(DateTime date, DateTime minDate)
        {
            // February 29 becomes the 28th when the shifted year is not a leap year, for example
            // 2004-02-29 with a minDate in 2003.
            var shiftedDate = date.AddYears(1 - minDate.Year);
            // Moves date back so that minDate's year becomes year 1. Subtracting one more then
            // maps minDate's year to 0: date 2005-03-15 with minDate in 2003 becomes 0003-03-15
            // and returns "03-15-0002". A date whose year is before minDate's makes AddYears
            // throw.
            var dateParts = shiftedDate.ToString("MM-dd-yyyy").Split('-');
            int year = int.Parse(dateParts[2]);
            year--;

            return dateParts[0] + "-" + dateParts[1] + "-" + year.ToString("0000");
        }



      

        public static string ToSignificantDigitsString(this double value, int figures)
        {
            if (figures <= 0)
                throw new ArgumentOutOfRangeException("figures");

            string str = null;

            // The sign is set aside and the digits are built from the magnitude. The range checks
            // below test value itself, so they only apply to positive numbers.
            bool negative = value < 0;
            double magnitude = Math.Abs(value);
            int exponent = 0;
            if (!double.IsNaN(value))
            {

                if (value == 0)
                {
                    // Zero is padded to the requested figures: 3 figures gives "0.00".
                    if (figures > 1)
                        str = "0.".PadRight(figures + 1, '0');
                    else
                        str = "0";
                }
                else
                {

                    if (value <= 0.01 && value > 0)
                    {
                        // Any positive value up to 0.01 is shown as "0.0" whatever the figures.
                        str = "0.0";
                    }
                    else
                    {
                        // Values in this range keep one figure fewer, but never fewer than one.
                        // For example, 0.05 with 2 figures, or with 1, gives "0.05".
                        if (value < 0.1 && value > 0.01 && figures > 1)
                        {
                            figures -= 1;
                        }
                        // Scales magnitude by powers of ten until its whole part has exactly the
                        // requested number of digits. exponent counts the shifts: positive means
                        // decimals, negative means trailing zeros.
                        while (true)
                        {
                            // The cast truncates, so digits are cut rather than rounded: 2.999
                            // with 2 figures gives "2.9".
                            long wholePart = (long)magnitude;

                            string s = wholePart.ToString();
                            if ((wholePart > 0) && (s.Length == figures))
                            {
                                str = s;
                                if (exponent < 1)
                                {
                                    // For a whole-number result the zeros are restored. For
                                    // example, 12345 with 2 figures gives exponent = -3, which becomes
                                    // "12000".
                                    str = str.PadRight(-exponent + figures, '0');
                                }
                                else
                                {
                                    int pointIndex = str.Length - exponent;
                                    if (exponent >= figures)
                                    {
                                        // When the first significant digit lies after the decimal
                                        // point, zeros fill the gap: 0.123 with 2 figures scales
                                        // to 12 with exponent 2 and gives "0.12".
                                        str = "0.".PadRight(exponent - figures + 2, '0') + s;
                                    }
                                    else
                                    {
                                        // For example, 3.14159 with 3 figures scales to 314 with
                                        // exponent = 2, which gives "3.14".
                                        str = s.Substring(0, pointIndex) + "." + s.Substring(pointIndex);
                                    }
                                }
                                break;
                            }
                            else
                            {

                                if (s.Length > figures)
                                {
                                    magnitude *= 0.1;
                                    exponent--;
                                }
                                else
                                {
                                    magnitude *= 10;
                                    exponent++;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // NaN gives an empty string, and since NaN is not below zero no sign is added.
                str = "";
            }
            if (negative) 
            return "-" + str;
            else
            return str;

        }


        /// <summary>
        /// Check whether string is a valid URL, likely won't work for all URL types
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool isValidURL(string url)
        {
            Uri uriResult;
            // Accepts only absolute http or https URLs. Relative paths and other schemes return
            // false.
            return Uri.TryCreate(url, UriKind.Absolute, out uriResult)
                && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
        }


        public static string getURLContext(string url)
        {
            List<int> indexes = new List<int>();

            for (int i = 0; i < url.Length; i++)
            {
                if (url[i].Equals('/')) indexes.Add(i);
            }

            int urlPoint = indexes[indexes.Count - 3];

            string context = url.Substring(0, urlPoint);

            return context;
        }



        /// <summary>
        /// Find the index of a JSON object inside a JSON array
        /// </summary>
        /// <param name="array"></param>
        /// <param name="jsonobject"></param>
        /// <returns></returns>
        public static int jsonArrayIndexOf(JSONArray array, IJSONObject jsonobject)
        {
            int ret = -1;
            IJSONObject obj;
            for(int i = 0; i < array.Count; i++)
            {
                array.TryGetValueAsObject(i, out obj);
                // The loop does not stop at a match, so the last matching index is returned, and
                // -1 if none matches. Matching uses Equals on the JSON objects.
                if (obj.Equals(jsonobject)) ret = i;
            }
            return ret;
        }


        /// <summary>
        /// Saved as JPEG: Bitmap.Save with only a file name writes PNG, whatever the extension.
        /// </summary>
        public static void saveControlImage(Control c, string filename)
        {
            // The bitmap matches the control's full Width and Height, borders included, and
            // DrawToBitmap paints the control and its children into it.
            Bitmap bmp = new Bitmap(c.Width, c.Height);
            Rectangle rect = new Rectangle(0, 0, c.Width, c.Height);
            c.DrawToBitmap(bmp, rect);
            bmp.Save(filename, System.Drawing.Imaging.ImageFormat.Jpeg);
        }
        /// <summary>
        ///   Method for merging two images
        /// </summary>
        /// <param name="firstImage">First images where to merge to</param>
        /// <param name="secondImage">Second image which will be merged</param>
        /// <returns></returns>
        public static Bitmap mergeTwoImages(Image firstImage, Image secondImage)
        {
            if (firstImage == null)
            {
                throw new ArgumentNullException("firstImage");
            }

            if (secondImage == null)
            {
                throw new ArgumentNullException("secondImage");
            }

            // The images are stacked vertically. The output is as wide as the wider image and has
            // one extra pixel row between them: 100x50 over 80x30 gives 100x81, with the second
            // image drawn at y 51.
            int outputImageWidth = firstImage.Width > secondImage.Width ? firstImage.Width : secondImage.Width;

            int outputImageHeight = firstImage.Height + secondImage.Height + 1;

            // A 32-bit ARGB bitmap starts fully transparent, so the gap row and the area beside
            // the narrower image stay transparent.
            Bitmap outputImage = new Bitmap(outputImageWidth, outputImageHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            using (Graphics graphics = Graphics.FromImage(outputImage))
            {
                graphics.DrawImage(firstImage, new Rectangle(new Point(), firstImage.Size),
                    new Rectangle(new Point(), firstImage.Size), GraphicsUnit.Pixel);
                // Both images are drawn at their own pixel size, with no scaling, using matching
                // source and destination rectangles.
                graphics.DrawImage(secondImage, new Rectangle(new Point(0, firstImage.Height + 1), secondImage.Size),
                    new Rectangle(new Point(), secondImage.Size), GraphicsUnit.Pixel);
            }
            return outputImage;
        }


        public static AoA removeReduntantAoAData(AoA aoa)
        {
            // Drops all saved results by replacing the list. The passed AoA is changed in place
            // and the same instance is returned.
            aoa.savedresults = new List<AoAResults>();
            return aoa;
        }
    }
}
