using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NLog;

namespace IntegratedErosionToolkit
{
    public partial class FormSettings : Form
    {
        private static readonly Logger LOGGER = LogManager.GetCurrentClassLogger();
        ToolTip tTip = new ToolTip();
        private Settings settings;
        private URLs urls;
        /// <summary>
        /// Set by Reset, so that Ok resets the shared settings before saving the form's values.
        /// </summary>
        private bool resetClicked;

        public FormSettings(Settings settings, URLs urls)
        {
            InitializeComponent();

            this.urls = urls;
            this.settings = settings;

            // Only digits and control keys such as Backspace may be typed, so that the timeout
            // conversion gets numeric text.
            tb_timeout.KeyPress += tb_KeyPress_Integer_Only;

            setSettingsvalues(settings, urls);
        }

        /// <summary>
        /// sets the setting of the form from the given settings and urls
        /// </summary>
        private void setSettingsvalues(Settings settings, URLs urls)
        {
            chb_name_labels.Checked = settings.l_aoa_name;
            chb_tract_labels.Checked = settings.l_tract;
            chb_farm_number.Checked = settings.l_farm;
            // Debug is always forced on when the form loads, whatever the stored value; the
            // checkbox is disabled in the designer, so saveChanges always writes true.
            chb_debug.Checked = true;

            chb_layerName.Checked = settings.layerName;
            chb_farmNumber.Checked = settings.farmNumber;
            chb_tractNumber.Checked = settings.tractNumber;
            chb_plu.Checked = settings.plu;
            chb_aoaName.Checked = settings.aoaName;

            // Poll attempts are stored, not minutes; each attempt counts as 2 seconds, so minutes
            // = attempts * 2 / 60. Example: 90 attempts -> 180 s -> 3. Integer division truncates,
            // so 100 attempts (200 s) shows as 3 and saving that writes back 90.
            tb_timeout.Text = ((settings.pollattempts * 2) / 60).ToString();

            tb_soil_url.Text = urls.soil_url;
            tb_climate_url.Text = urls.climate_url;
            tb_r2_url.Text = urls.r2_url;
            tb_weps_url.Text = urls.weps_url;
            tb_barrier_url.Text = urls.barrier_url;
            tb_crop_url.Text = urls.crop_url;
            tb_management_url.Text = urls.management_url;
            tb_operation_url.Text = urls.operation_url;
            tb_residue_url.Text = urls.residue_url;
            tb_contour_url.Text = urls.contour_url;
            tb_strip_url.Text = urls.strip_url;
            tb_hes_url.Text = urls.hes_url;
            tb_report_url.Text = urls.report_url;
            tb_dataVersion_url.Text = urls.dataVersion_url;
            tb_feedback_url.Text = urls.feedback_url;
            tb_fuel_url.Text = urls.fuels_url;
            tb_cmz_url.Text = urls.cmz_url;
            tb_state_county_url.Text = urls.state_county_url;
        }

        /// <summary>
        /// Save the changes to the settings and save them to file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            LOGGER.Debug("Ok button clicked");

            if (resetClicked)
                settings.resetSettings();
            saveChanges(settings, urls);

            settings.saveSettingsToFile();
            urls.saveURLsToFile();

            this.Close();
            // DialogResult is set after Close; when the form is shown modally, setting
            // DialogResult also closes it, so the caller still gets OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// add changes to the given settings and urls from the form controls
        /// </summary>
        private void saveChanges(Settings settings, URLs urls)
        {
            settings.l_aoa_name = chb_name_labels.Checked;
            settings.l_tract = chb_tract_labels.Checked;
            settings.l_farm = chb_farm_number.Checked;
            settings.debug = chb_debug.Checked;

            settings.layerName = chb_layerName.Checked;
            settings.farmNumber = chb_farmNumber.Checked;
            settings.tractNumber = chb_tractNumber.Checked;
            settings.plu = chb_plu.Checked;
            settings.aoaName = chb_aoaName.Checked;

            int val;
            Int32.TryParse(tb_timeout.Text, out val);
            // Inverse of the load conversion: minutes * 60 / 2 attempts, e.g. 3 -> 90. If the text
            // does not parse, TryParse leaves val at 0 and zero attempts are stored; the Ok button
            // is disabled in that case by tb_timeout_TextChanged.
            settings.pollattempts = (val * 60) / 2;
            
            urls.soil_url = tb_soil_url.Text;
            urls.climate_url = tb_climate_url.Text;
            urls.r2_url = tb_r2_url.Text;
            urls.weps_url = tb_weps_url.Text;
            urls.barrier_url = tb_barrier_url.Text;
            urls.crop_url = tb_crop_url.Text;
            urls.management_url = tb_management_url.Text;
            urls.operation_url = tb_operation_url.Text;
            urls.residue_url = tb_residue_url.Text;
            urls.contour_url = tb_contour_url.Text;
            urls.strip_url = tb_strip_url.Text;
            urls.hes_url = tb_hes_url.Text;
            urls.report_url = tb_report_url.Text;
            urls.dataVersion_url = tb_dataVersion_url.Text;
            urls.feedback_url = tb_feedback_url.Text;
            urls.fuels_url = tb_fuel_url.Text;
            urls.cmz_url = tb_cmz_url.Text;
            urls.state_county_url = tb_state_county_url.Text;
        }
        /// <summary>
        /// cancels out of the window and changes are not reflected in the settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// resets the settings to the default values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_reset_Click(object sender, EventArgs e)
        {
            LOGGER.Debug("setting reset clicked");
            // The controls are reloaded with the default URLs of a new object; the shared settings
            // and urls are reset only when Ok is pressed, so Cancel leaves them as they were.
            resetClicked = true;
            URLs defaults = new URLs();
            defaults.resetURLs();
            setSettingsvalues(settings, defaults);
        }

        private void btn_testURLs_Click(object sender, EventArgs e)
        {
            List<Label> labels = new List<Label> {
                lbl_barriers_url,
                lbl_climate_url,
                lbl_cmz_url,
                lbl_contour_url,
                lbl_crop_url,
                lbl_davaVersion_url,
                lbl_feedback_url,
                lbl_fuels_url,
                lbl_hes_url,
                lbl_management_url,
                lbl_operation_url,
                lbl_r2_url,
                lbl_report_url,
                lbl_residue_url,
                lbl_soil_url,
                lbl_state_county_url,
                lbl_strip_url,
                lbl_weps_url
            };

            foreach(Label lbl in labels)
            {
                lbl.ForeColor = Color.Black;
                lbl.Invalidate();
            }
            
            // Lets the labels repaint black before the tests run; otherwise old red, green or
            // orange colors would stay visible until all the calls finish on the UI thread.
            Application.DoEvents();

            // The test reads from urls rather than the text boxes, so edits are copied into new
            // objects first; the shared settings and urls change only when Ok is pressed.
            URLs urls = new URLs();
            saveChanges(new Settings(), urls);
            // Clears tooltips from the previous run so a label whose test now passes does not keep
            // an old error message.
            tTip.RemoveAll();

            testURL(urls.barrier_url, lbl_barriers_url);
            testURL(urls.climate_url, lbl_climate_url);
            testURL(urls.cmz_url, lbl_cmz_url);
            testURL(urls.contour_url, lbl_contour_url);
            testURL(urls.crop_url, lbl_crop_url);
            testURL(urls.dataVersion_url, lbl_davaVersion_url);
            testURL(urls.feedback_url, lbl_feedback_url);
            testURL(urls.fuels_url, lbl_fuels_url);
            testURL(urls.hes_url, lbl_hes_url);
            testURL(urls.management_url, lbl_management_url);
            testURL(urls.operation_url, lbl_operation_url);
            testURL(urls.r2_url, lbl_r2_url);
            testURL(urls.report_url, lbl_report_url);
            testURL(urls.residue_url, lbl_residue_url);
            testURL(urls.soil_url, lbl_soil_url);
            testURL(urls.state_county_url, lbl_state_county_url);
            testURL(urls.strip_url, lbl_strip_url);
            testURL(urls.weps_url, lbl_weps_url);
        }

        /// <summary>
        /// Method to prevent crash on non-integer input for timeout
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tb_KeyPress_Integer_Only(System.Object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                // '##assigning key stroke event handled Is TRUE
                e.Handled = true;
            }
        }

        private void tb_timeout_TextChanged(object sender, EventArgs e)
        {
            int val;
            Int32.TryParse(tb_timeout.Text, out val);
            // Empty text, a value above Int32.MaxValue or 0 all parse to 0 here, so each of these
            // disables Ok until a positive number is entered. The KeyPress filter blocks typed
            // non-digits but not pasted text, and this parse is what catches those.
            if(val > 0)
            {
                btn_ok.Enabled = true;
                ep_settings.SetError(tb_timeout, String.Empty);
            } else
            {
                btn_ok.Enabled = false;
                ep_settings.SetError(tb_timeout, "Timeout must be greater than 0 and less than "+Int32.MaxValue);
            }
        }

        /// <summary>
        /// Test the specified URL to establish connectivity
        /// </summary>
        /// <param name="url"></param>
        /// <param name="lbl"></param>
        private void testURL(string url, Label lbl)
        {
            MyRestClient client = new MyRestClient();
            TimeSpan ts;
            // The 1000 argument is passed as given to restcall_get; ts receives the measured
            // response time.
            IETResult response = client.restcall_get(url, out ts, 1000);
            if (response.error)
            {
                lbl.ForeColor = Color.Red;
                tTip.SetToolTip(lbl, response.e_message);
                lbl.Invalidate();
                // Each URL is tested one after another on the UI thread; pumping messages here
                // lets each label change color as soon as its result arrives.
                Application.DoEvents();
            }
            else
            {
                // Responses taking 100 seconds or more are shown in orange as slow, not as
                // failures.
                if(ts.TotalMilliseconds < 100000)
                    lbl.ForeColor = Color.Green;
                else
                    lbl.ForeColor = Color.Orange;
                tTip.SetToolTip(lbl, "Response Time: " + ((long)ts.TotalMilliseconds).ToString() + "ms");
                lbl.Invalidate();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Show the hidden url control (keypress)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormSettings_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Alt && e.KeyCode == Keys.U)
            {
                // The URLs tab is not added in InitializeComponent; this shortcut (Ctrl+Alt+U)
                // adds it at run time. KeyPreview lets the form see the keys before the focused
                // control. Pressing the shortcut again calls Add again with the same tab.
                tc_settings.Controls.Add(this.tab_urls);
                e.SuppressKeyPress = true;
            }
        }
    }
}
