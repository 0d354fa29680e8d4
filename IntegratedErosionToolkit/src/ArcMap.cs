/*
 * Exposes the ArcMap host through static properties: the application is taken from the add-in's
 * stored hooks and cached, while the document and its event source are looked up again on every
 * read and are null when there is no application or the object lacks that interface.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;
using IntegratedErosionToolkit.Internal;

namespace IntegratedErosionToolkit {
    internal static class ArcMap {
        public static IApplication Application {
            get {
                // A null result is not cached, so a read made before the add-in is initialized is
                // retried on the next access.
                if (s_app == null){
                    s_app = AddInStartupObject.GetHook<IMxApplication>() as IApplication;
                }
                return s_app;
            }
        }

        public static IMxDocument Document {
            get {
                if (Application != null)
                {
                    return Application.Document as IMxDocument;
                }
                return null;
            }
        }

        public static IMxApplication ThisApplication
        {
            get { return Application as IMxApplication; }
        }

        public static IDockableWindowManager DockableWindowManager
        {
            get { return Application as IDockableWindowManager; }
        }


        private static IDocumentEvents_Event s_docEvent;
        public static IDocumentEvents_Event Events
        {
            get
            {
                // The document events may need to change as the document is created and destroyed.
                s_docEvent = Document as IDocumentEvents_Event;
                return s_docEvent;
            }
        }


        private static IApplication s_app = null;
    }
}
