/*
 * Holds one period's erosion results as plain public fields: a period number, key and crop, then
 * five measures, each with _l and _u companions. It has no logic.
 */
namespace IntegratedErosionToolkit
{
    public class ErosionPeriod
    {
        /// <summary>
        /// No constructor sets these, so any field left unassigned stays 0 or null.
        /// </summary>
        public int period;
        public string period_key;
        public string crop;

        public double gross_loss;
        public double gross_loss_l;
        public double gross_loss_u;

        public double tot_loss;
        public double tot_loss_l;
        public double tot_loss_u;

        public double crp_salt;
        public double crp_salt_l;
        public double crp_salt_u;


        public double suspen;
        public double suspen_l;
        public double suspen_u;

        public double pm10;
        public double pm10_l;
        public double pm10_u;
    }
}
