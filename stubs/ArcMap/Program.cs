// Stand-in for ArcMap, the host program: its start (see MapWindow.cs for its window).
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.DataSourcesFile;
using Microsoft.Win32;

namespace ArcMapStandIn
{
    internal static class Program
    {
        /// <summary>ArcMap.exe [manifest.esriaddinx …] [layer.shp …]: the shapefiles are the map's layers, the manifests its add-ins.</summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // An install of ArcMap 10.5.1 records its version here; 10.5 gives SmallInteger values as Int32.
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\ESRI\Desktop10.5", "RealVersion", "10.5.1");
            ShapefileWorkspaceFactoryClass.SmallIntegerAsInt32 = true;
            Application.EnableVisualStyles();
            var app = new MxApplication();
            foreach (string shapefile in args.Where(a => a.EndsWith(".shp", StringComparison.OrdinalIgnoreCase)))
                app.Document.OpenShapefile(Path.GetFullPath(shapefile));
            var window = new MapWindow(app);
            foreach (string manifest in args.Where(a => a.EndsWith(".esriaddinx", StringComparison.OrdinalIgnoreCase)))
                window.AddButtons(AddInLoader.Load(app, manifest));
            Application.Run(window);
        }
    }
}
