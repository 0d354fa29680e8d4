// Stand-in for ArcMap's object model (ESRI.ArcGIS.Framework, ESRI.ArcGIS.ArcMapUI, ESRI.ArcGIS.Desktop.AddIns): the
// application and its document, dockable windows made once from their registered add-in, and the add-in base
// classes, each with a public Host… method through which a host program plays ArcMap's part.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Framework
{
    public interface IDocument { }
    public interface IApplication { IDocument Document { get; } object CurrentTool { set; } }
    public interface IDockableWindow { void Show(bool show); bool IsVisible(); }
    public interface IDockableWindowManager { IDockableWindow GetDockableWindow(UID id); }
    public interface IDocumentInfo2 { string Path { get; } }

    /// <summary>A dockable window: the add-in's child control, shown or hidden by the add-in through Show.</summary>
    public class DockableWindowClass : IDockableWindow
    {
        readonly Action<DockableWindowClass> shown;
        bool visible;

        internal DockableWindowClass(string id, Action<DockableWindowClass> shown)
        {
            Id = id;
            this.shown = shown;
        }

        public string Id { get; }
        public Control Child { get; internal set; }

        public void Show(bool show) { visible = show; shown(this); }
        public bool IsVisible() => visible;
    }
}

namespace ESRI.ArcGIS.ArcMapUI
{
    public interface IMxApplication { }
    public interface IContentsView { void AddToSelectedItems(object item); }
    public interface IMxDocument
    {
        IMaps Maps { get; }
        IActiveView ActiveView { get; }
        IActiveView ActivatedView { get; }
        IContentsView CurrentContentsView { get; }
        void AddLayer(ILayer layer);
    }
    public interface IDocumentEvents_Event { }

    public class ContentsViewClass : IContentsView
    {
        public List<object> SelectedItems { get; } = new List<object>();
        public void AddToSelectedItems(object item) => SelectedItems.Add(item);
    }

    /// <summary>
    /// The application, which the add-in gets as its hook. A host makes one, registers the manifest's dockable
    /// windows by id, passes it to the add-in's startup object (HostInitialize) and works on its Document.
    /// </summary>
    public class MxApplication : IApplication, IMxApplication, IDockableWindowManager
    {
        readonly Dictionary<string, Type> registered = new Dictionary<string, Type>();
        readonly Dictionary<string, DockableWindowClass> windows = new Dictionary<string, DockableWindowClass>();

        public MxDocument Document { get; } = new MxDocument();
        IDocument IApplication.Document => Document;
        public object CurrentTool { get; set; }

        /// <summary>Raised when the add-in shows or hides a dockable window (see its Child and IsVisible).</summary>
        public event Action<DockableWindowClass> DockableWindowShown;

        public void RegisterDockableWindow(string id, Type type) => registered[id] = type;

        /// <summary>
        /// On first use, makes the window's add-in object (AddIn.FromID finds it) and its child; while the child is
        /// being made, the window is already known, so the child may ask for it.
        /// </summary>
        public IDockableWindow GetDockableWindow(UID id)
        {
            if (!windows.TryGetValue(id.Value, out var window) && registered.TryGetValue(id.Value, out Type type))
            {
                var addIn = (Desktop.AddIns.DockableWindow)Desktop.AddIns.AddIn.Create(id.Value, type);
                windows[id.Value] = window = new DockableWindowClass(id.Value, w => DockableWindowShown?.Invoke(w));
                window.Child = Control.FromHandle(addIn.HostCreateChild(this));
            }
            return window;
        }
    }

    /// <summary>The map document: one focus map at first; Path is the .mxd path ("" while unsaved).</summary>
    public class MxDocument : IDocument, IMxDocument, IMapDocument, IDocumentInfo2, IDocumentEvents_Event
    {
        readonly MapsClass maps = new MapsClass();
        MapClass focusMap;

        public MxDocument() { FocusMap = new MapClass(); }

        public string Path { get; set; } = "";
        public IMaps Maps => maps;
        public IActiveView ActiveView => focusMap;
        public IActiveView ActivatedView => focusMap;
        public IContentsView CurrentContentsView { get; } = new ContentsViewClass();

        /// <summary>Setting it adds the map if new and raises FocusMapChanged on the map that had the focus.</summary>
        public MapClass FocusMap
        {
            get => focusMap;
            set
            {
                if (!maps.list.Contains(value)) maps.list.Add(value);
                var old = focusMap;
                focusMap = value;
                old?.RaiseFocusMapChanged();
            }
        }

        public void AddLayer(ILayer layer) => focusMap.AddLayer(layer);

        /// <summary>For the host: opens a polygon shapefile as a new layer on top of the focus map.</summary>
        public FeatureLayerClass OpenShapefile(string path)
        {
            var featureClass = ShapefileFeatureClass.Open(path);
            var layer = new FeatureLayerClass { FeatureClass = featureClass, Name = featureClass.AliasName };
            AddLayer(layer);
            return layer;
        }
    }
}

namespace ESRI.ArcGIS.Desktop.AddIns
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute { }

    public abstract class AddInEntryPoint
    {
        protected virtual bool Initialize(object hook) => true;
        protected virtual void Shutdown() { }
        public bool HostInitialize(object hook) => Initialize(hook);
        public void HostShutdown() => Shutdown();
    }

    public abstract class Button
    {
        public bool Enabled { get; set; } = true;
        protected virtual void OnClick() { }
        protected virtual void OnUpdate() { }
        public void HostClick() => OnClick();
        public void HostUpdate() => OnUpdate();
    }

    public abstract class DockableWindow : IDisposable
    {
        protected object Hook { get; private set; }
        protected virtual IntPtr OnCreateChild() => IntPtr.Zero;
        protected virtual void Dispose(bool disposing) { }
        public void Dispose() => Dispose(true);
        public IntPtr HostCreateChild(object hook) { Hook = hook; return OnCreateChild(); }
    }

    /// <summary>The add-in objects by their manifest id, each made once.</summary>
    public static class AddIn
    {
        static readonly Dictionary<string, object> instances = new Dictionary<string, object>();

        public static T FromID<T>(string id) where T : class => instances.TryGetValue(id, out var o) ? o as T : null;

        /// <summary>For the host: the object for the id, made from the type the first time.</summary>
        public static object Create(string id, Type type)
        {
            if (!instances.TryGetValue(id, out var o)) instances[id] = o = Activator.CreateInstance(type);
            return o;
        }
    }
}
