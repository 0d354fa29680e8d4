/*
 * Groups four SlopeStatistics, for plant transpiration, soil evaporation, runoff and irrigation.
 * Each is created empty, so no field starts null.
 */
namespace IntegratedErosionToolkit
{
    public class SegmentStats
    {
        public SlopeStatistics plantTranspiration;
        public SlopeStatistics soilEvaporation;
        public SlopeStatistics runoff;
        public SlopeStatistics irrigation;


        public SegmentStats()
        {
            plantTranspiration = new SlopeStatistics();
            soilEvaporation = new SlopeStatistics();
            runoff = new SlopeStatistics();
            irrigation = new SlopeStatistics();
        }
    }
}
