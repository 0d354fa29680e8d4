/*
 * Saves user options as JSON and loads them back, filling in defaults. saveSettingsToFile writes
 * the DataMember fields, and loadSettings returns a new object rather than changing the one it is
 * called on. The JSON serializer builds objects without running the constructor or field
 * initializers, so any value missing from the file arrives as null, false or zero. For that reason
 * every object read from the file passes through resetEmptySettings. A missing, unreadable or
 * non-Settings file instead yields a new object prepared by resetSettings.
 */
using NLog;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows.Forms;

namespace IntegratedErosionToolkit {

    [DataContract]
    public class Settings {
        private static Logger LOGGER = LogManager.GetCurrentClassLogger();

        [DataMember]
        public string DataDirectory = "C:\\temp\\iet-toolkit"; /// Default Working Directory - can be reset by the user.

        /// <summary>
        /// This field is not a DataMember, so it is never written to the file and is null on any
        /// deserialized object until resetEmptySettings sets it.
        /// </summary>
        private string settingsDir = "C:\\temp\\iet-toolkit"; /// Directory that the settings filesystem is saved in.

        [DataMember]
        public bool l_aoa_name = false;

        [DataMember]
        public bool l_tract = false;

        [DataMember]
        public bool l_farm = false;

        [DataMember]
        public bool debug = false;

        [DataMember]
        public bool layerName = true;

        [DataMember]
        public bool farmNumber = true;

        [DataMember]
        public bool tractNumber = true;

        [DataMember]
        public bool plu = true;

        [DataMember]
        public bool aoaName = true;

        [DataMember]
        public string workDir;

        /// <summary>
        /// Both reset methods treat zero as unset and replace it with 450.
        /// </summary>
        [DataMember]
        public int pollattempts;


        /// <summary>
        /// set the defaults to true
        /// </summary>
        public Settings() {
            layerName = true;
            farmNumber = true;
            tractNumber = true;
            this.plu = true;
            this.aoaName = true;
        }

        /// <summary>
        /// Save the settings data to file so that they are accessible for the next time that the user runs the application.
        /// </summary>
        public void saveSettingsToFile() {
            LOGGER.Debug("Saving settings data");
            var serializer = new DataContractJsonSerializer(typeof(Settings));
            var ms = new MemoryStream();
            serializer.WriteObject(ms, this);
            string json = Encoding.UTF8.GetString(ms.ToArray());
            ms.Close();
            // The directory must already exist, because File.WriteAllText creates only the file;
            // any write failure propagates to the caller.
            File.WriteAllText(this.settingsDir + "/" + "settings.json", json);
        }

        /// <summary>
        /// Load the settings as set by the user and saved the the filesystem so that they can be reloaded for each use of the program.
        /// </summary>
        /// <returns></returns>
        public Settings loadSettings() {
            LOGGER.Debug("loading settings from file");
            Settings settings;
            var serializer = new DataContractJsonSerializer(typeof(Settings));
            FileStream fs = null;
            // The path comes from this instance's settingsDir, so the object the method is called
            // on decides where to look.
            if (File.Exists(this.settingsDir + "/" + "settings.json")) {
                try {
                    fs = new FileStream(this.settingsDir + "/" + "settings.json", FileMode.Open);
                    settings = serializer.ReadObject(fs) as Settings;
                    if (settings == null) {
                        settings = new Settings();
                        settings.resetSettings();
                    } else {
                        // Field initializers were skipped during deserialization, so nulls and
                        // zeros here mean values absent from the file.
                        settings.resetEmptySettings();
                    }
                } catch (Exception er) {
                    settings = new Settings();
                    settings.resetSettings();
                    LOGGER.Error("Error resetting settings object", er);
                }
                // The stream is closed after the catch, so one opened before a parse failure is
                // still released.
                if (fs != null) fs.Close();
            } else {
                settings = new Settings();
                settings.resetSettings();
            }
            return settings;
        }

        public void resetEmptySettings() {
            if (this.DataDirectory == null) this.DataDirectory = "C:\\temp\\iet-toolkit";
            if (this.settingsDir == null) this.settingsDir = "C:\\temp\\iet-toolkit";
            if (this.pollattempts == 0) this.pollattempts = 450;

            // At least one of the five naming flags must stay true. For example, a file with all
            // five false gets all five switched back to true, while the l_ flags keep what was
            // read.
            if (this.layerName == false &&
                this.farmNumber == false &&
                this.tractNumber == false &&
                this.plu == false &&
                this.aoaName == false)
                {
                this.layerName = true;
                this.farmNumber = true;
                this.tractNumber = true;
                this.plu = true;
                this.aoaName = true;
            }
        }

        /// <summary>
        /// Unlike resetEmptySettings, this overwrites both directories unconditionally and leaves
        /// every flag as it is, so the naming flags are true only because the constructor set them.
        /// </summary>
        public void resetSettings() {
            this.DataDirectory = "C:\\temp\\iet-toolkit";
            this.settingsDir = "C:\\temp\\iet-toolkit";
            if (this.pollattempts == 0) this.pollattempts = 450;
        }
    }
}
