/*
 * Serializable lookup entry implementing IDic, with an integer ID, a name and an optional Parent.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class TypeConstruction : IDic
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int? Parent { get; set; }
    }
}
