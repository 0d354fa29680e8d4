using ArcMapStandIn;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.esriSystem;
using Microsoft.Win32;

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
                    // The add-in loaded from its manifest as the ArcMap stand-in loads it: startup object, button, window
                    Buttons = AddInLoader.Load(App, Path.Combine(Path.GetDirectoryName(typeof(WizardHost).Assembly.Location), "Config.esriaddinx"));
                    App.GetDockableWindow(new UIDClass { Value = ThisAddIn.IDs.IETWizard });
                    wizard = AddIn.FromID<IETWizard.AddinImpl>(ThisAddIn.IDs.IETWizard).wizard;
                }
                return wizard;
            }
        }

        public static T Find<T>(string name) where T : Control => (T)Wizard.Controls.Find(name, true).Single();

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
            if (services != null && !services.HasExited) services.Kill();
        }

        /// <summary>Answers the next dialog of type T as a user would, once the code shows it.</summary>
        public static void Answer<T>(Action<T> user) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Dispose();
                user(form);
            };
            timer.Start();
        }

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
