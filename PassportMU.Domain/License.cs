/*
 * Holds a license's issuing organization, codes, territory, operations and activity list, and
 * checks that the organization name is filled. MakeCompatible moves a value from the single
 * ViewActi field into ViewActiList, so data with either shape ends up in the list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;
using System.Runtime.Serialization;

namespace PassportMU.Domain
{
    [Serializable]
    public class License
    {
        #region Fields

        // Вид осуществляемой деятельности
        [OptionalField]
        public LicView ViewActi; // Устаревшаяя версия

        #endregion
        #region Properties

        [XmlIgnore]
        public string ValidationInformation { get; set; }
        public string OrganizationName { get; set; }
        public List<Address> OrganizationAddress { get; set; }
        /// <summary>
        /// Returns the same list object as OrganizationAddress, typed as object.
        /// </summary>
        public object RetrunAddressList
        {
            get { return OrganizationAddress; }
        }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        public string LicenceSeria { get; set; }
        public string LicenceNumber { get; set; }
        public string LicenceRegNumber { get; set; }
        public string ActivityTerritory { get; set; }
        public List<Operations> OperationsList { get; set; }
        public List<LicOrgActivity> ViewActiList { get; set; }
        #endregion

        /// <summary>
        /// All three lists start empty and non-null.
        /// </summary>
        public License()
        {
            OrganizationAddress = new List<Address>();
            OperationsList = new List<Operations>();
            ViewActiList = new List<LicOrgActivity>();
        }

        /// <summary>
        /// Only OrganizationName is required; INN and KPP are not checked here.
        /// </summary>
        public bool Validate()
        {
            bool isValid = true;
            System.Text.StringBuilder sB = new System.Text.StringBuilder();
            if (String.IsNullOrEmpty(OrganizationName))
            {
                isValid = false;
                sB.Append("Наименование организации выдавшей лицензию\n");
            }

            ValidationInformation = sB.ToString();
            sB.Remove(0, sB.Length);
            return isValid;
        }
        /// <summary>
        /// Repeated calls add at most one entry, because ViewActi is set to null after it is moved.
        /// With ViewActi null, nothing changes.
        /// </summary>
        public void MakeCompatible()
        {
            bool isEmpty = true;
            if (ViewActi != null)
            {
                isEmpty = false;
            }
            if (!isEmpty)
            {
                LicOrgActivity obj = new LicOrgActivity();
                obj.LicenceOrgActivities = ViewActi;
                // Appended after any entries already in the list.
                ViewActiList.Add(obj);
                ViewActi = null;
            }
        }
    }
}
