// Stand-in for ArcMap's object model (ESRI.ArcGIS.esriSystem): UID, the JSON objects and ObjectCopy, as the
// add-in calls them. JSON is kept as ordered, by-reference values and read/written through Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ESRI.ArcGIS.esriSystem
{
    public interface IName { }

    public class UID { public string Value { get; set; } }
    public class UIDClass : UID { }

    public interface IJSONObject
    {
        void Add(string key, object value);
        void ParseString(string json);
        string ToJSONString(object options = null);
        bool TryGetValueAsString(string key, out string value);
        bool TryGetValueAsDouble(string key, out double value);
        bool TryGetValueAsLong(string key, out int value);
        bool TryGetValueAsObject(string key, out IJSONObject value);
        bool TryGetValueAsArray(string key, out IJSONArray value);
    }

    public interface IJSONArray
    {
        int Count { get; }
        object get_Value(int index);
        bool IsValueNull(int index);
        bool TryGetValueAsString(int index, out string value);
        bool TryGetValueAsDouble(int index, out double value);
        bool TryGetValueAsObject(int index, out IJSONObject value);
        bool TryGetValueAsArray(int index, out IJSONArray value);
    }

    /// <summary>The callers use both ref and out for these two; C# cannot overload on that.</summary>
    public static class JSONArrayRefOverloads
    {
        public static bool TryGetValueAsArray(this IJSONArray a, int index, ref IJSONArray value) => a.TryGetValueAsArray(index, out value);
        public static bool TryGetValueAsDouble(this IJSONArray a, int index, ref double value) => a.TryGetValueAsDouble(index, out value);
    }

    /// <summary>Conversions shared by JSONObject and JSONArray.</summary>
    internal static class Json
    {
        internal static bool AsString(object v, out string s) { s = v as string; return s != null; }

        internal static bool AsDouble(object v, out double d)
        {
            d = 0;
            if (v is string s) return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            if (v == null || v is bool || !(v is IConvertible)) return false;
            d = Convert.ToDouble(v, CultureInfo.InvariantCulture);
            return true;
        }

        internal static object Parse(JToken t)
        {
            switch (t.Type)
            {
                case JTokenType.Object:
                    var o = new JSONObject();
                    foreach (var p in ((JObject)t).Properties()) o.Add(p.Name, Parse(p.Value));
                    return o;
                case JTokenType.Array:
                    var a = new JSONArray();
                    foreach (var e in (JArray)t) a.Add(Parse(e));
                    return a;
                case JTokenType.Null: case JTokenType.Undefined: return null;
                default: return ((JValue)t).Value;
            }
        }

        internal static void Write(JsonWriter w, object v)
        {
            if (v is JSONObject o)
            {
                w.WriteStartObject();
                foreach (var p in o.items) { w.WritePropertyName(p.Key); Write(w, p.Value); }
                w.WriteEndObject();
            }
            else if (v is JSONArray a)
            {
                w.WriteStartArray();
                foreach (var e in a.items) Write(w, e);
                w.WriteEndArray();
            }
            else if (v == null || v is DBNull) w.WriteNull();
            else w.WriteValue(v);
        }

        internal static string ToText(object v)
        {
            var sw = new StringWriter(CultureInfo.InvariantCulture);
            using (var w = new JsonTextWriter(sw)) Write(w, v);
            return sw.ToString();
        }
    }

    /// <summary>An ordered set of named values, held by reference.</summary>
    public class JSONObject : IJSONObject
    {
        internal readonly List<KeyValuePair<string, object>> items = new List<KeyValuePair<string, object>>();

        public void Add(string key, object value)
        {
            int i = items.FindIndex(p => p.Key == key);
            if (i >= 0) items[i] = new KeyValuePair<string, object>(key, value);
            else items.Add(new KeyValuePair<string, object>(key, value));
        }
        public void AddString(string key, string value) => Add(key, value);
        public void AddDouble(string key, double value) => Add(key, value);
        public void AddLong(string key, int value) => Add(key, value);
        public void AddJSONArray(string key, IJSONArray value) => Add(key, value);

        /// <summary>Fills this object from JSON text; throws on text that is not a JSON object.</summary>
        public void ParseString(string json)
        {
            var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None };
            var parsed = (JSONObject)Json.Parse(JObject.Load(reader));
            items.Clear();
            items.AddRange(parsed.items);
        }

        public string ToJSONString(object options = null) => Json.ToText(this);

        bool Get(string key, out object v)
        {
            int i = items.FindIndex(p => p.Key == key);
            v = i >= 0 ? items[i].Value : null;
            return i >= 0;
        }

        public bool TryGetValueAsString(string key, out string value) { Get(key, out object v); return Json.AsString(v, out value); }
        public bool TryGetValueAsDouble(string key, out double value) { Get(key, out object v); return Json.AsDouble(v, out value); }
        public bool TryGetValueAsLong(string key, out int value)
        {
            bool ok = TryGetValueAsDouble(key, out double d);
            value = ok ? (int)d : 0;
            return ok;
        }
        public bool TryGetValueAsBoolean(string key, ref bool value)
        {
            Get(key, out object v);
            if (v is bool b || (v is string s && bool.TryParse(s, out b))) { value = b; return true; }
            return false;
        }
        public bool TryGetValueAsObject(string key, out IJSONObject value) { Get(key, out object v); value = v as IJSONObject; return value != null; }
        public bool TryGetValueAsArray(string key, out IJSONArray value) { Get(key, out object v); value = v as IJSONArray; return value != null; }
    }
    public class JSONObjectClass : JSONObject { }

    /// <summary>An ordered list of values, held by reference.</summary>
    public class JSONArray : IJSONArray
    {
        internal readonly List<object> items = new List<object>();

        public int Count => items.Count;
        public object get_Value(int index) => items[index];
        public bool IsValueNull(int index) => items[index] == null;
        public void Add(object value) => items.Add(value);
        public void AddDouble(double value) => items.Add(value);
        public void AddJSONObject(IJSONObject value) => items.Add(value);
        public void AddJSONArray(IJSONArray value) => items.Add(value);

        object Get(int index) => index >= 0 && index < items.Count ? items[index] : null;

        public bool TryGetValueAsString(int index, out string value) => Json.AsString(Get(index), out value);
        public bool TryGetValueAsDouble(int index, out double value) => Json.AsDouble(Get(index), out value);
        public bool TryGetValueAsObject(int index, out IJSONObject value) { value = Get(index) as IJSONObject; return value != null; }
        public bool TryGetValueAsArray(int index, out IJSONArray value) { value = Get(index) as IJSONArray; return value != null; }
    }
    public class JSONArrayClass : JSONArray { }

    public interface IObjectCopy { object Copy(object source); }

    /// <summary>Deep copy of a geometry (spatial reference included).</summary>
    public class ObjectCopy : IObjectCopy
    {
        /// <summary>
        /// Only geometries can be copied in this stub, and any other object fails the cast; the
        /// ArcObjects ObjectCopy deep-copies any object that can persist itself to a stream.
        /// </summary>
        public object Copy(object source) => ((Geometry.GeometryBase)source).Clone();
    }
    public class ObjectCopyClass : ObjectCopy { }
}

// Namespaces the add-in only imports.
namespace ESRI.ArcGIS.ADF { public static class Placeholder { } }
namespace ESRI.ArcGIS.CartoUI { public static class Placeholder { } }
namespace ESRI.ArcGIS.SOESupport.ags.esriSystem { public static class Placeholder { } }
