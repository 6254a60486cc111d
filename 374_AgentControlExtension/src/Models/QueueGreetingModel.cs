/*
 * Names a greeting for the queue identified by QueueRefId.
 */
using System;

namespace AgentControlExtension.Models
{
    public class QueueGreetingModel
    {
        public Guid QueueRefId { get; set; }
        public string Name { get; set; } 
    }
}
