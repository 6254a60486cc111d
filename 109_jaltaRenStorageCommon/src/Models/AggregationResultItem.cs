/*
 * Serializable pair of a string key and a long count; the parameterless constructor gives an empty
 * key and zero instead of null and default values.
 */
using System.Runtime.Serialization;

namespace jaltaRen.Storage.Common.Models
{
    [DataContract]
    public class AggregationResultItem
    {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public long Count { get; set; }

        public AggregationResultItem()
        {
            Key = string.Empty;
            Count = 0;
        }

        public AggregationResultItem(string key, long count)
        {
            this.Key = key;
            this.Count = count;
        }
    }
}
