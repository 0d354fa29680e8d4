/*
 * Turns a WEPS report response into per-day records and graph series. Both parse methods convert
 * the JSON report array into a dictionary and look up series by report key names. Each date string
 * holds a simulation year that is mapped onto the calendar year of the first management record, so
 * wepsMan.man_data needs at least one entry. parseData builds the sorted daily list with summed
 * STIR energy. parseGraphData builds the date list and parallel value arrays, then drops undefined
 * dates from all of them. The two methods are independent and fill separate fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using System.Data;
using static IntegratedErosionToolkit.LMODData;

namespace IntegratedErosionToolkit
{
    public class WepsReportData
    {

        public double biomassResidue;
        /// <summary>
        /// om, fo and er are set by parseData from the sci_energy omfactor, fofactor and erfactor
        /// entries.
        /// </summary>
        public double om;
        public double fo;
        public double er;

        public List<WepsReportDatum> data; // all of the data collected is contained here. One datum is for each day.
        /// <summary>
        /// Filled by parseGraphData; after undefined dates are removed, index n here matches index
        /// n of every graph array.
        /// </summary>
        public List<DateTime> dates;
        
        // Graph data
        public double[] cropCanopyCover;
        /// <summary>
        /// Each units string is read with the same report key as its array.
        /// </summary>
        public String cropCanopyCoverUnits;
        public double[] flatResidueCover;
        public String flatResidueCoverUnits;

        public double[] grossTotalSoilLoss; 
        public String grossTotalSoilLossUnits;
        public double[] creepAndSaltationSoilLoss;
        public String creepAndSaltationSoilLossUnits;
        public double[] suspensionSoilLoss;
        public String suspensionSoilLossUnits;
        public double[] windEnergy;
        public String windEnergyUnits;

        public double[] standingCropBiomass;
        public String standingCropBiomassUnits;
        public double[] flatResidueBiomass;
        public String flatResidueBiomassUnits;
        public double[] standingResidueBiomass;
        public String standingResidueBiomassUnits;
        public double[] belowGroundTotalBiomass;
        public String belowGroundTotalBiomassUnits;

        private static Comparison<WepsReportDatum> cg;

        /// <summary>
        /// Builds data with one WepsReportDatum per valid report date. Each datum holds that day's
        /// loss values and the STIR energy summed for that date as fuel. The list is then sorted by
        /// endDate.
        /// </summary>
        public void parseData(JSONObject response, LMODManagement wepsMan)
        {

            IJSONArray reportArray;
            // The remaining lookups address series by their report key names through this
            // dictionary.
            response.TryGetValueAsArray(Constants.KEY_REPORT, out reportArray);
            Dictionary<string, JSONObject> reportDictionary = Utils.JarraytoDictionary(reportArray);

            Utils.getValuefromJSONDictionary(reportDictionary, "sci_energy.erfactor", out er);
            Utils.getValuefromJSONDictionary(reportDictionary, "sci_energy.fofactor", out fo);
            Utils.getValuefromJSONDictionary(reportDictionary, "sci_energy.omfactor", out om);


            string dateText;
            string[] dateParts;
            int month, day, year, energyIndex = 0;
            string operation;
            double windErosion, creepSaltation, suspension, pm10, residue, energy;
            DateTime curDate, stirDate;


            // reads the date that simulation was started; length of all JSON objects should be the same
            IJSONArray jDates, jOperation, jWindErosion, jCreepSaltation, jSuspension, jPM10, jEnergy, jEnergyDate, jFlatResidue;
            // jDates drives the loop, and every other series is read at the same index i.
            Utils.getValuefromJSONDictionary(reportDictionary, Constants.KEY_START_DATE, out jDates);
            Utils.getValuefromJSONDictionary(reportDictionary, "output.operation", out jOperation);
            Utils.getValuefromJSONDictionary(reportDictionary, "output.tot_loss", out jWindErosion);
            Utils.getValuefromJSONDictionary(reportDictionary, "output.crp_salt", out jCreepSaltation);
            Utils.getValuefromJSONDictionary(reportDictionary, "output.suspen", out jSuspension);
            Utils.getValuefromJSONDictionary(reportDictionary, "output.pm10", out jPM10);
            Utils.getValuefromJSONDictionary(reportDictionary, "stir_energy.energy", out jEnergy);
            Utils.getValuefromJSONDictionary(reportDictionary, "stir_energy.date", out jEnergyDate);
            Utils.getValuefromJSONDictionary(reportDictionary, "output.d_fl_cov", out jFlatResidue); 



            data = new List<WepsReportDatum>();
            for (int i = 0; i < jDates.Count; i++)
            {
                // An entry that cannot be read as a string, or is null, produces no datum.
                if (jDates.TryGetValueAsString(i, out dateText))
                {
                    if (dateText != null)
                    {
                        WepsReportDatum datum = new WepsReportDatum();

                        // The text is split as year-month-day. With a first management date in
                        // 2015, "2-03-15" becomes 15 March 2016. A part that fails to parse
                        // becomes 0, and a month or day of 0 makes the DateTime constructor throw.
                        dateParts = dateText.Split('-');
                        int.TryParse(dateParts[2], out day);
                        int.TryParse(dateParts[1], out month);
                        int.TryParse(dateParts[0], out year);
                        curDate = new DateTime(wepsMan.man_data[0].date.Year + year - 1, month, day);



                        jOperation.TryGetValueAsString(i, out operation);
                        jWindErosion.TryGetValueAsDouble(i, out windErosion);
                        jCreepSaltation.TryGetValueAsDouble(i, out creepSaltation);
                        jSuspension.TryGetValueAsDouble(i, out suspension);
                        jPM10.TryGetValueAsDouble(i, out pm10);
                        jFlatResidue.TryGetValueAsDouble(i, out residue);

                        datum.operation = operation;
                        datum.windErosion = windErosion;
                        datum.creepSaltation = creepSaltation;
                        datum.suspension = suspension;
                        datum.pm10 = pm10;
                        // fuel starts at zero and only gains the energy entries whose date equals
                        // this datum's date.
                        datum.fuel = 0;
                        datum.residue = residue;

                        // energyIndex is never reset, so the energy dates must be ordered like the
                        // report dates. Each datum consumes the run of energy entries matching its
                        // own date, passes over earlier ones that matched no datum, and stops at the
                        // first later one.
                        while (energyIndex < jEnergyDate.Count) //get all the fuel for this datum date
                        {
                            // Example: energy dates 1-04-10, 1-04-10 and 1-05-01 against report
                            // dates 1-04-10 and 1-05-01. The first datum adds both April entries
                            // and stops at index 2. The second datum adds the May entry.
                            jEnergyDate.TryGetValueAsString(energyIndex, out dateText);
                            // dateText is reused here, so the report date string is no longer
                            // available after this loop.
                            dateParts = dateText.Split('-');
                            int.TryParse(dateParts[2], out day);
                            int.TryParse(dateParts[1], out month);
                            int.TryParse(dateParts[0], out year);
                            stirDate = new DateTime(wepsMan.man_data[0].date.Year + year - 1, month, day);
                            if (DateTime.Equals(stirDate.Date, curDate.Date))
                            {
                                jEnergy.TryGetValueAsDouble(energyIndex, out energy);
                                datum.fuel += energy;
                            }
                            else if (stirDate.Date > curDate.Date)
                            {
                                break;
                            }
                            energyIndex++;
                        }

                        //This is a hack until the services can be updated to resolve the issue
                        if (curDate.Date < wepsMan.man_data[0].date.Date) //IF before start date
                        {
                            //make it the end date; 29 February becomes the 28th when that year is not a leap year
                            curDate = curDate.AddYears(wepsMan.man_data[wepsMan.man_data.Count - 1].date.Year - curDate.Year);
                        }


                        // Example: with management dates from 2015-03-01 through 2017-11-01, a
                        // report date of 2015-01-10 is moved to 2017-01-10 above. Dates on or
                        // after the start keep their value.
                        datum.endDate = curDate;


                        data.Add(datum);

                    }
                }
            }
            // Sorting is needed because moved dates can be out of order. List.Sort is not stable,
            // so entries sharing a date may change their relative order.
            data.Sort(delegate (WepsReportDatum x, WepsReportDatum y)
            {
                return System.DateTime.Compare(x.endDate.Date, y.endDate.Date);
            });

        }
        /// <summary>
        /// Fills dates and the graph arrays from the same report, using the same year mapping as
        /// parseData, then reads the units for each series.
        /// </summary>
        public void parseGraphData(JSONObject response, LMODManagement wepsMan)
        {
            IJSONArray reportArray;
            response.TryGetValueAsArray(Constants.KEY_REPORT, out reportArray);
            Dictionary<string, JSONObject> reportDictionary = Utils.JarraytoDictionary(reportArray);

            IJSONArray jDates, jStandingCropCanopy, jFlatResidue, jGrossSoilLoss, jCrpSaltSoilLoss, jSuspenSoilLoss,
                jWEnergy, jStandCrop, jFlatMass, jStandMass, jBelowGround;
            Utils.getValuefromJSONDictionary(reportDictionary, Constants.KEY_START_DATE, out jDates);
            Utils.getValuefromJSONDictionary(reportDictionary, "output.l_can_cov", out jStandingCropCanopy);
            Utils.getValuefromJSONDictionary(reportDictionary, "output.d_fl_cov", out jFlatResidue);
            Utils.getValuefromJSONDictionary(reportDictionary, "output.gross_loss", out jGrossSoilLoss);
            Utils.getValuefromJSONDictionary(reportDictionary, "output.crp_salt", out jCrpSaltSoilLoss);
            Utils.getValuefromJSONDictionary(reportDictionary, "output.suspen", out jSuspenSoilLoss);
            Utils.getValuefromJSONDictionary(reportDictionary, "output.w_energy", out jWEnergy);
            Utils.getValuefromJSONDictionary(reportDictionary, "output.l_st_mass", out jStandCrop);
            Utils.getValuefromJSONDictionary(reportDictionary, "output.d_fl_mass", out jFlatMass);
            Utils.getValuefromJSONDictionary(reportDictionary, "output.d_st_mass", out jStandMass);
            Utils.getValuefromJSONDictionary(reportDictionary, "output.b_m_bg_all", out jBelowGround);


            int month, day, year;
            string[] dateParts;
            string dateText;

            //Creates a date with every operation for every day in JSON Day array

            dates = new List<DateTime>();

            for (int i = 0; i < jDates.Count; i++)
            {
                DateTime curDate;
                // A null date becomes 0001-01-01 so that positions stay aligned with the value
                // series. Those positions are removed after the arrays are built.
                if (!jDates.IsValueNull(i))
                {
                    jDates.TryGetValueAsString(i, out dateText);
                    dateParts = dateText.Split('-');
                    int.TryParse(dateParts[2], out day);
                    int.TryParse(dateParts[1], out month);
                    int.TryParse(dateParts[0], out year);
                    curDate = new DateTime(wepsMan.man_data[0].date.Year + year - 1, month, day);
                }
                else
                {
                    curDate = new DateTime(1, 1, 1);
                }
                dates.Add(curDate);

            }

            // The removal loop below drops the same index from every array as from dates, so it
            // relies on the arrays being index-aligned with dates.
            Utils.parseGraphData(jStandingCropCanopy, dates, out cropCanopyCover);
            Utils.parseGraphData(jFlatResidue, dates, out flatResidueCover);
            Utils.parseGraphData(jGrossSoilLoss, dates, out grossTotalSoilLoss);
            Utils.parseGraphData(jCrpSaltSoilLoss, dates, out creepAndSaltationSoilLoss);
            Utils.parseGraphData(jSuspenSoilLoss, dates, out suspensionSoilLoss);
            Utils.parseGraphData(jWEnergy, dates, out windEnergy);
            Utils.parseGraphData(jStandCrop, dates, out standingCropBiomass);
            Utils.parseGraphData(jFlatMass, dates, out flatResidueBiomass);
            Utils.parseGraphData(jStandMass, dates, out standingResidueBiomass);
            Utils.parseGraphData(jBelowGround, dates, out belowGroundTotalBiomass);

            //remove all the dates that aren't defined
            for (int i = dates.Count - 1; i >= 0; i--)
            {
                if (dates[i].Equals(new DateTime(1, 1, 1)))
                {
                    dates.RemoveAt(i);
                    cropCanopyCover = cropCanopyCover.Where((val, idx) => idx != i).ToArray();
                    flatResidueCover = flatResidueCover.Where((val, idx) => idx != i).ToArray();
                    grossTotalSoilLoss = grossTotalSoilLoss.Where((val, idx) => idx != i).ToArray();
                    creepAndSaltationSoilLoss = creepAndSaltationSoilLoss.Where((val, idx) => idx != i).ToArray();
                    suspensionSoilLoss = suspensionSoilLoss.Where((val, idx) => idx != i).ToArray();
                    windEnergy = windEnergy.Where((val, idx) => idx != i).ToArray();
                    standingCropBiomass = standingCropBiomass.Where((val, idx) => idx != i).ToArray();
                    flatResidueBiomass = flatResidueBiomass.Where((val, idx) => idx != i).ToArray();
                    standingResidueBiomass = standingResidueBiomass.Where((val, idx) => idx != i).ToArray();
                    belowGroundTotalBiomass = belowGroundTotalBiomass.Where((val, idx) => idx != i).ToArray();
                }
            }

            // Units are read by key and do not depend on the removed dates.
            Utils.getUnitsfromJSONDictionary(reportDictionary, "output.l_can_cov", out cropCanopyCoverUnits);
            Utils.getUnitsfromJSONDictionary(reportDictionary, "output.d_fl_cov", out flatResidueCoverUnits);
            Utils.getUnitsfromJSONDictionary(reportDictionary, "output.gross_loss", out grossTotalSoilLossUnits);
            Utils.getUnitsfromJSONDictionary(reportDictionary, "output.crp_salt", out creepAndSaltationSoilLossUnits);
            Utils.getUnitsfromJSONDictionary(reportDictionary, "output.suspen", out suspensionSoilLossUnits);
            Utils.getUnitsfromJSONDictionary(reportDictionary, "output.w_energy", out windEnergyUnits);
            Utils.getUnitsfromJSONDictionary(reportDictionary, "output.l_st_mass", out standingCropBiomassUnits);
            Utils.getUnitsfromJSONDictionary(reportDictionary, "output.d_fl_mass", out flatResidueBiomassUnits);
            Utils.getUnitsfromJSONDictionary(reportDictionary, "output.d_st_mass", out standingResidueBiomassUnits);
            Utils.getUnitsfromJSONDictionary(reportDictionary, "output.b_m_bg_all", out belowGroundTotalBiomassUnits);

        }


    }
}
