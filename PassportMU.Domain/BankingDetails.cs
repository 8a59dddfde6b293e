/*
 * Carries a bank's name, addresses, classifier references and account codes, and checks the name
 * and KPP before use. Validate writes its findings to ValidationInformation and returns false if
 * any check fails.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PassportMU.Domain
{
    [Serializable]
    public class BankingDetails
    {
        #region Properties
        [XmlIgnore]
        public string ValidationInformation { get; set; }
        public string BankName { get; set; }
        public List<Address> BankAddressList { get; set; }
        public Okato Okato { get; set; }
        public string OkatoName
        {
            get { return PassportLpu.ReturnNameFromDictionary<Okato>(this.Okato); }
        }
        public Okved Okved { get; set; }
        public string OkvedName
        {
            get { return PassportLpu.ReturnNameFromDictionary<Okved>(this.Okved); }
        }
        public string Okpo { get; set; }
        public string Kpp { get; set; }
        public string Inn { get; set; }
        public string Bik { get; set; }
        public string CorSchet { get; set; }
        public string RasSchet { get; set; }
        public string LicSchet { get; set; }

        #endregion
        /// <summary>
        /// Starts with an empty address list, so callers can add to it without a null check.
        /// </summary>
        public BankingDetails()
        {
            BankAddressList = new List<Address>();
        }
        public bool Validate()
        {
            bool isValid = true;
            System.Text.StringBuilder sB = new System.Text.StringBuilder();
            if (String.IsNullOrEmpty(BankName))
            {
                isValid = false;
                sB.Append("Наименование банка\n");
            }
            // KPP is optional, but when present it must be exactly nine characters. Only the
            // length is checked, so "12345678" fails and "ABCDEFGHI" passes.
            if (!string.IsNullOrEmpty(Kpp) && Kpp.Length != 9)
            {
                isValid = false;
                sB.Append("КПП банка " + BankName + " не верно\n");
            }
            // Replaced on every call; an empty string means both checks passed.
            ValidationInformation = sB.ToString();
            sB.Remove(0, sB.Length);
            return isValid;
        }
    }
}
