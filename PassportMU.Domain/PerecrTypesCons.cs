/*
 * Serializable lookup entry holding a decimal ID, a decimal PID and a name.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class PerecrTypesCons
    {
        public decimal ID { get; set; }
        public decimal PID { get; set; }
        public string Name { get; set; }
    }
}
