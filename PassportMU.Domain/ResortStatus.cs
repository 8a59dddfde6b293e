/*
 * Records whether a resort is nearby, its KurortStatus with a display name, and the document's
 * name, number and date.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class ResortStatus
    {
        public bool IsKurortNear { get; set; }
        public KurortStatus NStatus { get; set; }
        public string NStatusName
        {
            get { return PassportLpu.ReturnNameFromDictionary<KurortStatus>(this.NStatus); }
        }
        public string Document { get; set; }
        public string DocumentNumber { get; set; }
        public DateTime DocumentDate { get; set; }
    }
}
