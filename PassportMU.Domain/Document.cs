/*
 * Plain record of a document number, its date, and begin and end dates.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class Document
    {
        public string Number { get; set; }
        public DateTime Date { get; set; }
        public DateTime DateBegin { get; set; }
        public DateTime DateEnd { get; set; }
    }
}
