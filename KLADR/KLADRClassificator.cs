/*
 * Holds address object kinds as ID-name pairs, plus an ID-to-name table that is built on demand.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace KLADR
{
    [Serializable]
    public class KLADRClass
    {
        public int ID { get; set; }
        public string Name { get; set; }

        public KLADRClass()
        {   
        }

        public KLADRClass(int id, String name)
        {
            this.ID = id;
            this.Name = name;
        }
    }

    [Serializable]
    public class KLADRClassificator : List<KLADRClass>
    {
        Hashtable _hash = null;        

        public KLADRClassificator()
        {
        }

        /// <summary>
        /// Rebuilds the table from the list as it is now. Duplicate IDs make Hashtable.Add throw.
        /// </summary>
        public void Hash()
        {
            _hash = new Hashtable();
            foreach (var item in this)
            {
                _hash.Add(item.ID, item.Name);
            }
        }

        /// <summary>
        /// Hash must have run first. An unknown ID gives null.
        /// </summary>
        public string GetNameForClass(int classID)
        {
            if (!_hash.ContainsKey(classID))
            {
                return null;
            }
            return _hash[classID] as string;
        }
    }
}
