/*
 * Carries the values for one assessment report as plain public fields, with no computation or
 * checks of its own. The site, soil, station, tolerance and simulated-loss details are kept as
 * strings, so whoever fills them decides the text and units. The management, its per-interval
 * results and the date and value pairs stay typed.
 */
using System;
using System.Collections.Generic;

namespace IntegratedErosionToolkit
{
    public class IETReportData
    {
        //static
        public string aoaName;
        public string fileName;
        public string assessmentDate;
        public string county;
        public string state;
        public string cropRotation;
        public string fuelType;
        public string contouring;
        public string stripBarrier;
        public string hydraulicElement;
        public string stripcropping;
        public string climateFile;
        public string fieldLength;
        public string fieldWidth;
        public string orientation;
        public string northBarrier;
        public string southBarrier;
        public string eastBarrier;
        public string westBarrier;
        public string climateStation;
        public string windStation;
        public string mapunit_water;
        public string soilComponent_water;
        public string slopeLength;
        public string steepness;
        public string slopeShape;
        public string soilLossTolerance_water;
        public string soilLossSimulated_water;
        public string mapunit_wind;
        public string soilComponent_wind;
        public string totalBiomassResidue;
        public string soilLossTolerance_wind;
        public string soilLossSimulated_wind;
       
        //dynamic
        public string averageStir;
        public string averagePm10;
        public string averageFuelUse;
        public string sci;
        public string om;
        public string fo;
        public string er;
        public string totalStir;
        public string totalFuelUse;

        public IETManagement management;
        /// <summary>
        /// One entry per interval, each with its own crop label, stir, fuel, erosion parts and date
        /// range.
        /// </summary>
        public List<IntervalData> intervalData;

        /// <summary>
        /// Each pair joins a date with a number, in the order the filler adds them.
        /// </summary>
        public List<Tuple<DateTime, double>> r2Data;
    }
}
