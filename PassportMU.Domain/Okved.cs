/*
 * Classifier entry keyed by a text ID, with a Name and an optional decimal Parent.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class Okved
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public Nullable<decimal> Parent { get; set; }
    }
}
