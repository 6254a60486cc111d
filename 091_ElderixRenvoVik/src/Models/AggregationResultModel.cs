/*
 * Pairs a string key, marked with the data-annotation Key attribute, with a 64-bit count.
 */
using System.ComponentModel.DataAnnotations;

namespace Elderix.RenvoVik.Models
{
    public class AggregationResultModel : Resource
    {
        [Key]
        public string Key { get; set; }

        public long Count { get; set; }
    }
}
