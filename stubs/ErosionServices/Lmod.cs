// Stands in for the remote erosion services' LMOD data services (data version, crops, operations, residues,
// contours, strips, hydraulic element systems, fuels, managements, wind barriers), served from catalog.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;

namespace ErosionServices
{
    internal static class Lmod
    {
        /// <summary>Service path name to the catalog list it serves.</summary>
        internal static readonly Dictionary<string, string> Categories = new Dictionary<string, string>
        {
            { "crop", "crops" }, { "operation", "operations" }, { "residue", "residues" }, { "contour", "contours" },
            { "strip", "strips" }, { "hydraulicelementsystem", "hydraulicElementSystems" }, { "fuel", "fuels" },
            { "management", "managements" },
        };

        private static string CatalogFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalog.json"); }
        }

        /// <summary>Read on each call, so an edited catalog is served (with a new data version) without a restart.</summary>
        internal static JObject Catalog()
        {
            return JObject.Parse(File.ReadAllText(CatalogFile));
        }

        internal static JObject DataVersion()
        {
            using (var sha = SHA1.Create())
            {
                byte[] h = sha.ComputeHash(File.ReadAllBytes(CatalogFile));
                return Program.Finished(Program.Item("version", BitConverter.ToString(h, 0, 6).Replace("-", "").ToLowerInvariant()));
            }
        }

        /// <summary>
        /// The LMOD envelope: all eight lists present, only the requested one filled, with keywords and limit applied.
        /// </summary>
        internal static JObject List(string category, JObject req)
        {
            JObject cat = Catalog();
            var value = new JObject();
            foreach (string c in Categories.Values)
                value[c] = new JArray();
            JArray items = Select(cat[category] as JArray, req);
            value[category] = items;
            value["managementCount"] = category == "managements" ? items.Count : 0;
            return Program.Finished(Program.Item("lmod", value));
        }

        internal static JObject Barriers(JObject req)
        {
            return Program.Finished(Program.Item("barriers", new JObject { ["barriers"] = Select(Catalog()["barriers"] as JArray, req) }));
        }

        /// <summary>Items whose name holds every keyword (case-insensitive), then the first "limit" of them ("all" or a number).</summary>
        private static JArray Select(JArray items, JObject req)
        {
            var prm = Program.Params(req);
            string[] words = ((string)Program.Value(prm, "keywords") ?? "").ToLowerInvariant()
                .Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            IEnumerable<JToken> found = (items ?? new JArray()).Where(i => words.All(w => ((string)i["name"] ?? "").ToLowerInvariant().Contains(w)));
            JToken limit = Program.Value(prm, "limit");
            if (limit != null && (string)limit != "all")
                found = found.Take((int)Program.Num(limit, int.MaxValue));
            return new JArray(found);
        }

        /// <summary>
        /// The catalog entry a pointer names: an object with file_key and value (path + "\\" + name), or a plain
        /// text path + "\" + name. Matched on file_key, then on the name after the last backslash; null if none.
        /// </summary>
        internal static JObject Find(JObject cat, string category, JToken ptr)
        {
            if (ptr == null || ptr.Type == JTokenType.Null) return null;
            string key = ptr.Type == JTokenType.Object ? (string)ptr["file_key"] : null;
            string text = ptr.Type == JTokenType.Object ? (string)ptr["value"] : (string)ptr;
            if (key == null && text == null) return null;
            string name = text == null ? null : text.Substring(text.LastIndexOf('\\') + 1);
            var list = (cat[category] as JArray ?? new JArray()).OfType<JObject>().ToList();
            return list.FirstOrDefault(i => key != null && (string)i["file_key"] == key)
                ?? list.FirstOrDefault(i => name != null && (string)i["name"] == name);
        }
    }
}
