/*
 * Holds the addresses of the erosion, soil, land-management, report and logging web services and
 * persists them as JSON in urls.json under a local settings folder. loadURLs reads that file into
 * a new instance and fills any missing address from built-in defaults, falling back to a fully
 * defaulted instance when the file is absent or cannot be read. saveURLsToFile writes the current
 * instance back. Only fields marked DataMember take part in the JSON, so the settings folder
 * itself is never stored.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using NLog;

namespace IntegratedErosionToolkit
{
    // a class (of just data) to help with saving urls for web services
    [DataContract]
    public class URLs
    {
        /// <summary>
        /// Not a DataMember, so it is neither written nor read, and a deserialized instance skips
        /// this initializer; this is why resetEmptyURLs restores it.
        /// </summary>
        private string settingsDir = @"C:\temp\iet-toolkit";

        /// <summary>
        /// Each DataMember is stored under its field name as the JSON key, so after a rename an
        /// older file loads that field as null and it takes the default.
        /// </summary>
        [DataMember]
        public String barrier_url;

        [DataMember]
        public String weps_url;

        [DataMember]
        public String r2_url;

        [DataMember]
        public String climate_url;

        [DataMember]
        public String soil_url;

        [DataMember]
        public String crop_url;

        [DataMember]
        public String management_url;

        [DataMember]
        public String operation_url;

        [DataMember]
        public String residue_url;

        [DataMember]
        public String contour_url;

        [DataMember]
        public String strip_url;

        [DataMember]
        public String hes_url;

        [DataMember]
        public String report_url;

        [DataMember]
        public String dataVersion_url;

        [DataMember]
        public String feedback_url;

        [DataMember]
        public String fuels_url;

        [DataMember]
        public String cmz_url;

        [DataMember]
        public String state_county_url;

        /// <summary>
        /// Fills only null fields and keeps every address the file supplied; an empty string counts
        /// as set and is kept.
        /// </summary>
        public void resetEmptyURLs()
        {
            // Without this, a deserialized instance would build its file path from "/urls.json"
            // alone, because concatenating null yields an empty string.
            if (settingsDir == null)
                settingsDir = @"C:\temp\iet-toolkit";
            if (soil_url == null)
                soil_url = "http://erosion-services.example:8083/svc-soils/d/wwesoilparams/1.0";
            if (climate_url == null)
                climate_url = "http://erosion-services.example:8083/svc-erosion/d/rusle2/climate/1.0";
            if (r2_url == null)
                r2_url = "http://erosion-services.example:8083/svc-erosion/m/rusle2/2.1";
            if (weps_url == null)
                weps_url = "http://erosion-services.example:8083/svc-erosion/m/weps/1.4";
            if (dataVersion_url == null)
                dataVersion_url = "http://erosion-services.example:8083/svc-lmod/d/dataversion/1.0";
            if (barrier_url == null)
                barrier_url = "http://erosion-services.example:8083/svc-lmod/d/barrier/1.0";
            if (crop_url == null)
                crop_url = "http://erosion-services.example:8083/svc-lmod/d/crop/1.0";
            if (management_url == null)
                management_url = "http://erosion-services.example:8083/svc-lmod/d/management/1.0";
            if (operation_url == null)
                operation_url = "http://erosion-services.example:8083/svc-lmod/d/operation/1.1";
            if (residue_url == null)
                residue_url = "http://erosion-services.example:8083/svc-lmod/d/residue/1.0";
            if (contour_url == null)
                contour_url = "http://erosion-services.example:8083/svc-lmod/d/contour/1.0";
            if (strip_url == null)
                strip_url = "http://erosion-services.example:8083/svc-lmod/d/strip/1.0";
            if (hes_url == null)
                hes_url = "http://erosion-services.example:8083/svc-lmod/d/hydraulicelementsystem/1.0";
            if (fuels_url == null)
                fuels_url = "http://erosion-services.example:8083/svc-lmod/d/fuel/1.0";
            if (report_url == null)
                report_url = "http://erosion-services.example:8083/svc-report/m/iet/2.0";
            if (feedback_url == null)
                feedback_url = "http://erosion-services.example:8083/svc-applog/m/ietlogging/1.0";
            if (cmz_url == null)
                cmz_url = "http://erosion-services.example:8083/svc-erosion/d/cmz/1.0";
            if (state_county_url == null)
                state_county_url = "http://erosion-services.example:8083/svc-erosion/d/stateCounty/1.0";
        }

        /// <summary>
        /// Overwrites all eighteen addresses with the defaults and discards any custom value;
        /// settingsDir is left unchanged.
        /// </summary>
        public void resetURLs()
        {
            soil_url = "http://erosion-services.example:8083/svc-soils/d/wwesoilparams/1.0";
            climate_url = "http://erosion-services.example:8083/svc-erosion/d/rusle2/climate/1.0";
            r2_url = "http://erosion-services.example:8083/svc-erosion/m/rusle2/2.1";
            weps_url = "http://erosion-services.example:8083/svc-erosion/m/weps/1.4";
            dataVersion_url = "http://erosion-services.example:8083/svc-lmod/d/dataversion/1.0";
            management_url = "http://erosion-services.example:8083/svc-lmod/d/management/1.0";
            barrier_url = "http://erosion-services.example:8083/svc-lmod/d/barrier/1.0";
            crop_url = "http://erosion-services.example:8083/svc-lmod/d/crop/1.0";
            operation_url = "http://erosion-services.example:8083/svc-lmod/d/operation/1.1";
            residue_url = "http://erosion-services.example:8083/svc-lmod/d/residue/1.0";
            contour_url = "http://erosion-services.example:8083/svc-lmod/d/contour/1.0";
            strip_url = "http://erosion-services.example:8083/svc-lmod/d/strip/1.0";
            hes_url = "http://erosion-services.example:8083/svc-lmod/d/hydraulicelementsystem/1.0";
            fuels_url = "http://erosion-services.example:8083/svc-lmod/d/fuel/1.0";
            report_url = "http://erosion-services.example:8083/svc-report/m/iet/2.0";
            feedback_url = "http://erosion-services.example:8083/svc-applog/m/ietlogging/1.0";
            cmz_url = "http://erosion-services.example:8083/svc-erosion/d/cmz/1.0";
            state_county_url = "http://erosion-services.example:8083/svc-erosion/d/stateCounty/1.0";
            
        }
        private static Logger LOGGER = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Returns a new instance and leaves this one untouched apart from reading its settingsDir
        /// to find the file, so callers must use the return value.
        /// </summary>
        public URLs loadURLs()
        {
            LOGGER.Debug("loading URL from file");
            URLs urlData;

            DataContractJsonSerializer deserializer = new DataContractJsonSerializer(typeof(URLs));
            FileStream fs = null;

            // A missing file is not an error: the else branch returns defaults without logging.
            if (System.IO.File.Exists(settingsDir + "/urls.json"))
            {
                try
                {
                    fs = new FileStream(settingsDir + "/urls.json", FileMode.Open);
                    urlData = deserializer.ReadObject(fs) as URLs;
                    // A null result gives a fully defaulted instance; otherwise only absent fields
                    // are filled, so a file that lists just soil_url keeps it and gets the other
                    // seventeen defaults.
                    if (urlData == null)
                    {
                        urlData = new URLs();
                        urlData.resetURLs();
                    }
                    else
                    {
                        urlData.resetEmptyURLs();
                    }
                }
                catch (Exception E)
                {
                    // Any failure opening or parsing the file, such as malformed JSON, is logged
                    // and replaced by defaults rather than thrown to the caller.
                    urlData = new URLs();
                    urlData.resetURLs();
                    LOGGER.Error("Error resetting urls object", E);
                }
                // Closed after the try so the stream is released whether parsing succeeded or
                // failed; fs stays null if the FileStream constructor threw.
                if (fs != null)
                    fs.Close();
            }
            else
            {
                urlData = new URLs();
                urlData.resetURLs();
            }
            return urlData;
        }

        /// <summary>
        /// Serializes this instance, so in-memory edits are what reach the file, and they replace
        /// its whole content.
        /// </summary>
        public void saveURLsToFile()
        {
            LOGGER.Debug("Saving URLs data");

            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(URLs));
            MemoryStream ms = new MemoryStream();
            serializer.WriteObject(ms, this);
            // The serializer produces UTF-8 bytes, which are decoded to text here for
            // WriteAllText.
            string json = Encoding.UTF8.GetString(ms.ToArray());
            ms.Close();
            // File.WriteAllText creates or overwrites the file but not its folder, so a missing
            // settings folder throws DirectoryNotFoundException, which is not caught here.
            System.IO.File.WriteAllText(settingsDir + "/urls.json", json);
        }
    }
}
