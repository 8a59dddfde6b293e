/*
 * Plain record of a yes/no flag plus a document's name, number and date.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class MiningDistrict
    {
        public bool IsSanatorium { get; set; }
        public string Document { get; set; }
        public string DocumentNumber { get; set; }
        public DateTime DocumentDate { get; set; }
    }
}
