/*
 * Serializable lookup entry implementing IDic, with an integer ID and a display name.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class BuildingCurrentState : IDic
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
