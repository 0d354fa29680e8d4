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
        /// Orders soils for water erosion: those of 10% area or more come first, and each group is
        /// sorted by highest K value and then by largest area.
        /// </summary>
        public void sortSoilsWater()
        {
            soilComponents.Sort(delegate(Soil x, Soil y)
            {
                //percentage under 10% is meaningless to modeling... push it to the bottom of the list
                if (x.area_percent < 10.0 && y.area_percent >= 10.0)
                    return 1;
                else if (y.area_percent < 10.0 && x.area_percent >= 10.0)
                    return -1;
                else
                    //both soils are on the same side of 10%, so we can check qualities
                    //and find the highest kval first
                    if (x.getKval() > y.getKval())
                        return -1;
                    else if (y.getKval() > x.getKval())
                        return 1;
                    else if (x.getKval() == y.getKval())
                    {
                        if (x.area_percent > y.area_percent)
                            return -1;
                        return y.area_percent > x.area_percent ? 1 : 0;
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
                if (x.area_percent < 10.0 && y.area_percent >= 10.0)
                    return 1;
                else if (y.area_percent < 10.0 && x.area_percent >= 10.0)
                    return -1;
                else
                    //both soils are on the same side of 10%, so we can check qualities
                    //and find the highest sand
                    if (x.sand_percent > y.sand_percent)
                        return -1;
                    else if (y.sand_percent > x.sand_percent)
                        return 1;
                    else if (x.sand_percent == y.sand_percent)
                    {
                        if (x.area_percent > y.area_percent)
                            return -1;
                        return y.area_percent > x.area_percent ? 1 : 0;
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

            // Equality is by key only, and GetHashCode hashes the key.
            return key == ms.key;
        }

        public override int GetHashCode()
        {
            return key == null ? 0 : key.GetHashCode();
        }
    }
}
