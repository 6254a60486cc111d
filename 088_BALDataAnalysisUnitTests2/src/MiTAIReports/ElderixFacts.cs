using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// A facts record of any kind (interaction, customer, queue, device), as the crediting fixtures
    /// cast each to read its map: ToDictionary gives what the kind's own ToDictionary gives.
    /// </summary>
    public class ElderixFacts
    {
        private readonly object facts;

        private ElderixFacts(object facts)
        {
            this.facts = facts;
        }

        public static explicit operator ElderixFacts(InteractionFacts facts) => new ElderixFacts(facts);
        public static explicit operator ElderixFacts(CustomerFacts facts) => new ElderixFacts(facts);
        public static explicit operator ElderixFacts(QueueFacts facts) => new ElderixFacts(facts);
        public static explicit operator ElderixFacts(DeviceFacts facts) => new ElderixFacts(facts);

        public Dictionary<string, string> ToDictionary(bool filterProperties = true)
        {
            return facts.ToDictionary(filterProperties);
        }
    }
}
