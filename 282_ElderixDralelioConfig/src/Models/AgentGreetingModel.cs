using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.DralelioConfig.Models
{
    /// <summary>
    /// Model AgentGreetingModel.
    /// </summary>
    public class AgentGreetingModel
    {
        /// <summary>
        /// Gets or sets the agent greeting guid.
        /// </summary>
        /// <value>The agent greeting guid.</value>
        [JsonProperty(PropertyName = "agentGreetingGuid")]
        public Guid AgentGreetingGuid { get; set; }
        /// <summary>
        /// Gets or sets the name of the agent greeting.
        /// </summary>
        /// <value>The name of the agent greeting.</value>
        [JsonProperty(PropertyName = "agentGreetingName"),Key]
        public string AgentGreetingName { get; set; }
    }
}
