/*
 * Lookup entry for address types, with a numeric ID and display Name.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class DAddressType : IDic
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
