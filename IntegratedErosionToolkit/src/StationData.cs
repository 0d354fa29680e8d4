/*
 * Holds a climate station's state, county, location and wind station text as a data contract, so
 * each DataMember field is included when the object is serialized.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;
using System.Runtime.Serialization;

namespace IntegratedErosionToolkit
{
    //Climate station data
    [DataContract]
    public class StationData
    {
        [DataMember]
        public String cli_state;
        [DataMember]
        public String cli_county;
        [DataMember]
        public GeoCoordinate climateLocation;
        [DataMember]
        public String wind_stations;
        /// <summary>
        /// Serializers can create the object through this parameterless constructor.
        /// </summary>
        public StationData() { }
    }
}
