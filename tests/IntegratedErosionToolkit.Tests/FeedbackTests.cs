/*
 * Drives the Feedback form and checks what the feedback service received, reading it from the
 * feedback folder. Send registers a handler that fills and submits the next Feedback form and
 * reports the message box text, and Received reads back the one stored request. One test sends
 * feedback from the menu, and one sends it from an ErrorForm's report button, whose prefilled
 * error text is kept ahead of the comment. A third test checks the About form.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    public class FeedbackTests
    {
        /// <summary>Fills the next feedback form as a user would and sends it; tells whether Send waited for both fields, and the answer shown.</summary>
        static void Send(string comment, System.Action<bool, string> seen)
        {
            // Removing earlier requests leaves exactly one folder after this send, which
            // Received's Single call needs.
            if (Directory.Exists("feedback")) Directory.Delete("feedback", true);
            WizardHost.Answer<Feedback>(f =>
            {
                var send = WizardHost.Find<Button>(f, "btn_send");
                var comments = WizardHost.Find<TextBox>(f, "tb_comments");
                // Any prefilled text, such as an error report's message, is kept and the comment
                // is appended to it.
                string given = comments.Text;
                comments.Text = "";
                WizardHost.Find<TextBox>(f, "tb_r_email").Text = "grower@example.org";
                // With the comments box emptied and only the email filled, a disabled Send button
                // shows that it waits for both fields.
                bool waited = !send.Enabled;
                comments.Text = given + comment;
                WizardHost.Answer<LocationMessageBox>(m => { seen(waited, WizardHost.Find<RichTextBox>(m, "rb_message").Text); m.Close(); });
                send.PerformClick();
            });
        }

        /// <summary>What the feedback service stand-in kept: the request's parameters and the names in the zip.</summary>
        static (string param, string[] files) Received()
        {
            string dir = Directory.GetDirectories("feedback").Single();
            // The zip is opened only to list its entry names; the using block closes it before the
            // next Send deletes the folder.
            using (var zip = ZipFile.OpenRead(Path.Combine(dir, "files.zip_")))
                return (File.ReadAllText(Path.Combine(dir, "param.json")), zip.Entries.Select(e => e.FullName).ToArray());
        }

        [Fact]
        public void SendFeedbackPostsTheCommentWithAZipOfTheIetFilesAndTheLog()
        {
            WizardHost.Started();
            bool waited = false;
            string answer = null;
            Send("The slope looks too steep", (w, a) => { waited = w; answer = a; });
            WizardHost.Menu("ts_feedback");

            Assert.True(waited);
            Assert.Equal("Feedback sent", answer);
            var (param, files) = Received();
            Assert.Contains("The slope looks too steep", param);
            Assert.Contains("grower@example.org", param);
            Assert.Contains("fields_AoA 1.iet", files);
            Assert.Contains("fields_AoA 2.iet", files);
            Assert.Contains(files, f => f.StartsWith("log-"));
            Assert.Contains("settings.json", files);
        }

        [Fact]
        public void ReportErrorSendsTheErrorShownWithTheFeedback()
        {
            var layer = WizardHost.Started();
            WizardHost.SelectOnly(layer, 0);
            string answer = null;
            // A slope length of 0 puts the AoA in error, so Copy To shows an ErrorForm instead of
            // copying.
            WizardHost.TypeSlopeLength("0");
            WizardHost.Answer<ErrorForm>(f =>
            {
                Send("while copying", (w, a) => answer = a);
                WizardHost.Find<Button>(f, "btn_report").PerformClick();
                f.Close();
            });
            try
            {
                WizardHost.Menu("ts_copyTo");
            }
            finally
            {
                WizardHost.TypeSlopeLength("300");
            }
            Assert.Equal("Feedback sent", answer);
            // The request holds the error message, then an escaped newline written as a backslash
            // and n, then the comment typed in Send.
            Assert.Contains("You have an error in IET that must be resolved before you can use Copy To.\\nwhile copying", Received().param);
        }

        [Fact]
        public void AboutShowsTheVersion()
        {
            string version = null, info = null;
            bool icon = false;
            WizardHost.Answer<Help>(f =>
            {
                version = WizardHost.Find<Label>(f, "lbl_ver_num").Text;
                info = WizardHost.Find<Label>(f, "lbl_info_con").Text;
                icon = f.Icon != null;
                WizardHost.Find<Button>(f, "btn_close").PerformClick();
            });
            WizardHost.Menu("aboutIETToolStripMenuItem");
            // The label must show the assembly's version exactly as Version.ToString gives it.
            Assert.Equal(typeof(Help).Assembly.GetName().Version.ToString(), version);
            Assert.NotEmpty(info);
            Assert.True(icon);
        }
    }
}
