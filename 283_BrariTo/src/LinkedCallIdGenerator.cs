/*
 * Maps client keys to UInt32 ids. A known key gets back its stored id, and any other key gets the
 * next id in sequence. The list keeps at most Capacity entries, 500 by default, and each addition
 * past that drops the oldest, so an evicted key receives a new id when it is next seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTo
{
    public class LinkedCallIdGenerator<T>
    {
        private readonly List<KeyValuePair<T, UInt32>> uniqueIds;

        /// <summary>
        /// Starting at MaxValue makes the first increment wrap to 0, which is skipped, so the first
        /// id is 1 and 0 is never issued.
        /// </summary>
        private UInt32 nextUniqueId = UInt32.MaxValue;

        public LinkedCallIdGenerator() : this(500)
        {
        }

        public LinkedCallIdGenerator(int capacity)
            : base()
        {
            Capacity = capacity;
            uniqueIds = new List<KeyValuePair<T, UInt32>>(Capacity);
        }

        public int Capacity { get; private set; }

        public int Count { get { return uniqueIds.Count; } }

        public UInt32 GetId(T clientId)
        {
            UInt32 existingId;
            if (TryGetId(clientId, out existingId))
            {
                return existingId;
            }
            
            return GenerateId(clientId);
        }
        
        private bool TryGetId(T clientId, out UInt32 existingId)
        {
            var found = false;
            existingId = 0;

            var existingValue = uniqueIds.LastOrDefault(kvp => kvp.Key.Equals(clientId));
            // No stored id is 0, so no real entry equals the default pair, and this test means not
            // found even when the key is default(T).
            if (!existingValue.Equals(default(KeyValuePair<T, UInt32>)))
            {
                found = true;
                existingId = existingValue.Value;
            }
            return found;
        }

        private UInt32 GenerateId(T clientId)
        {
            IncrementNextUniqueId();
            uniqueIds.Add(new KeyValuePair<T, UInt32>(clientId, nextUniqueId));
            TrimToCapacity();
            return nextUniqueId;
        }

        private void IncrementNextUniqueId()
        {
            nextUniqueId++;
            if (nextUniqueId == 0)
            {
                nextUniqueId++;
            }
        }

        private void TrimToCapacity()
        {
            if (this.Count > Capacity)
            {
                uniqueIds.RemoveAt(0);
            }
        }
    }
}
