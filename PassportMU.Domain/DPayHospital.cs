/*
 * Lookup entry for hospital payment kinds, with ID and Name.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class DPayHospital : IDic
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
