/*
 * Stores the hook objects that the Esri add-in framework passes to Initialize so other code can
 * fetch them by type. The first instance initialized becomes the shared manager that owns the
 * list; later instances only add their hook to it, and Shutdown clears the manager.
 */
using ESRI.ArcGIS.Desktop.AddIns;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace IntegratedErosionToolkit.Internal
{
    /// <summary>
    /// Our AddIn HOST class which holds onto the hook (your AddIn) provided by the Esri Desktop Framework
    /// </summary>
    [StartupObject()]
    [DebuggerNonUserCode]
    public sealed class AddInStartupObject : AddInEntryPoint
    {
        private List<object> m_addinHooks = null;
        private static AddInStartupObject _sAddInHostManager = null;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public AddInStartupObject()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        protected override bool Initialize(object hook)
        {
            // Returns true only for the first instance; a hook already in the shared list is not
            // added twice.
            bool start = (_sAddInHostManager == null);
            if (start)
            {
                _sAddInHostManager = this;
                m_addinHooks = new List<object>();
                m_addinHooks.Add(hook);
            }
            else if (!_sAddInHostManager.m_addinHooks.Contains(hook))
                _sAddInHostManager.m_addinHooks.Add(hook);
            return start;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        protected override void Shutdown()
        {
            // Clears the shared manager whichever instance shuts down, so GetHook returns null
            // afterwards.
            _sAddInHostManager = null;
            m_addinHooks = null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        internal static T GetHook<T>() where T : class
        {
            if (_sAddInHostManager != null)
                foreach (var addinHook in _sAddInHostManager.m_addinHooks)
                {
                    // The first hook in insertion order that implements T wins; the result is null
                    // when no manager exists or nothing matches.
                    if (addinHook is T)
                        return addinHook as T;
                }
            return default(T);
        }


        public static AddInStartupObject GetThis()
        {
            return _sAddInHostManager;
        }
    }
}
