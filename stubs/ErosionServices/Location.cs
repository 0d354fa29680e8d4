// Stands in for the remote erosion services' location services (soils, climate, CMZ, state/county). Answers are
// derived from the coordinates sent; soil map units and components are derived from their keys alone, so a model
// request that sends a component key back gets the same soil.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ErosionServices
{
    internal class Component
    {
        public string Cokey, Mukey, Musym, Name, Texture;
        public int Number, Count;
        public double Pct, K, T, Sand, Om, Slope, Length, Frag;
    }

    internal static class Location
    {
        private const double Cell = 0.005; // degrees: one soil map unit per cell
        private static readonly string[] Series = { "Clarion", "Nicollet", "Webster", "Canisteo", "Harps", "Okoboji", "Tama",
            "Muscatine", "Fayette", "Downs", "Holdrege", "Hastings", "Crete", "Valentine", "Barnes", "Palouse" };
        private static readonly string[] Classes = { "0 to 2", "2 to 5", "5 to 9", "9 to 14", "14 to 18" };
        private static readonly double[] ClassSlope = { 1, 3.5, 7, 11.5, 16 };
        // texture, sand %, K, organic matter %
        private static readonly object[][] Textures = {
            new object[] { "loam", 40.0, 0.28, 3.0 }, new object[] { "silt loam", 15.0, 0.37, 2.5 },
            new object[] { "clay loam", 30.0, 0.24, 3.5 }, new object[] { "sandy loam", 65.0, 0.20, 1.5 },
            new object[] { "loamy sand", 82.0, 0.15, 0.8 }, new object[] { "silty clay loam", 8.0, 0.32, 3.8 } };
        private static readonly string[] Counties = { "Story", "Boone", "Polk", "Marshall", "Hamilton", "Hardin", "Jasper",
            "Dallas", "Greene", "Franklin", "Clay", "Lincoln", "Washington", "Jefferson", "Madison", "Adams" };
        private static readonly string[] Stations = { "CENTERVILLE", "FAIRVIEW", "GREENVILLE", "SPRINGFIELD", "RIVERSIDE",
            "OAKDALE", "MILLBROOK", "CLINTON", "SALEM", "MARION", "GENEVA", "AUBURN" };
        // Rough state boxes: code, west, south, east, north. Searched smallest first; none matches outside them.
        private static readonly string StateBoxes =
            "AL -88.47 30.22 -84.89 35.01;AZ -114.82 31.33 -109.05 37.00;AR -94.62 33.00 -89.64 36.50;CA -124.41 32.53 -114.13 42.01;" +
            "CO -109.06 36.99 -102.04 41.00;CT -73.73 40.98 -71.79 42.05;DE -75.79 38.45 -75.05 39.84;FL -87.63 24.52 -80.03 31.00;" +
            "GA -85.61 30.36 -80.84 35.00;ID -117.24 41.99 -111.04 49.00;IL -91.51 36.97 -87.02 42.51;IN -88.10 37.77 -84.78 41.76;" +
            "IA -96.64 40.38 -90.14 43.50;KS -102.05 36.99 -94.59 40.00;KY -89.57 36.50 -81.96 39.15;LA -94.04 28.93 -88.82 33.02;" +
            "ME -71.08 43.06 -66.95 47.46;MD -79.49 37.91 -75.05 39.72;MA -73.51 41.24 -69.93 42.89;MI -90.42 41.70 -82.41 48.31;" +
            "MN -97.24 43.50 -89.49 49.38;MS -91.66 30.17 -88.10 35.00;MO -95.77 35.99 -89.10 40.61;MT -116.05 44.36 -104.04 49.00;" +
            "NE -104.05 40.00 -95.31 43.00;NV -120.01 35.00 -114.04 42.00;NH -72.56 42.70 -70.61 45.31;NJ -75.56 38.93 -73.89 41.36;" +
            "NM -109.05 31.33 -103.00 37.00;NY -79.76 40.50 -71.86 45.02;NC -84.32 33.84 -75.46 36.59;ND -104.05 45.94 -96.55 49.00;" +
            "OH -84.82 38.40 -80.52 41.98;OK -103.00 33.62 -94.43 37.00;OR -124.57 41.99 -116.46 46.29;PA -80.52 39.72 -74.69 42.27;" +
            "RI -71.86 41.15 -71.12 42.02;SC -83.35 32.03 -78.54 35.22;SD -104.06 42.48 -96.44 45.95;TN -90.31 34.98 -81.65 36.68;" +
            "TX -106.65 25.84 -93.51 36.50;UT -114.05 37.00 -109.04 42.00;VT -73.44 42.73 -71.46 45.02;VA -83.68 36.54 -75.24 39.47;" +
            "WA -124.85 45.54 -116.92 49.00;WV -82.64 37.20 -77.72 40.64;WI -92.89 42.49 -86.25 47.31;WY -111.06 40.99 -104.05 45.01";
        private static readonly List<Tuple<string, double[]>> States = StateBoxes.Split(';')
            .Select(e => e.Split(' ')).Select(p => Tuple.Create(p[0], p.Skip(1).Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray()))
            .OrderBy(t => (t.Item2[2] - t.Item2[0]) * (t.Item2[3] - t.Item2[1])).ToList();

        /// <summary>FNV-1a with a final mix: the same text gives the same number in every run.</summary>
        internal static uint Hash(string s)
        {
            uint h = 2166136261;
            foreach (char c in s) { h ^= c; h *= 16777619; }
            h ^= h >> 16; h *= 0x85ebca6b; h ^= h >> 13; h *= 0xc2b2ae35; h ^= h >> 16;
            return h;
        }

        private static string Pick(string[] list, string seed)
        {
            return list[Hash(seed) % list.Length];
        }

        // ---- soils ----

        internal static JObject Soils(JObject req)
        {
            JObject geo;
            Program.Params(req).TryGetValue("aoa_geometry", out geo);
            var rings = new List<double[][]>();
            if (geo != null) Rings(geo["coordinates"], rings);
            if (rings.Count == 0) return Program.Failed("no aoa_geometry polygon was sent");

            // Area on the sphere (signed per ring, so holes wound the other way subtract), in acres.
            double area = 0;
            foreach (var r in rings)
                for (int i = 0; i + 1 < r.Length; i++)
                    area += (r[i + 1][0] - r[i][0]) * Math.PI / 180 * (2 + Math.Sin(r[i][1] * Math.PI / 180) + Math.Sin(r[i + 1][1] * Math.PI / 180));
            area = Math.Abs(area * 6378137.0 * 6378137.0 / 2) / 4046.8564224;

            // Share of each soil cell: a grid of sample points over the bounding box, kept when inside (even-odd).
            var all = rings.SelectMany(r => r).ToList();
            double x0 = all.Min(p => p[0]), x1 = all.Max(p => p[0]), y0 = all.Min(p => p[1]), y1 = all.Max(p => p[1]);
            var cells = new Dictionary<string, int>();
            const int n = 12;
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                {
                    double x = x0 + (x1 - x0) * (i + 0.5) / n, y = y0 + (y1 - y0) * (j + 0.5) / n;
                    if (Inside(rings, x, y))
                    {
                        string c = Mukey(x, y);
                        cells[c] = (cells.ContainsKey(c) ? cells[c] : 0) + 1;
                    }
                }
            if (cells.Count == 0) cells[Mukey(all.Average(p => p[0]), all.Average(p => p[1]))] = 1;
            // The four largest map units share the whole area.
            var kept = cells.OrderByDescending(c => c.Value).ThenBy(c => c.Key).Take(4).ToList();
            int total = kept.Sum(c => c.Value);

            var units = new JArray();
            foreach (var c in kept)
            {
                var comps = Enumerable.Range(1, Component(c.Key + ":1").Count).Select(i => Component(c.Key + ":" + i)).ToList();
                Component first = comps[0];
                units.Add(new JArray(
                    Program.Item("mukey", c.Key),
                    Program.Item("muname", first.Name + " " + first.Texture + ", " + Classes["ABCDE".IndexOf(first.Musym.Last())] + " percent slopes"),
                    Program.Item("musym", first.Musym),
                    Program.Item("area", Program.Round(area * c.Value / total)),
                    Program.Item("Components", new JArray(comps.Select(s => new JArray(
                        Program.Item("cokey", s.Cokey), Program.Item("compname", s.Name), Program.Item("area_pct", s.Pct),
                        Program.Item("tfact", s.T), Program.Item("slope_r", s.Slope), Program.Item("length_r", s.Length),
                        Program.Item("sandtotal_r", s.Sand),
                        Program.Item("water horizons", new JArray((object)new JArray(Program.Item("kffact", s.K), Program.Item("fragvol_r", s.Frag)))),
                        Program.Item("wind horizons", new JArray((object)new JArray(Program.Item("hzdept_r", 0), Program.Item("om_r", s.Om))))))))));
            }
            return Program.Finished(Program.Item("total_area", Program.Round(area)), Program.Item("map_units", units));
        }

        /// <summary>Collects the rings ([[x,y],...]) of a Polygon or MultiPolygon coordinate array.</summary>
        private static void Rings(JToken t, List<double[][]> rings)
        {
            var a = t as JArray;
            if (a == null || a.Count == 0) return;
            var p = a[0] as JArray;
            if (p != null && p.Count >= 2 && (p[0].Type == JTokenType.Float || p[0].Type == JTokenType.Integer))
                rings.Add(a.Select(q => new[] { (double)q[0], (double)q[1] }).ToArray());
            else
                foreach (JToken c in a) Rings(c, rings);
        }

        private static bool Inside(List<double[][]> rings, double x, double y)
        {
            bool inside = false;
            foreach (var r in rings)
                for (int i = 0, j = r.Length - 1; i < r.Length; j = i++)
                    if ((r[i][1] > y) != (r[j][1] > y) && x < (r[j][0] - r[i][0]) * (y - r[i][1]) / (r[j][1] - r[i][1]) + r[i][0])
                        inside = !inside;
            return inside;
        }

        private static string Mukey(double lon, double lat)
        {
            // The map unit key is a hash of the 0.005-degree cell that holds the point, folded
            // into 100000 to 999999. Every point in one cell therefore gets the same key. The real
            // soils service instead answers with the keys of mapped soil survey units.
            return (100000 + Hash("mu " + Math.Floor(lon / Cell) + " " + Math.Floor(lat / Cell)) % 900000).ToString();
        }

        /// <summary>The soil component a key "mukey:n" stands for, or null if the key names none.</summary>
        internal static Component Component(string cokey)
        {
            string[] k = (cokey ?? "").Split(':');
            int number;
            if (k.Length != 2 || k[0].Length == 0 || !k[0].All(char.IsDigit) || !int.TryParse(k[1], out number)) return null;
            uint m = Hash(k[0]), h = Hash(cokey);
            int count = 1 + (int)(m / 45000 % 3);
            if (number < 1 || number > count) return null;
            int cls = "AABBBCCDE"[(int)(m / 9000 % 9)] - 'A';
            object[] tex = Textures[h % Textures.Length];
            double jitter = 0.9 + 0.2 * (h >> 8 & 0xff) / 255.0;
            double first = count == 1 ? 85 + m % 11 : count == 2 ? 60 + m % 21 : 50 + m % 16;
            double pct = number == 1 ? first : count == 2 ? 100 - first - 5 : number == 2 ? Math.Round((100 - first) * 0.6) : 100 - first - Math.Round((100 - first) * 0.6) - 5;
            double slope = Math.Round(ClassSlope[cls] * (0.8 + 0.4 * (h >> 16 & 0xff) / 255.0), 1);
            return new Component
            {
                Cokey = cokey, Mukey = k[0], Number = number, Count = count,
                Musym = (1000 + m % 9000).ToString() + (char)('A' + cls),
                Name = Series[(m / 135000 + (uint)(number - 1) * 7) % Series.Length],
                Texture = (string)tex[0], Pct = pct,
                Sand = Math.Round((double)tex[1] * jitter), K = Math.Round((double)tex[2] * jitter, 2), Om = Math.Round((double)tex[3] * jitter, 1),
                T = 3 + (h >> 24) % 3, Slope = slope, Length = Math.Round(350 / (1 + slope / 4)), Frag = (h >> 28) % 4,
            };
        }

        // ---- climate, CMZ, state/county ----

        private static void Point(JObject req, out double lat, out double lon)
        {
            var prm = Program.Params(req);
            lat = Program.Num(Program.Value(prm, "latitude"), double.NaN);
            lon = Program.Num(Program.Value(prm, "longitude"), double.NaN);
        }

        internal static string State(double lat, double lon)
        {
            var s = States.FirstOrDefault(t => lon >= t.Item2[0] && lat >= t.Item2[1] && lon <= t.Item2[2] && lat <= t.Item2[3]);
            return s == null ? null : s.Item1;
        }

        internal static string County(double lat, double lon)
        {
            return Pick(Counties, "county " + Math.Floor(lat / 0.4) + " " + Math.Floor(lon / 0.4));
        }

        internal static string Station(double lat, double lon, double size)
        {
            return Pick(Stations, "station " + size + " " + Math.Floor(lat / size) + " " + Math.Floor(lon / size));
        }

        /// <summary>The climate file of a point: climates/USA/&lt;state&gt;/&lt;county&gt;/&lt;station&gt;.xml, or null outside the states.</summary>
        internal static string ClimateFile(double lat, double lon)
        {
            string st = State(lat, lon);
            // The station name comes from a fixed list through a hash of the 0.25-degree cell, so
            // it names no real weather station. Points in the same state, 0.4-degree county cell
            // and 0.25-degree station cell always get the same file.
            return st == null ? null : "climates/USA/" + st + "/" + County(lat, lon) + "/" + Station(lat, lon, 0.25) + ".xml";
        }

        internal static JObject Climate(JObject req)
        {
            double lat, lon;
            Point(req, out lat, out lon);
            string file = ClimateFile(lat, lon);
            return file == null ? Program.Failed("no climate station found for this location") : Program.Finished(Program.Item("climate", file));
        }

        internal static JObject Cmz(JObject req)
        {
            double lat, lon;
            Point(req, out lat, out lon);
            if (double.IsNaN(lat) || double.IsNaN(lon)) return Program.Failed("latitude and longitude are required");
            // The zone number is worked out from a 4-degree longitude and latitude grid, not
            // looked up in mapped crop management zones. For example, lon -93 and lat 42 give
            // floor(32/4)*7 + floor(18/4) = 56 + 4 = 60, then 60 % 76 = 60, so the answer is "CMZ
            // 61".
            int zone = 1 + (int)(Math.Abs(Math.Floor((lon + 125) / 4) * 7 + Math.Floor((lat - 24) / 4)) % 76);
            return Program.Finished(Program.Item("cmz", "CMZ " + zone.ToString("00")));
        }

        internal static JObject StateCounty(JObject req)
        {
            double lat, lon;
            Point(req, out lat, out lon);
            string st = State(lat, lon);
            return Program.Finished(Program.Item("state", st ?? ""), Program.Item("county", st == null ? "" : County(lat, lon)));
        }
    }
}
