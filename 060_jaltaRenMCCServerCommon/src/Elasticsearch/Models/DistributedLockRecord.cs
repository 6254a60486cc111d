/*
 * Builds a lock record from a JSON object, copying the owner, acquired time and ttl fields when
 * present, and treats records as equal when their names match.
 */
using System;
using Newtonsoft.Json.Linq;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models
{
    public class DistributedLockRecord
    {
        public DistributedLockRecord(string name, JObject lockRecord)
        {
            Name = name;
            if(lockRecord["owner"] != null)            
                Owner  = lockRecord["owner"].ToString();

            if(lockRecord["acquired"] != null)
            {
                DateTime time;
                // A time that cannot be parsed leaves DateTimeOffset.MinValue, not an exception.
                if(DateTime.TryParse(lockRecord["acquired"].ToString(), out time))
                    AcquiredTime = time;

            }

            if(lockRecord["ttl"] != null)
            {
                // A ttl that is not an integer makes long.Parse throw, unlike the acquired time.
                Ttl = long.Parse(lockRecord["ttl"].ToString());
            }
        }

        public string Name { get; private set; }

        public string Owner { get; private set; }

        public DateTimeOffset AcquiredTime { get; private set; }

        public long Ttl { get; private set; }
        
        /// <summary>
        /// Equality and hashing use only Name, so records for one lock with different owners
        /// compare equal in sets and dictionaries.
        /// </summary>
        public override bool Equals(object obj)
        {
            var record = obj as DistributedLockRecord;
            return record != null && Name == record.Name;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
