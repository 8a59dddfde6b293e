/*
 * Catalog node for a health-care service; ParentID is a read-only alias of Parent.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class HealthCare
    {
        public string Code { get; set; }
        public decimal ID { get; set; }
        public string Name { get; set; }
        public decimal? Parent { get; set; }
        public decimal? ParentID
        {
            get { return Parent; }
        }
    }
}
