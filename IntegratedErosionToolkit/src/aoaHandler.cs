/*
 * Delegate types used as callbacks for AoA objects, IETResult errors, progress updates, JSON
 * responses, strings and string lists, layer resets and background worker completion. They declare
 * signatures only.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    public delegate void aoaDelegate(AoA aoa);
    public delegate void delegate_bgWorker_Search_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e);
    public delegate void errorDelegate(IETResult error);
    public delegate IETResult errorGUIDelegate();
    public delegate void progressDelegate(int amount, string message);
    public delegate void resetDelegate(IETResult error, ESRI.ArcGIS.Carto.IFeatureLayer layer, List<AoA> newAoAs);
    public delegate void responseDelegate(ESRI.ArcGIS.esriSystem.JSONObject response);
    public delegate void simpleGUIDelegate();
    public delegate void strErrorDelegate(string str, IETResult error);
    public delegate void strListDelegate(List<string> list);
    public delegate void stringDelegate(string str);
    public delegate string toStringDelegate();
}
