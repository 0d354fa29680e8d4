// Stand-in for ArcMap, the host program: its window with one map, drawn simply (polygons, outlines, labels,
// selection, flashes), the map's layer list and the chosen layer's features, where the user selects; the add-ins'
// buttons on a toolbar, enabled by their OnUpdate, and their dockable windows docked beside the map.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.Geometries;
using AddInButton = ESRI.ArcGIS.Desktop.AddIns.Button;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ArcMapStandIn
{
    /// <summary>
    /// Map and layer events can come from other threads, so each is passed to the UI thread through
    /// OnUi before it touches a control. A half-second timer calls each button's HostUpdate, copies
    /// its Enabled onto the toolbar item and then re-reads the layer list. The syncing flag keeps
    /// the feature list's own refills from being taken as a user selection, and selectionPending
    /// turns a burst of SelectedIndexChanged events into one Select once they have all fired.
    /// </summary>
    public sealed class MapWindow : Form
    {
        static readonly Brush LayerFill = new SolidBrush(Color.FromArgb(235, 225, 190));
        static readonly Brush SelectionFill = new SolidBrush(Color.FromArgb(110, 0, 255, 255));
        static readonly Brush FlashFill = new SolidBrush(Color.FromArgb(180, 255, 0, 0));
        static readonly StringFormat Centered = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

        readonly MapClass map;
        readonly ToolStrip toolbar = new ToolStrip();
        readonly Panel body = new Panel { Dock = DockStyle.Fill };
        readonly CheckedListBox layerList = new CheckedListBox { Dock = DockStyle.Top, Height = 140, IntegralHeight = false };
        readonly ListView featureList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, GridLines = true };
        readonly MapView mapView = new MapView { Dock = DockStyle.Fill };
        readonly Timer flashEnd = new Timer { Interval = 400 };
        readonly List<FeatureLayerClass> shownLayers = new List<FeatureLayerClass>();
        readonly List<(AddInButton Button, ToolStripButton Item)> buttons = new List<(AddInButton, ToolStripButton)>();
        readonly Dictionary<DockableWindowClass, (Control Panel, Splitter Splitter)> docked = new Dictionary<DockableWindowClass, (Control, Splitter)>();
        ISpatialReference mapReference;   // the first layer's, as in ArcMap
        double scale, originX, originY;   // screen x = (X - originX) * scale, y = (originY - Y) * scale
        bool syncing, selectionPending;

        public MapWindow(MxApplication app)
        {
            map = app.Document.FocusMap;
            Text = "ArcMap";
            Size = new Size(1500, 900);
            var side = new Panel { Dock = DockStyle.Left, Width = 420 };
            side.Controls.Add(featureList);
            side.Controls.Add(layerList);
            body.Controls.Add(mapView);
            body.Controls.Add(new Splitter { Dock = DockStyle.Left });
            body.Controls.Add(side);
            Controls.Add(body);
            Controls.Add(toolbar);

            layerList.ItemCheck += (s, e) => { shownLayers[e.Index].Visible = e.NewValue == CheckState.Checked; mapView.Invalidate(); };
            layerList.SelectedIndexChanged += (s, e) => ShowFeatures();
            // One new selection once the list's changes are done
            featureList.SelectedIndexChanged += (s, e) =>
            {
                if (syncing || selectionPending) return;
                selectionPending = true;
                BeginInvoke((Action)(() => { selectionPending = false; Select(featureList.SelectedItems.Cast<ListViewItem>().Select(i => (int)i.Tag)); }));
            };
            mapView.Paint += (s, e) => Draw(e.Graphics);
            mapView.MouseClick += (s, e) => SelectAt(e.Location);
            map.SelectionChanged += () => OnUi(() => { ShowSelection(); mapView.Invalidate(); });
            map.Refreshed += () => OnUi(() => { SyncLayers(); ShowFeatures(); mapView.Invalidate(); });
            map.ItemDeleted += item => OnUi(SyncLayers);
            map.Flashed += feature => OnUi(() => Flash(feature));
            app.DockableWindowShown += window => OnUi(() => DockWindow(window));
            flashEnd.Tick += (s, e) => { flashEnd.Stop(); mapView.Invalidate(); };
            var update = new Timer { Interval = 500 };
            update.Tick += (s, e) =>
            {
                foreach (var (button, item) in buttons)
                {
                    button.HostUpdate();
                    item.Enabled = button.Enabled;
                }
                SyncLayers();
            };
            update.Start();
            SyncLayers();
        }

        /// <summary>A toolbar button for each add-in button; a failure in its OnClick is reported, as ArcMap does.</summary>
        public void AddButtons(IEnumerable<(string Caption, AddInButton Button)> added)
        {
            foreach (var (caption, button) in added)
            {
                var item = new ToolStripButton(caption) { Enabled = false };
                item.Click += (s, e) =>
                {
                    try { button.HostClick(); }
                    catch (Exception ex) { Console.Error.WriteLine(ex); }
                };
                toolbar.Items.Add(item);
                buttons.Add((button, item));
            }
        }

        void OnUi(Action action)
        {
            if (InvokeRequired) BeginInvoke(action);
            else action();
        }

        FeatureLayerClass Chosen => layerList.SelectedIndex < 0 ? null : shownLayers[layerList.SelectedIndex];

        /// <summary>The layer list follows the map's layers (top first), those the add-in adds too.</summary>
        void SyncLayers()
        {
            var layers = map.Layers.OfType<FeatureLayerClass>().ToList();
            if (layers.SequenceEqual(shownLayers)) return;
            FeatureLayerClass chosen = Chosen;
            shownLayers.Clear();
            shownLayers.AddRange(layers);
            layerList.Items.Clear();
            foreach (var layer in layers) layerList.Items.Add(layer.Name, layer.Visible);
            layerList.SelectedIndex = layers.Count == 0 ? -1 : Math.Max(0, layers.IndexOf(chosen));
            ShowFeatures();
            mapView.Invalidate();
        }

        static IEnumerable<IFeature> Features(FeatureLayerClass layer)
        {
            IFeatureCursor cursor = layer.FeatureClass.Search(null, false);
            for (IFeature feature = cursor.NextFeature(); feature != null; feature = cursor.NextFeature())
                yield return feature;
        }

        static HashSet<int> Selected(FeatureLayerClass layer)
        {
            var oids = new HashSet<int>();
            IEnumIDs ids = layer.SelectionSet.IDs;
            for (int id = ids.Next(); id >= 0; id = ids.Next()) oids.Add(id);
            return oids;
        }

        /// <summary>The chosen layer's features: one row each, with its attributes.</summary>
        void ShowFeatures()
        {
            syncing = true;
            featureList.BeginUpdate();
            featureList.Clear();
            if (Chosen != null)
            {
                var features = Features(Chosen).ToList();
                IFields fields = features.FirstOrDefault()?.Fields;
                var columns = Enumerable.Range(0, fields?.FieldCount ?? 0).Where(i => fields.get_Field(i).Type != esriFieldType.esriFieldTypeGeometry).ToList();
                foreach (int i in columns) featureList.Columns.Add(fields.get_Field(i).Name, 100);
                foreach (IFeature feature in features)
                    featureList.Items.Add(new ListViewItem(columns.Select(i => Convert.ToString(feature.get_Value(i), CultureInfo.InvariantCulture)).ToArray()) { Tag = feature.OID });
            }
            featureList.EndUpdate();
            syncing = false;
            ShowSelection();
        }

        void ShowSelection()
        {
            if (Chosen == null) return;
            var selected = Selected(Chosen);
            syncing = true;
            foreach (ListViewItem item in featureList.Items) item.Selected = selected.Contains((int)item.Tag);
            syncing = false;
        }

        /// <summary>A new selection, as in ArcMap: the chosen layer's features given, no other layer's; one SelectionChanged.</summary>
        void Select(IEnumerable<int> oids)
        {
            FeatureLayerClass layer = Chosen;
            if (layer == null) return;
            foreach (var other in shownLayers.Where(l => l != layer)) other.Clear();
            layer.Select(oids.ToList());
        }

        /// <summary>A click on the map selects the chosen layer's polygon there (Shift adds to the selection).</summary>
        void SelectAt(System.Drawing.Point at)
        {
            FeatureLayerClass layer = Chosen;
            if (layer == null || !layer.Selectable || scale == 0) return;
            var point = GeometryFactory.Default.CreatePoint(new Coordinate(at.X / scale + originX, originY - at.Y / scale));
            var hits = Features(layer).Where(f => ShapeOf(f)?.Covers(point) == true).Select(f => f.OID).ToList();
            Select((ModifierKeys & Keys.Shift) != 0 ? Selected(layer).Concat(hits) : hits);
        }

        /// <summary>A copy of the feature's polygon in the map's spatial reference.</summary>
        NtsGeometry ShapeOf(IFeature feature)
        {
            if (!(feature.Shape is PolygonClass polygon)) return null;
            mapReference = mapReference ?? polygon.SpatialReference;
            var copy = new PolygonClass(polygon.ToNts().Copy(), polygon.SpatialReference);
            copy.Project(mapReference);
            return copy.ToNts();
        }

        PointF ToScreen(Coordinate c) => new PointF((float)((c.X - originX) * scale), (float)((originY - c.Y) * scale));

        GraphicsPath PathOf(NtsGeometry shape)
        {
            var path = new GraphicsPath(FillMode.Alternate);
            for (int i = 0; i < shape.NumGeometries; i++)
            {
                var polygon = (NetTopologySuite.Geometries.Polygon)shape.GetGeometryN(i);
                foreach (LineString ring in new[] { polygon.ExteriorRing }.Concat(polygon.InteriorRings))
                    path.AddPolygon(ring.Coordinates.Select(ToScreen).ToArray());
            }
            return path;
        }

        /// <summary>The outline of the layer's simple renderer, if it has one.</summary>
        static Pen OutlineOf(FeatureLayerClass layer) =>
            (layer.Renderer as ISimpleRenderer)?.Symbol is ISimpleFillSymbol fill && fill.Outline?.Color is IRgbColor c
                ? new Pen(Color.FromArgb(c.Red, c.Green, c.Blue), (float)Math.Max(1, fill.Outline.Width)) : null;

        /// <summary>The visible layers, bottom first, fitted to the window: polygons, selection, labels.</summary>
        void Draw(Graphics g)
        {
            g.Clear(Color.White);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var layers = Enumerable.Reverse(shownLayers).Where(l => l.Visible)
                .Select(l => (Layer: l, Shapes: Features(l).Select(f => (Feature: f, Shape: ShapeOf(f))).Where(f => f.Shape != null).ToList())).ToList();
            var extent = new Envelope();
            foreach (var layer in layers)
                foreach (var f in layer.Shapes) extent.ExpandToInclude(f.Shape.EnvelopeInternal);
            if (extent.IsNull || extent.Width + extent.Height == 0) return;
            // Every repaint fits scale and origin again to the extent of all visible features with
            // a ten percent margin, so this stub has no zoom or pan of its own, unlike ArcMap,
            // which keeps the display's extent until the user or code changes it. For example, an
            // extent of 1000 by 500 in a 900 by 600 view gives min(0.9, 1.2) × 0.9 = 0.81.
            scale = 0.9 * Math.Min(mapView.Width / Math.Max(extent.Width, 1e-9), mapView.Height / Math.Max(extent.Height, 1e-9));
            originX = extent.Centre.X - mapView.Width / 2.0 / scale;
            originY = extent.Centre.Y + mapView.Height / 2.0 / scale;

            foreach (var (layer, shapes) in layers)
            {
                var selected = Selected(layer);
                Pen outline = OutlineOf(layer);
                foreach (var (feature, shape) in shapes)
                    using (GraphicsPath path = PathOf(shape))
                    {
                        // Fills come from fixed brushes, not from the renderer's fill symbol as in
                        // ArcMap. A feature under a simple renderer that has an outline is left
                        // hollow unless it is selected.
                        if (selected.Contains(feature.OID)) g.FillPath(SelectionFill, path);
                        else if (outline == null) g.FillPath(LayerFill, path);
                        g.DrawPath(outline ?? Pens.DimGray, path);
                    }
                outline?.Dispose();
                if (!layer.DisplayAnnotation) continue;
                foreach (var label in ((IEnumerable<IAnnotateLayerProperties>)layer.AnnotationProperties).OfType<LabelEngineLayerPropertiesClass>())
                    using (var font = new Font(FontFamily.GenericSansSerif, (float)Math.Max(6, ((TextSymbolClass)label.Symbol).Size)))
                        foreach (var (feature, shape) in shapes)
                            g.DrawString(LabelOf(label.Expression, feature), font, Brushes.Black, ToScreen(shape.InteriorPoint.Coordinate), Centered);
            }
        }

        /// <summary>Fills the feature in red over the map until a moment after the add-in is done flashing.</summary>
        void Flash(IFeature feature)
        {
            NtsGeometry shape = ShapeOf(feature);
            if (shape == null) return;
            using (Graphics g = mapView.CreateGraphics())
            using (GraphicsPath path = PathOf(shape))
                g.FillPath(FlashFill, path);
            BeginInvoke((Action)(() => { flashEnd.Stop(); flashEnd.Start(); }));
        }

        /// <summary>
        /// A label from its JScript expression as the add-in writes them: "text", [field] (the value as text),
        /// numbers, Number(…), + and parentheses.
        /// </summary>
        static string LabelOf(string expression, IFeature feature)
        {
            // Characters that match no pattern are dropped, and Sum stops at the first token that
            // is not "+". So "[A] - [B]" gives only A's value as text, where ArcMap's JScript
            // label engine would work out the subtraction.
            var tokens = Regex.Matches(expression ?? "", "\"(?:\\\\.|[^\"\\\\])*\"|\\[\\w+\\]|\\d+(?:\\.\\d+)?|Number|[+()]").Cast<Match>().Select(m => m.Value).ToList();
            int next = 0;
            string Text(object v) => Convert.ToString(v, CultureInfo.InvariantCulture);
            object Sum()
            {
                object a = Term();
                while (next < tokens.Count && tokens[next] == "+")
                {
                    next++;
                    object b = Term();
                    a = a is double x && b is double y ? (object)(x + y) : Text(a) + Text(b);
                }
                return a;
            }
            object Term()
            {
                string t = tokens[next++];
                object v;
                if (t == "Number") { next++; v = Sum(); next++; return double.TryParse(Text(v), NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : double.NaN; }
                if (t == "(") { v = Sum(); next++; return v; }
                if (t[0] == '"') return Regex.Unescape(t.Substring(1, t.Length - 2)).Replace("\r", "\n");
                if (t[0] != '[') return double.Parse(t, CultureInfo.InvariantCulture);
                int field = feature.Fields.FindField(t.Substring(1, t.Length - 2));
                return field >= 0 ? Text(feature.get_Value(field)) : "";
            }
            return tokens.Count == 0 ? "" : Text(Sum());
        }

        /// <summary>Docks a dockable window right of the map when the add-in shows it; hides it when hidden.</summary>
        void DockWindow(DockableWindowClass window)
        {
            if (!docked.TryGetValue(window, out var dock))
            {
                dock = (new Panel { Dock = DockStyle.Right, Width = window.Child.Width }, new Splitter { Dock = DockStyle.Right });
                window.Child.Dock = DockStyle.Fill;
                dock.Panel.Controls.Add(window.Child);
                body.Controls.Add(dock.Splitter);
                body.Controls.Add(dock.Panel);
                docked[window] = dock;
            }
            dock.Panel.Visible = dock.Splitter.Visible = window.IsVisible();
        }

        sealed class MapView : Panel
        {
            public MapView() { DoubleBuffered = true; ResizeRedraw = true; }
        }
    }
}
