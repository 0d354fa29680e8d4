/*
 * Turns a report JSON response into two views of the same simulation days: a date-sorted list of
 * daily erosion records, and parallel daily series with their units for graphing. Both methods
 * take the array under KEY_REPORT, flatten it into a dictionary keyed by output name, and build
 * dates from the comma-separated day list. Each day entry is month/day/year-offset, and the offset
 * counts from the year of the first management record. parseData fills data and the three soil
 * condition subfactors. parseGraphData fills dates and the series arrays, which ReportGraph reads
 * index by index against dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using Newtonsoft.Json;

namespace IntegratedErosionToolkit
{
    public class R2ReportData
    {
        public string climateFile;
        public List<R2ReportDatum> data;
        /// <summary>
        /// Soil condition index subfactors from the OM, FO and ER keys; only parseData fills them.
        /// </summary>
        public double om;
        public double fo;
        public double er;

        /// <summary>
        /// Filled by parseGraphData; index k of each series array below belongs to dates[k], and
        /// each units string comes from the same report key as its array.
        /// </summary>
        public List<DateTime> dates;
        public double[] totalSurfRes;
        public string totalSurfResUnits;
        public double[] netSurfCover;
        public string netSurfCoverUnits;
        public double[] liveBiomass;
        public string liveBiomassUnits;
        public double[] canopyCover;
        public string canopyCoverUnits;
        public double[] standingResidueMass;
        public string StandingResidueMassUnits;
        public double[] slopeSoilLossForConsPlan;
        public string slopeSoilLossForConsPlanUnits;

        /// <summary>
        /// wepsMan must hold at least one man_data record: the first record's date anchors the year
        /// offsets, and the last record's year receives dates that fall before that first date.
        /// </summary>
        public void parseData(JSONObject response, LMODData.LMODManagement wepsMan)
        {
            data = new List<R2ReportDatum>();

            IJSONArray reportArray;

            response.TryGetValueAsArray(Constants.KEY_REPORT, out reportArray);
            var responseDict = Utils.JarraytoDictionary(reportArray);

            Utils.getValuefromJSONDictionary(responseDict, Constants.KEY_SOIL_COND_INDEX_OM_SUBFACTOR, out om);
            Utils.getValuefromJSONDictionary(responseDict, Constants.KEY_SOIL_COND_INDEX_ER_SUBFACTOR, out er);
            Utils.getValuefromJSONDictionary(responseDict, Constants.KEY_SOIL_COND_INDEX_FO_SUBFACTOR, out fo);

            var days = new string[0];
            IJSONArray slopeSoilLoss;
            R2ReportDatum datum;

            Utils.getValuefromJSONDictionary(responseDict, Constants.KEY_DAY_IN_SIM, out string dayInSimResposne);

            Utils.getValuefromJSONDictionary(responseDict, "SLOPE_SIM_DAY_DEGRAD", out slopeSoilLoss);

            // The day list arrives as one string; each comma-separated entry is a quoted
            // month/day/year-offset triple.
            days = dayInSimResposne.Split(',');

            for (int i = 0; i < days.Length; ++i)
            {
                datum = new R2ReportDatum();
                // Day i takes its erosion from the same position i in the slope degradation array,
                // so the two lists are paired by index.
                slopeSoilLoss.TryGetValueAsDouble(i, out datum.erosion);

                var quotesRemovedResponse = days[i].Replace("\"", "");
                var dateComponent = quotesRemovedResponse.Split('/');

                // Example: "3/10/1" with a first management year of 2020 gives 10 March 2021. A
                // part that fails to parse becomes 0, and a month or day of 0 makes the DateTime
                // constructor throw.
                int.TryParse(dateComponent[1], out int day);
                int.TryParse(dateComponent[0], out int month);
                int.TryParse(dateComponent[2], out int yearDifference);

                    var date = new DateTime(
                            wepsMan.man_data[0].date.Year + yearDifference, 
                            month, 
                            day);

                    // A date before the first management date has its year replaced with the year
                    // of the last management record, keeping its month and day (29 February
                    // becomes the 28th when that year is not a leap year).
                    if (DateTime.Compare(date.Date, wepsMan.man_data[0].date.Date) < 0)
                    {
                        date = date.AddYears(wepsMan.man_data[wepsMan.man_data.Count - 1].date.Year - date.Year);
                    }

                    datum.startDate = date;
                data.Add(datum);
            }

            // Wrapped dates move to a later year, so they can land out of order relative to the
            // rest of the list; sorting compares only the date part.
            data.Sort((x, y) => DateTime.Compare(x.startDate.Date, y.startDate.Date));
        }

        /// <summary>
        /// Builds the graph series with the same date parsing as parseData but without year
        /// wrapping or sorting. A series whose key is absent keeps its previous value, and
        /// ReportGraph reports a null series as missing data.
        /// </summary>
        public void parseGraphData(JSONObject response, LMODData.LMODManagement wepsMan)
        {
            IJSONArray reportArray;
            response.TryGetValueAsArray(Constants.KEY_REPORT, out reportArray);
            var responseDict = Utils.JarraytoDictionary(reportArray);

            IJSONArray cover;
            IJSONArray surfCover;
            IJSONArray bioMass;
            IJSONArray canopyCoverArray;
            IJSONArray standingResidueMassArray;
            IJSONArray slopeSoilLoss;

            Utils.getValuefromJSONDictionary(responseDict, Constants.KEY_DAY_IN_SIM, out string dayInSim);

            Utils.getValuefromJSONDictionary(responseDict, "SEG_SIM_DAY_COVER_MASS_SUM", out cover);
            Utils.getValuefromJSONDictionary(responseDict, "SEG_SIM_DAY_NET_SURF_COV", out surfCover);
            Utils.getValuefromJSONDictionary(responseDict, "SEG_SIM_DAY_LIVE_BIOMASS", out bioMass);
            Utils.getValuefromJSONDictionary(responseDict, "SEG_SIM_DAY_CANOPY_COVER", out canopyCoverArray);
            Utils.getValuefromJSONDictionary(responseDict, "SEG_SIM_DAY_STAND_MASS_SUM", out standingResidueMassArray);
            Utils.getValuefromJSONDictionary(responseDict, "SLOPE_SIM_DAY_DEGRAD", out slopeSoilLoss);

            Utils.getUnitsfromJSONDictionary(responseDict, "SEG_SIM_DAY_COVER_MASS_SUM", out totalSurfResUnits);
            Utils.getUnitsfromJSONDictionary(responseDict, "SEG_SIM_DAY_NET_SURF_COV", out netSurfCoverUnits);
            Utils.getUnitsfromJSONDictionary(responseDict, "SEG_SIM_DAY_LIVE_BIOMASS", out liveBiomassUnits);
            Utils.getUnitsfromJSONDictionary(responseDict, "SEG_SIM_DAY_CANOPY_COVER", out canopyCoverUnits);
            Utils.getUnitsfromJSONDictionary(responseDict, "SEG_SIM_DAY_STAND_MASS_SUM", out StandingResidueMassUnits);
            Utils.getUnitsfromJSONDictionary(responseDict, "SLOPE_SIM_DAY_DEGRAD", out slopeSoilLossForConsPlanUnits);

            var dayInSimSplit = dayInSim.Split(',');

            dates = new List<DateTime>();

            for (int i = 0; i < dayInSimSplit.Length; ++i)
            {
                var quotesRemovedResponse = dayInSimSplit[i].Replace("\"", "");
                var dateComponent = quotesRemovedResponse.Split('/');

                int.TryParse(dateComponent[1], out var day);
                int.TryParse(dateComponent[0], out var month);
                int.TryParse(dateComponent[2], out var yearDifference);

                var date = new DateTime(wepsMan.man_data[0].date.Year + yearDifference, month, day);
                dates.Add(date);
            }

            if (cover != null)
                Utils.parseGraphData(cover, dates, out totalSurfRes);
            if (surfCover != null)
                Utils.parseGraphData(surfCover, dates, out netSurfCover);
            if (bioMass != null)
                Utils.parseGraphData(bioMass, dates, out liveBiomass);
            if (canopyCoverArray != null)
                Utils.parseGraphData(canopyCoverArray, dates, out canopyCover);
            if (standingResidueMassArray != null)
                Utils.parseGraphData(standingResidueMassArray, dates, out standingResidueMass);
            if (slopeSoilLoss != null)
                Utils.parseGraphData(slopeSoilLoss, dates, out slopeSoilLossForConsPlan);

            // Entries equal to 1 January 0001 are dropped along with the value at the same index
            // in every series, which keeps all arrays aligned with dates. Walking from the end
            // means a removal never shifts an index still to be visited. ToArray runs each filter
            // at once, while i still holds the index being removed.
            for (int i = dates.Count - 1; i >= 0; --i)
            {
                if (dates[i].Equals(new DateTime(1, 1, 1)))
                {
                    dates.RemoveAt(i);
                    totalSurfRes = totalSurfRes.Where((val, idx) => idx != i).ToArray();
                    netSurfCover = netSurfCover.Where((val, idx) => idx != i).ToArray();
                    liveBiomass = liveBiomass.Where((val, idx) => idx != i).ToArray();
                    canopyCover = canopyCover.Where((val, idx) => idx != i).ToArray();
                    standingResidueMass = standingResidueMass.Where((val, idx) => idx != i).ToArray();
                    slopeSoilLossForConsPlan = slopeSoilLossForConsPlan.Where((val, idx) => idx != i).ToArray();
                }
            }
        }

    }

    /// <summary>
    /// One day of parseData output: the resolved date and that day's slope degradation value.
    /// </summary>
    public class R2ReportDatum
    {
        public DateTime startDate;
        public double erosion;
    }
    
}
