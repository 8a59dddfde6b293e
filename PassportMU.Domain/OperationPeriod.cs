/*
 * Period of operation: a KurortPeriod choice, its display name, and begin and end dates.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class OperationPeriod
    {
        public KurortPeriod Period { get; set; }
        public string PeriodName
        {
            get { return PassportLpu.ReturnNameFromDictionary<KurortPeriod>(this.Period); }
        }

        public DateTime DateBegin { get; set; }
        public DateTime DateEnd { get; set; }
    }
}
