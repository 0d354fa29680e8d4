/*
 * Defines a strip management entry placed at the top, middle or bottom, with equality operators
 * that match entries by their name and man members.
 */
using System;

namespace IntegratedErosionToolkit
{
    public enum StripLocation { TOP = 0, MID = 1, BOTTOM = 2 };
    public class StripManagement : IETManagement
    {
        public StripLocation location;

        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// Equals defers to the base type, so it does not apply the name and man comparison used by
        /// the operators.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Two nulls are equal and a single null is unequal; the casts to object keep these checks
        /// from calling this operator again. location is not compared.
        /// </summary>
        public static bool operator ==(StripManagement m1, StripManagement m2) {
            if ((object)m1 == null && (object)m2 == null)
                return true;
            if ((object)m1 == null || (object)m2 == null)
                return false;
            if (m1.name != m2.name)
                return false;
            if (m1.man != m2.man)
                return false;

            return true;
        }

        /// <summary>
        /// Gives the exact negation of == in every case, including the null cases.
        /// </summary>
        public static bool operator !=(StripManagement m1, StripManagement m2) {
            if ((object)m1 == null && (object)m2 == null)
                return false;
            if ((object)m1 == null || (object)m2 == null)
                return true;
            if (m1.name != m2.name)
                return true;
            if (m1.man != m2.man)
                return true;

            return false;
        }
    }
}
