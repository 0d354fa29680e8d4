/*
 * Gates the toolkit on an ArcMap 10.3 or 10.5 install and then opens the wizard's dockable window.
 * OnClick reads the RealVersion registry values and picks one. It then gets the window by the
 * wizard's add-in ID and takes the IETWizard instance from the add-in implementation. If the
 * wizard is idle, it either shows the start-options dialog or resets the wizard, depending on
 * whether anything is selected. OnUpdate keeps the button disabled until the ArcMap application
 * object exists.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using IntegratedErosionToolkit;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// Button command that checks the ArcMap version and activates the toolkit's dockable window.
    /// </summary>
    public class Button1 : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        /// <summary>
        /// One logger for all instances; it records the registry lookups and any fatal load
        /// failure.
        /// </summary>
        private static NLog.Logger LOGGER = NLog.LogManager.GetCurrentClassLogger();

        public Button1()
        {
        }

        protected override void OnClick()
        {

            try
            {
                DialogResult result;
                String version = null;

                // Registry.GetValue gives null when the key or the value name is absent, which the
                // empty checks below treat like an empty string.
                String version103 = (String)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\ESRI\Desktop10.3", "RealVersion", null);
                String version105 = (String)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\ESRI\Desktop10.5", "RealVersion", null);

                LOGGER.Debug("registry value for version number in 10.3 directory: " + version103);
                LOGGER.Debug("registry value for version number in 10.5 directory: " + version105);

                if (!String.IsNullOrEmpty(version103) || !String.IsNullOrEmpty(version105))  
                {
                    // The 10.3 value wins when both are set. An empty 10.3 value is passed over
                    // for the 10.5 one.
                    version = !String.IsNullOrEmpty(version103) ? version103 : version105;
                }
                else
                {
                    MessageBox.Show("Could not find ArcMap version");
                    return;
                }

                // Contains is a substring test, so a value such as "10.5.1" passes. Any value
                // without either text ends in the message below.
                if (version.Contains("10.3") || version.Contains("10.5"))
                {


                    // Deselects whatever ArcMap tool is active before the wizard window is shown.
                    ArcMap.Application.CurrentTool = null;

                    UID uid = new UIDClass();
                    uid.Value = ThisAddIn.IDs.IETWizard;


                    // DockableWindowManager.GetDockableWindow will raise the creation of the dockable window
                    // if it is not already instantiated.
                    IDockableWindow dockWin = ArcMap.DockableWindowManager.GetDockableWindow(uid);

                    // Called after GetDockableWindow so that the window exists by this point; its
                    // add-in implementation exposes the wizard through the wizard field.
                    IETWizard.AddinImpl wizard_class = AddIn.FromID<IETWizard.AddinImpl>(ThisAddIn.IDs.IETWizard);
                    IETWizard wizard = wizard_class.wizard;
                    // The chosen version string is kept on the wizard for its later use.
                    wizard.version = version;

                    // While the wizard reports it is still initializing, the click only shows an
                    // error form and changes nothing.
                    if (!wizard.initializing)
                    {
                        if (wizard.selectionCount() > 0)
                        {
                            //open data source prompt
                            FormStartIET startOptions = new FormStartIET();
                            startOptions.StartPosition = FormStartPosition.CenterParent;
                            // The dialog is modal and owned by the wizard. The dock window is
                            // shown after it closes, whatever the result.
                            result = startOptions.ShowDialog(wizard);
                            dockWin.Show(true);

                            if (result == DialogResult.OK)
                            {
                                // createNew comes from the user's choice in the start dialog.
                                wizard.init_wizard(startOptions.createNew);
                            }
                            else
                            {
                                // Any result other than OK resets the wizard the same way as the
                                // no-selection branch.
                                wizard.clearData();
                                wizard.clearSelections();
                                wizard.updateSummary();
                            }
                        }
                        else //nothing is selected
                        {
                            dockWin.Show(true);
                            wizard.clearData();
                            wizard.clearSelections();
                            wizard.updateSummary();
                        }

                    }
                    else
                    {
                        ErrorForm.show(wizard, "Data is still initializing. Please wait.");
                    }
                }
                else
                {
                    MessageBox.Show("You must be using ArcMap version 10.3 or 10.5. You are currently using version " + version);
                }
            }
            catch (Exception ex)
            {
                // The error is shown, logged and then rethrown, so the caller still receives the
                // exception.
                ErrorForm.show("IET Failed to load properly:\n\n" + ex.ToString());
                LOGGER.Fatal(ex.ToString());
                throw;
            }

        }

        protected override void OnUpdate()
        {
            // The framework calls OnUpdate repeatedly, so the button turns on as soon as
            // ArcMap.Application is available.
            Enabled = ArcMap.Application != null;
        }

    }
}
