/*
 * One labelled series of a graph. Dates start as an empty list, but data stays null until it is
 * assigned, so nothing here keeps the two the same length.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IntegratedErosionToolkit
{
    [DataContract]
    public class GraphLine
    {
        [DataMember]
        public List<DateTime> dates { get; set; }
        [DataMember]
        public double[] data { get; set; }
        [DataMember]
        public string label { get; set; }

        public GraphLine(string label)
        {
            this.label = label;
            dates = new List<DateTime>();
        }
    }
}
