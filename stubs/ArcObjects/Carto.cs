// Stand-in for ArcMap's object model (ESRI.ArcGIS.Carto and ESRI.ArcGIS.Display): maps that keep their layer
// instances and raise SelectionChanged, FocusMapChanged and ItemDeleted, feature layers with their selection and
// label properties, and identify objects whose Flash is passed on to the host. Drawing is only recorded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Feature layers get a link to their map in AddLayer and lose it in DeleteLayer, so a host's
    /// Select on a layer raises SelectionChanged only while that layer is on a map. The JScript
    /// engine, overposter, label and renderer classes only store what is set on them; ArcMap uses
    /// the same settings to place labels and draw features, and nothing here acts on them.
    /// </summary>
    public enum esriSelectionResultEnum { esriSelectionResultNew = 0 }
    public enum esriBasicNumLabelsOption { esriOneLabelPerPart = 2 }

    public interface ILayer { string Name { get; set; } }
    public interface IFeatureLayer : ILayer { IFeatureClass FeatureClass { get; set; } bool Selectable { set; } }
    public interface IFeatureLayer2 : IFeatureLayer { }
    public interface FeatureLayer : IFeatureLayer { }           // only ever an `is` target of a layer
    public interface IDataLayer { IName DataSourceName { get; } }
    public interface IDataLayer2 : IDataLayer { }
    public interface IFeatureSelection
    {
        ISelectionSet SelectionSet { get; }
        void Clear();
        void SelectionChanged();
        void SelectFeatures(IQueryFilter filter, esriSelectionResultEnum method, bool justOne);
    }

    public interface IAnnotationExpressionEngine { }
    public class AnnotationJScriptEngine : IAnnotationExpressionEngine { }
    public interface IBasicOverposterLayerProperties { esriBasicNumLabelsOption NumLabelsOption { set; } }
    public interface IBasicOverposterLayerProperties4 : IBasicOverposterLayerProperties { bool PlaceOnlyInsidePolygon { set; } }
    public class BasicOverposterLayerPropertiesClass : IBasicOverposterLayerProperties4
    {
        public esriBasicNumLabelsOption NumLabelsOption { get; set; }
        public bool PlaceOnlyInsidePolygon { get; set; }
    }
    public interface IAnnotateLayerProperties { string Class { set; } }
    public interface ILabelEngineLayerProperties2
    {
        string Expression { set; }
        ITextSymbol Symbol { get; }
        IAnnotationExpressionEngine ExpressionParser { set; }
        IBasicOverposterLayerProperties BasicOverposterLayerProperties { get; }
    }
    public class LabelEngineLayerPropertiesClass : IAnnotateLayerProperties, ILabelEngineLayerProperties2
    {
        public string Class { get; set; }
        public string Expression { get; set; }
        public ITextSymbol Symbol { get; } = new TextSymbolClass();
        public IAnnotationExpressionEngine ExpressionParser { get; set; }
        public IBasicOverposterLayerProperties BasicOverposterLayerProperties { get; } = new BasicOverposterLayerPropertiesClass();
    }
    public interface IAnnotateLayerPropertiesCollection { void Clear(); void Add(IAnnotateLayerProperties item); }
    public class AnnotateLayerPropertiesCollectionClass : List<IAnnotateLayerProperties>, IAnnotateLayerPropertiesCollection { }
    public interface IGeoFeatureLayer : IFeatureLayer { IAnnotateLayerPropertiesCollection AnnotationProperties { get; } bool DisplayAnnotation { set; } IFeatureRenderer Renderer { get; set; } }
    public interface IFeatureRenderer { }
    public interface ISimpleRenderer { ISymbol Symbol { get; set; } }
    public class SimpleRendererClass : ISimpleRenderer, IFeatureRenderer { public ISymbol Symbol { get; set; } }

    /// <summary>A feature layer; a host sets its selection with Select, as a user selecting on the map would.</summary>
    public class FeatureLayerClass : FeatureLayer, IFeatureLayer2, IGeoFeatureLayer, IFeatureSelection, IDataLayer2, ITable
    {
        readonly SelectionSetClass selection = new SelectionSetClass();
        internal MapClass map;

        public string Name { get; set; }
        public IFeatureClass FeatureClass { get; set; }
        public bool Visible { get; set; } = true;
        public bool Selectable { get; set; } = true;
        public IAnnotateLayerPropertiesCollection AnnotationProperties { get; } = new AnnotateLayerPropertiesCollectionClass();
        public bool DisplayAnnotation { get; set; }
        public IFeatureRenderer Renderer { get; set; }

        public ISelectionSet SelectionSet => selection;
        public void Clear() => selection.oids.Clear();
        /// <summary>Tells the layer's own selection listeners (none here); the map's SelectionChanged is not raised from here.</summary>
        public void SelectionChanged() { }
        /// <summary>
        /// The method argument is not read, so every call replaces the selection. In ArcMap only
        /// esriSelectionResultNew does that, and the add, subtract, and xor results change the
        /// existing selection instead; this stub's enum offers only the new result.
        /// </summary>
        public void SelectFeatures(IQueryFilter filter, esriSelectionResultEnum method, bool justOne)
        {
            selection.oids.Clear();
            var cursor = FeatureClass.Search(filter, false);
            for (IFeature f = cursor.NextFeature(); f != null && !(justOne && selection.Count > 0); f = cursor.NextFeature())
                selection.oids.Add(f.OID);
        }

        /// <summary>For the host: the selection becomes these OIDs and the map's SelectionChanged is raised.</summary>
        public void Select(IEnumerable<int> oids)
        {
            selection.oids.Clear();
            selection.oids.UnionWith(oids);
            map?.RaiseSelectionChanged();
        }

        public IName DataSourceName => FeatureClass == null ? null : new DatasetNameClass(FeatureClass.AliasName);
        public int FindField(string name) => FeatureClass?.FindField(name) ?? -1;

        sealed class DatasetNameClass : IName, IDatasetName
        {
            internal DatasetNameClass(string name) { Name = name; }
            public string Name { get; }
        }
    }

    public interface IEnumLayer { void Reset(); ILayer Next(); }
    public interface IMap { IEnumLayer get_Layers(UID uid, bool recursive); void DeleteLayer(ILayer layer); }
    public interface IMaps
    {
        int Count { get; }
        IMap get_Item(int index);
        IMaps Item { get; }                                      // for `maps.Item[i]`
        [IndexerName("MapAt")] IMap this[int index] { get; }    // for `maps[i]`
    }
    public interface IActiveView { void Refresh(); IScreenDisplay ScreenDisplay { get; } IMap FocusMap { get; } }
    public interface IMapDocument { IActiveView ActiveView { get; } }

    public delegate void IActiveViewEvents_SelectionChangedEventHandler();
    public delegate void IActiveViewEvents_FocusMapChangedEventHandler();
    public delegate void IActiveViewEvents_ItemDeletedEventHandler(object Item);
    public interface IActiveViewEvents_Event
    {
        event IActiveViewEvents_SelectionChangedEventHandler SelectionChanged;
        event IActiveViewEvents_FocusMapChangedEventHandler FocusMapChanged;
        event IActiveViewEvents_ItemDeletedEventHandler ItemDeleted;
    }

    public interface IIdentifyObj { void Flash(IScreenDisplay display); }
    public interface IFeatureIdentifyObj { IFeature Feature { set; } }
    public class FeatureIdentifyObjectClass : IFeatureIdentifyObj, IIdentifyObj
    {
        public IFeature Feature { get; set; }
        public void Flash(IScreenDisplay display) => ((ScreenDisplayClass)display).map.RaiseFlashed(Feature);
    }

    /// <summary>
    /// A map, which is also its own active view (data view). Layers are listed top first and are the very
    /// instances added. Refresh and Flash only raise Refreshed and Flashed for the host.
    /// </summary>
    public class MapClass : IMap, IActiveView, IActiveViewEvents_Event
    {
        readonly List<ILayer> layers = new List<ILayer>();

        public MapClass() { ScreenDisplay = new ScreenDisplayClass(this); }

        public IReadOnlyList<ILayer> Layers => layers.AsReadOnly();

        public event IActiveViewEvents_SelectionChangedEventHandler SelectionChanged;
        public event IActiveViewEvents_FocusMapChangedEventHandler FocusMapChanged;
        public event IActiveViewEvents_ItemDeletedEventHandler ItemDeleted;
        public event Action Refreshed;
        public event Action<IFeature> Flashed;

        internal void RaiseSelectionChanged() => SelectionChanged?.Invoke();
        internal void RaiseFocusMapChanged() => FocusMapChanged?.Invoke();
        internal void RaiseFlashed(IFeature feature) => Flashed?.Invoke(feature);

        public void AddLayer(ILayer layer)
        {
            layers.Insert(0, layer);
            if (layer is FeatureLayerClass f) f.map = this;
        }

        public void DeleteLayer(ILayer layer)
        {
            if (!layers.Remove(layer)) return;
            if (layer is FeatureLayerClass f) f.map = null;
            ItemDeleted?.Invoke(layer);
        }

        /// <summary>For the host: empties every layer's selection and raises SelectionChanged.</summary>
        public void ClearSelection()
        {
            foreach (var f in layers.OfType<IFeatureSelection>()) f.Clear();
            RaiseSelectionChanged();
        }

        /// <summary>All layers (there are no group layers), or those with the interface the UID names.</summary>
        public IEnumLayer get_Layers(UID uid, bool recursive) =>
            new EnumLayer(layers.Where(l => uid?.Value == null || l.GetType().GetInterfaces().Any(i => i.Name == uid.Value || i.FullName == uid.Value)).ToList());

        public void Refresh() => Refreshed?.Invoke();
        public IScreenDisplay ScreenDisplay { get; }
        public IMap FocusMap => this;

        sealed class EnumLayer : IEnumLayer
        {
            readonly List<ILayer> list; int next;
            internal EnumLayer(List<ILayer> list) { this.list = list; }
            public void Reset() => next = 0;
            public ILayer Next() => next < list.Count ? list[next++] : null;
        }
    }

    public class MapsClass : IMaps
    {
        internal readonly List<MapClass> list = new List<MapClass>();
        public int Count => list.Count;
        public IMap get_Item(int index) => list[index];
        public IMaps Item => this;
        [IndexerName("MapAt")] public IMap this[int index] => list[index];
    }
}

namespace ESRI.ArcGIS.Display
{
    public interface IScreenDisplay { }
    public interface ITextSymbol { double Size { set; } }
    public class TextSymbolClass : ITextSymbol { public double Size { get; set; } }
    public interface IColor { }
    public interface IRgbColor : IColor { int Red { get; set; } int Green { get; set; } int Blue { get; set; } }
    public class RgbColorClass : IRgbColor { public int Red { get; set; } public int Green { get; set; } public int Blue { get; set; } }
    public interface ISymbol { }
    public interface ILineSymbol : ISymbol { IColor Color { get; set; } double Width { get; set; } }
    public class SimpleLineSymbolClass : ILineSymbol { public IColor Color { get; set; } public double Width { get; set; } }
    public enum esriSimpleFillStyle { esriSFSSolid = 0, esriSFSHollow = 1 }
    public interface ISimpleFillSymbol : ISymbol { esriSimpleFillStyle Style { get; set; } ILineSymbol Outline { get; set; } }
    public class SimpleFillSymbolClass : ISimpleFillSymbol { public esriSimpleFillStyle Style { get; set; } public ILineSymbol Outline { get; set; } }

    /// <summary>The display of one map: it draws nothing, flashes are passed on to the map's Flashed.</summary>
    internal sealed class ScreenDisplayClass : IScreenDisplay
    {
        internal readonly Carto.MapClass map;
        internal ScreenDisplayClass(Carto.MapClass map) { this.map = map; }
    }
}
