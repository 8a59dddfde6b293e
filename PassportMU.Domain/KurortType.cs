/*
 * Lookup entry with a decimal ID and a display Name.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class KurortType
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
    }
}
