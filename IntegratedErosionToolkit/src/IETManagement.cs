using static IntegratedErosionToolkit.LMODData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace IntegratedErosionToolkit
{
    [DataContract]
    public class IETManagement
    {
        [DataMember]
        private List<LMODManagement> rotation_list = new List<LMODManagement>();

        /// <summary>
        /// Assigning a new list rebuilds the combined management from it.
        /// </summary>
        public List<LMODManagement> rot_mans
        {
            get { return rotation_list; }
            set { rotation_list = value; compileManagement(); }
        }

        [DataMember]
        public string name;
        [DataMember]
        public LMODManagement man;
        [DataMember]
        public int length;
        [DataMember]
        public bool weps;
        [DataMember]
        public double annualStir;

        /// <summary>
        /// Rebuilds man from scratch by appending every rotation's data in list order, so any edits
        /// made directly to man are lost. Dates are not sorted here.
        /// </summary>
        private void compileManagement()
        {
            man = new LMODManagement(name, "managements\\man");

            foreach (LMODManagement rotMan in rot_mans)
            {
                foreach (ManagementDatum datum in rotMan.man_data)
                {
                    man.addManDatum(datum);
                }
            }
        }

        /// <summary>
        /// Splits the combined management into crop years, closing one at each interval datum. Each
        /// crop year carries the summed STIR and the crop names joined with " | ".
        /// </summary>
        public List<CropYear> getCropYearStirValues()
        {
            List<CropYear> cys = new List<CropYear>();

            // Rebuilds man first, so the result always reflects the current rot_mans.
            this.compileManagement();

            CropYear cy = new CropYear();
            cy.stir = 0;
            bool isNoCropIntervalAtEnd = false;
            foreach (ManagementDatum datum in man.man_data)
            {
                cy.stir += datum.op.stir;
                cy.endDate = datum.date;

                //begin the interval on the first day of management
                if (cy.startDate == DateTime.MinValue)
                    cy.startDate = datum.date;

                // Remembers whether the last datum closed a crop year, which decides how the
                // trailing data is handled.
                if (datum.interval)
                    isNoCropIntervalAtEnd = true;
                else
                    isNoCropIntervalAtEnd = false;

                if (!string.IsNullOrEmpty(datum.crop.name))
                {
                    if (string.IsNullOrEmpty(cy.crop))
                        cy.crop = datum.crop.fullName();
                    else
                        cy.crop += " | " + datum.crop.fullName();
                }
                if (datum.interval)
                {
                    if (string.IsNullOrEmpty(cy.crop))
                    {
                        cy.crop = "No Crop within Interval";
                    }
                    cy.endDate = datum.date;
                    cys.Add(cy);

                    cy = new CropYear();
                    //make sure to move the start date to a new day
                    //otherwise the endDate of the <no crop> day gets 
                    //transfered to the new CropYear, which isn't a crop year.
                    cy.startDate = datum.date.AddDays(1);
                    // Without a crop, a trailing crop year keeps this one-day span.
                    cy.endDate = datum.date.AddDays(1);
                }
            }

            //the code above only adds a CropYear when it hits an <interval>, or
            //no crop in LMOD language.  If the management starts with a no interval
            //(no further crops until the above bug appears again. This bug would
            //appear when you pick a management that starts off with no crops
            if (cys.Count > 0 && isNoCropIntervalAtEnd == false)
            {
                // Trailing data after the last interval wraps around into the first crop year.
                // This suits a rotation that repeats, so its STIR and crops are not lost in a
                // separate partial year.
                cys[0].stir += cy.stir;
                if (string.IsNullOrEmpty(cys[0].crop))
                    cys[0].crop = string.IsNullOrEmpty(cy.crop) ? "No Crop within Interval" : cy.crop;
                else
                    cys[0].crop += string.IsNullOrEmpty(cy.crop) ? string.Empty : " | " + cy.crop;
            }
            else
            {
                // Reached when no interval was seen or the data ended on an interval. In the
                // second case the trailing crop year is empty and carries zero STIR.
                if (string.IsNullOrEmpty(cy.crop))
                    cy.crop = "No Crop within Interval";
                cys.Add(cy);
            }

           
            return cys;
        }

        /// <summary>
        /// Whole years spanned, using 365-day years. For Jan 1 to Dec 20 of the same year, 353 /
        /// 365 + 1 = 1. Throws when man has no data.
        /// </summary>
        public int getDurationInMan()
        {
            int durationInManagement = 0;
            compileManagement();
            DateTime startDate = man.man_data[0].date;
            DateTime endDate = man.man_data[man.man_data.Count - 1].date;
            // Integer division truncates; a span of 400 days gives 1 + 1 = 2.
            durationInManagement = (endDate - startDate).Days / 365 + 1;
            //typically, even a 2 year management only counts years_of_man - 1
            //in terms of complete years.  This check is a catch-all for the 
            //case where last date is Dec 20th and the first date is Jan 1st and
            //we don't want to add in the extra year.
            if (startDate > endDate.AddYears(durationInManagement))
                durationInManagement--;
            return durationInManagement;
        }

        /// <summary>
        /// Takes any management provided and arranges the dates to be calendarized for a scenario in which all crops occur within one year.
        /// </summary>
        /// <param name="IETman">IET Management that is calendarized</param>
        /// <returns>New IET management that is a single year calendarized rotation</returns>
        public static IETManagement getCalendarizedManagement(IETManagement IETman)
        {
            //make copy to avoid modifying the original method type, leave that to the user.
            IETManagement newMan = Utils.jsonClone<IETManagement>(IETman);
            // Works on the clone, so the caller's management is left unchanged.
            newMan.compileManagement();

            DateTime endDate = newMan.man.man_data[newMan.man.man_data.Count - 1].date;
            DateTime startDate = newMan.man.man_data[0].date;
            // Counts calendar years touched, so Dec to Jan of the next year gives 2 even when
            // getDurationInMan gives 1.
            int durationInManagement = endDate.Year - startDate.Year + 1;

            //if the duration in management is not what we have defined by the manData, we need to offset the year of the last crop till we accommodate a single year.
            if (newMan.getDurationInMan() < durationInManagement)
            {
                // Moves the data of the final calendar year back to the first year, which folds a
                // rotation that spills over a year boundary.
                int lastCropYear = newMan.man.man_data[newMan.man.man_data.Count - 1].date.Year;
                foreach (ManagementDatum datum in newMan.man.man_data)
                {
                    if (datum.date.Year == lastCropYear)
                        datum.date = datum.date.AddYears((durationInManagement - 1) * -1);
                }
            }

            // Sorting is needed because the moved data now sits out of date order.
            newMan.sortManagementByDate();
            // Replaces the rotations with the single combined management, so later rebuilds keep
            // the shifted dates.
            newMan.rot_mans.Clear();
            newMan.rot_mans.Add(newMan.man);
            return newMan;
        }

        /// <summary>
        /// Rotates every datum forward by years within the management's span. For example, with a
        /// 3-year span starting in 2001, a 2003 datum shifted by 1 gives (2 + 1) % 3 = 0, so it
        /// lands in 2001.
        /// </summary>
        public void offsetManByYears(int years)
        {
            if (years == 0)
                return;

            this.compileManagement();

            DateTime endDate = man.man_data[man.man_data.Count - 1].date;
            DateTime startDate = man.man_data[0].date;
            int durationInManagement = endDate.Year - startDate.Year + 1;
            int startYear = man.man_data[0].date.Year;

            //if the duration in management is not what we have defined by the manData, we
            //need to offset the year of the last crop till we accommodate a single year.
            if (getDurationInMan() < durationInManagement)
            {
                int lastCropYear = man.man_data[man.man_data.Count - 1].date.Year;
                foreach (ManagementDatum datum in man.man_data)
                {
                    if (datum.date.Year == lastCropYear)
                        datum.date = datum.date.AddYears((durationInManagement - 1) * -1);
                }
                // The fold removed a calendar year, so the modulus uses one year fewer.
                durationInManagement--;
            }

            if (years != 0 && durationInManagement != 0)
            {
                foreach (ManagementDatum datum in man.man_data)
                {
                    int datumYear = datum.date.Year - startYear;
                    // A negative years value can make this negative, which places the date before
                    // startYear.
                    int modYear = (datumYear + years) % durationInManagement;
                    // Keeps month and day as they are, except that Feb 29 becomes the 28th when it
                    // lands in a non-leap year.
                    datum.date = datum.date.AddYears(modYear + startYear - datum.date.Year);
                }
            }
            this.sortManagementByDate();
            // Stores the rotated data as the only rotation; otherwise the next compileManagement
            // would rebuild from the unshifted rotations.
            this.rot_mans.Clear();
            this.rot_mans.Add(man);
        }


        /// <summary>
        /// Sorts by date in place through a stable merge sort, so data with equal dates keep their
        /// order.
        /// </summary>
        public void sortManagementByDate()
        {
            compileManagement();
            mergeSort(man.man_data, 0, man.man_data.Count - 1);
        }

        private void mergeSort(List<ManagementDatum> man_data, int start, int end)
        {
            // Ranges of two or more elements are split; end - start is at most zero otherwise.
            if (end - start > 0)
            {
                int mid = Convert.ToInt32(Math.Floor((end + start) / 2.0));
                mergeSort(man_data, start, mid);
                mergeSort(man_data, mid + 1, end);
                merge(man_data, start, mid, end);
            }
            else
            {
                // One element, or an empty list where end is -1, needs no work.
                if (start >= end)
                    return;

                DateTime dateStart = man_data[start].date;
                DateTime dateEnd = man_data[end].date;

                if (dateStart > dateEnd)
                {
                    ManagementDatum temp = man_data[start];
                    man_data[start] = man_data[end];
                    man_data[end] = temp;
                }
            }
        }

        private void merge(List<ManagementDatum> man_data, int start, int midPoint, int end)
        {
            List<ManagementDatum> left = new List<ManagementDatum>();
            List<ManagementDatum> right = new List<ManagementDatum>();

            for (int i = start; i <= midPoint; i++)
                left.Add(man_data[i]);

            for (int j = midPoint + 1; j <= end; j++)
                right.Add(man_data[j]);

            int o = start;
            int l = 0;
            int r = 0;
            while (l < left.Count && r < right.Count)
            {
                // Takes from the left on ties, which keeps the sort stable.
                man_data[o++] = left[l].date <= right[r].date ? left[l++] : right[r++];
            }

            //we emptied one of the left or right and need to finish the rest of the other array
            while (o <= end)
            {
                man_data[o++] = l < left.Count ? left[l++] : right[r++];
            }
        }

        public override string ToString()
        {
            return this.name;
        }

        /// <summary>
        /// Compares man by reference through LMODManagement's own operator, not by its data.
        /// </summary>
        public override bool Equals(object obj)
        {
            IETManagement man = obj as IETManagement;
            if (man == null)
                return false;
            else if (this.name != man.name)
                return false;
            else if (this.man != man.man)
                return false;
            else
                return true;

        }

        /// <summary>
        /// Hashes the name, which equal instances share.
        /// </summary>
        public override int GetHashCode()
        {
            return name == null ? 0 : name.GetHashCode();
        }

        public static bool operator ==(IETManagement m1, IETManagement m2)
        {
            if (ReferenceEquals(m1, null) && ReferenceEquals(m2, null)) // If both are null, or both are same instance, return true.
                return true;
            else if (ReferenceEquals(m1, null) || ReferenceEquals(m2, null)) // If one is null, but not both, return false.
                return false;
            else if (m1.name != m2.name)
                return false;
            else if (m1.man != m2.man)
                return false;
            else
                return true;
        }

        public static bool operator !=(IETManagement m1, IETManagement m2)
        {
            if (ReferenceEquals(m1, null) && ReferenceEquals(m2, null)) // If both are null, or both are same instance, return false.
                return false;
            else if (ReferenceEquals(m1, null) || ReferenceEquals(m2, null)) // If one is null, but not both, return true.
                return true;
            else if (m1.name != m2.name)
                return true;
            else if (m1.man != m2.man)
                return true;
            else
                return false;
        }
    }
}
