/*
 * Serializable lookup entry pairing a decimal ID with a display name.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class DPopulationGroup
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
    }
}
