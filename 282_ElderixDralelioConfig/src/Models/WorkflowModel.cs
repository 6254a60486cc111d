/*
 * A workflow resource with an id, name, workflow type, media type, implementation text and a
 * subroutine flag. Id is written to JSON as id and placed ahead of properties with the default
 * order.
 */
namespace Elderix.DralelioConfig.Models
{
    using Elderix.DralelioConfig.Services;
    using Newtonsoft.Json;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using System;

    public class WorkflowModel : Resource
    {
        [JsonProperty(PropertyName = "id", Order = -998)]
        public Guid Id { get; set; }
        public string Name { get; set; }
        public WorkflowType Type { get; set; }
        public MediaType MediaType { get; set; }
        public string Implementation { get; set; }
        public bool IsSubroutine { get; set; }
    }
}
