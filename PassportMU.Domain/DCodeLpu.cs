/*
 * Lookup entry with ID and Name; Mask and Message are kept in memory only and are never written to
 * XML.
 */
using System;
using System.Xml.Serialization;

namespace PassportMU.Domain
{
    [Serializable]
    public class DCodeLpu : IDic
    {
        public int ID { get; set; }
        public string Name { get; set; }

        [XmlIgnore]
        public string Mask { get; set; }
        [XmlIgnore]
        public string Message { get; set; }
    }
}
