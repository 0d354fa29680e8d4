/*
 * Holds one interval's crop label, summed stir value, and start and end dates.
 */
using System;

namespace IntegratedErosionToolkit
{
    public class CropYear
    {
        public string crop;
        public double stir;

        public DateTime startDate;
        public DateTime endDate;

    }
}
