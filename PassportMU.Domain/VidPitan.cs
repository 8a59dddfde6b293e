/*
 * Serializable lookup entry that pairs a decimal ID with its display name.
 */
using System;

namespace PassportMU.Domain
{
    /// <summary>
    /// Вид питания
    /// </summary>
    [Serializable]
    public class VidPitan
    {
        public decimal ID { get; set; }
        public string Name { get; set; }
    }
}
