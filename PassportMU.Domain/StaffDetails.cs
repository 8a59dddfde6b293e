/*
 * One staffing row: a post and a certificate speciality, each with a derived display name, plus
 * amounts, financing text, a discount-recipe flag and the UetDoctor and UetNurse values.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class StaffDetails
    {
        public Post Post { get; set; }
        public string PostName
        {
            get { return PassportLpu.ReturnNameFromDictionary<Post>(this.Post); }
        }
        public string PostCode { get; set; }
        public SertificateSpeciality PostSpeciality { get; set; }
        public string PostSpecialityName
        {
            get { return PassportLpu.ReturnNameFromDictionary<SertificateSpeciality>(this.PostSpeciality); }
        }
        /// <summary>
        /// The amounts are nullable decimals, so fractional values such as 0.5 fit and an unset
        /// amount stays null.
        /// </summary>
        public Nullable<decimal> StaffAmt { get; set; }
        public Nullable<decimal> StaffUnitAmt { get; set; }
        public string StaffUnitFinansing { get; set; }
        public bool IsDiscountRecepe { get; set; }
        public Nullable<decimal> UetDoctor { get; set; }
        public Nullable<decimal> UetNurse { get; set; }
    }
}
