/*
 * A plain holder for a name and six summary numbers, all zero and the name null until they are
 * set.
 */
namespace IntegratedErosionToolkit
{
    public class SlopeStatistics
    {
        public string name;
        public double min;
        public double max;
        public double mean;
        public double median;
        public double stddev;
        public double coefvar;
    }
}
