/*
 * Territory entry that can be filled from any object with matching properties and sorted by name.
 */
using System;

namespace PassportMU.Domain
{
    [Serializable]
    public class Territory : ITerritory, IComparable
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public Nullable<int> ParentType { get; set; }

        #region IComparable Members

        /// <summary>
        /// When this entry has no ParentType, it compares equal to any other (0); otherwise entries
        /// sort by Name. obj must be a Territory, or the cast throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            int result = 0;
            Territory c = (Territory)obj;

            if (ParentType.HasValue)
            {
                result = Name.CompareTo(c.Name);
            }
            return result;
        }

        #endregion

        #region ICloneData Members

        /// <summary>
        /// Reads ID, Name and ParentType from terr by reflection, so terr needs readable properties
        /// with those names and a non-null Name. The numbers go through Convert, so a decimal ID of
        /// 77 becomes 77L and a null ParentType stays null.
        /// </summary>
        public void ConvertFrom<T>(T terr)
        {
            this.ID = Convert.ToInt64(terr.GetType().GetProperty("ID").GetValue(terr, null));
            this.Name = terr.GetType().GetProperty("Name").GetValue(terr, null).ToString();
            object pType = terr.GetType().GetProperty("ParentType").GetValue(terr, null);
            if (pType == null)
                this.ParentType = null;
            else
                this.ParentType = Convert.ToInt32(pType);
        }

        #endregion
    }
}
