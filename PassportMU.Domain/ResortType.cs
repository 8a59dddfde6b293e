/*
 * Records the sanatorium flag, the KurortType choice with its display name, and the document name,
 * number and date that go with them.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class ResortType
    {
        public bool IsSanatorium { get; set; }
        public KurortType CurortType { get; set; }
        public string CurortTypeName
        {
            get { return PassportLpu.ReturnNameFromDictionary<KurortType>(this.CurortType); }
        }
        public string Document { get; set; }
        public string DocumentNumber { get; set; }
        public DateTime DocumentDate { get; set; }
    }
}
