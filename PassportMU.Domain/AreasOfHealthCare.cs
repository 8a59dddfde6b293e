/*
 * Holds one selected health-care service and checks that it is set; CareName gives a display name
 * that is never null.
 */
using System;
using System.Xml.Serialization;

namespace PassportMU.Domain
{
    [Serializable]
    public class AreasOfHealthCare
    {
        #region Properties

        /// <summary>
        /// Not written to XML; Validate overwrites it on each call and leaves an empty string when
        /// the check passes.
        /// </summary>
        [XmlIgnore]
        public string ValidationInformation { get; set; }

        public HealthCare Care { get; set; }
        public string CareName
        {
            get
            {
                // A missing Care and a Care with a null Name both end as an empty string.
                string careName = Care == null ? null : Care.Name;
                if (careName == null)
                    careName = "";
                return careName;
            }
        }
        #endregion

        public AreasOfHealthCare()
        { }

        public bool Validate()
        {
            bool isValid = true;
            System.Text.StringBuilder sB = new System.Text.StringBuilder();
            if (Care == null)
            {
                isValid = false;
                sB.Append("Услуга\n");
            }
            ValidationInformation = sB.ToString();
            sB.Remove(0, sB.Length);
            return isValid;
        }
    }
}
