/*
 * Plain record of an arrival date, with an optional head count and treatment length.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class Arrivals
    {
        public DateTime ArrivalDate { get; set; }
        public Nullable<int> PeopleCount { get; set; }
        public Nullable<decimal> HealLength { get; set; }
    }
}
