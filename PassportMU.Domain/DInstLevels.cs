/*
 * Lookup entry with a numeric ID and display Name, used through IDic.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class DInstLevels : IDic
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
