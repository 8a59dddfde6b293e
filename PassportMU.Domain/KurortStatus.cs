/*
 * Lookup entry with a decimal ID and Name text.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class KurortStatus
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
    }
}
