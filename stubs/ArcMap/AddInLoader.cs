// Stand-in for ArcMap's add-in loading: reads an add-in's manifest (Config.esriaddinx), loads its library from the
// manifest's folder, initializes its startup object with the application, registers its dockable windows and
// makes its buttons.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Desktop.AddIns;

namespace ArcMapStandIn
{
    public static class AddInLoader
    {
        /// <summary>Loads the add-in the manifest names and gives back its buttons with their captions.</summary>
        public static List<(string Caption, Button Button)> Load(MxApplication app, string manifestPath)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(manifestPath));
            XElement manifest = XElement.Load(manifestPath);
            XNamespace ns = manifest.Name.Namespace;
            XElement addIn = manifest.Element(ns + "AddIn");
            // The add-in's own dependencies (System.Resources.Extensions for its resources, …) are in its folder.
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string file = Path.Combine(dir, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            Assembly library = Assembly.LoadFrom(Path.Combine(dir, (string)addIn.Attribute("library")));
            Type TypeOf(XElement e) => library.GetType(addIn.Attribute("namespace").Value + "." + e.Attribute("class").Value, true);

            foreach (Type startup in library.GetTypes().Where(t => t.IsDefined(typeof(StartupObjectAttribute), false)))
                ((AddInEntryPoint)Activator.CreateInstance(startup)).HostInitialize(app);
            XElement arcMap = addIn.Element(ns + "ArcMap");
            foreach (XElement window in arcMap.Descendants(ns + "DockableWindow"))
                app.RegisterDockableWindow(window.Attribute("id").Value, TypeOf(window));
            return arcMap.Descendants(ns + "Button")
                .Select(b => (b.Attribute("caption").Value, (Button)AddIn.Create(b.Attribute("id").Value, TypeOf(b)))).ToList();
        }
    }
}
