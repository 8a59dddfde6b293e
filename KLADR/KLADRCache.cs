/*
 * Keeps a bounded set of KLADR nodes keyed by a numeric ID and evicts the least-used one when it
 * is full. Each record counts its uses: Add sets the count to one for a new ID or raises it for a
 * known one, and Get raises it on every hit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace KLADR
{
    [Serializable]
    public sealed class KLADRCache
    {
        private class KLADRCacheRecord
        {
            public long ID { get; set; }
            public int Weight { get; set; }
            public KLADRNode Node { get; set; }
        }

        private const int DEFAULT_CAPACITY = 16;

        private List<KLADRCacheRecord> cache;
        private int capacity;

        public int Capacity
        {
            get { return capacity; }
            set 
            {
                // Values outside 1 to 999999 fall back to 16. Any assignment also replaces the
                // list, which drops all cached nodes.
                if (value > 0 && value < 1000000)
                {
                    capacity = value;
                }
                else
                {
                    capacity = DEFAULT_CAPACITY;
                }
                cache = new List<KLADRCacheRecord>(capacity);
            }
        }

        public KLADRCache()
            : this(DEFAULT_CAPACITY)
        {

        }

        public KLADRCache(int capacity)
        {
            this.Capacity = capacity;
        }

        public KLADRNode Get(long id)
        {
            KLADRCacheRecord rec = cache.Find(e => e.ID == id);
            if (rec == null)
            {
                return null;
            }
            rec.Weight++;            
            return rec.Node;
        }

        public void Add(KLADRNode node)
        {
            // A null node is passed on as ID 0, and the overload then ignores it.
            Add(node, node != null ? node.ID : 0L);            
        }

        public void Add(KLADRNode node, long id)
        {
            if (node != null)
            {
                // A known ID keeps its first node, and only its count rises.
                KLADRCacheRecord cacheRecord = cache.Find(e => e.ID == id);
                if (cacheRecord == null)
                {
                    cacheRecord = new KLADRCacheRecord();                    
                    cacheRecord.ID = id;
                    cacheRecord.Node = node;
                    if (cache.Count >= capacity)
                    {
                        // Removes the earliest-added record that has the lowest count. For
                        // example, with capacity 2 and counts 3 and 1, adding a third node
                        // replaces the count-1 record.
                        cache.Remove(cache.First(e => (e.Weight == cache.Min(x => x.Weight))));
                    }
                    cache.Add(cacheRecord);
                }
                cacheRecord.Weight++;
            }
        }
    }
}
