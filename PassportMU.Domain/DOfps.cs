/*
 * Lookup entry with ID and Name, plus a nullable Parent value.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class DOfps : IDic
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int? Parent { get; set; }
    }
}
