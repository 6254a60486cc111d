/*
 * A queue resource that Json.NET writes as id, name and reporting. The negative Order values put
 * these three properties ahead of any with the default order.
 */
namespace Elderix.DralelioConfig.Models.OpenMedia
{
    using Newtonsoft.Json;
    using System;

    public class OpenMediaQueueModel : Resource
    {
        [JsonProperty(PropertyName = "id", Order = -998)]
        public Guid Id { get; set; }
        [JsonProperty(PropertyName = "name", Order = -997)]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "reporting", Order = -996)]
        public string Reporting { get; set; }
    }
}
