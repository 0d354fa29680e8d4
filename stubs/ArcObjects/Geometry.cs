// Stand-in for ArcMap's object model (ESRI.ArcGIS.Geometry): polygons, points and polylines with their spatial
// reference, area, centroid, buffer and projection between WKID 4326 and 102003, done with NetTopologySuite and ProjNET.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Geometries;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;
using NtsPolygon = NetTopologySuite.Geometries.Polygon;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>
    /// Only the polygon member is defined in this stub; the library's enumeration also lists
    /// points, polylines and the other geometry kinds.
    /// </summary>
    public enum esriGeometryType { esriGeometryPolygon = 4 }
    public struct WKSPoint { public double X; public double Y; }

    public interface ISpatialReference { }
    public interface IGeometry { ISpatialReference SpatialReference { get; set; } void Project(ISpatialReference newReferenceSystem); }
    public interface IPoint : IGeometry { double X { get; set; } double Y { get; set; } void QueryCoords(out double x, out double y); }
    public interface IPointCollection
    {
        int PointCount { get; }
        IPoint get_Point(int index);
        IPointCollection Point { get; }                        // for `pc.Point[i]`
        [IndexerName("PointAt")] IPoint this[int index] { get; }
    }
    public interface IPointCollection4 : IPointCollection { }
    public interface IPolyline : IGeometry { double Length { get; } }
    public interface IPolygon : IGeometry { int ExteriorRingCount { get; } }
    public interface IPolygon2 : IPolygon { }
    public interface IArea { double Area { get; } IPoint Centroid { get; } }
    public interface ITopologicalOperator { IGeometry Buffer(double distance); }
    public interface ISpatialReferenceFactory
    {
        ISpatialReference CreateGeographicCoordinateSystem(int gcsType);
        ISpatialReference CreateProjectedCoordinateSystem(int pcsType);
    }
    public interface IGeometryBridge2 { void SetWKSPoints(IPointCollection4 pointCollection, ref WKSPoint[] points); }

    public class SpatialReferenceEnvironment : ISpatialReferenceFactory
    {
        public ISpatialReference CreateGeographicCoordinateSystem(int gcsType) => SpatialRef.FromCode(gcsType);
        public ISpatialReference CreateProjectedCoordinateSystem(int pcsType) => SpatialRef.FromCode(pcsType);
    }
    public class SpatialReferenceEnvironmentClass : SpatialReferenceEnvironment { }

    public class GeometryEnvironment : IGeometryBridge2
    {
        /// <summary>
        /// Only a Polyline is accepted here, and any other point collection, a polygon included,
        /// fails the cast; ArcObjects sets the vertices of any IPointCollection4 passed to it.
        /// </summary>
        public void SetWKSPoints(IPointCollection4 pointCollection, ref WKSPoint[] points)
        {
            ((Polyline)pointCollection).points = points.Select(p => new Coordinate(p.X, p.Y)).ToList();
        }
    }

    /// <summary>A coordinate system known by its WKID (4326, 102003) or read from a .prj file.</summary>
    internal sealed class SpatialRef : ISpatialReference
    {
        const string Wgs84 = "GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]";
        const string UsaAlbers = "PROJCS[\"USA_Contiguous_Albers_Equal_Area_Conic\",GEOGCS[\"GCS_North_American_1983\",DATUM[\"D_North_American_1983\",SPHEROID[\"GRS_1980\",6378137.0,298.257222101]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]],PROJECTION[\"Albers\"],PARAMETER[\"False_Easting\",0.0],PARAMETER[\"False_Northing\",0.0],PARAMETER[\"Central_Meridian\",-96.0],PARAMETER[\"Standard_Parallel_1\",29.5],PARAMETER[\"Standard_Parallel_2\",45.5],PARAMETER[\"Latitude_Of_Origin\",37.5],UNIT[\"Meter\",1.0]]";

        internal readonly int Code;
        internal readonly string Wkt;
        readonly MathTransform toGeographic, fromGeographic;   // null for a geographic system

        SpatialRef(int code, string wkt)
        {
            Code = code;
            Wkt = wkt;
            if (new CoordinateSystemFactory().CreateFromWkt(wkt) is ProjectedCoordinateSystem p)
            {
                fromGeographic = new CoordinateTransformationFactory().CreateFromCoordinateSystems(p.GeographicCoordinateSystem, p).MathTransform;
                toGeographic = fromGeographic.Inverse();
            }
        }

        /// <summary>
        /// Only the codes 4326 and 102003 are known in this stub, and any other code throws
        /// ArgumentException; the ArcObjects factory accepts the many well-known IDs in its own
        /// list.
        /// </summary>
        internal static SpatialRef FromCode(int code)
        {
            if (code == 4326) return new SpatialRef(code, Wgs84);
            if (code == 102003) return new SpatialRef(code, UsaAlbers);
            throw new ArgumentException("Spatial reference " + code + " is not known here");
        }

        internal static SpatialRef FromWkt(string wkt)
        {
            if (string.IsNullOrWhiteSpace(wkt)) return null;
            if (wkt.Contains("USA_Contiguous_Albers_Equal_Area_Conic")) return FromCode(102003);
            if (wkt.Contains("GCS_WGS_1984") && !wkt.StartsWith("PROJCS")) return FromCode(4326);
            return new SpatialRef(0, wkt);
        }

        internal static bool Same(ISpatialReference a, ISpatialReference b) =>
            a == b || ((SpatialRef)a).Code != 0 && ((SpatialRef)a).Code == ((SpatialRef)b).Code;

        /// <summary>Like ArcMap with no geographic transformation: the datums are taken as the same.</summary>
        internal static Func<Coordinate, Coordinate> Transform(ISpatialReference from, ISpatialReference to)
        {
            var a = (SpatialRef)from;
            var b = (SpatialRef)to;
            return c =>
            {
                double x = c.X, y = c.Y;
                a.toGeographic?.Transform(ref x, ref y);
                b.fromGeographic?.Transform(ref x, ref y);
                return new Coordinate(x, y);
            };
        }
    }

    /// <summary>What the geometries share: the spatial reference, Project and the deep copy.</summary>
    public abstract class GeometryBase : IGeometry
    {
        internal static readonly GeometryFactory Factory = new GeometryFactory();

        public ISpatialReference SpatialReference { get; set; }

        /// <summary>Reprojects in place; a geometry with no spatial reference only takes the new one.</summary>
        public void Project(ISpatialReference newReferenceSystem)
        {
            if (SpatialReference != null && newReferenceSystem != null && !SpatialRef.Same(SpatialReference, newReferenceSystem))
                Map(SpatialRef.Transform(SpatialReference, newReferenceSystem));
            SpatialReference = newReferenceSystem;
        }

        internal abstract void Map(Func<Coordinate, Coordinate> f);
        internal abstract GeometryBase Clone();
    }

    public class PointClass : GeometryBase, IPoint
    {
        public PointClass(double x, double y, ISpatialReference spatialReference) { X = x; Y = y; SpatialReference = spatialReference; }
        public double X { get; set; }
        public double Y { get; set; }
        public void QueryCoords(out double x, out double y) { x = X; y = Y; }
        internal override void Map(Func<Coordinate, Coordinate> f) { var c = f(new Coordinate(X, Y)); X = c.X; Y = c.Y; }
        internal override GeometryBase Clone() => new PointClass(X, Y, SpatialReference);
    }

    public class Polyline : GeometryBase, IPolyline, IPointCollection4
    {
        internal List<Coordinate> points = new List<Coordinate>();
        public double Length => Enumerable.Range(1, Math.Max(0, points.Count - 1)).Sum(i => points[i - 1].Distance(points[i]));
        public int PointCount => points.Count;
        public IPoint get_Point(int index) => new PointClass(points[index].X, points[index].Y, SpatialReference);
        public IPointCollection Point => this;
        [IndexerName("PointAt")] public IPoint this[int index] => get_Point(index);
        internal override void Map(Func<Coordinate, Coordinate> f) => points = points.Select(f).ToList();
        internal override GeometryBase Clone() => new Polyline { points = points.Select(c => c.Copy()).ToList(), SpatialReference = SpatialReference };
    }

    /// <summary>
    /// A polygon of one or more parts, each an outer ring with its holes. As in ArcMap, outer rings run clockwise
    /// and holes counter-clockwise; its points are every ring's vertices in order, closing vertex included.
    /// </summary>
    public class PolygonClass : GeometryBase, IPolygon2, IArea, IPointCollection4, ITopologicalOperator
    {
        internal NtsPolygon[] parts;
        Coordinate[] coordinates;

        public PolygonClass(NtsGeometry geometry, ISpatialReference spatialReference)
        {
            parts = Enumerable.Range(0, geometry.NumGeometries).Select(i => (NtsPolygon)geometry.GetGeometryN(i))
                .Where(p => !p.IsEmpty).Select(p => Factory.CreatePolygon(Ring(p.Shell, false), p.Holes.Select(h => Ring(h, true)).ToArray())).ToArray();
            SpatialReference = spatialReference;
        }

        static LinearRing Ring(LinearRing r, bool ccw) =>
            Orientation.IsCCW(r.CoordinateSequence) == ccw ? r : Factory.CreateLinearRing(Enumerable.Reverse(r.Coordinates).ToArray());

        /// <summary>The NetTopologySuite form: a Polygon, or a MultiPolygon for several parts.</summary>
        public NtsGeometry ToNts() => parts.Length == 1 ? (NtsGeometry)parts[0] : Factory.CreateMultiPolygon(parts);

        internal IEnumerable<LinearRing> Rings => parts.SelectMany(p => new[] { p.Shell }.Concat(p.Holes));
        Coordinate[] Coordinates => coordinates ?? (coordinates = Rings.SelectMany(r => r.Coordinates).ToArray());

        public int ExteriorRingCount => parts.Length;
        public double Area => ToNts().Area;
        public IPoint Centroid { get { var c = ToNts().Centroid; return new PointClass(c.X, c.Y, SpatialReference); } }
        public IGeometry Buffer(double distance) => new PolygonClass(ToNts().Buffer(distance), SpatialReference);

        public int PointCount => Coordinates.Length;
        public IPoint get_Point(int index) { var c = Coordinates[index]; return new PointClass(c.X, c.Y, SpatialReference); }
        public IPointCollection Point => this;
        [IndexerName("PointAt")] public IPoint this[int index] => get_Point(index);

        internal override void Map(Func<Coordinate, Coordinate> f)
        {
            LinearRing R(LinearRing r) => Factory.CreateLinearRing(r.Coordinates.Select(f).ToArray());
            parts = parts.Select(p => Factory.CreatePolygon(R(p.Shell), p.Holes.Select(R).ToArray())).ToArray();
            coordinates = null;
        }

        internal override GeometryBase Clone() { var c = (PolygonClass)MemberwiseClone(); c.Map(p => p.Copy()); return c; }
    }
}
