using ESRI.ArcGIS.esriSystem;


namespace IntegratedErosionToolkit
{
    /// <summary>
    /// One year's event count and running statistics for the confidence-interval output.
    /// </summary>
    public class ConfidenceIntervalData
    {

        //nrot_yrs = duration of the first rotation, before recycle starts
        //ncycles = the number of times to repeat the rotation
        //yr = the year of the calculation
        //num_events = the number of events predicted in a particular year
        //yr_total = the cumulative total of num_events over the time interval
        //yrly_ave = the yearly average calculated
        //low_90 = the 90% confidence interval (lower bound)
        //high_90 = the 90% confidence interval (upper bound)

        public int nrot_yrs;
        public int ncycles;
        public int yr;
        public double num_events;
        public double yr_total;
        public double yrly_ave;
        public double low_90;
        public double high_90;

        /// <summary>
        /// Builds a JSON object with one key per field for serialization.
        /// </summary>
        public JSONObject createConfidenceIntervalObject()
        {
            JSONObject CIdata = new JSONObjectClass();
            CIdata.Add(Constants.KEY_NROT_YRS, nrot_yrs);
            CIdata.Add(Constants.KEY_NCYCLES, ncycles);
            CIdata.Add(Constants.KEY_YR, yr);
            CIdata.Add(Constants.KEY_NUM_EVENTS, num_events);
            CIdata.Add(Constants.KEY_YR_TOTAL, yr_total);
            // NaN cannot be written as a JSON number, so undefined averages and bounds are stored
            // as null instead.
            if (double.IsNaN(yrly_ave))
                CIdata.Add(Constants.KEY_YRLY_AVE, null);
            else
                CIdata.Add(Constants.KEY_YRLY_AVE, yrly_ave);
            if (double.IsNaN(low_90))
                CIdata.Add(Constants.KEY_LOW_90, null);
            else
                CIdata.Add(Constants.KEY_LOW_90, low_90);
            if (double.IsNaN(high_90))
                CIdata.Add(Constants.KEY_HIGH_90, null);
            else
                CIdata.Add(Constants.KEY_HIGH_90, high_90);
            return CIdata;
        }
    }
}
