/*
 * Classifier entry with a decimal ID, an optional Parent and a display Name.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class Okato
    {
        public decimal ID { get; set; }
        public Nullable<decimal> Parent { get; set; }
        public string Name { get; set; }
    }
}
