/*
 * Turns a simulation report response into data for display. parseData and parseGraphData each
 * fetch the report array, turn it into a dictionary with Utils.JarraytoDictionary, and read
 * entries by their Constants keys. parseData fills the slope-wide statistics, the per-segment
 * statistics and the daily soil loss series. parseGraphData fills graphData with chart series.
 * Both turn month/day/simulation-year strings into real dates using the year of a management's
 * first event, so runningAoA must hold managements that have events. fillSegmentStats copies the
 * six statistics from one JSON object into a SlopeStatistics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;

namespace IntegratedErosionToolkit {
    /// <summary>
    /// Holds the parsed results as public fields. parseData sets allDates, soilLoss, segments and
    /// the three slope statistics. parseGraphData sets graphData. A field stays at its default
    /// until the method that sets it has run.
    /// </summary>
    public class WeppReportData {
        public String climateStation;
        public List<DateTime> allDates;
        /// <summary>
        /// Index j here and in allDates both come from position j of the daily date list, so
        /// soilLoss[j] is the loss on allDates[j].
        /// </summary>
        public Double[] soilLoss;

        public SlopeStatistics precipitation;
        public SlopeStatistics soilLossStats;
        public SlopeStatistics sedimentDelivery;

        public Double om;
        public Double fo;
        public Double er;

        /// <summary>
        /// Kept in report order, so segments[i] holds index i of each per-segment array.
        /// </summary>
        public List<SegmentStats> segments;

        /// <summary>
        /// Keyed by short names such as "Live biomass". Each value carries a longer chart title
        /// that ends in "(WEPP)".
        /// </summary>
        public Dictionary<String, GraphData> graphData;

        /// <summary>
        /// Fills the summary statistics, the per-segment statistics and the daily soil loss series
        /// from the report array.
        /// </summary>
        public void parseData(JSONObject response, AoA runningAoA) {
            // Every list and statistic is created anew, so calling parseData again replaces
            // earlier results instead of adding to them.
            allDates = new List<DateTime>();
            segments = new List<SegmentStats>();
            precipitation = new SlopeStatistics();
            soilLossStats = new SlopeStatistics();
            sedimentDelivery = new SlopeStatistics();

            IJSONArray jreport;
            response.TryGetValueAsArray(Constants.KEY_REPORT, out jreport);

            // Report entries are found by key through this dictionary, not by their position in
            // the array.
            Dictionary<string, JSONObject> dReport = Utils.JarraytoDictionary(jreport);

            IJSONArray jsoilLoss;
            List<LMODData.Event> events;
            string[] dates;
            string datestr;

            string sdates;
            // The daily dates come as one comma-separated string, not as an array. It is split
            // later, and each piece has its quotes removed.
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_DAY_IN_SIM_DAILY, out sdates);

            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_SOIL_LOSS, out jsoilLoss);
            string[] split;
            int day, month, year, startYear;
            DateTime date;


            IJSONArray jplantTranspiration;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_PLANT_TRANSPIRATION, out jplantTranspiration);

            IJSONArray jsoilEvaporation;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_SOIL_EVAPORATION, out jsoilEvaporation);

            IJSONArray jrunoff;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_RUNOFF, out jrunoff);

            IJSONArray jirrigation;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_IRRIGATION, out jirrigation);

            IJSONArray jprecip;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_PRECIPITATION, out jprecip);

            IJSONArray jsoilLossStats;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_SOIL_LOSS_STATS, out jsoilLossStats);

            IJSONArray jsedimentDelivery;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_SEDIMENT_DELIVERY, out jsedimentDelivery);

            int segmentCount;
            // The segment count read here sets how many SegmentStats are built, and how many
            // elements each per-segment array must have.
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_SEGMENT, out segmentCount);

            // The display name is the part of the key before its first comma, so each key needs a
            // comma.
            precipitation.name = Constants.KEY_PRECIPITATION.Substring(0, Constants.KEY_PRECIPITATION.IndexOf(','));
            IJSONObject jstats;
            // The slope-wide statistics come from element 0 of their arrays. The per-segment
            // arrays below are read at the segment index instead.
            jprecip.TryGetValueAsObject(0, out jstats);
            fillSegmentStats(precipitation, jstats);

            soilLossStats.name = Constants.KEY_SOIL_LOSS_STATS.Substring(0, Constants.KEY_SOIL_LOSS_STATS.IndexOf(','));
            jsoilLossStats.TryGetValueAsObject(0, out jstats);
            fillSegmentStats(soilLossStats, jstats);

            sedimentDelivery.name = Constants.KEY_SEDIMENT_DELIVERY.Substring(0, Constants.KEY_SEDIMENT_DELIVERY.IndexOf(','));
            jsedimentDelivery.TryGetValueAsObject(0, out jstats);
            fillSegmentStats(sedimentDelivery, jstats);

            // The per-segment arrays are indexed by segment, so each needs at least segmentCount
            // entries.
            for (int i = 0; i < segmentCount; i++) {
                // The four statistic members are written to right after construction, so
                // SegmentStats must create them itself.
                SegmentStats stats = new SegmentStats();

                stats.plantTranspiration.name = Constants.KEY_PLANT_TRANSPIRATION.Substring(0, Constants.KEY_PLANT_TRANSPIRATION.IndexOf(','));
                jplantTranspiration.TryGetValueAsObject(i, out jstats);
                fillSegmentStats(stats.plantTranspiration, jstats);

                stats.soilEvaporation.name = Constants.KEY_SOIL_EVAPORATION.Substring(0, Constants.KEY_SOIL_EVAPORATION.IndexOf(','));
                jsoilEvaporation.TryGetValueAsObject(i, out jstats);
                fillSegmentStats(stats.soilEvaporation, jstats);

                stats.runoff.name = Constants.KEY_RUNOFF.Substring(0, Constants.KEY_RUNOFF.IndexOf(','));
                jrunoff.TryGetValueAsObject(i, out jstats);
                fillSegmentStats(stats.runoff, jstats);

                stats.irrigation.name = Constants.KEY_IRRIGATION.Substring(0, Constants.KEY_IRRIGATION.IndexOf(','));
                jirrigation.TryGetValueAsObject(i, out jstats);
                fillSegmentStats(stats.irrigation, jstats);

                // Segments are added in loop order, which keeps list position equal to the segment
                // index in the report.
                segments.Add(stats);
            }

            // Each piece is still quoted at this point. The quotes are removed inside the loop
            // before the piece is split on slashes.
            dates = sdates.Split(',');

            // Dates arrive as month/day/simulation year, with year 1 being the year of the first
            // event of the first management; for example 3/15/2 with a start of 2010 gives 15
            // March 2011.
            startYear = runningAoA.managements[0].man.events[0].date.Year;
            events = runningAoA.managements[0].man.events;

            // One soil loss value per date; the value stays 0 if it cannot be read.
            soilLoss = new Double[dates.Length];
            for (int j = 0; j < dates.Length; j++) {
                jsoilLoss.TryGetValueAsDouble(j, ref soilLoss[j]);

                datestr = dates[j].Replace("\"", "");
                // Each date needs three slash-separated parts. A part that fails to parse becomes
                // 0, and a month or day of 0 makes the DateTime constructor throw.
                split = datestr.Split('/');

                int.TryParse(split[1], out day);
                int.TryParse(split[0], out month);
                int.TryParse(split[2], out year);
                // Simulation year 1 maps to startYear, so startYear + year - 1 turns a relative
                // year into a calendar year.
                date = new DateTime(startYear + year - 1, month, day);

                allDates.Add(date);
            }
        }

        /// <summary>
        /// Builds one chart series per report key, with one line per management for each segment,
        /// plus a single two-week soil loss line.
        /// </summary>
        public void parseGraphData(JSONObject response, AoA runningAoA) {
            // A new dictionary is made on every call, so the eight Add calls at the end never meet
            // an existing key.
            graphData = new Dictionary<string, GraphData>();
            IJSONArray jreport;
            response.TryGetValueAsArray(Constants.KEY_REPORT, out jreport);

            Dictionary<string, JSONObject> dReport = Utils.JarraytoDictionary(jreport);

            // Set to null because they are passed by ref further down, and C# requires ref
            // arguments to be assigned first.
            IJSONArray jtres = null, jic = null, jlbio = null, jccan = null, jsres = null, jliver = null, jdeadr = null;
            List<LMODData.Event> events;

            int segments;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_SEGMENT, out segments);
            IJSONArray jdates;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_DAY_IN_SIM, out jdates);

            IJSONArray jflatresidue;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_FLAT_RESIDUE, out jflatresidue);

            IJSONArray jinterrilcover;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_INTERRILL_COVER, out jinterrilcover);

            IJSONArray jrybio;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_LIVE_BIOMASS, out jrybio);

            IJSONArray jrycanc;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_CANOPY_COVER, out jrycanc);

            IJSONArray jrysres;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_STANDING_RESIDUE, out jrysres);

            IJSONArray jryplaterm;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_ROOT_BIOMASS, out jryplaterm);

            IJSONArray jrydeplm;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_DEAD_ROOT_BIOMASS, out jrydeplm);

            string stwodates;
            // The two-week dates also come as one comma-separated string. They are parsed the same
            // way as the daily dates.
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_TWO_WEEK_DATES, out stwodates);

            IJSONArray jtwoweekslk;
            Utils.getValuefromJSONDictionary(dReport, Constants.KEY_TWO_WEEK_SOIL_LOSS, out jtwoweekslk);

            // These values are passed by ref for every point of every segment, so they need a
            // starting value before the first read.
            double tres = 0, ic = 0, lbio = 0, ccan = 0, sres = 0, deadr = 0, liver = 0;

            string fresUnit;
            // Each chart's unit text is read under the same key as its data and passed to the
            // GraphData constructor.
            Utils.getUnitsfromJSONDictionary(dReport, Constants.KEY_FLAT_RESIDUE, out fresUnit);
            string icUnit;
            Utils.getUnitsfromJSONDictionary(dReport, Constants.KEY_INTERRILL_COVER, out icUnit);
            string biomUnit;
            Utils.getUnitsfromJSONDictionary(dReport, Constants.KEY_LIVE_BIOMASS, out biomUnit);
            string canopUnit;
            Utils.getUnitsfromJSONDictionary(dReport, Constants.KEY_CANOPY_COVER, out canopUnit);
            string resUnit;
            Utils.getUnitsfromJSONDictionary(dReport, Constants.KEY_STANDING_RESIDUE, out resUnit);
            string twoslkUnit;
            Utils.getUnitsfromJSONDictionary(dReport, Constants.KEY_TWO_WEEK_SOIL_LOSS, out twoslkUnit);
            string deadrUnit;
            Utils.getUnitsfromJSONDictionary(dReport, Constants.KEY_DEAD_ROOT_BIOMASS, out deadrUnit);
            string liverUnit;
            Utils.getUnitsfromJSONDictionary(dReport, Constants.KEY_ROOT_BIOMASS, out liverUnit);

            // This array first holds the two-week dates. Inside the segment loop it is reassigned
            // to each segment's own dates.
            string[] dates = stwodates.Split(',');
            string datestr;
            string sdates;
            string[] split;
            DateTime date;

            int startYear;
            int day, month, year;

            // Two-week dates count from the first management's start year, as the daily dates do.
            startYear = runningAoA.managements[0].man.events[0].date.Year;

            // These titles are shown on the charts, while the dictionary keys added at the end are
            // shorter names.
            GraphData GraphData_Tres = new GraphData("Total surf res (WEPP)", fresUnit);
            GraphData GraphData_Ic = new GraphData("Net surf. cover (WEPP)", icUnit);
            GraphData GraphData_Lbio = new GraphData("Live biomass (WEPP)", biomUnit);
            GraphData GraphData_Ccan = new GraphData("Canopy cover (WEPP)", canopUnit);
            GraphData GraphData_Sres = new GraphData("Standing Residue Mass (WEPP)", resUnit);
            GraphData GraphData_Slk = new GraphData("Slope soil loss for cons plan (WEPP)", twoslkUnit);
            GraphData_Slk.addLine("Slope soil loss for cons plan");
            // The two-week line's length comes from the soil loss array. The loop reads that many
            // dates, so the date string needs at least as many entries.
            GraphData_Slk.lines[0].data = new double[jtwoweekslk.Count];
            GraphData GraphData_DeadR = new GraphData("Dead Root Mass (WEPP)", deadrUnit);
            GraphData GraphData_LiveR = new GraphData("Live Root Mass (WEPP)", liverUnit);

            // The two-week series is a single line for the whole slope. It uses the first
            // management's start year, not any one segment's.
            for (int i = 0; i < GraphData_Slk.lines[0].data.Length; i++) {
                datestr = dates[i].Replace("\"", "");
                split = datestr.Split('/');
                int.TryParse(split[1], out day);
                int.TryParse(split[0], out month);
                int.TryParse(split[2], out year);
                date = new DateTime(startYear + year - 1, month, day);

                GraphData_Slk.lines[0].dates.Add(date);

                jtwoweekslk.TryGetValueAsDouble(i, ref GraphData_Slk.lines[0].data[i]);
            }

            // Each segment adds exactly one line to each of the seven per-segment charts, in
            // order, so lines[h] is always the line just added for segment h.
            for (int h = 0; h < segments; h++) {
                // Each segment's dates count from its own management's first event year, so
                // managements must line up with the segments.
                startYear = runningAoA.managements[h].man.events[0].date.Year;
                events = runningAoA.managements[h].man.events;

                // The day-in-simulation entry is an array holding one comma-separated date string
                // per segment.
                jdates.TryGetValueAsString(h, out sdates);
                dates = sdates.Split(',');

                // Lines are labelled with the management name at index h, which ties management h
                // to segment h.
                GraphData_Tres.addLine(runningAoA.managements[h].name);
                GraphData_Ic.addLine(runningAoA.managements[h].name);
                GraphData_Lbio.addLine(runningAoA.managements[h].name);
                GraphData_Ccan.addLine(runningAoA.managements[h].name);
                GraphData_Sres.addLine(runningAoA.managements[h].name);
                GraphData_LiveR.addLine(runningAoA.managements[h].name);
                GraphData_DeadR.addLine(runningAoA.managements[h].name);

                // All seven series of a segment are sized to that segment's date count and share
                // the same dates.
                GraphData_Tres.lines[h].data = new double[dates.Length];
                GraphData_Ic.lines[h].data = new double[dates.Length];
                GraphData_Lbio.lines[h].data = new double[dates.Length];
                GraphData_Ccan.lines[h].data = new double[dates.Length];
                GraphData_Sres.lines[h].data = new double[dates.Length];
                GraphData_LiveR.lines[h].data = new double[dates.Length];
                GraphData_DeadR.lines[h].data = new double[dates.Length];

                // Each report key holds one inner array per segment. Passing by ref replaces the
                // j* variable with segment h's array.
                jflatresidue.TryGetValueAsArray(h, ref jtres);
                jinterrilcover.TryGetValueAsArray(h, ref jic);
                jrybio.TryGetValueAsArray(h, ref jlbio);
                jrycanc.TryGetValueAsArray(h, ref jccan);
                jrysres.TryGetValueAsArray(h, ref jsres);
                jryplaterm.TryGetValueAsArray(h, ref jliver);
                jrydeplm.TryGetValueAsArray(h, ref jdeadr);

                // Index i picks both the date and the value at the same position in every inner
                // array, so those arrays need at least as many values as there are dates.
                for (int i = 0; i < dates.Length; i++) {
                    datestr = dates[i].Replace("\"", "");
                    split = datestr.Split('/');
                    int.TryParse(split[1], out day);
                    int.TryParse(split[0], out month);
                    int.TryParse(split[2], out year);
                    date = new DateTime(startYear + year - 1, month, day);

                    GraphData_Tres.lines[h].dates.Add(date);
                    GraphData_Ic.lines[h].dates.Add(date);
                    GraphData_Lbio.lines[h].dates.Add(date);
                    GraphData_Ccan.lines[h].dates.Add(date);
                    GraphData_Sres.lines[h].dates.Add(date);
                    GraphData_LiveR.lines[h].dates.Add(date);
                    GraphData_DeadR.lines[h].dates.Add(date);

                    jtres.TryGetValueAsDouble(i, ref tres);
                    jic.TryGetValueAsDouble(i, ref ic);
                    jlbio.TryGetValueAsDouble(i, ref lbio);
                    jccan.TryGetValueAsDouble(i, ref ccan);
                    jsres.TryGetValueAsDouble(i, ref sres);
                    jliver.TryGetValueAsDouble(i, ref liver);
                    jdeadr.TryGetValueAsDouble(i, ref deadr);

                    GraphData_Tres.lines[h].data[i] = tres;
                    GraphData_Ic.lines[h].data[i] = ic;
                    GraphData_Lbio.lines[h].data[i] = lbio;
                    GraphData_Ccan.lines[h].data[i] = ccan;
                    GraphData_Sres.lines[h].data[i] = sres;
                    GraphData_LiveR.lines[h].data[i] = liver;
                    GraphData_DeadR.lines[h].data[i] = deadr;
                }
            }

            // Dictionary.Add throws on a duplicate key, so each of these eight names must stay
            // distinct.
            graphData.Add("Total surf res", GraphData_Tres);
            graphData.Add("Net surf. cover", GraphData_Ic);
            graphData.Add("Live biomass", GraphData_Lbio);
            graphData.Add("Canopy cover", GraphData_Ccan);
            graphData.Add("Standing Residue Mass", GraphData_Sres);
            graphData.Add("Slope soil loss for cons plan", GraphData_Slk);
            graphData.Add("Live root mass", GraphData_LiveR);
            graphData.Add("Dead root mass", GraphData_DeadR);
        }

        /// <summary>
        /// Reads min, max, mean, median, standard deviation and coefficient of variation from one
        /// object into stats. The same helper fills the slope-wide summaries and each segment's
        /// four series.
        /// </summary>
        private void fillSegmentStats(SlopeStatistics stats, IJSONObject jstats) {
            Double temp;

            jstats.TryGetValueAsDouble(Constants.KEY_MIN, out temp);
            stats.min = temp;
            jstats.TryGetValueAsDouble(Constants.KEY_MAX, out temp);
            stats.max = temp;
            jstats.TryGetValueAsDouble(Constants.KEY_MEAN, out temp);
            stats.mean = temp;
            jstats.TryGetValueAsDouble(Constants.KEY_MEDIAN, out temp);
            stats.median = temp;
            jstats.TryGetValueAsDouble(Constants.KEY_STDDEV, out temp);
            stats.stddev = temp;
            jstats.TryGetValueAsDouble(Constants.KEY_COEFVAR, out temp);
            stats.coefvar = temp;
        }

    }

    /// <summary>
    /// Pairs a start date with an erosion amount.
    /// </summary>
    public class WeppReportDatum {
        public DateTime startDate;
        public double erosion;
    }
}
