using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// Base for named records. The JSON orders place id then name before the other properties.
    /// </summary>
    public class ModelBase : Resource
    {
        /// <summary>
        /// The unique Id of the record.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("id", Order = -998)]
        public Guid Id { get; set; }
        /// <summary>
        /// The record name.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("name", Order = -997)]
        public string Name { get; set; }        
    }
}
