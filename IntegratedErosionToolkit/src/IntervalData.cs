/*
 * Holds one interval's results: crop label, stir, fuel, water and wind erosion parts, pm10, its
 * length in years and days, and its dates.
 */
using System;

namespace IntegratedErosionToolkit
{
    public class IntervalData
    {
        public string crop;
        public double stir;
        public double interval_years;
        public double fuel;
        public double waterErosion;
        public double windErosion;
        public double creepSaltation;
        public double suspension;
        public double pm10;

        public DateTime startDate;
        public DateTime endDate;
        public int daysInInterval;
    }
}
