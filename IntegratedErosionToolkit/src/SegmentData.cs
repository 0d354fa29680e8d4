/*
 * Holds one segment's index, steepness and length as public fields.
 */
namespace IntegratedErosionToolkit
{
    public class SegmentData
    {
        public int index;
        public double steepness;
        public double length;
    }
}
