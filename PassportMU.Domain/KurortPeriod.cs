/*
 * Lookup entry with a decimal ID and display Name.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class KurortPeriod
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
    }
}
