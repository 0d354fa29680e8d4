/*
 * One day's WEPS report values, filled and sorted by WepsReportData.parseData.
 */
using System;

namespace IntegratedErosionToolkit
{
    public class WepsReportDatum
    {
        public DateTime endDate;
        public String operation;
        public double windErosion;
        public double creepSaltation;
        public double suspension;
        public double pm10;
        public double fuel;
        public double residue;
    }
}
