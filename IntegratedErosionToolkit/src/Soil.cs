/*
 * Holds one soil's erosion inputs: its key, area share, K and T values, sand and rock fragment
 * percentages, slope length and steepness, biomass residue, and a simulated loss field that the
 * constructor leaves at zero. DataContract marks every field, private ones included, for
 * serialization.
 */
using System;
using System.Runtime.Serialization;

namespace IntegratedErosionToolkit
{
    [DataContract]
    public class Soil
    {
        [DataMember]
        private String key;
        [DataMember]
        public double area_percent;
        [DataMember]
        private double k_val;
        [DataMember]
        private double t_val;

        [DataMember]
        public double sand_percent;

        [DataMember]
        public double slope_length;
        [DataMember]
        public double slope_steepness;

        [DataMember]
        public double rock_frag;

        [DataMember]
        public double soil_loss_simulated;

        [DataMember]
        public double total_biomass_residue;

        [DataMember]
        public String name { get; private set; }

        public Soil(string n, string ky, double area_percent, double k, double t, double sand, double length, double steepness, double rockFrag, double totalBiomassRes)
        {
            this.name = n;
            this.key = ky;
            this.area_percent = area_percent;
            this.k_val = k;
            this.t_val = t;
            this.sand_percent = sand;
            this.slope_length = length;
            this.slope_steepness = steepness;
            // A steepness of exactly zero becomes 0.01, so a constructed soil never has zero
            // steepness; other values, negatives included, are kept.
            if (this.slope_steepness == 0d)
                this.slope_steepness = 0.01;
            this.rock_frag = rockFrag;
            this.total_biomass_residue = totalBiomassRes;
        }

        public String getKey()
        {
            return key;
        }

        public override string ToString()
        {
            return name + " Tvalue = " + t_val;
        }

        public double getKval()
        {
            return k_val;
        }

        public double getTval()
        {
            return t_val;
        }

        /// <summary>
        /// Identity rests on the key alone: soils with equal keys are equal even if their names or
        /// values differ, and GetHashCode hashes the same key so hashed collections agree.
        /// </summary>
        public override bool Equals(object obj)
        {
            Soil soil = obj as Soil;
            if (soil == null) return false;
            return key == soil.key;
        }

        public override int GetHashCode()
        {
            // A null key makes this throw.
            return key.GetHashCode();
        }
    }
}
