/*
 * Describes one department with its profile, bed and planned-volume counts and staff list, and
 * checks it before use. Validate requires a name and checks that dynamic-observation beds do not
 * exceed total beds, comparing them through Business.MoreThanBedsInDepartment.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PassportMU.Domain
{
    [Serializable]
    public class Department
    {
        #region Fields
        #endregion
        #region Properties
        /// <summary>
        /// Static, so one value is shared by all Department instances; each Validate call replaces
        /// it, and the last call wins.
        /// </summary>
        [XmlIgnore]
        public static string ValidationInformation { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public Subdivision Profile { get; set; }
        public string ProfileName
        {
            get { return PassportLpu.ReturnNameFromDictionary<Subdivision>(this.Profile); }
        }
        public Nullable<int> BedsAmt { get; set; }
        public Nullable<int> BedsDynamicAmt { get; set; }
        public Nullable<int> PlanVisitsShitAmt { get; set; }
        public Nullable<int> PlanArrivalsAmt { get; set; }
        public Nullable<int> PlanVisitsDayAmt { get; set; }
        public Nullable<int> PlanAutopsyAmt { get; set; }
        public Nullable<int> PlanExploreAmt { get; set; }
        public Nullable<int> WorkersAmt { get; set; }
        public Nullable<int> AmbulanceAmt { get; set; }
        public List<StaffDetails> StaffDetailsData { get; set; }
        #endregion


        /// <summary>
        /// Starts with an empty staff list, so rows can be added at once.
        /// </summary>
        public Department()
        {
            StaffDetailsData = new List<StaffDetails>();
        }

        public bool Validate()
        {
            bool isValid = true;
            System.Text.StringBuilder sB = new System.Text.StringBuilder();

            if (String.IsNullOrEmpty(Name))
            {
                isValid = false;
                sB.Append("Наименование подразделения \n");
            }
            // The nullable counts become text first. A null count gives "", which parses as 0, so
            // BedsAmt null with BedsDynamicAmt 5 fails, while 20 and 5 pass.
            if (Business.MoreThanBedsInDepartment(BedsAmt.ToString(), BedsDynamicAmt.ToString()))
            {
                isValid = false;
                sB.Append("Количество \"Коек динамического наблюдения\" превышает количество коек в подразделении " + Name + " \n");
            }

            ValidationInformation = sB.ToString();
            sB.Remove(0, sB.Length);
            return isValid;
        }
    }
}
