// Stands in for the remote erosion web services the add-in calls (LMOD data, soils, climate, CMZ, state/county,
// the RUSLE2 and WEPS model runs, the IET report and the feedback log): a small HTTP server on 127.0.0.1 that
// computes its answers from what is sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ErosionServices
{
    internal static class Program
    {
        // The service paths of the add-in's URL settings (URLs.cs), keyed by their urls.json member.
        internal static readonly Dictionary<string, string> Paths = new Dictionary<string, string>
        {
            { "soil_url", "/svc-soils/d/wwesoilparams/1.0" },
            { "climate_url", "/svc-erosion/d/rusle2/climate/1.0" },
            { "r2_url", "/svc-erosion/m/rusle2/2.1" },
            { "weps_url", "/svc-erosion/m/weps/1.4" },
            { "dataVersion_url", "/svc-lmod/d/dataversion/1.0" },
            { "barrier_url", "/svc-lmod/d/barrier/1.0" },
            { "crop_url", "/svc-lmod/d/crop/1.0" },
            { "management_url", "/svc-lmod/d/management/1.0" },
            { "operation_url", "/svc-lmod/d/operation/1.1" },
            { "residue_url", "/svc-lmod/d/residue/1.0" },
            { "contour_url", "/svc-lmod/d/contour/1.0" },
            { "strip_url", "/svc-lmod/d/strip/1.0" },
            { "hes_url", "/svc-lmod/d/hydraulicelementsystem/1.0" },
            { "fuels_url", "/svc-lmod/d/fuel/1.0" },
            { "report_url", "/svc-report/m/iet/2.0" },
            { "feedback_url", "/svc-applog/m/ietlogging/1.0" },
            { "cmz_url", "/svc-erosion/d/cmz/1.0" },
            { "state_county_url", "/svc-erosion/d/stateCounty/1.0" },
        };

        private static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port) || (args.Length > 1 && (args.Length != 3 || args[1] != "--urls")))
            {
                Console.Error.WriteLine("usage: ErosionServices.exe <port> [--urls <add-in working directory>]");
                return 2;
            }
            if (args.Length == 3)
                Console.WriteLine("wrote " + WriteUrls(args[2], port));

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("erosion services stand-in listening on http://127.0.0.1:" + port + "/");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        /// <summary>
        /// Writes the add-in's urls.json (read from C:\temp\iet-toolkit\urls.json, a relative folder name under
        /// Mono) for a working directory, every service on 127.0.0.1 at the port.
        /// </summary>
        private static string WriteUrls(string workDir, int port)
        {
            var urls = new JObject();
            foreach (var p in Paths)
                urls[p.Key] = "http://127.0.0.1:" + port + p.Value;
            string dir = Path.Combine(workDir, @"C:\temp\iet-toolkit");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "urls.json");
            File.WriteAllText(file, urls.ToString());
            return file;
        }

        private static void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest rq = ctx.Request;
            byte[] body;
            string type = "application/json";
            int code = 200;
            try
            {
                object answer = Route(rq);
                if (answer == null)
                {
                    code = 404;
                    answer = new JObject { ["error"] = "no such service: " + rq.Url.AbsolutePath };
                }
                if (answer is byte[])
                {
                    body = (byte[])answer;
                    type = "application/pdf";
                }
                else
                    body = new UTF8Encoding(false).GetBytes(((JObject)answer).ToString(Formatting.None));
            }
            catch (Exception ex)
            {
                body = new UTF8Encoding(false).GetBytes(Failed(ex.Message).ToString(Formatting.None));
            }
            Console.WriteLine(rq.HttpMethod + " " + rq.Url.AbsolutePath + " -> " + code);
            try
            {
                ctx.Response.StatusCode = code;
                ctx.Response.ContentType = type;
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.OutputStream.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("reply failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the answer (a JSON object, or PDF bytes), or null for an unknown path. A GET on a POST service
        /// (the add-in's URL test) gets a short description.
        /// </summary>
        private static object Route(HttpListenerRequest rq)
        {
            string[] seg = rq.Url.AbsolutePath.Trim('/').Split('/');
            Func<int, string> s = i => i < seg.Length ? seg[i] : "";
            string area = s(0) + "/" + s(1);
            bool get = rq.HttpMethod == "GET";

            if (area == "svc-erosion/q" && s(2) == "res") return Models.Poll(s(3));
            if (area == "svc-erosion/r") return Models.ReportData(s(2));
            if (area == "svc-erosion/c" && s(2) == "cancel") return Models.Cancel(s(3));
            if (area == "svc-report/files") return Reports.File(s(2));

            string service = area + "/" + s(2);
            Func<JObject, JObject> post = null;
            if (service == "svc-lmod/d/dataversion") post = r => Lmod.DataVersion();
            else if (service == "svc-lmod/d/barrier") post = Lmod.Barriers;
            else if (area == "svc-lmod/d" && Lmod.Categories.ContainsKey(s(2))) post = r => Lmod.List(Lmod.Categories[s(2)], r);
            else if (service == "svc-soils/d/wwesoilparams") post = Location.Soils;
            else if (service == "svc-erosion/d/rusle2" && s(3) == "climate") post = Location.Climate;
            else if (service == "svc-erosion/d/cmz") post = Location.Cmz;
            else if (service == "svc-erosion/d/stateCounty") post = Location.StateCounty;
            else if (service == "svc-erosion/m/rusle2") post = r => Models.Submit("rusle2", r);
            else if (service == "svc-erosion/m/weps") post = r => Models.Submit("weps", r);
            else if (service == "svc-report/m/iet") post = r => Reports.Create(r, "http://" + rq.Url.Authority);
            else if (service != "svc-applog/m/ietlogging") return null;

            if (get)
                return new JObject { ["metainfo"] = new JObject { ["status"] = "Finished" }, ["service"] = rq.Url.AbsolutePath, ["method"] = "POST" };
            byte[] data;
            using (var ms = new MemoryStream())
            {
                rq.InputStream.CopyTo(ms);
                data = ms.ToArray();
            }
            if (post == null)
                return Reports.Feedback(data, rq.ContentType);
            return post(JObject.Parse(Encoding.UTF8.GetString(data)));
        }

        internal static JObject Failed(string error)
        {
            return new JObject { ["metainfo"] = new JObject { ["status"] = "Failed", ["error"] = error } };
        }

        internal static JObject Finished(params JObject[] results)
        {
            return new JObject { ["metainfo"] = new JObject { ["status"] = "Finished" }, ["result"] = new JArray(results) };
        }

        internal static JObject Item(string name, JToken value, string units = null)
        {
            var o = new JObject { ["name"] = name, ["value"] = value };
            if (units != null) o["units"] = units;
            return o;
        }

        /// <summary>The request's "parameter" entries keyed by name (each the whole entry object).</summary>
        internal static Dictionary<string, JObject> Params(JObject req)
        {
            var d = new Dictionary<string, JObject>();
            foreach (JObject p in (req["parameter"] as JArray ?? new JArray()).OfType<JObject>())
                d[(string)p["name"] ?? ""] = p;
            return d;
        }

        internal static JToken Value(Dictionary<string, JObject> prm, string name)
        {
            JObject p;
            return prm.TryGetValue(name, out p) ? p["value"] : null;
        }

        /// <summary>A number sent as a JSON number or as text (the add-in writes some with the current culture).</summary>
        internal static double Num(JToken t, double dflt = 0)
        {
            if (t == null || t.Type == JTokenType.Null) return dflt;
            if (t.Type == JTokenType.Integer || t.Type == JTokenType.Float) return (double)t;
            string s = ((string)t ?? "").Trim();
            if (!s.Contains('.')) s = s.Replace(',', '.');
            double v;
            return double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : dflt;
        }

        internal static double Round(double v, int digits = 4)
        {
            return Math.Round(v, digits);
        }
    }
}
