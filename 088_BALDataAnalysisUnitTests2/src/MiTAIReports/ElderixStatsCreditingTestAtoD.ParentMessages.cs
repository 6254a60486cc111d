using System;
using System.Collections.Generic;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// One Elderix stats message as the A-to-D fixtures insert it: the integration it comes
    /// from, the parent (conversation) guid it belongs to, its type (ELDERIX_STATS_...), its XML
    /// body and the key data (Object.Field name to value) sent with it.
    /// </summary>
    public class ElderixStatsParentMessage
    {
        public int MessageId;
        public Guid IntegrationId;
        public string ParentGuid;
        public string MessageType;
        public string Xml;
        public bool IsParent;
        public Dictionary<string, string> KeyData;
    }

    partial class ElderixStatsCreditingTestAtoD
    {
        /// <summary>The integration whose messages the A-to-D fixtures insert.</summary>
        protected Guid integrationId = Guid.NewGuid();

        /// <summary>The DNIS numbers the A-to-D messages dial (Customer.DNIS).</summary>
        protected string[] dNumbers = { "1001", "2001", "3001", "4001", "5001" };

        /// <summary>The messages inserted, in order; a message's id is its place in the list.</summary>
        protected List<ElderixStatsParentMessage> ElderixStatsMessages = new List<ElderixStatsParentMessage>();

        /// <summary>The number sets made by MakeNS, by their key.</summary>
        protected Dictionary<Guid, string[]> NumberSets = new Dictionary<Guid, string[]>();

        /// <summary>
        /// The A-to-D agent and its queue, as the A-to-D siblings build theirs (agent 1002 on node
        /// 2, queue P100 on node 1), loaded; agentAnswer is the agent that answers.
        /// </summary>
        protected void AgentLoginAtoD(out int agentAnswer)
        {
            agentAnswer = 1002;
            yf.AddExtn(Global.YoursiteDS, "2", agentAnswer.ToString(), ExtensionTypes.Mobile);
            yf.AddAgent(Global.YoursiteDS, agentAnswer, true, true, "2");
            yf.AddQueueToMedia(Global.YoursiteDS, this.mMediaservers["1"], "P100", "1700");
            statsMgr.Load();
        }

        /// <summary>
        /// Makes a named number set: each number a DNIS of that name on node 1, and the set kept
        /// under its key.
        /// </summary>
        protected void MakeNS(string name, string[] numbers, Guid key)
        {
            foreach (var number in numbers)
            {
                yf.AddDnis(Global.YoursiteDS, this.mMediaservers["1"].PKey, name, number, number);
            }
            NumberSets.Add(key, numbers);
            statsMgr.Load();
        }

        /// <summary>
        /// Inserts one message of the integration under its parent guid; sentMessageId is given
        /// the new message's id (1 for the first).
        /// </summary>
        protected void InsertElderixStatsParentMessage(Guid integration, string parentGuid, string messageType, string xml, ref int sentMessageId, bool isParent, Dictionary<string, string> keyData)
        {
            var message = new ElderixStatsParentMessage
            {
                MessageId = ElderixStatsMessages.Count + 1,
                IntegrationId = integration,
                ParentGuid = parentGuid,
                MessageType = messageType,
                Xml = xml,
                IsParent = isParent,
                KeyData = new Dictionary<string, string>(keyData)
            };
            ElderixStatsMessages.Add(message);
            sentMessageId = message.MessageId;
        }
    }
}
