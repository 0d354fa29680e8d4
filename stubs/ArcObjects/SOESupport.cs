// Stand-in for ArcMap's object model (ESRI.ArcGIS.SOESupport): Conversion between polygons and Esri JSON
// ({"rings":[[[x,y],…]],"spatialReference":{"wkid":…}}).
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.SOESupport
{
    public static class Conversion
    {
        /// <summary>
        /// Only a PolygonClass is accepted in this stub, and other geometries fail the cast;
        /// SOESupport converts other geometry kinds as well.
        /// </summary>
        public static byte[] ToJson(IGeometry geometry)
        {
            var polygon = (PolygonClass)geometry;
            var json = new JSONObject();
            var rings = new JSONArray();
            foreach (var ring in polygon.Rings)
            {
                var points = new JSONArray();
                foreach (var c in ring.Coordinates) points.Add(new JSONArray { items = { c.X, c.Y } });
                rings.Add(points);
            }
            json.Add("rings", rings);
            if (polygon.SpatialReference is SpatialRef sr && sr.Code != 0)
            {
                var wkid = new JSONObject();
                wkid.Add("wkid", sr.Code);
                json.Add("spatialReference", wkid);
            }
            return Encoding.ASCII.GetBytes(json.ToJSONString());
        }

        /// <summary>
        /// Clockwise rings are outer rings, counter-clockwise ones holes of the outer ring holding them (or, held
        /// by none, outer rings themselves). Rings that are not closed are closed.
        /// </summary>
        public static IGeometry ToGeometry(string json, esriGeometryType type)
        {
            // The type argument is never read here, and the text always becomes a polygon;
            // SOESupport builds the geometry kind that the argument names.
            var obj = new JSONObject();
            obj.ParseString(json);
            obj.TryGetValueAsArray("rings", out IJSONArray rings);
            var parts = new List<(LinearRing shell, List<LinearRing> holes)>();
            var f = GeometryBase.Factory;
            for (int i = 0; i < rings.Count; i++)
            {
                rings.TryGetValueAsArray(i, out IJSONArray points);
                var coords = new List<Coordinate>();
                for (int j = 0; j < points.Count; j++)
                {
                    points.TryGetValueAsArray(j, out IJSONArray xy);
                    xy.TryGetValueAsDouble(0, out double x);
                    xy.TryGetValueAsDouble(1, out double y);
                    coords.Add(new Coordinate(x, y));
                }
                if (!coords[0].Equals2D(coords[coords.Count - 1])) coords.Add(coords[0].Copy());
                var ring = f.CreateLinearRing(coords.ToArray());
                var holder = Orientation.IsCCW(ring.CoordinateSequence)
                    ? parts.FindLast(p => f.CreatePolygon(p.shell).Covers(ring)) : default;
                if (holder.shell != null) holder.holes.Add(ring);
                else parts.Add((ring, new List<LinearRing>()));
            }
            ISpatialReference spatialReference = null;
            if (obj.TryGetValueAsObject("spatialReference", out IJSONObject sr) && sr.TryGetValueAsLong("wkid", out int wkid))
                spatialReference = SpatialRef.FromCode(wkid);
            var polygons = parts.Select(p => f.CreatePolygon(p.shell, p.holes.ToArray())).ToArray();
            return new PolygonClass(f.CreateMultiPolygon(polygons), spatialReference);
        }
    }
}
