using ArcMapStandIn;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.esriSystem;
using Microsoft.Win32;
using Button = System.Windows.Forms.Button;

namespace IntegratedErosionToolkit.Tests
{
    // The add-in as ArcMap hosts it, with the erosion services stand-in on this machine. The add-in
    // keeps the first application it is given, so the process has one, with the startup object
    // initialized and the wizard's window created once. Tests run in a scratch working directory.
    static class WizardHost
    {
        public static readonly MxApplication App = new MxApplication();
        public static readonly int Port = FreePort();
        static readonly string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(WizardHost).Assembly.Location), "../../../../.."));
        static Process services;
        static IETWizard wizard;

        /// <summary>The manifest's buttons, once Wizard is made.</summary>
        public static List<(string Caption, ESRI.ArcGIS.Desktop.AddIns.Button Button)> Buttons { get; private set; }

        static WizardHost()
        {
            EnterScratch();
        }

        /// <summary>The code's C:\temp\iet-toolkit paths are relative names under Mono: tests run in a scratch folder.</summary>
        public static void EnterScratch()
        {
            string dir = Environment.GetEnvironmentVariable("IET_TEST_DIR");
            if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Path.GetTempPath(), "iet-tests");
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }

        public static IETWizard Wizard
        {
            get
            {
                if (wizard == null)
                {
                    StartServices();
                    // An ArcMap install records its version where Button1 looks for it.
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\ESRI\Desktop10.5", "RealVersion", "10.5.1");
                    ShapefileWorkspaceFactoryClass.SmallIntegerAsInt32 = true;
                    // The add-in loaded from its manifest as the ArcMap stand-in loads it: startup object, button, window
                    Buttons = AddInLoader.Load(App, Path.Combine(Path.GetDirectoryName(typeof(WizardHost).Assembly.Location), "Config.esriaddinx"));
                    App.GetDockableWindow(new UIDClass { Value = ThisAddIn.IDs.IETWizard });
                    wizard = AddIn.FromID<IETWizard.AddinImpl>(ThisAddIn.IDs.IETWizard).wizard;
                }
                return wizard;
            }
        }

        public static T Find<T>(string name) where T : Control => (T)Wizard.Controls.Find(name, true).Single();

        public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>Clicks the wizard's menu item of that name, as a user picks it from the menu.</summary>
        public static void Menu(string item, IETWizard on = null) => ((on ?? Wizard).Controls.Find("ms_menu", true).Cast<MenuStrip>().Single().Items
            .Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Name == item)).PerformClick();

        /// <summary>
        /// Types the total slope length in the Slope / Practice panel and goes back to the Crops / Operations
        /// panel, as a user does; the slope panel is checked as it closes.
        /// </summary>
        public static void TypeSlopeLength(string length)
        {
            Find<CollapsiblePanel>("cp_SlopePractice").PanelState = PanelState.Expanded;
            Find<TextBox>("tb_total_length").Text = length;
            Find<CollapsiblePanel>("cp_CropsOperations").PanelState = PanelState.Expanded;
        }

        /// <summary>The README's example land-unit layer (four fields in Iowa), copied under the name and opened in the map.</summary>
        public static FeatureLayerClass OpenPlu(string name)
        {
            foreach (string file in Directory.GetFiles(Path.Combine(Root, "stubs/ArcMap/example"), "plu.*"))
                File.Copy(file, name + Path.GetExtension(file), true);
            return App.Document.OpenShapefile(Path.Combine(Environment.CurrentDirectory, name + ".shp"));
        }

        /// <summary>The map's selection becomes these features of the layer, as a click on the map makes it.</summary>
        public static void SelectOnly(FeatureLayerClass layer, params int[] oids)
        {
            App.Document.FocusMap.ClearSelection();
            layer.Select(oids);
        }

        public static FeatureLayerClass Layer(string name) => (FeatureLayerClass)App.Document.FocusMap.Layers.Single(l => l.Name == name);

        /// <summary>IET started once on two fields of a land-unit layer, into the IET layer "fields".</summary>
        public static FeatureLayerClass Started()
        {
            if (!App.Document.FocusMap.Layers.Any(l => l.Name == "fields"))
            {
                OpenPlu("plu").Select(new[] { 0, 1 });
                StartIET("fields");
            }
            return Layer("fields");
        }

        /// <summary>
        /// The IET button pressed on the selected polygons, as a user starts IET: a new IET layer named
        /// layerName in the working folder, or the polygons added to an existing IET layer; then the
        /// start-up threads are waited for.
        /// </summary>
        public static void StartIET(string layerName = null, string existingLayer = null)
        {
            IETWizard wizard = Wizard;
            Answer<FormStartIET>(f =>
            {
                Find<RadioButton>(f, layerName != null ? "rb_new" : "rb_existing").Checked = true;
                Find<Button>(f, "btn_ok").PerformClick();
            });
            if (layerName != null)
                CreateLayer(layerName);
            else
                Answer<FormLoadAoA>(f =>
                {
                    var layers = Find<ListBox>(f, "lb_layers");
                    layers.SelectedIndex = layers.Items.IndexOf(existingLayer);
                    Find<Button>(f, "btn_add").PerformClick();
                });
            Buttons.Single().Button.HostClick();
            WaitFor(() => !wizard.initializing);
        }

        /// <summary>Answers the create-layer dialog: a new IET layer of that name in the working folder.</summary>
        public static void CreateLayer(string name) => Answer<CreateLayerForm>(f =>
        {
            Find<TextBox>(f, "tb_working_dir").Text = ".";
            Find<TextBox>(f, "tb_name").Text = name;
            Find<Button>(f, "btn_create").PerformClick();
        });

        /// <summary>The erosion services stand-in on a free port; urls.json in the working directory points at it.</summary>
        public static void StartServices()
        {
            if (services != null && !services.HasExited) return;
            services = Process.Start(new ProcessStartInfo("mono", $"\"{Root}/stubs/ErosionServices/bin/Debug/net48/ErosionServices.exe\" {Port} --urls \"{Environment.CurrentDirectory}\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true
            });
            services.StandardOutput.ReadLine();
            services.StandardOutput.ReadLine();
        }

        public static void StopServices()
        {
            if (services != null && !services.HasExited) { services.Kill(); services.WaitForExit(); }
        }

        /// <summary>Answers the next dialog of type T as a user would, once the code shows it (each one while every is set).</summary>
        public static System.Windows.Forms.Timer Answer<T>(Action<T> user, bool every = false) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
                var open = Application.OpenForms.Cast<Form>().ToList();
                // a dialog under another one that opened over it (an error shown by a thread) waits for that one to close
                if (form == null || form.Modal && open.Skip(open.IndexOf(form) + 1).Any(f => f.Visible && f.Modal)) return;
                if (!every) timer.Dispose();
                user(form);
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Answers the next open or save file dialog with that file of the working folder (or the name it offers) as a
        /// user does in Mono's: goes to the folder, types the name, presses Open / Save.
        /// </summary>
        public static void ChooseFile(string name = null) => Answer<Form>(f =>
        {
            if (!(f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) is FileDialog dialog))
            {
                ChooseFile(name);
                return;
            }
            object Field(string field) => typeof(FileDialog).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            object view = Field("mwfFileView"), vfs = Field("vfs");
            // the dialog lists a folder on a thread that fails once the dialog is closed: each listing ends first
            void Listed() => ((Thread)vfs.GetType().GetField("worker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vfs))?.Join();
            Listed();
            view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, Environment.CurrentDirectory });
            Listed();
            if (name != null) ((ComboBox)Field("fileNameComboBox")).Text = name;
            ((Button)Field("openSaveButton")).PerformClick();
        });

        /// <summary>Lets the UI thread run (the threads report through it) until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition, int seconds = 60)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
