/*
 * Wraps one LicView entry and exposes its display name, so License can keep a list of them.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class LicOrgActivity //Устареший класс
    {
        public string Activitiename
        {
            get { return PassportLpu.ReturnNameFromDictionary<LicView>(this.LicenceOrgActivities); }
        }
        public LicView LicenceOrgActivities { get; set; }
    }
}
