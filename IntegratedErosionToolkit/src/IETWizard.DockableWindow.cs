/*
 * Defines fixed integer positions, a model enum and a nested ArcGIS dockable window that hosts the
 * wizard. The window builds the wizard control when ArcGIS asks for its child and disposes it
 * along with itself.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.CartoUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.ArcMapUI;
using NLog;
using ZedGraph;
using Newtonsoft.Json;
using System.IO.Compression;
using RestSharp;

namespace IntegratedErosionToolkit
{
    public partial class IETWizard : UserControl
    {
        private static Logger LOGGER = LogManager.GetCurrentClassLogger();

        private static readonly int AOA_NAME = 2;
        private static readonly int LAYER_NAME = 3;
        private static readonly int LAND_UNIT_NUMBER = 4;
        private static readonly int TRACT_NUMBER = 5;
        private static readonly int FARM_NUMBER = 6;
        private static readonly int CENTROID_Y = 7;
        private static readonly int CENTROID_X = 8;
        private static readonly int LAND_UNIT_STATUS = 9;
        private static readonly int GUID = 10;
        private enum Models
        {
            R2, STIR, WEPS, SCI
        }

        /// <summary>
        /// Fields follow the Win32 ICONINFO layout: icon flag, hotspot coordinates, then mask and
        /// colour bitmap handles.
        /// </summary>
        public struct IconInfo
        {
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        }

        public class AddinImpl : ESRI.ArcGIS.Desktop.AddIns.DockableWindow
        {
            private IETWizard m_windowUI;

            /// <summary>
            /// Stays null until OnCreateChild has run.
            /// </summary>
            public IETWizard wizard
            {
                get { return m_windowUI; }
            }

            /// <summary>
            /// Passes the add-in Hook to the wizard and returns the control's window handle, which
            /// ArcGIS embeds as the dockable window's content.
            /// </summary>
            protected override IntPtr OnCreateChild()
            {
                m_windowUI = new IETWizard(this.Hook);
                return m_windowUI.Handle;
            }

            /// <summary>
            /// The null check covers a window disposed before its child was ever created.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (m_windowUI != null)
                    m_windowUI.Dispose(disposing);

                base.Dispose(disposing);
            }

        }

    }
}
