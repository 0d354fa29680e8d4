using System.Globalization;
using System.Runtime.Serialization;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// This class represents a geo-co-ordinate.
    /// </summary>
    [DataContract]
    public class GeoCoordinate
    {
        /// <summary>
        ///     Gets the latitude.
        /// </summary>
        [DataMember]
        private readonly double latitude;
        public double Latitude
        {
            get
            {
                return this.latitude;
            }
        }

        /// <summary>
        ///     Gets the longitude.
        /// </summary>
        [DataMember]
        private readonly double longitude;
        public double Longitude
        {
            get
            {
                return this.longitude;
            }
        }

        /// <summary>
        /// Initializes a new instance of the GeoCoordinate class.
        /// </summary>
        /// <param name="latitude"> Latitude. </param>
        /// <param name="longitude"> Longitude. </param>
        public GeoCoordinate(double latitude, double longitude)
        {
            this.latitude = latitude;
            this.longitude = longitude;
        }


        public override string ToString()
        {
            // Uses the invariant culture, so the decimal separator is always a point and the comma
            // only separates latitude from longitude.
            return string.Format(CultureInfo.InvariantCulture, "{0},{1}", this.Latitude, this.Longitude);
        }
    }
}
