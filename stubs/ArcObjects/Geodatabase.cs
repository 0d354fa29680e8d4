// Stand-in for ArcMap's object model (ESRI.ArcGIS.Geodatabase and ESRI.ArcGIS.DataSourcesFile): shapefile
// workspaces and feature classes kept in memory and written back to real .shp/.shx/.dbf/.prj files on every
// change (NetTopologySuite.IO.Esri.Shapefile), with fields, features, cursors, query filters and selection sets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// Features and search results are copies of the stored rows, so an edit reaches the class and
    /// its files only when Store, Delete or an insert cursor writes it back. A Search result is a
    /// snapshot that later edits do not change. Only polygon shapefiles are handled: Save always
    /// writes ShapeType.Polygon, and a shape that is not a PolygonClass is written as an empty
    /// polygon, which Open reads back as a row with no shape.
    /// </summary>
    public enum esriFieldType
    {
        esriFieldTypeSmallInteger = 0, esriFieldTypeInteger = 1, esriFieldTypeDouble = 3, esriFieldTypeString = 4,
        esriFieldTypeDate = 5, esriFieldTypeOID = 6, esriFieldTypeGeometry = 7
    }
    public enum esriFeatureType { esriFTSimple = 1 }

    public interface IField { string Name { get; } esriFieldType Type { get; } }
    public interface IFieldEdit : IField
    {
        new string Name { get; set; }
        new esriFieldType Type { get; set; }
        string AliasName { set; }
        bool IsNullable { set; }
        IGeometryDef GeometryDef { set; }
    }
    public class FieldClass : IFieldEdit
    {
        public string Name { get; set; }
        public esriFieldType Type { get; set; }
        public string AliasName { get; set; }
        public bool IsNullable { get; set; } = true;
        public IGeometryDef GeometryDef { get; set; }
    }

    public interface IFields { int FieldCount { get; } IField get_Field(int index); int FindField(string name); }
    public interface IFieldsEdit : IFields { void AddField(IField field); }
    public class FieldsClass : IFieldsEdit
    {
        internal readonly List<IField> list = new List<IField>();
        public int FieldCount => list.Count;
        public IField get_Field(int index) => list[index];
        public int FindField(string name) => list.FindIndex(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        public void AddField(IField field) => list.Add(field);
    }

    public interface IGeometryDef { }
    public interface IGeometryDefEdit : IGeometryDef { esriGeometryType GeometryType { set; } ISpatialReference SpatialReference { set; } }
    public class GeometryDefClass : IGeometryDefEdit
    {
        public esriGeometryType GeometryType { get; set; }
        public ISpatialReference SpatialReference { get; set; }
    }

    public interface IRowBuffer { object get_Value(int index); void set_Value(int index, object value); IFields Fields { get; } }
    public interface IFeatureBuffer : IRowBuffer { }
    public interface IFeature : IRowBuffer { IGeometry Shape { get; set; } int OID { get; } void Store(); void Delete(); }

    public interface IQueryFilter { string WhereClause { set; } }
    public class QueryFilterClass : IQueryFilter { public string WhereClause { get; set; } }

    public interface IFeatureCursor { IFeature NextFeature(); object InsertFeature(IFeatureBuffer buffer); void Flush(); }
    public interface ITable { int FindField(string name); }
    public interface IFeatureClass
    {
        string AliasName { get; }
        int FindField(string name);
        int FeatureCount(IQueryFilter filter);
        IFeature GetFeature(int oid);
        IFeature CreateFeature();
        IFeatureBuffer CreateFeatureBuffer();
        IFeatureCursor Search(IQueryFilter filter, bool recycling);
        IFeatureCursor Insert(bool useBuffering);
    }

    public interface IEnumIDs { int Next(); }
    public interface ISelectionSet { int Count { get; } IEnumIDs IDs { get; } void RemoveList(int count, ref int oidList); }
    public interface ISelectionSet2 : ISelectionSet { }

    public interface IWorkspace { string PathName { get; } }
    public interface IDataset { IWorkspace Workspace { get; } }
    public interface IDatasetName { string Name { get; } }
    public interface IFeatureWorkspace
    {
        IFeatureClass CreateFeatureClass(string name, IFields fields, UID clsid, UID extClsid, esriFeatureType featureType, string shapeFieldName, string configKeyword);
    }
    public interface IWorkspaceFactory { IWorkspace OpenFromFile(string fileName, int hWnd); }

    /// <summary>The OIDs selected in one feature class; IDs enumerates a snapshot and ends with -1.</summary>
    public class SelectionSetClass : ISelectionSet2
    {
        internal readonly SortedSet<int> oids = new SortedSet<int>();
        public int Count => oids.Count;
        public IEnumIDs IDs => new EnumIDs(oids.ToList());
        public void RemoveList(int count, ref int oidList)
        {
            for (int i = 0; i < count; i++) oids.Remove(Unsafe.Add(ref oidList, i));
        }

        sealed class EnumIDs : IEnumIDs
        {
            readonly List<int> ids; int next;
            internal EnumIDs(List<int> ids) { this.ids = ids; }
            public int Next() => next < ids.Count ? ids[next++] : -1;
        }
    }

    internal sealed class ShapefileWorkspace : IWorkspace, IFeatureWorkspace
    {
        internal ShapefileWorkspace(string path) { PathName = path; }
        public string PathName { get; }

        /// <summary>The file in this folder, joined with the separator the folder's path uses.</summary>
        internal string FilePath(string name) =>
            PathName + (PathName.IndexOf('\\') >= 0 ? '\\' : Path.DirectorySeparatorChar) + name;

        public IFeatureClass CreateFeatureClass(string name, IFields fields, UID clsid, UID extClsid, esriFeatureType featureType, string shapeFieldName, string configKeyword)
        {
            var shape = ((FieldsClass)fields).list.OfType<FieldClass>().First(f => f.Type == esriFieldType.esriFieldTypeGeometry);
            // A shapefile's OID field is FID, whatever name it was given
            foreach (var oid in ((FieldsClass)fields).list.OfType<FieldClass>().Where(f => f.Type == esriFieldType.esriFieldTypeOID)) oid.Name = "FID";
            var fc = new ShapefileFeatureClass(this, Path.GetFileNameWithoutExtension(name), (FieldsClass)fields,
                ((GeometryDefClass)shape.GeometryDef).SpatialReference);
            fc.Save();
            return fc;
        }
    }

    /// <summary>A shapefile's rows in memory (OID 0 and Shape 1 come first in its fields), saved on every change.</summary>
    internal sealed class ShapefileFeatureClass : IFeatureClass, IDataset
    {
        internal readonly ShapefileWorkspace workspace;
        internal readonly FieldsClass fields;
        internal readonly ISpatialReference spatialReference;
        internal readonly SortedDictionary<int, Row> rows = new SortedDictionary<int, Row>();
        int nextOid;

        internal ShapefileFeatureClass(ShapefileWorkspace workspace, string name, FieldsClass fields, ISpatialReference spatialReference)
        {
            this.workspace = workspace;
            AliasName = name;
            this.fields = fields;
            this.spatialReference = spatialReference;
        }

        public string AliasName { get; }
        public IWorkspace Workspace => workspace;
        string ShpPath => workspace.FilePath(AliasName + ".shp");

        public int FindField(string name) => fields.FindField(name);
        public int FeatureCount(IQueryFilter filter) => Matching(filter).Count();
        public IFeature GetFeature(int oid)
        {
            if (!rows.TryGetValue(oid, out Row row)) throw new COMException("A requested row object could not be located.");
            return row.Copy();
        }
        public IFeature CreateFeature() { var row = NewRow(); rows.Add(row.OID, row.Copy()); Save(); return row; }
        public IFeatureBuffer CreateFeatureBuffer() => new Row(this, -1);
        /// <summary>
        /// The recycling argument is not read, so every NextFeature gives a separate copy. An
        /// ArcMap recycling cursor instead hands back the same feature object, refilled for each
        /// row, so code that keeps features from a recycling search can behave differently here.
        /// </summary>
        public IFeatureCursor Search(IQueryFilter filter, bool recycling) => new Cursor(this, Matching(filter).Select(r => r.Copy()).ToList());
        /// <summary>
        /// useBuffering is not read. Each InsertFeature stores its row and rewrites the files at
        /// once, and Flush does nothing, whereas ArcMap's buffered insert cursor may hold rows
        /// until Flush or until the cursor is released.
        /// </summary>
        public IFeatureCursor Insert(bool useBuffering) => new Cursor(this, null);

        Row NewRow() => new Row(this, nextOid++);

        internal int InsertRow(Row buffer)
        {
            var row = NewRow();
            Array.Copy(buffer.values, row.values, row.values.Length);
            row.Shape = buffer.Shape;
            Store(row);
            return row.OID;
        }

        internal void Store(Row row)
        {
            var stored = row.Copy();
            (stored.Shape as GeometryBase)?.Project(spatialReference);
            rows[row.OID] = stored;
            Save();
        }

        internal void Delete(int oid) { rows.Remove(oid); Save(); }

        /// <summary>Only the where clauses the add-in writes: field = 'text' (field name optionally in double quotes).</summary>
        IEnumerable<Row> Matching(IQueryFilter filter)
        {
            string where = (filter as QueryFilterClass)?.WhereClause;
            if (string.IsNullOrWhiteSpace(where)) return rows.Values;
            var m = Regex.Match(where, "^\\s*\"?(\\w+)\"?\\s*=\\s*'((?:[^']|'')*)'\\s*$");
            int field = m.Success ? FindField(m.Groups[1].Value) : -1;
            if (field < 0) throw new COMException("An invalid SQL statement was used: " + where);
            string text = m.Groups[2].Value.Replace("''", "'");
            return rows.Values.Where(r => Convert.ToString(r.get_Value(field), CultureInfo.InvariantCulture) == text).ToList();
        }

        /// <summary>The value as the field's type holds it (SmallInteger as Int16, or Int32 when so set).</summary>
        internal object ToFieldType(int index, object value)
        {
            if (value == null || value is DBNull) return null;
            var c = CultureInfo.InvariantCulture;
            switch (fields.get_Field(index).Type)
            {
                case esriFieldType.esriFieldTypeSmallInteger:
                    return DataSourcesFile.ShapefileWorkspaceFactoryClass.SmallIntegerAsInt32 ? (object)Convert.ToInt32(value, c) : Convert.ToInt16(value, c);
                case esriFieldType.esriFieldTypeInteger: return Convert.ToInt32(value, c);
                case esriFieldType.esriFieldTypeDouble: return Convert.ToDouble(value, c);
                case esriFieldType.esriFieldTypeDate: return Convert.ToDateTime(value, c);
                default: return Convert.ToString(value, c);
            }
        }

        List<int> AttributeIndexes => Enumerable.Range(0, fields.FieldCount).Where(i => fields.get_Field(i).Type != esriFieldType.esriFieldTypeOID
            && fields.get_Field(i).Type != esriFieldType.esriFieldTypeGeometry).ToList();

        internal void Save()
        {
            var columns = AttributeIndexes;
            var dbf = columns.Select(i => DbfFieldOf(fields.get_Field(i))).ToArray();
            var options = new ShapefileWriterOptions(ShapeType.Polygon, dbf) { Projection = (spatialReference as SpatialRef)?.Wkt };
            using (var writer = Shapefile.OpenWrite(ShpPath, options))
                foreach (var row in rows.Values)
                {
                    writer.Geometry = (row.Shape as PolygonClass)?.ToNts() ?? GeometryBase.Factory.CreatePolygon();
                    for (int j = 0; j < columns.Count; j++)
                    {
                        object v = row.values[columns[j]];
                        writer.Fields[j].Value = v is short s ? (int)s : v;
                    }
                    writer.Write();
                }
        }

        static DbfField DbfFieldOf(IField f)
        {
            switch (f.Type)
            {
                case esriFieldType.esriFieldTypeSmallInteger: return new DbfNumericInt32Field(f.Name, 4);
                case esriFieldType.esriFieldTypeInteger: return new DbfNumericInt32Field(f.Name, 9);
                case esriFieldType.esriFieldTypeDouble: return new DbfNumericDoubleField(f.Name, 19, 11);
                case esriFieldType.esriFieldTypeDate: return new DbfDateField(f.Name, 8);
                default: return new DbfCharacterField(f.Name, 254);
            }
        }

        static esriFieldType TypeOf(DbfField f)
        {
            if (f.FieldType == DbfType.Date) return esriFieldType.esriFieldTypeDate;
            if (f.FieldType == DbfType.Float || f.FieldType == DbfType.Numeric && (f.NumericScale > 0 || f.Length > 9)) return esriFieldType.esriFieldTypeDouble;
            if (f.FieldType == DbfType.Numeric) return f.Length <= 4 ? esriFieldType.esriFieldTypeSmallInteger : esriFieldType.esriFieldTypeInteger;
            return esriFieldType.esriFieldTypeString;
        }

        /// <summary>Reads a polygon shapefile; its rows get the OIDs 0, 1, 2… in file order.</summary>
        internal static ShapefileFeatureClass Open(string shpPath)
        {
            int sep = Math.Max(shpPath.LastIndexOf('\\'), shpPath.LastIndexOf(Path.DirectorySeparatorChar));
            var workspace = new ShapefileWorkspace(sep < 0 ? "." : shpPath.Substring(0, sep));
            using (var reader = Shapefile.OpenRead(shpPath))
            {
                var sr = SpatialRef.FromWkt(reader.Projection);
                var fields = new FieldsClass();
                fields.AddField(new FieldClass { Name = "FID", Type = esriFieldType.esriFieldTypeOID });
                fields.AddField(new FieldClass { Name = "Shape", Type = esriFieldType.esriFieldTypeGeometry });
                foreach (var f in reader.Fields) fields.AddField(new FieldClass { Name = f.Name, Type = TypeOf(f) });
                var fc = new ShapefileFeatureClass(workspace, Path.GetFileNameWithoutExtension(shpPath.Substring(sep + 1)), fields, sr);
                while (reader.Read(out bool deleted))
                {
                    if (deleted) continue;
                    var row = fc.NewRow();
                    if (reader.Geometry != null && !reader.Geometry.IsEmpty) row.Shape = new PolygonClass(reader.Geometry, sr);
                    for (int j = 0; j < reader.Fields.Count; j++) row.values[j + 2] = fc.ToFieldType(j + 2, reader.Fields[j].Value);
                    fc.rows.Add(row.OID, row);
                }
                return fc;
            }
        }
    }

    /// <summary>A feature (a copy of a stored row, written back by Store) or, with OID -1, a feature buffer.</summary>
    internal sealed class Row : IFeature, IFeatureBuffer
    {
        readonly ShapefileFeatureClass fc;
        internal readonly object[] values;

        internal Row(ShapefileFeatureClass fc, int oid) { this.fc = fc; OID = oid; values = new object[fc.fields.FieldCount]; }

        public int OID { get; }
        public IGeometry Shape { get; set; }
        public IFields Fields => fc.fields;

        public object get_Value(int index)
        {
            switch (fc.fields.get_Field(index).Type)
            {
                case esriFieldType.esriFieldTypeOID: return OID;
                case esriFieldType.esriFieldTypeGeometry: return Shape;
                default: return values[index] ?? DBNull.Value;
            }
        }

        public void set_Value(int index, object value)
        {
            var type = fc.fields.get_Field(index).Type;
            if (type == esriFieldType.esriFieldTypeGeometry) Shape = (IGeometry)value;
            else if (type != esriFieldType.esriFieldTypeOID) values[index] = fc.ToFieldType(index, value);
        }

        public void Store() => fc.Store(this);
        public void Delete() => fc.Delete(OID);

        internal Row Copy()
        {
            var r = new Row(fc, OID) { Shape = (Shape as GeometryBase)?.Clone() };
            Array.Copy(values, r.values, values.Length);
            return r;
        }
    }

    internal sealed class Cursor : IFeatureCursor
    {
        readonly ShapefileFeatureClass fc;
        readonly List<Row> found;   // null for an insert cursor
        int next;

        internal Cursor(ShapefileFeatureClass fc, List<Row> found) { this.fc = fc; this.found = found; }

        public IFeature NextFeature() => next < found.Count ? found[next++] : null;
        public object InsertFeature(IFeatureBuffer buffer) => fc.InsertRow((Row)buffer);
        public void Flush() { }
    }
}

namespace ESRI.ArcGIS.DataSourcesFile
{
    using ESRI.ArcGIS.Geodatabase;

    public class ShapefileWorkspaceFactoryClass : IWorkspaceFactory
    {
        /// <summary>
        /// How SmallInteger values come back: Int16 (ArcMap 10.3, the default) or Int32 (what the add-in expects
        /// from other versions).
        /// </summary>
        public static bool SmallIntegerAsInt32 { get; set; }

        /// <summary>The folder as given (Windows separators kept): shapefiles are made in it by CreateFeatureClass.</summary>
        public IWorkspace OpenFromFile(string fileName, int hWnd) => new ShapefileWorkspace(fileName);
    }
}
