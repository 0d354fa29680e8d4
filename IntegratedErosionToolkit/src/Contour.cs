/*
 * A serializable named contour with a grade. Equality and hash code depend only on id, so two
 * contours with the same id match even when their name or grade differ.
 */
using System.Runtime.Serialization;
using NLog;

namespace IntegratedErosionToolkit
{
    [DataContract]
    public class Contour
    {
        [DataMember]
        public string name;
        [DataMember]
        public double grade;
        [DataMember]
        private int id;

        private static Logger LOGGER = LogManager.GetCurrentClassLogger();

        public Contour(string name, double grade, int id)
        {
            this.name = name;
            this.grade = grade;
            this.id = id;
        }

        public override string ToString()
        {
            return name;
        }

        public override bool Equals(object obj)
        {
            // A null or a non-Contour argument fails the as-cast and compares unequal rather than
            // throwing.
            var other = obj as Contour;
            if (other == null)
                return false;

            return this.id == other.id;
        }

        public override int GetHashCode()
        {
            return this.id.GetHashCode();
        }
    }
}
