/*
 * Declares PersonCEO and PersonAccountain with the same nine members, and the IPerson interface
 * that both implement so code can handle either through one type. Only ID is marked XmlIgnore, so
 * XML output carries the name, post, start date and contact fields.
 */
using System.Xml.Serialization;

namespace HibernateDomain
{
    using System;
    [Serializable]
    public class PersonCEO : IPerson
    {
        /// <summary>
        /// ID is left out of XML, so an object read back from XML has ID 0.
        /// </summary>
        [XmlIgnore]
        public int ID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PatroName { get; set; }
        public string Post { get; set; }
        public DateTime PostBeginDate { get; set; }
        public string Telephone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
    }
    [Serializable]
    public class PersonAccountain: IPerson
    {
        [XmlIgnore]
        public int ID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PatroName { get; set; }
        public string Post { get; set; }
        public DateTime PostBeginDate { get; set; }
        public string Telephone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
    }
    public interface IPerson
    {
        int ID { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string PatroName { get; set; }
        string Post { get; set; }
        DateTime PostBeginDate { get; set; }
        string Telephone { get; set; }
        string Fax { get; set; }
        string Email { get; set; }
    }
}
