/*
 * Holds the records, drawings and calculations behind an area of analysis, plus a dialog that
 * names a new layer. AoAResults and Barrier are DataContract records, and Barrier can also export
 * itself as an ArcObjects JSON parameter block. The Graphic subclasses paint a field shape onto a
 * PictureBox image. BarrierGraphic then paints 15 px barrier strips along one side of that shape,
 * reading the ratioWidth and ratioHeight the shape last wrote and rotating with it. Calculation
 * derives acreage and dimensions from polygons by projecting them with ArcObjects, and weights
 * STIR by management length. CreateLayerForm validates a name and folder and returns the .shp path
 * to create.
 */
using ESRI.ArcGIS.esriSystem;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing;
using ESRI.ArcGIS.Geometry;
using System.Text.RegularExpressions;
using IPoint = ESRI.ArcGIS.Geometry.IPoint;

using Path = System.IO.Path;
using NLog;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// A serializable record of one run's outputs (the numeric results, a status, an error text and
    /// a saved flag), together with the AoA inputs that produced it.
    /// </summary>
    [DataContract]
    public class AoAResults
    {
        [DataMember]
        public string status;
        [DataMember]
        public string timestamp;
        [DataMember]
        public double stir;
        [DataMember]
        public double water;
        [DataMember]
        public double weps;
        [DataMember]
        public double sci;
        [DataMember]
        public double fuel;
        [DataMember]
        public double pm10;
        [DataMember]
        public string name;
        [DataMember]
        public string type;
        [DataMember]
        public string error;
        [DataMember]
        public bool saved;
        
        /// <summary>
        /// The input parameters of the run, serialized along with the results so a stored result
        /// can be traced back to its inputs.
        /// </summary>
        [DataMember]
        public AoA resultParams;

        /// <summary>
        /// Label used in lists, for example "A - B - T" for name A, type B and timestamp T; null
        /// fields concatenate as empty text.
        /// </summary>
        public override string ToString()
		{
            return name + " - " + type + " - " + timestamp;
        }
    }

    /// <summary>
    /// A wind barrier's dimensions, display colour and file identity; Equals and GetHashCode use
    /// only file_key, so two barriers with the same key count as the same barrier whatever their
    /// other values.
    /// </summary>
    [DataContract]
    public class Barrier
    {
        private static Logger LOGGER = LogManager.GetCurrentClassLogger();

        [DataMember]
        public string name;
        [DataMember]
        public double width;
        [DataMember]
        public double height;
        [DataMember]
        public double rows;
        [DataMember]
        public double porosity;
        /// <summary>
        /// Identity of the barrier: it is the only field Equals and GetHashCode compare, and
        /// getData writes it under "key".
        /// </summary>
        [DataMember] 
        private string file_key;
        [DataMember]
        private string path;
        [DataMember]
        public System.Drawing.Color color;

        /// <summary>
        /// Parameters are positional: name, width, height, rows, porosity, colour, file key, then
        /// path.
        /// </summary>
        public Barrier(string n, double w, double h, double r, double p, System.Drawing.Color c, string fk, string path)
        {
            name = n;
            width = w;
            height = h;
            rows = r;
            porosity = p;
            color = c;
            this.file_key = fk;
            this.path = path;
        }

        /// <summary>
        /// Builds a JSON object with path, name, key, type "WIND_BARRIER", version "1.1", an empty
        /// metadata object and a params.param array. Any exception is logged and rethrown with its
        /// stack kept.
        /// </summary>
        public ESRI.ArcGIS.esriSystem.JSONObject getData()
        {
            try
            {
                ESRI.ArcGIS.esriSystem.JSONObject barrier = new ESRI.ArcGIS.esriSystem.JSONObject();

                ESRI.ArcGIS.esriSystem.JSONObject metadata = new ESRI.ArcGIS.esriSystem.JSONObject();

                ESRI.ArcGIS.esriSystem.JSONObject param_obj = new ESRI.ArcGIS.esriSystem.JSONObject();
                ESRI.ArcGIS.esriSystem.JSONArray param = new ESRI.ArcGIS.esriSystem.JSONArray();

                ESRI.ArcGIS.esriSystem.JSONObject barrier_height = new ESRI.ArcGIS.esriSystem.JSONObject();
                ESRI.ArcGIS.esriSystem.JSONArray height_data = new ESRI.ArcGIS.esriSystem.JSONArray();

                ESRI.ArcGIS.esriSystem.JSONObject barrier_row = new ESRI.ArcGIS.esriSystem.JSONObject();
                ESRI.ArcGIS.esriSystem.JSONArray row_data = new ESRI.ArcGIS.esriSystem.JSONArray();

                ESRI.ArcGIS.esriSystem.JSONObject barrier_porosity = new ESRI.ArcGIS.esriSystem.JSONObject();
                ESRI.ArcGIS.esriSystem.JSONArray porosity_data = new ESRI.ArcGIS.esriSystem.JSONArray();

                ESRI.ArcGIS.esriSystem.JSONObject barrier_width = new ESRI.ArcGIS.esriSystem.JSONObject();
                ESRI.ArcGIS.esriSystem.JSONArray width_data = new ESRI.ArcGIS.esriSystem.JSONArray();

                // These top-level keys come first; the four parameter entries are added below into
                // param in the fixed order height, rows, porosity, width.
                barrier.Add(Constants.KEY_PATH, path);
                barrier.Add(Constants.KEY_NAME, name);
                barrier.Add("key", file_key);
                barrier.Add(Constants.KEY_TYPE, "WIND_BARRIER");
                barrier.Add("version", "1.1");
                barrier.Add("metadata", metadata);

                // Each parameter entry holds a name, a value type, a unit where one applies and a
                // data array with exactly one value.
                barrier_height.Add(Constants.KEY_NAME, "WIND_BARRIER_HEIGHT");
                barrier_height.Add(Constants.KEY_TYPE, "Flt");
                barrier_height.Add(Constants.KEY_UNIT, "meter");
                height_data.Add(height);
                barrier_height.Add(Constants.KEY_DATA, height_data);
                param.Add(barrier_height);

                barrier_row.Add(Constants.KEY_NAME, "WIND_BARRIER_NUM_ROWS");
                barrier_row.Add(Constants.KEY_TYPE, "Int");
                // rows is a double field, yet it is declared here as type "Int"; the row count
                // entry carries no unit.
                row_data.Add(rows);
                barrier_row.Add(Constants.KEY_DATA, row_data);
                param.Add(barrier_row);

                barrier_porosity.Add(Constants.KEY_NAME, "WIND_BARRIER_POROSITY");
                barrier_porosity.Add(Constants.KEY_TYPE, "Flt");
                barrier_porosity.Add(Constants.KEY_UNIT, "percent");
                porosity_data.Add(porosity);
                barrier_porosity.Add(Constants.KEY_DATA, porosity_data);
                param.Add(barrier_porosity);

                barrier_width.Add(Constants.KEY_NAME, "WIND_BARRIER_WIDTH");
                barrier_width.Add(Constants.KEY_TYPE, "Flt");
                barrier_width.Add(Constants.KEY_UNIT, "meter");
                width_data.Add(width);
                barrier_width.Add(Constants.KEY_DATA, width_data);
                param.Add(barrier_width);


                param_obj.Add("param", param);
                barrier.Add("params", param_obj);

                return barrier;
            }
            catch (Exception ex) { LOGGER.Error(ex.ToString); throw; }
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Returns false for null or for a non-Barrier; otherwise the result depends only on
        /// file_key, compared as strings.
        /// </summary>
        public override bool Equals(object obj)
        {
            Barrier bar = obj as Barrier;
            if (bar == null)
                return false;

            return this.file_key == bar.file_key;
        }

        public override int GetHashCode()
        {
            return file_key.GetHashCode();
        }
    }

    /// <summary>
    /// Paints one barrier as a 15 px strip beside a field shape, in the same rotated frame as that
    /// shape.
    /// </summary>
    class BarrierGraphic
    {
        /// <summary>
        /// side picks the edge: 1 top, 2 bottom, 3 right, 4 left. The strip's length follows the
        /// shape's ratioWidth or ratioHeight from its last draw.
        /// </summary>
        public static void draw(PictureBox p, Barrier bar, Graphic shp, int side)
        {

            Pen pen = new Pen(Color.Black, 2);
            Brush bg = new SolidBrush(bar.color);

                int yloc = 0;
                int xloc = 0;
                int y_offset = 0;
                int x_offset = 0;
                int height = 0;
                int width = 0;

            // A barrier named "(none)" draws nothing, and the pen and brush are released before
            // the method returns.
            if (bar.name == "(none)") { pen.Dispose(); bg.Dispose(); return; }

                height = shp.max_height;
                width = shp.max_width;
                // Semi and quarter circles are shifted down by half the box height, and quarter
                // circles right by half its width, so the strip sits against the visible part of
                // the shape instead of the full bounding box.
                if (shp is Semi_Circle || shp is Quarter_Circle)
                    y_offset = shp.max_height / 2;
                if (shp is Quarter_Circle)
                    x_offset = shp.max_width / 2;
                // A side outside 1 to 4 leaves the rectangle at the full max_width by max_height
                // box at the shape's origin.
                switch (side) {
                    case 1:
                        height = 15;
                        width = shp.ratioWidth;
                        xloc = 0;
                        yloc = 0 - height;
                        break;

                    case 2:
                        height = 15;
                        width = shp.ratioWidth;
                        xloc = 0;
                        // Example: a RectangleGraphic drawn at ratio 2 has ratioHeight 70, so side
                        // 2 places a 140 x 15 strip at y + 70, right below the field.
                        yloc = shp.ratioHeight;
                        break;

                    case 3:
                        height = shp.ratioHeight;
                        width = 15;
                        xloc = shp.ratioWidth;
                        yloc = 0;
                        break;

                    case 4:
                        height = shp.ratioHeight;
                        width = 15;
                        xloc = 0 - width;
                        yloc = 0;
                        break;
                }
            
                Rectangle rect = new Rectangle(shp.x + xloc + x_offset, shp.y + yloc + y_offset, width, height);
                // Rotates about the centre of the shape's max box by shp.rotation, the same pivot
                // RectangleGraphic uses, so the field and its barriers turn together.
                System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
                System.Drawing.Point center = new System.Drawing.Point(shp.x + shp.max_width / 2, shp.y + shp.max_height / 2);
                matrix.RotateAt(shp.rotation, center, System.Drawing.Drawing2D.MatrixOrder.Append);

                // Draws onto the existing image without clearing it. Because each shape's draw
                // clears the image to white, barriers must be drawn after the shape or they are
                // wiped.
                Graphics g = Graphics.FromImage(p.Image);
                g.Transform = matrix;

                g.DrawRectangle(pen, rect);
                g.FillRectangle(bg, rect);
                pen.Dispose(); bg.Dispose(); g.Dispose(); matrix.Dispose();
            

        }
    }

    class Calculation
    {
        private static Logger LOGGER = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Plain mean of the segment steepness values, not weighted by segment length; an empty
        /// list gives 0/0, which is NaN for doubles.
        /// </summary>
        public static double avgSlope(List<SegmentData> slope)
        {
            double totalSlope = 0;

            for (int i = 0; i < slope.Count; i++)
            {
                totalSlope = totalSlope + slope[i].steepness;

            }
            return totalSlope / slope.Count;
        }

        /// <summary>
        /// Sums the segment lengths; an empty list gives 0.
        /// </summary>
        public static double totalLength(List<SegmentData> slope)
        {
            double totalLength = 0;

            for (int i = 0; i < slope.Count; i++)
            {
                totalLength = totalLength + slope[i].length;

            }

            return totalLength;

        }

        /// <summary>
        /// Always measures the polygon as a rectangle, whatever shape is passed, and converts
        /// square feet to acres at 43,560 per acre. Example: 660 ft x 660 ft = 435,600 sq ft, or 10
        /// acres.
        /// </summary>
        public static double getBoundingArea(IPolygon poly, string shape)
        {
            Tuple<double, double> dims = get_length_width(0, poly, "Rectangle");

            double area_ac = dims.Item1*dims.Item2;
            
            area_ac /= 43560.0;
            return area_ac;
        }

        /// <summary>
        /// Returns (width, length) in feet. For "Rectangle" it measures the polygon itself and
        /// ignores area_ac. The circle cases only use area_ac converted to square feet and return
        /// the same value twice.
        /// </summary>
        public static Tuple<double, double> get_length_width(double area_ac, IPolygon poly, string shape)
        {
            IPointCollection points = poly as IPointCollection;
            double area_ft = area_ac * 43560.0;

            double side;
            IPoint max_pointx;
            IPoint min_pointx;
            IPoint max_pointy;
            IPoint min_pointy;
            IPoint centroid;
            WKSPoint loc1;
            WKSPoint loc2;
            WKSPoint loc3;
            WKSPoint loc4;
            switch (shape)
            {
                case "Rectangle":
                    // Finds the vertices with the extreme X and Y values by scanning every point,
                    // starting from vertex 0.
                    centroid = (poly as IArea).Centroid;
                    loc1 = new WKSPoint();
                    loc2 = new WKSPoint();
                    loc3 = new WKSPoint();
                    loc4 = new WKSPoint();
                    max_pointx = points.get_Point(0);
                    min_pointx = points.get_Point(0);
                    max_pointy = points.get_Point(0);
                    min_pointy = points.get_Point(0);
                    for (int i = 1; i < points.PointCount; i++)
                    {
                        IPoint p = points.get_Point(i);
                        if (p.X > max_pointx.X)
                        {
                            max_pointx = p;
                        }
                        if (p.X < min_pointx.X)
                        {
                            min_pointx = p;
                        }
                        if (p.Y > max_pointy.Y)
                        {
                            max_pointy = p;
                        }
                        if (p.Y < min_pointy.Y)
                        {
                            min_pointy = p;
                        }
                    }
                    // Builds a north–south segment through the centroid from the lowest to the
                    // highest Y, and an east–west segment through the centroid from the lowest to
                    // the highest X.
                    loc1.X = centroid.X;
                    loc1.Y = min_pointy.Y;
                    loc2.X = centroid.X;
                    loc2.Y = max_pointy.Y;
                    loc3.X = min_pointx.X;
                    loc3.Y = centroid.Y;
                    loc4.X = max_pointx.X;
                    loc4.Y = centroid.Y;
                    IGeometryBridge2 geom_wgs = new GeometryEnvironment() as IGeometryBridge2;
                    IPointCollection4 line1 = new Polyline();
                    ISpatialReferenceFactory spatialReferenceEnvironment = new SpatialReferenceEnvironment() as ISpatialReferenceFactory;

                    //gcs wgs 84
                    int twodgeoOne = 4326;
                    // The segments are tagged WGS 84, so the polygon's coordinates are read as
                    // longitude and latitude degrees; coordinates in another system would be
                    // measured incorrectly.
                    ISpatialReference spatialReferenceGeographic = spatialReferenceEnvironment.CreateGeographicCoordinateSystem(twodgeoOne);

                    (line1 as IPolyline).SpatialReference = spatialReferenceGeographic;
                    WKSPoint[] lineArray_wgs = { loc1, loc2 };
                    geom_wgs.SetWKSPoints(line1, ref lineArray_wgs);

                    IGeometryBridge2 geom_wgs2 = new GeometryEnvironment() as IGeometryBridge2;
                    IPointCollection4 line2 = new Polyline();
                    (line2 as IPolyline).SpatialReference = spatialReferenceGeographic;
                    WKSPoint[] lineArray2_wgs = { loc3, loc4 };
                    geom_wgs2.SetWKSPoints(line2, ref lineArray2_wgs);

                    // Both segments are projected into the projected system 102003 so that Length
                    // is in meters, then converted to feet at 3.28084 per meter.
                    int twodpcs = 102003;
                    ISpatialReference spatialReferenceProjected = spatialReferenceEnvironment.CreateProjectedCoordinateSystem(twodpcs);
                    IPolyline pl1 = line1 as IPolyline;
                    IPolyline pl2 = line2 as IPolyline;
                    pl1.Project(spatialReferenceProjected);
                    pl2.Project(spatialReferenceProjected);

                    double width, length;
                    // The east–west extent becomes the width and the north–south extent the
                    // length. Example: a 100 m east–west segment gives a width of 328.084 ft.
                    width = pl2.Length * 3.28084; //feet
                    length = pl1.Length * 3.28084; //feet
                    return new Tuple<double, double>(width, length);
                // Radius of a circle with the given area. Example: 1 acre = 43,560 sq ft gives
                // sqrt(43,560 / π) ≈ 117.75 ft. Semi circle gives ≈ 166.5 ft and quarter circle ≈
                // 235.5 ft.
                case "Circle":
                    side = Math.Sqrt(area_ft / Math.PI);
                    return new Tuple<double, double>(side, side);
                
                case "Semi Circle":
                    side = Math.Sqrt(2 * area_ft / Math.PI);
                    return new Tuple<double, double>(side, side);

                case "Quarter Circle":
                    side = Math.Sqrt(area_ft * 4 / Math.PI);
                    return new Tuple<double, double>(side, side);
                // Any other shape name gives null, so callers must handle a null tuple.
                default: return null;
            }

        }
        /// <summary>
        /// Takes the SCI value from the larger of the two erosion rates (wind or water) and
        /// subtracts the constant h times the smaller rate.
        /// </summary>
        public static double calculateSCI(AoA aoa)
        {
            double SCI;
            double h = 0.078740157;
            // Ties go to the else branch: with r_water equal to r_wind, the water SCI is used.
            if (aoa.r_water < aoa.r_wind)
            {
                SCI = aoa.r_wind_sci - h * aoa.r_water;
            }
            else
            {
                SCI = aoa.r_water_sci - h * aoa.r_wind;
            }
            return SCI;
        }

        //average annual STIR = (length1*annualSTIR1 + length2*annualSTIR2 ...) / total length
        public static double calculateTotalAnnualSTIR(AoA aoa)
        {
            // Example: managements of length 100 and 300 with annual STIR 40 and 20 give (4,000 +
            // 6,000) / 400 = 25.
            double totalLength = 0;
            double weightedSTIR = 0;

            // No managements yields 0 instead of dividing by a zero total length.
            if (aoa.managements.Count == 0)
                return 0;
            else
            {
                foreach (IETManagement m in aoa.managements)
                {
                    totalLength += m.length;

                    double annualSTIR = calculateAnnualSTIR(m);

                    weightedSTIR += annualSTIR * m.length;
                }

                return weightedSTIR / totalLength;
            }

        }

        /// <summary>
        /// Spreads the total STIR of one management over its duration. Example: operations summing
        /// to 30 over a duration of 2 give 15 per year.
        /// </summary>
        public static double calculateAnnualSTIR(IETManagement man)
        {
            return calculateSTIR(man) / man.getDurationInMan();
        }

        //unitless
        public static double calculateSTIR(IETManagement man)
        {
            // Adds the stir value of every operation in the management's data, with no weighting
            // or filtering.
            double stir = 0;
            foreach (LMODData.ManagementDatum op in man.man.man_data)
            { 
                
                stir += op.op.stir;

            }
            return stir;
        }

        /// <summary>
        /// Computes the polygon's area in acres by projecting a copy into the projected system
        /// 102003, so the caller's polygon keeps its own spatial reference.
        /// </summary>
        public static double getESRIArea(IPolygon poly)
        {
            LOGGER.Debug("Calculating polygon area");
            ISpatialReferenceFactory spatialReferenceEnvironment = new SpatialReferenceEnvironment();

            //true area, not area of projection
            int twodpcs = 102003;
            ISpatialReference spatialReferenceProjected = spatialReferenceEnvironment.CreateProjectedCoordinateSystem(twodpcs);

            // Project changes the geometry it is called on, so it runs on the copy; the copy is
            // then read as IArea.
            IObjectCopy copyObj = new ObjectCopy();
            object copy = copyObj.Copy(poly);
            IPolygon copiedPoly = copy as IPolygon;
            LOGGER.Debug("Projecting polygon");
            copiedPoly.Project(spatialReferenceProjected);

            //cast newly copied and projected polygon to IArea to get area
            IArea copiedArea = copy as IArea;

            // Square meters to acres. Example: 40,468.6 m² × 0.000247105 ≈ 10 acres.
            double areaAcre = copiedArea.Area * 0.000247105;

            return areaAcre;

        }
    }

    //Was created to be KnownType-able to both circle and squircle for the DataContractSerializer - which doesn't wanna play nice with polymorphism
    #region Graphic
    [DataContract]
    [KnownType(typeof(Quarter_Circle))]
    [KnownType(typeof(RectangleGraphic))]
    [KnownType(typeof(CircleGraphic))]
    [KnownType(typeof(Semi_Circle))]
    public abstract class Graphic
    {
        /// <summary>
        /// Position, ratio sizes and rotation are serialized, so a saved shape keeps its placement
        /// and angle.
        /// </summary>
        [DataMember]
        public int x { get; set; }
        [DataMember]
        public int y { get; set; }
        /// <summary>
        /// Not data members, so these box sizes are not written out by the serializer.
        /// </summary>
        public int max_height { get; set; }
        public int max_width { get; set; }
        [DataMember]
        public int ratioHeight { get; set; }
        [DataMember]
        public int ratioWidth { get; set; }
        [DataMember]
        public float rotation { get; set; }

        /// <summary>
        /// Implementations paint onto p.Image and record deg in rotation, which BarrierGraphic
        /// reads when it draws barriers around the shape.
        /// </summary>
        public abstract void draw(PictureBox p, float deg, double ratio = 1);
        public abstract override string ToString();
        public abstract override bool Equals(object obj);
        public abstract override int GetHashCode();
    }
    #endregion

    /// <summary>
    /// A fixed 140 px circle at (40, 40). Like the other shapes, equality is by type name.
    /// </summary>
    [DataContract]
    class CircleGraphic : Graphic
        {
            public CircleGraphic()
            {
                x = 40;
                y = 40;
                max_width = 140;
                max_height = 140;
                ratioWidth = 140;
                ratioHeight = 140;
                rotation = 0.0f;
            }

            /// <summary>
            /// Clears the image to white, then draws and fills the circle. ratio is ignored and no
            /// rotation transform is applied, but deg is still stored for the barriers.
            /// </summary>
            public override void draw(PictureBox p, float deg, double ratio)
            {
                this.rotation = deg;
                Pen pen = new Pen(Color.Black, 2);
                Brush bg = new SolidBrush(Color.Green);
                Rectangle rect = new Rectangle(x, y, max_width, max_height);
                Graphics g = Graphics.FromImage(p.Image);
                g.Clear(Color.White);
                g.DrawEllipse(pen, rect);
                g.FillEllipse(bg, rect);

                pen.Dispose(); bg.Dispose(); g.Dispose();
            }

            public override string ToString()
            {
                return "Circle";
            }

            /// <summary>
            /// Any two CircleGraphic instances are equal, because both report "Circle" from
            /// ToString.
            /// </summary>
            public override bool Equals(object obj)
            {
                CircleGraphic circle = obj as CircleGraphic;

                if (circle == null)
                    return false;

                else return circle.ToString() == this.ToString();
            }

            public override int GetHashCode()
            {
                return this.ToString().GetHashCode();
            }
        }

    /// <summary>
    /// A field of width x length, drawn with its longer side 140 px. Equality is by type name only,
    /// like the other shapes.
    /// </summary>
    [DataContract]
    class RectangleGraphic : Graphic
    {
        /// <summary>
        /// Starts as a 140 px square at (40, 40), unrotated, until draw applies a ratio.
        /// </summary>
        public RectangleGraphic()
        {
            x = 40;
            y = 40;
            max_width = 140;
            max_height = 140;
            ratioWidth = 140;
            ratioHeight = 140;
            rotation = 0.0f;
        }

        /// <summary>
        /// ratio is width over length (reDraw's x_len / y_len). The rectangle is drawn from (x, y)
        /// and its size is kept in ratioWidth and ratioHeight, where BarrierGraphic puts the
        /// barriers. Example: ratio 2 gives 140 x 70.
        /// </summary>
        public override void draw(PictureBox p, float deg, double ratio)
        {
            this.rotation = deg;
            // Example: ratio 0.5 keeps the height at 140 and narrows the width to 70. Only the
            // side being shrunk is truncated to an int.
            ratioWidth = ratio >= 1 ? max_width : (int)(max_width * ratio);
            ratioHeight = ratio >= 1 ? (int)(max_height / ratio) : max_height;
            Pen pen = new Pen(Color.Black, 2);
            Brush bg = new SolidBrush(Color.Green);
            Rectangle rect = new Rectangle(x, y, ratioWidth, ratioHeight);
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
            // The pivot is the centre of the full 140 px box rather than of the drawn rectangle,
            // which matches the pivot BarrierGraphic uses.
            matrix.RotateAt(deg, new PointF(x + max_width / 2, y + max_height / 2), System.Drawing.Drawing2D.MatrixOrder.Append);
            Graphics g = Graphics.FromImage(p.Image);
            g.Clear(Color.White);
            g.Transform = matrix;
            g.DrawRectangle(pen, rect);
            g.FillRectangle(bg, rect);

            pen.Dispose(); bg.Dispose(); g.Dispose();
        }

        public override string ToString()
        {
            return "Rectangle";
        }

        /// <summary>
        /// Any two RectangleGraphic instances are equal, whatever their position, ratio or
        /// rotation.
        /// </summary>
        public override bool Equals(object obj)
        {
            RectangleGraphic rectangle = obj as RectangleGraphic;

            if (rectangle == null)
                return false;

            else return rectangle.ToString() == this.ToString();
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }
    }

        /// <summary>
        /// Dialog that collects a working folder and a layer name, then exposes the shapefile path
        /// in filePath and the trimmed folder in workDir.
        /// </summary>
        public class CreateLayerForm : Form
        {
            public string filePath;
            public string workDir;
            /// <summary>
            /// Leaves the folder empty, so Create reports that the directory does not exist until
            /// Browse sets one.
            /// </summary>
            public CreateLayerForm()
            {
                InitializeComponent();
            }
            /// <summary>
            /// Pre-fills the read-only folder box. The workDir field itself is set only when Create
            /// succeeds or Cancel is pressed.
            /// </summary>
            public CreateLayerForm(string workDir)
            {
                InitializeComponent();
                tb_working_dir.Text = workDir;

            }

            /// <summary>
            /// The folder box is read-only, so this dialog is the only way to change it; choosing
            /// Cancel in the picker keeps the previous folder.
            /// </summary>
            private void btn_browse_Click(object sender, EventArgs e)
            {
                FolderBrowserDialog fb = new FolderBrowserDialog();
                DialogResult result = fb.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    tb_working_dir.Text = fb.SelectedPath;
                }
            }

            /// <summary>
            /// Records the shown folder even on cancel, so the caller can read it; DialogResult is
            /// never set to OK here.
            /// </summary>
            private void btn_cancel_Click(object sender, EventArgs e)
            {
                this.workDir = tb_working_dir.Text;
                Close();
            }

            /// <summary>
            /// Checks in order: the folder exists, the name is non-empty, it has no invalid path or
            /// file-name characters, it contains a letter or digit, and it doesn't end in a space.
            /// It then checks write access, creates the folder tree and returns OK.
            /// </summary>
            private void btn_create_Click(object sender, EventArgs e)
            {
                // Matches any single ASCII letter or digit, so a name like "123" passes the "at
                // least one letter" check.
                Regex letters = new Regex("[a-zA-Z0-9]");
                bool badValue = false;
                string invalidChars = "\", <, >, |, :, *, ?, \\, /";
                if (Directory.Exists(tb_working_dir.Text))
                {
                    if (tb_name.Text.Length > 0)
                    {
                        // Both the invalid-path and invalid-file-name sets are checked, because
                        // the name is used both as a folder and as a file name.
                        foreach (char c in Path.GetInvalidPathChars())
                        {
                            if (tb_name.Text.Contains(c))
                                badValue = true;
                        }
                        foreach (char c in Path.GetInvalidFileNameChars())
                        {
                            if (tb_name.Text.Contains(c))
                                badValue = true;
                        }
                        invalidChars = invalidChars.Substring(0, invalidChars.Length);
                        if (badValue)
                        {
                            ErrorForm.show(this, "Your layer name can't contain " + invalidChars);
                        }
                        else
                        {
                            if (!letters.IsMatch(tb_name.Text))
                            {
                                ErrorForm.show(this, "Your layer name must contain at least one letter.");
                            }
                            else
                            {

                                // Only a trailing space is rejected; leading spaces and other
                                // trailing whitespace pass.
                                if (tb_name.Text[tb_name.Text.Length - 1] == ' ')
                                {
                                    ErrorForm.show(this, "Your layer name cannot end in a space.");
                                }
                                else
                                {
                                    workDir = tb_working_dir.Text;
                                    // Drops a single trailing backslash so the joined paths below
                                    // don't get a doubled separator.
                                    if (workDir[workDir.Count() - 1] == '\\')
                                        workDir = workDir.Substring(0, workDir.Count() - 1);

                                    // Write access is tested on the folder as typed, before any
                                    // subfolder is created.
                                    if (Utils.hasWriteAccessToFolder(tb_working_dir.Text))
                                    {
                                        // Creates Assessments\<name>\Shape Data and any missing
                                        // parents; an existing folder is reused without error.
                                        if (!Directory.Exists(workDir + "\\Assessments\\" + tb_name.Text + "\\Shape Data"))
                                        {
                                            Directory.CreateDirectory(workDir + "\\Assessments\\" + tb_name.Text + "\\Shape Data");
                                        }

                                        // Example: folder C:\Work\ and name Field1 give
                                        // C:\Work\Assessments\Field1\Shape Data\Field1.shp. Only
                                        // the path is set here; no file is created.
                                        filePath = workDir + "\\Assessments\\" + tb_name.Text + "\\Shape Data\\" + tb_name.Text + ".shp";
                                        this.DialogResult = DialogResult.OK;
                                        this.Close();
                                    }
                                    else
                                    {
                                        ErrorForm.show(this, "You do not have access to write to this directory");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        LocationMessageBox.show(this, "You must name your layer");
                    }

                }
                else
                {
                    LocationMessageBox.show(this, "Your working directory does not exist");
                }
            }

            /// <summary>
            /// Pressing Enter in the name box runs the same validation as clicking Create.
            /// </summary>
            private void tb_name_KeyDown(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Return)
                    btn_create_Click(sender, e);
            }

            /// <summary>
            /// Releases the designer container, if any, before the base form disposes its controls.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Builds the two-row layout. Tab order goes name, Create, Cancel, Browse, and the
            /// read-only folder box is skipped. The icon comes from the form's resources.
            /// </summary>
            private void InitializeComponent()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateLayerForm));
                this.lbl_dir = new System.Windows.Forms.Label();
                this.tb_working_dir = new System.Windows.Forms.TextBox();
                this.btn_browse = new System.Windows.Forms.Button();
                this.lbl_name = new System.Windows.Forms.Label();
                this.tb_name = new System.Windows.Forms.TextBox();
                this.btn_cancel = new System.Windows.Forms.Button();
                this.btn_create = new System.Windows.Forms.Button();
                this.SuspendLayout();

                lbl_dir.AutoSize = true;
                lbl_dir.Location = new System.Drawing.Point(14, 16);
                lbl_dir.Name = "lbl_dir";
                lbl_dir.Size = new System.Drawing.Size(107, 13);
                lbl_dir.TabIndex = 0;
                lbl_dir.Text = "Workspace Directory";

                tb_working_dir.Anchor = System.Windows.Forms.AnchorStyles.Top |
                                        System.Windows.Forms.AnchorStyles.Bottom |
                                        System.Windows.Forms.AnchorStyles.Left |
                                        System.Windows.Forms.AnchorStyles.Right;
                tb_working_dir.Location = new System.Drawing.Point(127, 13);
                tb_working_dir.Name = "tb_working_dir";
                tb_working_dir.ReadOnly = true;
                tb_working_dir.Size = new System.Drawing.Size(327, 20);
                tb_working_dir.TabIndex = 5;
                tb_working_dir.TabStop = false;

                btn_browse.Anchor = System.Windows.Forms.AnchorStyles.Top |
                                    System.Windows.Forms.AnchorStyles.Right;
                btn_browse.Location = new System.Drawing.Point(460, 11);
                btn_browse.Name = "btn_browse";
                btn_browse.Size = new System.Drawing.Size(75, 23);
                btn_browse.TabIndex = 4;
                btn_browse.Text = "Browse";
                btn_browse.UseVisualStyleBackColor = true;
                btn_browse.Click += new System.EventHandler(this.btn_browse_Click);

                lbl_name.AutoSize = true;
                lbl_name.Location = new System.Drawing.Point(57, 43);
                lbl_name.Name = "lbl_name";
                lbl_name.Size = new System.Drawing.Size(64, 13);
                lbl_name.TabIndex = 3;
                lbl_name.Text = "Layer Name";

                tb_name.Anchor = System.Windows.Forms.AnchorStyles.Top |
                                 System.Windows.Forms.AnchorStyles.Bottom |
                                 System.Windows.Forms.AnchorStyles.Left |
                                 System.Windows.Forms.AnchorStyles.Right;
                tb_name.Location = new System.Drawing.Point(128, 40);
                tb_name.Name = "tb_name";
                tb_name.Size = new System.Drawing.Size(326, 20);
                tb_name.TabIndex = 1;
                tb_name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_name_KeyDown);

                btn_cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom |
                                    System.Windows.Forms.AnchorStyles.Right;
                btn_cancel.Location = new System.Drawing.Point(464, 89);
                btn_cancel.Name = "btn_cancel";
                btn_cancel.Size = new System.Drawing.Size(75, 23);
                btn_cancel.TabIndex = 3;
                btn_cancel.Text = "Cancel";
                btn_cancel.UseVisualStyleBackColor = true;
                btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);

                btn_create.Anchor = System.Windows.Forms.AnchorStyles.Bottom |
                                    System.Windows.Forms.AnchorStyles.Right;
                btn_create.Location = new System.Drawing.Point(383, 89);
                btn_create.Name = "btn_create";
                btn_create.Size = new System.Drawing.Size(75, 23);
                btn_create.TabIndex = 2;
                btn_create.Text = "Create";
                btn_create.UseVisualStyleBackColor = true;
                btn_create.Click += new System.EventHandler(this.btn_create_Click);

                this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
                this.ClientSize = new System.Drawing.Size(551, 124);
                this.Controls.Add(this.btn_create);
                this.Controls.Add(this.btn_cancel);
                this.Controls.Add(this.tb_name);
                this.Controls.Add(this.lbl_name);
                this.Controls.Add(this.btn_browse);
                this.Controls.Add(this.tb_working_dir);
                this.Controls.Add(this.lbl_dir);
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.Name = "CreateLayerForm";
                this.Text = "Create New Area of Analysis";

                this.ResumeLayout(false);
                this.PerformLayout();
            }

            #region Windows Form Designer generated code

            /// <summary>
            /// Stays null unless components are added to it; Dispose checks for null before
            /// disposing it.
            /// </summary>
            private System.ComponentModel.IContainer components = null;


            /// <summary>
            /// Controls created in InitializeComponent; tb_working_dir and tb_name hold the values
            /// that btn_create_Click validates.
            /// </summary>
            private Label lbl_dir;
            private TextBox tb_working_dir;
            private Button btn_browse;
            private Label lbl_name;
            private TextBox tb_name;

            private Button btn_cancel;
            private Button btn_create;

            #endregion
        }
    }
