using System;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.esriSystem;

using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;

namespace IntegratedErosionToolkit {
    /// <summary>
    /// Metadata and id helpers for the add-in; the values are fixed strings returned on every call.
    /// </summary>
    static class ThisAddIn
    {
        #region AddIn Info

        internal static string Name { 
            get { return "IET Add-in"; } 
        }

        /// <summary>
        /// ArcGIS AddIn Id matching Config.xml
        /// </summary>
        internal static string AddInID
        {
            get { return "{0b82090b-5877-418b-90b1-ddb3709941df}"; }
        }

        internal static string Company
        {
            get { return ""; }
        }

        internal static string Version
        {
            get { return "1.0"; }
        }

        internal static string Description
        {
            get { return "Integrated Erosion Tool: A tool for field users to run erosion models on PLUs"; }
        }

        internal static string Author
        {
            get { return "User"; }
        }

        internal static string Date
        {
            get { return "2/10/2014"; }
        }
        #endregion

        #region Helper parts

        /// <summary>
        /// Create UID/GUID with given string
        /// </summary>
        /// <param name="id">UID based on a string</param>
        /// <returns>new UID</returns>

        internal static UID ToUID(this string id)
        {
            // UIDClass is the COM coclass behind UID; the string is assigned as the UID value and
            // not checked here, so a malformed id shows up only when the framework uses it.
            UID uid = new UIDClass();
            uid.Value = id;
            return uid;
        }

        /// <summary>
        /// This class is used to store and refer the IDs used by this addin
        /// </summary>
        internal class IDs
        {
            
            /// <summary>
            /// These strings are the ids the framework uses to find this add-in's commands, so a
            /// change here must be mirrored in the add-in configuration.
            /// </summary>
            internal static string Button1
            {
                get { return "IntegratedErosionToolkit_Init_Button"; }
            }
            internal static string IETWizard
            {
                get { return "IntegratedErosionToolkit_IETWizard"; }
            }
        }
        #endregion
    }
}
