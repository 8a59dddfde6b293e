/*
 * Serializable lookup entry with a decimal ID, a name and an optional Parent.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class Mkb10Classes
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
        public decimal? Parent { get; set; }
    }
}
