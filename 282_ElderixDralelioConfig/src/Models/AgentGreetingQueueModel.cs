using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.DralelioConfig.Models
{
    /// <summary>
    /// Class AgentGreetingQueueModel.
    /// </summary>
    public class AgentGreetingQueueModel
    {
        /// <summary>
        /// Gets or sets the agent greeting queue unique identifier.
        /// </summary>
        /// <value>The agent greeting queue unique identifier.</value>
        [JsonProperty(PropertyName = "agentGreetingQueueGuid")]
        public Guid AgentGreetingQueueGuid { get; set; }
        /// <summary>
        /// Gets or sets the name of the agent greeting queue.
        /// </summary>
        /// <value>The name of the agent greeting queue.</value>
        [JsonProperty(PropertyName = "agentGreetingQueueName"),Key]
        public string AgentGreetingQueueName { get; set; }
        /// <summary>
        /// Gets or sets the name of the agent greeting.
        /// </summary>
        /// <value>The name of the agent greeting.</value>
        [JsonProperty(PropertyName = "agentGreetingName")]
        public string AgentGreetingName { get; set; }
    }
}
