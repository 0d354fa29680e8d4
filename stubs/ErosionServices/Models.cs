// Stands in for the remote erosion services' RUSLE2 (water) and WEPS (wind) model runs: submit, poll, report
// data and cancel. Results are computed from the request: A = R K LS C P for water; for wind a potential loss from
// location, sand, field fetch, barriers and management. A small daily cover/biomass simulation of the management
// drives C, the wind management factor and the report series the add-in graphs.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ErosionServices
{
    internal class Op
    {
        public int Day;
        public string Date, Name;
        public double Stir, Diesel, ResAdded, MaxLive;
        public bool Kill, Plant;
    }

    /// <summary>A management (LMOD object of a model request) as days from the start of its first year.</summary>
    internal class Mgmt
    {
        public string Name;
        public int Years;
        public List<Op> Ops = new List<Op>();

        private static readonly int[] MonthStart = { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334 };

        internal static int Doy(int month, int day)
        {
            return MonthStart[month - 1] + Math.Min(day, 28 + (month == 2 ? 0 : 3)) - 1;
        }

        /// <summary>OP_DATE years are zero-based ("0000-04-15") for RUSLE2, one-based for WEPS. Null if unreadable.</summary>
        internal static Mgmt Parse(JObject lmod, bool zeroBased, JObject cat)
        {
            var p = new Dictionary<string, JArray>();
            foreach (JObject o in ((lmod == null ? null : lmod.SelectToken("params.param") as JArray) ?? new JArray()).OfType<JObject>())
                p[(string)o["name"] ?? ""] = o["data"] as JArray ?? new JArray();
            if (!p.ContainsKey("OP_DATE") || p["OP_DATE"].Count == 0) return null;
            Func<string, int, JToken> at = (name, i) => p.ContainsKey(name) && i < p[name].Count ? p[name][i] : null;
            var m = new Mgmt { Name = (string)lmod["name"] ?? "" };
            int last = 0;
            for (int i = 0; i < p["OP_DATE"].Count; i++)
            {
                string[] d = ((string)p["OP_DATE"][i] ?? "").Split('-');
                int y, mo, da;
                if (d.Length != 3 || !int.TryParse(d[0], out y) || !int.TryParse(d[1], out mo) || !int.TryParse(d[2], out da) || mo < 1 || mo > 12 || da < 1 || da > 31)
                    return null;
                y -= zeroBased ? 0 : 1;
                if (y < 0) return null;
                last = Math.Max(last, y);
                JToken opPtr = at("OP_PTR", i), vegPtr = at("VEG_PTR", i);
                JObject op = Lmod.Find(cat, "operations", opPtr), crop = Lmod.Find(cat, "crops", vegPtr);
                string opText = opPtr == null || opPtr.Type != JTokenType.Object ? null : (string)opPtr["value"];
                bool kill = op != null && (op["processes"] as JArray ?? new JArray()).Any(x => (string)x["name"] == "OP_PROCESS_KILL_CROP")
                    || at("MAN_OP_VEG_CROP_YEAR_END_START", i) is JObject && (bool?)at("MAN_OP_VEG_CROP_YEAR_END_START", i)["value"] == true;
                double yield = Program.Num(at("MAN_OP_VEG_NUM_HARV_UNITS", i));
                if (yield <= 0 && crop != null) yield = Program.Num(crop["defaultYield"]);
                m.Ops.Add(new Op
                {
                    Day = y * 365 + Doy(mo, da), Date = (string)p["OP_DATE"][i],
                    Name = op != null ? (string)op["name"] : opText == null ? "" : opText.Substring(opText.LastIndexOf('\\') + 1),
                    Stir = op == null ? 0 : Program.Num(op["stir"]), Diesel = op == null ? 0 : Program.Num(op["diesel"]),
                    ResAdded = Program.Num(at("RES_ADDED", i)), Kill = kill,
                    Plant = !kill && vegPtr is JObject && vegPtr["value"] != null,
                    MaxLive = crop == null ? 5000 : yield * Program.Num(crop["residue_per_unit"], 50),
                });
            }
            JToken dur = at("DURATION_IN_MAN", 0);
            m.Years = Math.Max(Math.Max(1, (int)Program.Num(dur, 1)), last + 1);
            return m;
        }
    }

    /// <summary>Daily live biomass, standing and flat residue (lb/ac) over the management's years, after a warm-up cycle.</summary>
    internal class Sim
    {
        public int Days;
        public double[] Live, Standing, Flat, Below, Canopy, Cover;
        public double StirPerYear, InputsPerYear, Diesel;

        internal Sim(Mgmt m)
        {
            Days = m.Years * 365;
            Live = new double[Days]; Standing = new double[Days]; Flat = new double[Days]; Below = new double[Days];
            Canopy = new double[Days]; Cover = new double[Days];
            double live = 0, standing = 0, flat = 1500, below = 0, maxLive = 0, inputs = 0, stir = 0;
            int planted = 0;
            bool growing = false;
            for (int cycle = 0; cycle < 2; cycle++)
                for (int d = 0; d < Days; d++)
                {
                    int g = cycle * Days + d;
                    foreach (Op op in m.Ops.Where(o => o.Day == d))
                    {
                        if (op.Stir > 0)
                        {
                            double bury = Math.Min(0.95, op.Stir / 120), down = standing * Math.Min(1, op.Stir / 40);
                            standing -= down;
                            flat = (flat + down) * (1 - bury);
                        }
                        if (op.Kill && growing)
                        {
                            standing += 0.5 * live;
                            flat += 0.5 * live;
                            if (cycle == 1) inputs += live;
                            live = 0;
                            growing = false;
                        }
                        flat += op.ResAdded;
                        if (op.Plant)
                        {
                            growing = true;
                            planted = g;
                            maxLive = op.MaxLive;
                        }
                        if (cycle == 1)
                        {
                            inputs += op.ResAdded;
                            stir += op.Stir;
                            Diesel += op.Diesel;
                        }
                    }
                    if (growing) live = maxLive / (1 + Math.Exp(-((g - planted) - 70) / 12.0));
                    below = growing ? Math.Max(below * 0.995, 0.35 * live) : below * 0.995;
                    double fall = standing * 0.003;
                    standing = (standing - fall) * 0.999;
                    flat = (flat + fall) * 0.996;
                    if (cycle == 0) continue;
                    Live[d] = live; Standing[d] = standing; Flat[d] = flat; Below[d] = below;
                    Canopy[d] = 1 - Math.Exp(-live / 2500);
                    Cover[d] = 1 - Math.Exp(-flat / 1800);
                }
            StirPerYear = stir / m.Years;
            InputsPerYear = inputs / m.Years;
        }

        internal static double Erosivity(int d)
        {
            double doy = d % 365;
            return 0.2 + Math.Exp(-Math.Pow((doy - 170) / 45, 2));
        }

        internal static double Windiness(int d)
        {
            double doy = d % 365;
            return 0.3 + Math.Exp(-Math.Pow((doy - 95) / 40, 2)) + 0.4 * Math.Exp(-Math.Pow((doy - 320) / 35, 2));
        }

        /// <summary>Daily water soil loss ratio (bare = 1) and its erosivity-weighted mean, the cover-management factor C.</summary>
        internal double WaterRatio(int d)
        {
            return Math.Exp(-3.5 * Cover[d]) * (1 - 0.6 * Canopy[d]);
        }

        internal double C
        {
            get
            {
                var r = Enumerable.Range(0, Days);
                return Math.Max(0.005, Math.Min(0.6, 0.5 * r.Sum(d => Erosivity(d) * WaterRatio(d)) / r.Sum(d => Erosivity(d))));
            }
        }

        internal double WindRatio(int d)
        {
            return Math.Exp(-4 * Cover[d]) * (1 - 0.8 * Canopy[d]) * Math.Exp(-Standing[d] / 2000);
        }

        /// <summary>Soil conditioning index and its organic matter, field operation and erosion subfactors.</summary>
        internal double[] Sci(double loss, double t)
        {
            Func<double, double> clamp = v => Math.Max(-1, Math.Min(1, v));
            double om = clamp(InputsPerYear / 6000 - 0.5), fo = clamp(1 - StirPerYear / 40), er = clamp((t - loss) / Math.Max(t, 0.1));
            return new[] { Program.Round(0.4 * om + 0.4 * fo + 0.2 * er), Program.Round(om), Program.Round(fo), Program.Round(er) };
        }
    }

    internal class Job
    {
        public string Model, Id;
        public JObject Finished, Report;
        public int Polls;
        public bool Canceled;
    }

    internal static class Models
    {
        private const int RunningPolls = 2;
        private static readonly Dictionary<string, Job> Jobs = new Dictionary<string, Job>();

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>Submitted with a suid, or Failed with an error for a request the model cannot take.</summary>
        internal static JObject Submit(string model, JObject req)
        {
            var job = new Job { Model = model, Id = Guid.NewGuid().ToString() };
            string error = model == "rusle2" ? Rusle2(req, job) : Weps(req, job);
            // first_poll is always 1000, and a job that Submit accepts already holds its finished
            // result and report. Only the poll count and the cancel flag change after that.
            var meta = new JObject { ["status"] = error == null ? "Submitted" : "Failed", ["suid"] = job.Id, ["first_poll"] = 1000, ["tstamp"] = Now() };
            if (error != null)
                meta["error"] = error;
            else
                lock (Jobs) Jobs[job.Id] = job;
            return new JObject { ["metainfo"] = meta };
        }

        /// <summary>Running for the first polls, then Finished; Canceled once canceled.</summary>
        internal static JObject Poll(string id)
        {
            Job job;
            lock (Jobs)
            {
                if (!Jobs.TryGetValue(id, out job)) return new JObject { ["error"] = "unknown job " + id };
                // A run here is never actually timed. Each poll only adds to the count: polls 1
                // and 2 answer Running, and the third and later polls answer Finished. A real
                // model run finishes when its computation does. While it is running, a WEPS job
                // reports progress of 100*1/3 = "33 %" and then 100*2/3 = "66 %".
                job.Polls++;
            }
            var meta = new JObject { ["status"] = "Running", ["suid"] = id, ["tstamp"] = Now() };
            if (job.Canceled)
                meta["status"] = "Canceled";
            else if (job.Polls > RunningPolls)
            {
                var done = (JObject)job.Finished.DeepClone();
                done["metainfo"]["tstamp"] = Now();
                return done;
            }
            else if (job.Model == "weps")
                meta["progress"] = 100 * job.Polls / (RunningPolls + 1) + " %";
            return new JObject { ["metainfo"] = meta };
        }

        internal static JObject ReportData(string id)
        {
            Job job;
            lock (Jobs) Jobs.TryGetValue(id, out job);
            if (job == null) return new JObject { ["error"] = "unknown job " + id };
            if (job.Canceled) return new JObject { ["error"] = "the run was canceled" };
            if (job.Polls <= RunningPolls) return new JObject { ["error"] = "not ready" };
            return job.Report;
        }

        internal static JObject Cancel(string id)
        {
            Job job;
            lock (Jobs) Jobs.TryGetValue(id, out job);
            if (job == null) return new JObject { ["error"] = "unknown job " + id };
            // Cancel only sets the flag. It stops no work, because none is running. A job canceled
            // even after it finished answers Canceled from then on, and its report data gives an
            // error.
            job.Canceled = true;
            return new JObject { ["ok"] = id + " canceled" };
        }

        private static JObject Done(Job job, JObject req, JArray results)
        {
            return new JObject
            {
                ["metainfo"] = new JObject { ["status"] = "Finished", ["suid"] = job.Id, ["tstamp"] = Now() },
                ["parameter"] = req["parameter"].DeepClone(),
                ["result"] = results,
            };
        }

        private static JArray Series(int days, Func<int, double> f)
        {
            return new JArray(Enumerable.Range(0, days).Select(d => f(d)).Select(v => (object)(v == 0 ? 0 : Math.Round(v, Math.Max(0, Math.Min(15, 5 - (int)Math.Floor(Math.Log10(Math.Abs(v)))))))));
        }

        private static double Clamp(double v, double lo, double hi)
        {
            return Math.Max(lo, Math.Min(hi, v));
        }

        private static string Rusle2(JObject req, Job job)
        {
            JObject cat = Lmod.Catalog();
            var prm = Program.Params(req);
            double lat = Program.Num(Program.Value(prm, "latitude"), double.NaN), lon = Program.Num(Program.Value(prm, "longitude"), double.NaN);
            if (double.IsNaN(lat) || double.IsNaN(lon)) return "latitude and longitude are required";
            var soilPtr = Program.Value(prm, "soilPtr") as JArray;
            Component soil = Location.Component(soilPtr == null || soilPtr.Count == 0 ? null : (string)soilPtr[0]);
            if (soil == null) return "the soil sent (soilPtr) is not known";
            var lens = (Program.Value(prm, "topo_length") as JArray ?? new JArray()).Select(t => Program.Num(t)).ToList();
            var steeps = (Program.Value(prm, "topo_steepness") as JArray ?? new JArray()).Select(t => Program.Num(t)).ToList();
            if (lens.Count == 0 || steeps.Count != lens.Count || lens.Any(l => l <= 0)) return "no valid slope segments were sent";
            var mans = Program.Value(prm, "managements") as JArray;
            if (mans == null || mans.Count == 0) return "no management was sent";
            var parsed = mans.Select(m => Mgmt.Parse(m.Type == JTokenType.Object ? m["lmod_file"] as JObject : null, true, cat)).ToList();
            if (parsed.Any(m => m == null)) return "a management sent has no readable operations";
            var sims = parsed.Select(m => new Sim(m)).ToList();

            // Strips: each management weighted by its strip length.
            var index = (Program.Value(prm, "man_index") as JArray ?? new JArray()).Select(t => (int)Program.Num(t)).ToList();
            var mlen = (Program.Value(prm, "man_length") as JArray ?? new JArray()).Select(t => Program.Num(t, 1)).ToList();
            if (index.Any(i => i < 0 || i >= sims.Count)) return "man_index names a management that was not sent";
            if (index.Count == 0) index = Enumerable.Range(0, sims.Count).ToList();
            Func<int, double> weight = i => i < mlen.Count && mlen[i] > 0 ? mlen[i] : 1;
            Func<Func<Sim, double>, double> mean = f => index.Select((m, i) => f(sims[m]) * weight(i)).Sum() / index.Select((m, i) => weight(i)).Sum();

            // LS of the segmented slope (length in ft, steepness in %).
            double ls = 0, x0 = 0;
            for (int j = 0; j < lens.Count; j++)
            {
                double sin = Math.Sin(Math.Atan(steeps[j] / 100)), beta = sin / 0.0896 / (3 * Math.Pow(sin, 0.8) + 0.56), m = beta / (1 + beta);
                double s = steeps[j] < 9 ? 10.8 * sin + 0.03 : 16.8 * sin - 0.5, x1 = x0 + lens[j];
                ls += s * (Math.Pow(x1, m + 1) - Math.Pow(x0, m + 1)) / Math.Pow(72.6, m);
                x0 = x1;
            }
            ls /= x0;
            // R is a straight-line function of position clamped to 10..700, not RUSLE2's climate
            // erosivity. For example, lat 42, lon -93 gives 40 + 9*12 + 12*3 = 184.
            double r = Clamp(40 + 9 * (lon + 105) + 12 * (45 - lat), 10, 700);
            Func<string, string, double> practice = (cname, pname) =>
            {
                JObject e = Lmod.Find(cat, cname, Program.Value(prm, pname));
                return e == null ? 1 : Program.Num(e["p"], 1);
            };
            double pf = practice("contours", "contour") * practice("strips", "strip_barrier") * practice("hydraulicElementSystems", "diversion");
            var rock = Program.Value(prm, "rockCover") as JArray ?? new JArray();
            double rockPct = rock.Count == 0 ? 0 : Program.Num(rock[0]);
            // Soil loss here is a single product of R, K, the segment LS, the
            // strip-length-weighted C of the small simulation, the three practice p values from
            // the catalog and a rock-cover factor. RUSLE2 instead computes it through its own
            // daily model and databases.
            double a = Program.Round(r * soil.K * ls * mean(x => x.C) * pf * Math.Exp(-0.035 * rockPct));

            Sim first = sims[index[0]];
            double[] sci = first.Sci(a, soil.T);
            string climate = Location.ClimateFile(lat, lon);
            var done = Done(job, req, new JArray(
                Program.Item("mgmtPtr", new JArray("managements\\man\\" + parsed[index[0]].Name)),
                Program.Item("soilPtr", new JArray("soils\\ssurgo\\" + soil.Musym + "\\" + soil.Name + ".xml")),
                Program.Item("climatePtr", climate == null ? "" : climate.Replace(".xml", "").Replace('/', '\\')),
                Program.Item("SLOPE_DEGRAD", a, "t/ac/yr"),
                Program.Item("SLOPE_EQUIV_DIESEL_USE_PER_AREA", Program.Round(mean(x => x.Diesel / (x.Days / 365))), "gal/ac/yr"),
                Program.Item("#RD:SOIL_COND_INDEX_PTR:SOIL_COND_INDEX_RESULT", sci[0]),
                Program.Item("SLOPE_T_VALUE", soil.T, "t/ac/yr"),
                Program.Item("SLOPE_DELIVERY", Program.Round(a * 0.8), "t/ac/yr")));
            foreach (JObject p in ((JArray)done["parameter"]).OfType<JObject>().Where(p => (string)p["name"] == "rockCover"))
                p["value"] = new JArray((p["value"] as JArray ?? new JArray()).Select(v => (object)Program.Num(v)));
            job.Finished = done;

            // Report data: daily series of the first strip's management; daily soil loss at an annual rate whose mean is A.
            double raw = Enumerable.Range(0, first.Days).Average(d => Sim.Erosivity(d) * first.WaterRatio(d));
            job.Report = new JObject
            {
                ["report"] = new JArray(
                    Program.Item("DAY_IN_SIM", string.Join(",", Enumerable.Range(0, first.Days).Select(d =>
                        { DateTime t = new DateTime(2001, 1, 1).AddDays(d % 365); return "\"" + t.Month + "/" + t.Day + "/" + d / 365 + "\""; }))),
                    Program.Item("SLOPE_SIM_DAY_DEGRAD", Series(first.Days, d => raw > 0 ? a * Sim.Erosivity(d) * first.WaterRatio(d) / raw : 0), "t/ac/yr"),
                    Program.Item("SEG_SIM_DAY_COVER_MASS_SUM", Series(first.Days, d => first.Flat[d]), "lb/ac"),
                    Program.Item("SEG_SIM_DAY_NET_SURF_COV", Series(first.Days, d => 100 * first.Cover[d]), "%"),
                    Program.Item("SEG_SIM_DAY_LIVE_BIOMASS", Series(first.Days, d => first.Live[d]), "lb/ac"),
                    Program.Item("SEG_SIM_DAY_CANOPY_COVER", Series(first.Days, d => 100 * first.Canopy[d]), "%"),
                    Program.Item("SEG_SIM_DAY_STAND_MASS_SUM", Series(first.Days, d => first.Standing[d]), "lb/ac"),
                    Program.Item("SOIL_COND_INDEX_OM_SUBFACTOR", sci[1]),
                    Program.Item("SOIL_COND_INDEX_ER_SUBFACTOR", sci[3]),
                    Program.Item("SOIL_COND_INDEX_FO_SUBFACTOR", sci[2])),
            };
            return null;
        }

        private static string Weps(JObject req, Job job)
        {
            JObject cat = Lmod.Catalog();
            var prm = Program.Params(req);
            var man = Program.Value(prm, "management") as JObject;
            Mgmt mgmt = Mgmt.Parse(man == null ? null : man["lmod_file"] as JObject, false, cat);
            if (mgmt == null) return "no management with operations was sent";
            Component soil = Location.Component((string)Program.Value(prm, "soil"));
            if (soil == null) return "the soil sent is not known";
            var barriers = Program.Value(prm, "wind_barriers") as JArray;
            if (barriers == null) return "wind_barriers were not sent";
            double lat = Program.Num(Program.Value(prm, "latitude"), double.NaN), lon = Program.Num(Program.Value(prm, "longitude"), double.NaN);
            if (double.IsNaN(lat) || double.IsNaN(lon)) return "latitude and longitude are required";
            double length = Program.Num(Program.Value(prm, "field_length")), width = Program.Num(Program.Value(prm, "field_width"));
            double orientation = Program.Num(Program.Value(prm, "field_orientation"));
            if (orientation < 0 || orientation > 360) return "field_orientation must be from 0 to 360 degrees";
            double len = length > 0 ? length : 660, wid = width > 0 ? width : len;

            // Fetch: the longest run of the prevailing wind across the field (length runs north-south before rotation).
            double windFrom = ((200 + 6 * (lat - 35)) % 360 + 360) % 360, phi = (windFrom - orientation) * Math.PI / 180;
            double fetch = Math.Min(Math.Abs(Math.Cos(phi)) < 1e-6 ? double.MaxValue : len / Math.Abs(Math.Cos(phi)),
                                    Math.Abs(Math.Sin(phi)) < 1e-6 ? double.MaxValue : wid / Math.Abs(Math.Sin(phi)));
            // Barriers on the upwind sides shelter about 10 heights downwind, less their porosity.
            double barrierF = 1;
            string[] sides = { "north", "south", "east", "west" };
            double[] azimuth = { 0, 180, 90, 270 };
            for (int i = 0; i < barriers.Count; i++)
            {
                var lmod = barriers[i].Type == JTokenType.Object && barriers[i]["value"] is JObject ? barriers[i]["value"]["lmod_file"] as JObject : null;
                if (lmod == null) continue;
                var data = (lmod.SelectToken("params.param") as JArray ?? new JArray()).OfType<JObject>()
                    .ToDictionary(o => (string)o["name"] ?? "", o => Program.Num((o["data"] as JArray ?? new JArray()).FirstOrDefault()));
                Func<string, double> get = k => data.ContainsKey(k) ? data[k] : 0;
                int side = Array.IndexOf(sides, (string)barriers[i].SelectToken("properties.placement"));
                double az = (side >= 0 ? azimuth[side] : azimuth[i % 4]) + orientation;
                double upwind = Math.Max(0, Math.Cos((windFrom - az) * Math.PI / 180));
                double shelter = 10 * get("WIND_BARRIER_HEIGHT") * 3.281 * (1 - get("WIND_BARRIER_POROSITY") / 100);
                barrierF *= 1 - upwind * Math.Min(0.6, shelter / fetch);
            }
            var sim = new Sim(mgmt);
            var days = Enumerable.Range(0, sim.Days);
            double mgmtF = days.Sum(d => Sim.Windiness(d) * sim.WindRatio(d)) / days.Sum(d => Sim.Windiness(d));
            double potential = Clamp(4 + 0.9 * (-90 - lon), 0.5, 20), erodibility = 0.15 + 1.2 * Math.Pow(soil.Sand / 100, 2);
            double rock = Program.Num(Program.Value(prm, "soil_rock_fragments"));
            // Wind loss is one product of a longitude-based potential clamped to 0.5..20, a
            // sand-based erodibility, a fetch term, the barrier factor, the windiness-weighted
            // management ratio and a rock term. It is not the output of WEPS's process model. For
            // example, lon -93 gives a potential of 4 + 0.9*3 = 6.7.
            double e = Program.Round(potential * erodibility * (1 - Math.Exp(-fetch / 1500)) * barrierF * mgmtF * Math.Exp(-0.05 * rock));
            // The saltation share is fixed by sand alone, from 0.4 at no sand to 0.8 at all sand,
            // and PM10 is always 8% of suspension. WEPS computes these per storm day.
            double saltShare = 0.4 + 0.4 * soil.Sand / 100;
            double[] sci = sim.Sci(e, soil.T);
            var done = Done(job, req, new JArray(
                Program.Item("wind_eros", e, "t/ac/yr"),
                Program.Item("saltation", Program.Round(e * saltShare), "t/ac/yr"),
                Program.Item("suspension", Program.Round(e * (1 - saltShare)), "t/ac/yr"),
                Program.Item("pm10", Program.Round(0.08 * e * (1 - saltShare)), "t/ac/yr"),
                Program.Item("soil_conditioning_index", sci[0]),
                Program.Item("diesel_energy", Program.Round(sim.Diesel), "gal/ac"),
                Program.Item("cli_station", Location.Station(lat, lon, 0.25)),
                Program.Item("wind_station", Location.Station(lat, lon, 1.0)),
                Program.Item("average_biomass", Program.Round(days.Average(d => sim.Flat[d] + sim.Standing[d] + sim.Live[d]) / 2000), "t/ac")));
            foreach (JObject p in ((JArray)done["parameter"]).OfType<JObject>())
                if (new[] { "field_length", "field_width", "field_orientation" }.Contains((string)p["name"]))
                    p["value"] = Program.Num(p["value"]);
            job.Finished = done;

            // Report data: one entry per day of years 1..N (no 29 February); daily losses sum to E a year.
            double raw = days.Sum(d => Sim.Windiness(d) * sim.WindRatio(d));
            Func<int, double> loss = d => raw > 0 ? e * mgmt.Years * Sim.Windiness(d) * sim.WindRatio(d) / raw : 0;
            Func<int, string> date = d => { DateTime t = new DateTime(2001, 1, 1).AddDays(d % 365); return (d / 365 + 1) + "-" + t.ToString("MM-dd"); };
            const double kgm2 = 8921.8; // lb/ac per kg/m2
            var ops = mgmt.Ops.Where(o => o.Name != "").OrderBy(o => o.Day).ToList();
            job.Report = new JObject
            {
                ["report"] = new JArray(
                    Program.Item("output.startdate", new JArray(days.Select(d => (object)date(d)))),
                    Program.Item("output.operation", new JArray(days.Select(d => (object)string.Join(", ", ops.Where(o => o.Day == d).Select(o => o.Name))))),
                    Program.Item("output.tot_loss", Series(sim.Days, loss), "t/ac"),
                    Program.Item("output.crp_salt", Series(sim.Days, d => loss(d) * saltShare), "t/ac"),
                    Program.Item("output.suspen", Series(sim.Days, d => loss(d) * (1 - saltShare)), "t/ac"),
                    Program.Item("output.pm10", Series(sim.Days, d => 0.08 * loss(d) * (1 - saltShare)), "t/ac"),
                    Program.Item("output.gross_loss", Series(sim.Days, d => 1.1 * loss(d)), "t/ac"),
                    Program.Item("output.d_fl_cov", Series(sim.Days, d => sim.Cover[d]), "fraction"),
                    Program.Item("output.l_can_cov", Series(sim.Days, d => sim.Canopy[d]), "fraction"),
                    Program.Item("output.w_energy", Series(sim.Days, d => 150 * Sim.Windiness(d)), "J/m^2"),
                    Program.Item("output.l_st_mass", Series(sim.Days, d => sim.Live[d] / kgm2), "kg/m^2"),
                    Program.Item("output.d_fl_mass", Series(sim.Days, d => sim.Flat[d] / kgm2), "kg/m^2"),
                    Program.Item("output.d_st_mass", Series(sim.Days, d => sim.Standing[d] / kgm2), "kg/m^2"),
                    Program.Item("output.b_m_bg_all", Series(sim.Days, d => sim.Below[d] / kgm2), "kg/m^2"),
                    Program.Item("stir_energy.date", new JArray(ops.Select(o => (object)date(o.Day)))),
                    Program.Item("stir_energy.energy", new JArray(ops.Select(o => (object)o.Diesel)), "gal/ac"),
                    Program.Item("sci_energy.erfactor", sci[3]),
                    Program.Item("sci_energy.fofactor", sci[2]),
                    Program.Item("sci_energy.omfactor", sci[1])),
            };
            return null;
        }
    }
}
