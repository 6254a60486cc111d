/*
 * Compares each node's configured hotdesking setting with how agents actually appear in its PBX
 * ACD events. Start records, for each node with a row in the attribute table, whether ACD
 * hotdesking is enabled. HandleAcdRecord classifies the agent of each relevant event as hotdesking
 * when the agent equals the extension and as traditional otherwise. It also collects agents whose
 * kind disagrees with the node's setting. Finish emits at most one warning per node.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;

namespace jaltaRen.Validation.Validators
{
    public class HotdeskingValidator : Validator
    {
        /// <summary>
        /// Keyed by node id. Only nodes with an attribute row get an entry, and records from other
        /// nodes are ignored.
        /// </summary>
        private readonly Dictionary<int, HotdeskingMedia> statusByMedia = new Dictionary<int, HotdeskingMedia>();

        public override string Name
        {
            get { return "Hotdesking Validator"; }
        }

        public override string Description
        {
            get { return "Validates hotdesking/traditional agent and PBX configuration"; }
        }

        public override void Start()
        {
            foreach (DSYourSite.tblEnterpriseConfig_NodeRow row in Context.YourSiteConfig.tblEnterpriseConfig_Node.Rows)
            {
                // The filter matches attribute rows whose fknode column equals the node's primary
                // key, written as a quoted string. Only the first matching row is used.
                DataRow[] hotdeskingData = Context.YourSiteConfig.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select("fknode = '" + row.Pkey.ToString() + "'");
                if (hotdeskingData.Length > 0)
                {
                    DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow data = hotdeskingData[0] as DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow;
                    HotdeskingMedia status = new HotdeskingMedia
                                             {
                                                 IsConfiguredAsHotdesking = data.HasACDHotDesking, Id = row.NodeID
                                             };
                    // Assigning through the indexer means a repeated node id overwrites the
                    // earlier entry instead of throwing.
                    statusByMedia[row.NodeID] = status;
                }
            }
        }

        public override void HandleAcdRecord(int mediaId, AcdRecord record)
        {
            if (!statusByMedia.ContainsKey(mediaId))
            {
                return;
            }

            HotdeskingMedia media = statusByMedia[mediaId];
            if (!record.IsPBXEvent)
            {
                return;
            }
            // Only the listed call and agent event types are classified; every other type returns
            // here.
            switch (record.Type)
            {
                case AcdRecord.RecordType.HoldLine:
                case AcdRecord.RecordType.HoldPBX:
                case AcdRecord.RecordType.AssignAgent:
                case AcdRecord.RecordType.PostTime:
                case AcdRecord.RecordType.AssignOutgoing:
                case AcdRecord.RecordType.RingPBX:
                case AcdRecord.RecordType.TalkPBX:
                case AcdRecord.RecordType.AssistPBX:
                case AcdRecord.RecordType.TransferPBX:
                case AcdRecord.RecordType.AbandonInPBX:
                case AcdRecord.RecordType.ReassignHoldDisconnect:
                case AcdRecord.RecordType.HoldQDrop:
                case AcdRecord.RecordType.LoginAgent:
                    break;
                default:
                    return;
            }
            string agent = record.Agent;
            string extn = record.Extn;
            // Events missing an agent or an extension are skipped, as are extensions starting with
            // "P".
            if (!string.IsNullOrEmpty(agent) && !string.IsNullOrEmpty(extn) && !extn.StartsWith("P"))
            {
                // Example: agent 2001 on extension 2001 counts as hotdesking, while agent 1500 on
                // extension 2001 counts as traditional. Either one is faulty only when it
                // disagrees with the node's setting.
                if (agent.Equals(extn))
                {
                    // These flags are only ever set, never cleared, so one matching event decides
                    // them for the rest of the run.
                    media.HasHotdeskingAgents = true;
                    if (!media.IsConfiguredAsHotdesking)
                    {
                        media.AddFaultyAgent(agent);
                    }
                }
                else
                {
                    media.HasTraditionalAgents = true;
                    if (media.IsConfiguredAsHotdesking)
                    {
                        media.AddFaultyAgent(agent);
                    }
                }
            }
        }

        public override void Finish()
        {
            foreach (HotdeskingMedia media in statusByMedia.Values)
            {
                ValidateMedia(media);
            }
            base.Finish();
        }

        private void ValidateMedia(HotdeskingMedia media)
        {
            // In the mixed case HasHotdeskingAgents is already true, so the headline depends only
            // on the node setting. A traditional node gets the hotdesking-agents wording, and a
            // hotdesking node gets the traditional-agents wording.
            if (media.HasMixedTraditionalAndHotdeskingAgents())
            {
                ValidationResult result;
                if (media.HasHotdeskingAgentsOnTraditionalMedia())
                {
                    result = new ValidationResult(ValidationResultType.Warning, Name, "Hotdesking agents were found on traditional media " + media.Id, Name);
                }
                else
                {
                    result = new ValidationResult(ValidationResultType.Warning, Name, "Traditional agents were found on hotdesking media " + media.Id, Name);
                }
                result.AdditionalDetails.Add(new ValidationResult.AdditionalDetail("Found both traditional and hotdesking agents on media " + media.Id));
                ReportMisconfiguredAgents(media, result);
                Report(result);
            }
            else if (media.HasHotdeskingAgentsOnTraditionalMedia())
            {
                ValidationResult result = new ValidationResult(ValidationResultType.Warning, Name, "Found hotdesking agents on traditional media " + media.Id, Name);
                ReportMisconfiguredAgents(media, result);
                Report(result);
            }
            else if (media.HasTraditionalAgentsOnHotdeskingMedia())
            {
                ValidationResult result = new ValidationResult(ValidationResultType.Warning, Name, "Found traditional agents on hotdesking media " + media.Id, Name);
                ReportMisconfiguredAgents(media, result);
                Report(result);
            }
        }

        private static void ReportMisconfiguredAgents(HotdeskingMedia media, ValidationResult result)
        {
            if (media.MisconfiguredAgents.Count > 0)
            {
                // Sorts the list in place, so the stored order changes. The details come out in
                // the default string order.
                media.MisconfiguredAgents.Sort();
                foreach (var agent in media.MisconfiguredAgents)
                {
                    StringBuilder details = new StringBuilder();
                    // Every listed agent is of the opposite kind to the node's setting, so both
                    // words come from the setting alone. A hotdesking node, for example, yields
                    // "Found traditional agent X on hotdesking media".
                    details.AppendFormat("Found {0} agent {1} on {2} media",
                                         media.IsConfiguredAsHotdesking ? "traditional" : "hotdesking",
                                         agent,
                                         !media.IsConfiguredAsHotdesking ? "traditional" : "hotdesking");
                    result.AdditionalDetails.Add(new ValidationResult.AdditionalDetail(details.ToString()));
                }
            }
        }

        private class HotdeskingMedia
        {
            public HotdeskingMedia()
            {
                MisconfiguredAgents = new List<string>();
            }

            public int Id { get; set; }
            public bool IsConfiguredAsHotdesking { get; set; }
            /// <summary>
            /// The getters are private, so these flags are read only through the three query
            /// methods below.
            /// </summary>
            public bool HasHotdeskingAgents { private get; set; }
            public bool HasTraditionalAgents { private get; set; }

            public bool HasMixedTraditionalAndHotdeskingAgents()
            {
                return HasHotdeskingAgents && HasTraditionalAgents;
            }

            public bool HasTraditionalAgentsOnHotdeskingMedia()
            {
                return HasTraditionalAgents && IsConfiguredAsHotdesking;
            }

            public bool HasHotdeskingAgentsOnTraditionalMedia()
            {
                return HasHotdeskingAgents && !IsConfiguredAsHotdesking;
            }

            public List<string> MisconfiguredAgents { get; private set; }

            /// <summary>
            /// Each agent name is listed once per node, however many events it appears in.
            /// </summary>
            public void AddFaultyAgent(string agent)
            {
                if (!MisconfiguredAgents.Contains(agent))
                {
                    MisconfiguredAgents.Add(agent);
                }
            }
        }
    }
}
