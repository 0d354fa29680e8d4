/*
 * A serializable graph with a title, units and labelled lines. The constructor starts the line
 * list empty, and addLine appends a line with no dates yet.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IntegratedErosionToolkit
{
    [DataContract]
    public class GraphData
    {
        [DataMember]
        public string title;
        [DataMember]
        public List<GraphLine> lines;
        [DataMember]
        public string units;


        public GraphData(string title, string units)
        {

            this.title = title;
            this.units = units;
            lines = new List<GraphLine>();
        }

        public void addLine(string label)
        {
            lines.Add(new GraphLine(label));
        }
    }
}
