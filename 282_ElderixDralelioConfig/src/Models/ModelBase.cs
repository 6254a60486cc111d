/*
 * Base for the models, giving each one an id and a name that Json.NET writes first.
 */
using Newtonsoft.Json;
using System;

namespace Elderix.DralelioConfig.Models
{
    public class ModelBase : Resource
    {
        /// <summary>
        /// Order -998 sorts before -997 and before properties with no explicit order, so the JSON
        /// starts with id and then name.
        /// </summary>
        [JsonProperty(PropertyName = "id", Order = -998)]
        public Guid Id { get; set; }

        [JsonProperty(PropertyName = "name", Order = -997)]
        public string Name { get; set; }
    }
}
