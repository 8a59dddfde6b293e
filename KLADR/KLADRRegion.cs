/*
 * Names one region by a numeric ID. Equality and hashing use the ID alone, so two regions with the
 * same ID but different names count as equal.
 */
using System;

namespace KLADR
{
    [Serializable]
    public class KLADRRegion
    {
        public string Name { get; set; }

        public long ID { get; set; }

        public KLADRRegion()
        {   
        }

        public KLADRRegion(string name, long id)
        {
            this.Name = name;
            this.ID = id;                    
        }

        public override bool Equals(object obj)
        {
            if (obj is KLADRRegion)
            {
                return this.ID == (obj as KLADRRegion).ID;
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        public override string ToString()
        {
            // For example, ID 5 named "A" prints as "5 => A".
            return String.Format("{0} => {1}", ID, Name);
        }
    }
}
