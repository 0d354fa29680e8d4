/*
 * Builds managements and service reports by hand and checks the rules a run depends on, with only
 * the private buildIntervalData reached through the hosted wizard. Op, CornSoybeans and Report
 * supply the inputs: dated operations with stir values, a corn-soybean rotation closed by interval
 * operations, and report JSON in the shape the services return. The checks cover crop-year stir
 * totals and interval day counts, and RUSLE2 and WEPS report dates whose years count from the
 * management's first year. They also cover the renaming of managements that share a name in a
 * RUSLE2 request, leap days carried into non-leap years, and a formatter case that must return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ESRI.ArcGIS.esriSystem;
using Xunit;

namespace IntegratedErosionToolkit.Tests
{
    // The rules a run rests on: crop years, their intervals and the parsing of the report data the services send.
    public class RunRulesTests
    {
        /// <summary>
        /// Builds one operation datum from a parsed date, an interval flag that closes a crop year,
        /// an operation that differs only in its stir, and either an empty crop or a named crop
        /// with path crops\ plus its name, unit "bu" and "100". The residue and the four trailing
        /// strings stay empty.
        /// </summary>
        static LMODData.ManagementDatum Op(string date, double stir, bool interval = false, string crop = "") =>
            new LMODData.ManagementDatum(DateTime.Parse(date), interval, new LMODData.LMODOperation("op", @"operations\Tillage", "", false, false, stir),
                crop == "" ? new LMODData.LMODCrop() : new LMODData.LMODCrop(crop, @"crops\" + crop, "", "bu", "100"), new LMODData.LMODResidue(), "", "", "", "");

        /// <summary>Corn then soybeans, each year closed by a harvest that ends its interval, and a fall chisel after the last.</summary>
        static IETManagement CornSoybeans()
        {
            var man = new LMODData.LMODManagement("Corn; Soybeans", "managements");
            // The operations span 2030 and 2031, with intervals on 2030-10-15 and 2031-10-01, so
            // the chisel on 2031-11-01 with stir 10 falls after the last interval.
            foreach (var datum in new[] { Op("2030-04-15", 10), Op("2030-05-01", 5, crop: "Corn"), Op("2030-10-15", 2, true),
                Op("2031-04-20", 8), Op("2031-05-10", 3, crop: "Soybeans"), Op("2031-10-01", 1, true), Op("2031-11-01", 10) })
                man.addManDatum(datum);
            return new IETManagement { name = man.name, rot_mans = new List<LMODData.LMODManagement> { man } };
        }

        /// <summary>
        /// Wraps the given items in a report array and parses them with the ArcObjects JSONObject
        /// that the report parsers take.
        /// </summary>
        static JSONObject Report(string report)
        {
            var json = new JSONObject();
            json.ParseString("{\"report\":[" + report + "]}");
            return json;
        }

        [Fact]
        public void CropYearsCloseAtEachIntervalTheTrailingOperationsJoinTheFirstAndTheIntervalsTileTheRotation()
        {
            var man = CornSoybeans();
            var years = man.getCropYearStirValues();
            // Corn's 27 is its own 10 + 5 + 2 plus the trailing chisel's 10, and Soybeans' 12 is 8
            // + 3 + 1. Soybeans starts the day after Corn's interval, while Corn starts at the
            // rotation's first operation.
            Assert.Equal(new[] { "Corn 27 2030-04-15 2030-10-15", "Soybeans 12 2030-10-16 2031-10-01" },
                years.Select(y => $"{y.crop.Split('\\').Last()} {y.stir} {y.startDate:yyyy-MM-dd} {y.endDate:yyyy-MM-dd}"));
            Assert.Equal(2, man.getDurationInMan());

            var aoa = new AoA("AoA 1", "") { r_wepsMan = man, ietReportData = new IETReportData() };
            // buildIntervalData is private, so it is called by reflection on the hosted wizard,
            // and it fills the given AoA's ietReportData.intervalData.
            typeof(IETWizard).GetMethod("buildIntervalData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(WizardHost.Wizard, new object[] { aoa });
            var intervals = aoa.ietReportData.intervalData;
            // intervalData holds one slot per operation, and only the third and sixth slots, the
            // interval operations, are set.
            Assert.Equal(new[] { false, false, true, false, false, true, false }, intervals.Select(i => i != null));
            // the first is counted from the end of the rotation's last interval, so they add up to its two years
            Assert.Equal(new[] { 379, 351 }, intervals.Where(i => i != null).Select(i => i.daysInInterval));
            Assert.Equal(2.0, intervals.Where(i => i != null).Sum(i => i.interval_years), 6);
            // The interval stir values equal the crop-year totals above, with the trailing chisel
            // included in the first.
            Assert.Equal(new[] { 27.0, 12.0 }, intervals.Where(i => i != null).Select(i => i.stir));
        }

        [Fact]
        public void R2ReportDaysCountYearsFromTheManagementsFirstAndDaysBeforeItMoveToItsLastYear()
        {
            var man = CornSoybeans().man;
            var r2 = new R2ReportData();
            // DAY_IN_SIM is one string of quoted m/d/y dates whose year counts from the
            // management's first year, 2030. So 1/1/0 is 2030-01-01, which is before the first
            // operation on 2030-04-15.
            var json = Report("{\"name\":\"DAY_IN_SIM\",\"value\":\"\\\"1/1/0\\\",\\\"4/15/0\\\",\\\"4/16/1\\\"\"}," +
                "{\"name\":\"SLOPE_SIM_DAY_DEGRAD\",\"value\":[1.5,2.5,3.5],\"units\":\"t/ac/yr\"}," +
                "{\"name\":\"SEG_SIM_DAY_LIVE_BIOMASS\",\"value\":[0,10,20],\"units\":\"lb/ac\"}," +
                "{\"name\":\"SOIL_COND_INDEX_OM_SUBFACTOR\",\"value\":0.25}");
            r2.parseData(json, man);
            r2.parseGraphData(json, man);

            // The records come out in date order, with 2030-01-01 moved to the last year, 2031.
            // Each record keeps its own erosion value, so 1.5, the first reported value, comes
            // second.
            Assert.Equal(new[] { "2030-04-15 2.5", "2031-01-01 1.5", "2031-04-16 3.5" }, r2.data.Select(d => $"{d.startDate:yyyy-MM-dd} {d.erosion}"));
            Assert.Equal(0.25, r2.om);
            // The graph dates keep the report's order and the unmoved 2030-01-01.
            Assert.Equal(new[] { "2030-01-01", "2030-04-15", "2031-04-16" }, r2.dates.Select(d => d.ToString("yyyy-MM-dd")));
            Assert.Equal(new[] { 0.0, 10, 20 }, r2.liveBiomass);
            Assert.Equal("lb/ac", r2.liveBiomassUnits);
        }

        [Fact]
        public void WepsReportDaysCountYearsFromOneTakeTheFuelOfTheirOperationsAndMoveBeforeTheManagementToItsLastYear()
        {
            var man = CornSoybeans().man;
            var weps = new WepsReportData();
            // WEPS dates are y-mm-dd with year 1 as the management's first year, so 1-01-01 is
            // 2030-01-01, before 2030-04-15, and it moves to 2031-01-01.
            var json = Report("{\"name\":\"output.startdate\",\"value\":[\"1-04-15\",\"1-05-01\",\"1-01-01\"]}," +
                "{\"name\":\"output.operation\",\"value\":[\"Chisel\",\"Planter\",\"\"]}," +
                "{\"name\":\"output.tot_loss\",\"value\":[0.1,0.2,0.3],\"units\":\"t/ac\"}," +
                "{\"name\":\"output.crp_salt\",\"value\":[0.05,0.1,0.2],\"units\":\"t/ac\"}," +
                "{\"name\":\"output.suspen\",\"value\":[0.05,0.1,0.1],\"units\":\"t/ac\"}," +
                "{\"name\":\"output.pm10\",\"value\":[0,0,0.01],\"units\":\"t/ac\"}," +
                "{\"name\":\"output.d_fl_cov\",\"value\":[0.5,0.4,0.3],\"units\":\"fraction\"}," +
                "{\"name\":\"stir_energy.date\",\"value\":[\"1-04-15\",\"1-05-01\",\"1-05-01\"]}," +
                "{\"name\":\"stir_energy.energy\",\"value\":[0.9,0.3,0.2],\"units\":\"gal/ac\"}," +
                "{\"name\":\"sci_energy.omfactor\",\"value\":-0.2}");
            weps.parseData(json, man);
            weps.parseGraphData(json, man);

            // Fuel is the sum of the stir_energy entries on the same date: 0.9 on 2030-04-15, 0.3
            // + 0.2 = 0.5 on 2030-05-01, and 0 where no entry matches.
            Assert.Equal(new[] { "2030-04-15 Chisel 0.1 0.9", "2030-05-01 Planter 0.2 0.5", "2031-01-01  0.3 0" },
                weps.data.Select(d => $"{d.endDate:yyyy-MM-dd} {d.operation} {d.windErosion} {d.fuel}"));
            Assert.Equal(-0.2, weps.om);
            // Graph dates and flat residue cover stay as reported, in report order and without the
            // move.
            Assert.Equal(new[] { "2030-04-15", "2030-05-01", "2030-01-01" }, weps.dates.Select(d => d.ToString("yyyy-MM-dd")));
            Assert.Equal(new[] { 0.5, 0.4, 0.3 }, weps.flatResidueCover);
            Assert.Equal("fraction", weps.flatResidueCoverUnits);
        }

        [Fact]
        public void TheWaterRunSendsEachManagementOfTheSlopeThatDiffersInItsOperationsOrYieldsThoughNamedAlike()
        {
            var shorter = CornSoybeans();
            // The shorter copy drops the trailing chisel and otherYield sets the corn yield to
            // 180, yet all four managements keep the name "Corn; Soybeans".
            shorter.rot_mans[0].man_data.RemoveAt(6);
            shorter.rot_mans = shorter.rot_mans;
            var otherYield = CornSoybeans();
            otherYield.rot_mans[0].man_data[1].yield = "180";
            var aoa = new AoA("AoA 1", "") { climateLocation = new GeoCoordinate(42.5, -93.5),
                soil_water = new Soil("Clarion", "soil-1", 60, 0.28, 5, 40, 150, 3, 0, 0) };
            aoa.managements.AddRange(new[] { CornSoybeans(), shorter, otherYield, CornSoybeans() });

            // The request is parsed again as a Newtonsoft JObject so that its parameter array can
            // be looked up by name.
            var request = Newtonsoft.Json.Linq.JObject.Parse(new RequestBuilder(aoa).rusle2Request().ToJSONString());
            var param = request["parameter"].ToDictionary(p => (string)p["name"], p => p["value"]);
            // the same name with one operation fewer or another yield is another management, renamed; the same one is sent once
            Assert.Equal(new[] { 0, 1, 2, 0 }, param["man_index"].Values<int>());
            // The two identical managements share index 0, so three managements are sent, and the
            // two that differ are renamed with suffixes 1 and 2 in the AoA itself.
            Assert.Equal(3, param["managements"].Count());
            Assert.Equal(new[] { "Corn; Soybeans", "Corn; Soybeans1", "Corn; Soybeans2", "Corn; Soybeans" }, aoa.managements.Select(m => m.name));
        }

        [Fact]
        public void ALeapDayMovedToANonLeapYearBecomesTheTwentyEighthInTheReportsTheShiftedRotationAndTheFirstInterval()
        {
            // One crop year runs from 2028-04-15, in the leap year 2028, to the interval on
            // 2029-10-15.
            var man = new LMODData.LMODManagement("Corn", "managements");
            foreach (var datum in new[] { Op("2028-04-15", 10), Op("2028-05-01", 5, crop: "Corn"), Op("2029-10-15", 2, true) })
                man.addManDatum(datum);
            var weps = new WepsReportData();
            // 1-02-28 and 1-02-29 fall in 2028 before its first operation, so both move to 2029.
            weps.parseData(Report("{\"name\":\"output.startdate\",\"value\":[\"1-02-28\",\"1-02-29\",\"1-04-15\"]}," +
                "{\"name\":\"output.operation\",\"value\":[\"\",\"\",\"Chisel\"]}," +
                "{\"name\":\"output.tot_loss\",\"value\":[0.1,0.2,0.3],\"units\":\"t/ac\"}," +
                "{\"name\":\"output.crp_salt\",\"value\":[0,0,0],\"units\":\"t/ac\"}," +
                "{\"name\":\"output.suspen\",\"value\":[0,0,0],\"units\":\"t/ac\"}," +
                "{\"name\":\"output.pm10\",\"value\":[0,0,0],\"units\":\"t/ac\"}," +
                "{\"name\":\"output.d_fl_cov\",\"value\":[0.5,0.4,0.3],\"units\":\"fraction\"}," +
                "{\"name\":\"stir_energy.date\",\"value\":[\"1-04-15\"]}," +
                "{\"name\":\"stir_energy.energy\",\"value\":[0.9],\"units\":\"gal/ac\"}"), man);

            var r2 = new R2ReportData();
            r2.parseData(Report("{\"name\":\"DAY_IN_SIM\",\"value\":\"\\\"2/29/0\\\",\\\"4/15/0\\\"\"}," +
                "{\"name\":\"SLOPE_SIM_DAY_DEGRAD\",\"value\":[1.5,2.5],\"units\":\"t/ac/yr\"}"), man);

            // 2029 has no 29 February: that day goes to the 28th with the day before it
            Assert.Equal(new[] { "2028-04-15 0.3", "2029-02-28 0.1", "2029-02-28 0.2" },
                weps.data.Select(d => $"{d.endDate:yyyy-MM-dd} {d.windErosion}").OrderBy(d => d));
            // R2's 2/29/0 takes the same path and lands on 2029-02-28.
            Assert.Equal(new[] { "2028-04-15 2.5", "2029-02-28 1.5" }, r2.data.Select(d => $"{d.startDate:yyyy-MM-dd} {d.erosion}"));

            // a rotation shifted by a year (the Strip Builder's graze offset), and a first interval counted back a year from the 29 February after a rotation
            var shifted = new IETManagement { name = "Corn", rot_mans = new List<LMODData.LMODManagement> { new LMODData.LMODManagement("Corn", "managements") } };
            foreach (var datum in new[] { Op("2028-02-29", 10), Op("2028-05-01", 5, crop: "Corn"), Op("2029-10-15", 2, true) })
                shifted.rot_mans[0].addManDatum(datum);
            // Each date moves a year on: 2028-02-29 becomes 2029-02-28 and 2028-05-01 becomes
            // 2029-05-01. 2029-10-15 becomes 2030-10-15, which lies past the 2028–2029 rotation,
            // so it returns to 2028-10-15 and sorts first.
            shifted.offsetManByYears(1);
            Assert.Equal(new[] { "2028-10-15", "2029-02-28", "2029-05-01" }, shifted.man.man_data.Select(d => d.date.ToString("yyyy-MM-dd")));
            var wheat = new LMODData.LMODManagement("Corn; Wheat", "managements");
            // The rotation covers one year, and the wheat year is closed by the interval on
            // 2028-02-28.
            foreach (var datum in new[] { Op("2027-03-01", 10), Op("2027-05-01", 5, crop: "Corn"), Op("2027-10-15", 2, true), Op("2027-11-01", 3, crop: "Wheat"), Op("2028-02-28", 1, true) })
                wheat.addManDatum(datum);
            var aoa = new AoA("AoA 1", "") { r_wepsMan = new IETManagement { name = wheat.name, rot_mans = new List<LMODData.LMODManagement> { wheat } }, ietReportData = new IETReportData() };
            typeof(IETWizard).GetMethod("buildIntervalData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(WizardHost.Wizard, new object[] { aoa });
            // 136 is the day count from 2027-10-15 to 2028-02-28, and 229 runs from 2027-02-28, a
            // year before the last interval, to 2027-10-15. The two add up to 365.
            Assert.Equal(new[] { 229, 136 }, aoa.ietReportData.intervalData.Where(i => i != null).Select(i => i.daysInInterval));
        }

        [Fact]
        public void AFigureBetweenOneHundredthAndOneTenthKeepsAtLeastOneSignificantDigit()
        {
            // with one figure asked, the range's one figure fewer would leave none and the scaling loop would not end
            var figure = System.Threading.Tasks.Task.Run(() => Utils.ToSignificantDigitsString(0.05, 1));
            // Waiting on a separate task with a time limit turns a formatter that never returns
            // into a failed assertion instead of a stuck test run.
            Assert.True(figure.Wait(TimeSpan.FromSeconds(10)), "the formatter did not return");
            Assert.Equal("0.05", figure.Result);
            // Asking for two figures gives the same text, since 0.05 has only one significant
            // digit.
            Assert.Equal("0.05", Utils.ToSignificantDigitsString(0.05, 2));
        }
    }
}
