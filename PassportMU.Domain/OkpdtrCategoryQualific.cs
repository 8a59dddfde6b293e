/*
 * Serializable lookup entry pairing a decimal ID with a text Description.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class OkpdtrCategoryQualific
    {
        public decimal ID { get; set; }
        public string Description { get; set; }
    }
}
