/*
 * Plain record of a number, name, date and justification text.
 */
using System;
using System.Xml.Serialization;

namespace PassportMU.Domain
{
    [Serializable]
    public class Staff
    {
        public string Number { get; set; }
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public string Justification { get; set; }

    }
}
