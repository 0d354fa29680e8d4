using ESRI.ArcGIS.esriSystem;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    public partial class Feedback : Form
    {
        /// <summary>
        /// The list is empty by default, so the parameterless constructor zips an empty folder.
        /// </summary>
        private List<String> filenames = new List<String>();
        private String url;

        public Feedback()
        {
            InitializeComponent();
        }

        /// <summary>
        /// message must not be null. A non-empty message gets a trailing newline before the user's
        /// text.
        /// </summary>
        public Feedback(List<String> filenames, String url, String message)
        {
            InitializeComponent();
            this.filenames = filenames;
            this.url = url;
            tb_comments.Text = message;
            if (message.Length > 0)
                tb_comments.Text += Environment.NewLine;

        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btn_send_Click(object sender, EventArgs e)
        {
            // turn the fields into a request object to send

            IETResult iresult = new IETResult();
            LOGGER.Debug("Send Feedback button pushed");
            RequestBuilder rb = new RequestBuilder();
            ESRI.ArcGIS.esriSystem.JSONObject esriRequest;

            // create a zip file with all the selected files


            String path = "C:\\temp\\iet-toolkit\\feedback";
            String zip = "C:\\temp\\iet-toolkit\\files.zip_";
            // Remove the previous files if they exist
            if (Directory.Exists(path))
            {
                // The folder is cleared first so the zip holds only the files chosen this time.
                Directory.Delete(path, true);
            }
            // Create a directory for the selected files
            Directory.CreateDirectory(path);
            // Put the files in it
            for (int i = 0; i < filenames.Count; i++)
            {
                // Each file keeps its own name, the part after the last backslash or slash. For example,
                // "C:\data\a.shp" becomes "C:\temp\iet-toolkit\feedback\a.shp". Files that share a
                // name overwrite each other.
                File.Copy(filenames[i], Path.Combine(path, filenames[i].Substring(filenames[i].LastIndexOfAny(new[] { '\\', '/' }) + 1)), true);
            }
            // Remove any previous zip file
            if (File.Exists(zip))
            {
                // ZipFile.CreateFromDirectory throws if the target file exists, so the old archive
                // is removed first.
                File.Delete(zip);
            }
            // Zip up the contents
            ZipFile.CreateFromDirectory(path, zip);


            esriRequest = rb.feedbackRequest(tb_r_email.Text, tb_comments.Text);

            // Do the rest call
            MyRestClient rc = new MyRestClient();
            iresult = rc.restcall_postFile(url, esriRequest.ToJSONString(null), zip);

            // if the post is okay
            if (!iresult.error)
            {
                // get the response and process it
                ESRI.ArcGIS.esriSystem.JSONObject response = rc.esriResponse();
                ESRI.ArcGIS.esriSystem.IJSONObject meta;
                response.TryGetValueAsObject(Constants.KEY_META, out meta);
                String status;
                meta.TryGetValueAsString(Constants.KEY_STATUS, out status);
                // Only the status "Failed" counts as failure; any other status is reported as
                // sent.
                if (status == "Failed")
                {
                    LocationMessageBox.show(this, "Feedback not sent due to error");
                    LOGGER.Debug("Feedback not sent due to error");
                }
                else
                {
                    LocationMessageBox.show(this, "Feedback sent");
                    LOGGER.Debug("Feedback sent");
                }
            }
            else
            {
                ErrorForm.show(iresult.e_message);
            }

            // The form closes whatever the outcome.
            this.Close();
        }

        private void tb_r_email_TextChanged(object sender, EventArgs e)
        {
            if (tb_r_email.Text.Length > 0 && tb_comments.Text.Length > 0)
                btn_send.Enabled = true;
            else
                btn_send.Enabled = false;
        }

        /// <summary>
        /// Unlike the email handler, this one also requires at least one letter or digit in each
        /// field.
        /// </summary>
        private void tb_comments_TextChanged(object sender, EventArgs e)
        {
            Regex reg = new Regex("[a-zA-Z0-9]");
            if (tb_r_email.Text.Length > 0 && tb_comments.Text.Length > 0 && reg.IsMatch(tb_r_email.Text) && reg.IsMatch(tb_comments.Text))
                btn_send.Enabled = true;
            else
                btn_send.Enabled = false;
        }
        private static NLog.Logger LOGGER = NLog.LogManager.GetCurrentClassLogger();
    }
}
