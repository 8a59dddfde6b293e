/*
 * Address classifier entry with parent, level and index data, sortable by name.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class Kladr : IComparable
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public Nullable<long> Parent { get; set; }
        public Nullable<int> KladrLevel { get; set; }
        public string IndexCode { get; set; }
        public Nullable<long> ParentType { get; set; }

        #region IComparable Members
        /// <summary>
        /// When this entry has no Parent, it compares equal to everything (0); otherwise entries
        /// sort by Name, so "Abc" comes before "Bcd". obj must be a Kladr, or the cast throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            int result = 0;
            Kladr c = (Kladr)obj;

            if (Parent.HasValue)
            {
                result = Name.CompareTo(c.Name);
            }
            return result;
        }
        #endregion
    }
}
