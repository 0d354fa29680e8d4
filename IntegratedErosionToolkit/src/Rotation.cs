/*
 * A serializable rotation made of a management list, a duration in years and a length. The
 * constructor stores the caller's list reference, so later changes to that list show here.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using static IntegratedErosionToolkit.LMODData;

namespace IntegratedErosionToolkit
{
    [DataContract]
    public class Rotation
    {
        [DataMember]
        public List<LMODManagement> managements;
        [DataMember]
        public int duration;
        [DataMember]
        public double length;

        public Rotation(List<LMODManagement> rots, int years, double len)
        {
            managements = rots;
            duration = years;
            length = len;
        }
    }
}
