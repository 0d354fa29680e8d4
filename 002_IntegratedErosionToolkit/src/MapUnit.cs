using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IntegratedErosionToolkit
{
    [DataContract]
    public class MapUnit
    {
        [DataMember]
        public string key;
        [DataMember]
        public string name;
        [DataMember]
        public string symbol;
        [DataMember]
        public double percent_in_aoa;
        [DataMember]
        public List<Soil> soilComponents;

        /// <summary>
        /// percent is a fraction; ToString multiplies it by 100 for display.
        /// </summary>
        public MapUnit(string key, string name, string symbol, double percent)
        {
            this.key = key;
            this.name = name;
            this.symbol = symbol;
            this.percent_in_aoa = percent;
            this.soilComponents = new List<Soil>();
        }

        /// <summary>
        /// Orders soils for water erosion: those of 10% area or more come first, sorted by highest
        /// K value and then by largest area.
        /// </summary>
        public void sortSoilsWater()
        {
            // When both soils are under 10% the comparer returns 1 for either order, which is
            // inconsistent. List.Sort may then give an unstable order or throw.
            soilComponents.Sort(delegate(Soil x, Soil y)
            {
                //percentage under 10% is meaningless to modeling... push it to the bottom of the list
                if (x.area_percent < 10.0)
                    return 1;
                else if (y.area_percent < 10.0)
                    return -1;
                else
                    //now that we know that neither soils are < 10%, we can check qualities
                    //and find the highest kval first
                    if (x.getKval() > y.getKval())
                        return -1;
                    else if (y.getKval() > x.getKval())
                        return 1;
                    else if (x.getKval() == y.getKval())
                    {
                        if (x.area_percent > y.area_percent)
                            return -1;
                        // Equal areas also return 1, so the comparer is not symmetric.
                        return 1;
                    }
                    else return 0;
            });
        }

        /// <summary>
        /// Orders soils for wind erosion by the same rules as the water sort, using sand percent
        /// instead of the K value.
        /// </summary>
        public void sortSoilsWind()
        {
            soilComponents.Sort(delegate(Soil x, Soil y)
            {
                //percentage under 10% is meaningless to modeling... push it to the bottom of the list
                if (x.area_percent < 10.0)
                    return 1;
                else if (y.area_percent < 10.0)
                    return -1;
                else
                    //now that we know that neither soils are < 10%, we can check qualities
                    //and find the highest sand
                    if (x.sand_percent > y.sand_percent)
                        return -1;
                    else if (y.sand_percent > x.sand_percent)
                        return 1;
                    else if (x.sand_percent == y.sand_percent)
                    {
                        if (x.area_percent > y.area_percent)
                            return -1;
                        return 1;
                    }
                    else return 0;
            });
        }

        public override string ToString()
        {
            return symbol + " | " + name + " (" + Math.Round(percent_in_aoa * 100, 2) + "%)";
        }

        public override bool Equals(object obj)
        {
            MapUnit ms = obj as MapUnit;
            if (ms == null)
                return false;

            // Equality is by key only, while GetHashCode hashes by identity.
            return key == ms.key;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
