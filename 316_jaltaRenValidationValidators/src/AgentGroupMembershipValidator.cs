/*
 * Checks, for each node with a MiTAI attribute row, that agents reported in group-set feature
 * notifications are members of those groups in the site configuration. Start builds one Media per
 * such node, and HandleAcdRecord feeds it login state, activity and StartupMaintenance records.
 * CheckForAgpMatai resolves the agent, CollectTheAgentAndGroupKeys maps names to configuration
 * keys, and ConfirmAgentGroupPairing records the discrepancies. Finish then emits one warning per
 * node that has any discrepancies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Events.Formatters;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;

namespace jaltaRen.Validation.Validators
{
	public class AgentGroupMembershipValidator : Validator
	{
		/// <summary>
		/// Keyed by NodeID; records for media ids not in this map are ignored.
		/// </summary>
		private readonly Dictionary<int, Media> statusByMedia = new Dictionary<int, Media>();

		public override string Name
		{
			get { return "Agent Group Membership Validator"; }
		}

		public override string Description
		{
			get { return "Verify agent and agent group associations"; }
		}

		public override void Start()
		{		   
			foreach (var node in Context.YourSiteConfig.tblEnterpriseConfig_Node)
	        {
	            // DataTable.Select filter text; only the first matching attribute row is used.
	            var mitaiRows = Context.YourSiteConfig.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select("fknode = '" + node.Pkey + "'");
	            if (mitaiRows.Length != 0)
	            {
	                var mitaiConfigRow = mitaiRows[0] as DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow;
	                var media = new Media
	                {
                        IsConfiguredAsHotdesking = mitaiConfigRow.HasACDHotDesking,
                        Id = node.NodeID,
                        FKNode = mitaiConfigRow.FKNode
	                };

	                statusByMedia[node.NodeID] = media;
	            }
	        }
		}

		public override void HandleAcdRecord(int mediaId, AcdRecord record)
		{
			if (!statusByMedia.ContainsKey(mediaId))
			{
				return;
			}

			var status = statusByMedia[mediaId];

			// StartupMaintenance records are left to CheckForAgpMatai, which marks activity only
			// for events that are not feature notifications.
			if (record.Type != AcdRecord.RecordType.StartupMaintenance && !status.AgentsShowingActivity.Contains(record.Agent))
			{
				status.AgentsShowingActivity.Add(record.Agent);
			}

			switch (record.Type)
			{
				case AcdRecord.RecordType.AgentLogin:
					// The map is keyed by extension, so a second login on the same extension keeps
					// the first agent until a logout removes the entry.
					if (!status.AgentLoggedIn.ContainsKey(record.Extn))
					{
						status.AgentLoggedIn.Add(record.Extn, record.Agent);
					}
					break;
				case AcdRecord.RecordType.AgentLogout:
					if (status.AgentLoggedIn.ContainsKey(record.Extn))
					{
						status.AgentLoggedIn.Remove(record.Extn);
					}
					break;
				case AcdRecord.RecordType.StartupMaintenance:
					CheckForAgpMatai(record, status);
					break;
			}
		}

		private void CheckForAgpMatai(AcdRecord record, Media media)
		{
			var callControl = PipeDelimitedFormatter.Deserialize(record.RawRecord, -1);

			if (callControl.EventType == EventType.CmiiFeatureNotificationEvent)
			{
				// Turns the event DN into an agent when an extension of that name is logged in;
				// for example, with extension "2001" logged in as agent "1001", a DN of "2001"
				// becomes "1001". Otherwise the DN is used as is.
				var agent = media.AgentLoggedIn.Count > 0
								? media.AgentLoggedIn.FirstOrDefault(a => a.Key.Equals(callControl.DN)).Value ?? callControl.DN
								: callControl.DN;
				
				var gEvent = (GroupPresenceFeatureEvent) callControl;
				if (gEvent.FeatureType.Equals(GroupPresenceFeatureType.AgentGroupSet))
				{
					var groups = gEvent.Groups;
					var agentKeys = new List<Guid>();
					var groupKeys = new List<Guid>();
					
					CollectTheAgentAndGroupKeys(agent, groups, agentKeys, groupKeys);

					ConfirmAgentGroupPairing(media, agent, agentKeys, groupKeys, record);
				}
			}
			else
			{
				if (!media.AgentsShowingActivity.Contains(record.Agent))
				{
					media.AgentsShowingActivity.Add(record.Agent);
				}
			}
		}

		private void CollectTheAgentAndGroupKeys(string agent, IEnumerable<string> groups, ICollection<Guid> agentKeys, ICollection<Guid> groupKeys)
		{
			foreach (var a in Context.YourSiteConfig.tblConfig_Agent.Cast<DSYourSite.tblConfig_AgentRow>().Where(a => a.Reporting.Equals(agent)))
				agentKeys.Add(a.Pkey);

			foreach (var group in groups)
			{
				// A group name is matched on Reporting first; Dialable is tried only when no
				// Reporting match exists.
				var g = Context.YourSiteConfig.tblConfig_AgentGroup.Cast<DSYourSite.tblConfig_AgentGroupRow>().Where(a => a.Reporting.Equals(group));
				if (g.Count() == 0)
					g = Context.YourSiteConfig.tblConfig_AgentGroup.Cast<DSYourSite.tblConfig_AgentGroupRow>().Where(a => a.Dialable.Equals(group));
				foreach (var a in g)
					groupKeys.Add(a.Pkey);
			}
		}

		private void ConfirmAgentGroupPairing(Media media, string agent, ICollection<Guid> agentKeys, ICollection<Guid> groupKeys, AcdRecord record)
		{
			string groupReporting = "";

			List<string> groupsPaired = new List<string>();
			List<string> groupsNotPaired = new List<string>();

			foreach (var gKey in groupKeys)
			{
				// Several keys can share one Reporting name, so a name already paired is not
				// checked again.
				groupReporting = Context.YourSiteConfig.tblConfig_AgentGroup.Cast<DSYourSite.tblConfig_AgentGroupRow>().FirstOrDefault(a => a.Pkey.Equals(gKey)).Reporting;

				if(!groupsPaired.Contains(groupReporting))
				{
					foreach (var agentKey in agentKeys)
					{
						if (!Context.YourSiteConfig.tblConfig_Agent.Cast<DSYourSite.tblConfig_AgentRow>().FirstOrDefault(a => a.Pkey.Equals(agentKey)).isActive)
						{
							// Leaves the whole method as soon as any of the agent's keys belongs
							// to an inactive agent, so no discrepancy is recorded for this event.
							return;
						}

						if (Context.YourSiteConfig.tblConfig_AgentGroupMembers.Cast<DSYourSite.tblConfig_AgentGroupMembersRow>().Any(a => a.FKAgent.Equals(agentKey) && a.FKAgentGroup.Equals(gKey)))
						{
							groupsPaired.Add(groupReporting);
						}
						else
						{
							groupsNotPaired.Add(groupReporting);
						}
					}
				}
			}

			// With no agent or no group keys, the loops above add nothing. A discrepancy is still
			// raised unless the agent name matches an extension's Reporting value. groupReporting
			// then holds the name from the last group looked up, or its initial value when there
			// were no groups.
			if (agentKeys.Count == 0 || groupKeys.Count == 0)
			{
				if (!Context.YourSiteConfig.tblConfig_Extension.Cast<DSYourSite.tblConfig_ExtensionRow>().Any(e => e.Reporting.Equals(agent)))
				{
					groupsNotPaired.Add(groupReporting);
				}
			}

			// A group counts as missing only if no agent key paired with it. For example, if one
			// of two keys is a member of group G and the other is not, G appears in both lists and
			// is not reported.
			var missingGroups = groupsNotPaired.Where(group => !groupsPaired.Contains(group));
			foreach (var groupName in missingGroups)
			{
				media.AddAgentGroupDiscrepancy(agent, groupName, record);
			}
		}

		public override void Finish()
		{
			foreach (var media in statusByMedia.Values)
			{
				ValidateMedia(media);
			}

			base.Finish();
		}

		private static void CheckForNoActivity(Media media)
		{
			// Flags only discrepancies whose agent name was seen in activity records, so the
			// report can tell active agents from idle ones.
			foreach (var agentGroup in media.AgentsGroupDiscrepancies.Where(agentGroup => media.AgentsShowingActivity.Contains(agentGroup.Agent)))
			{
				agentGroup.ActivitySeen = true;
			}
		}

		private void ValidateMedia(Media media)
		{
			if (media.AgentsGroupDiscrepancies.Count > 0)
			{
				CheckForNoActivity(media);

				// One warning per node, whose message carries the discrepancy count; each
				// discrepancy becomes a detail linked to its source record.
				var result = new ValidationResult(ValidationResultType.Warning, Name, media.AgentsGroupDiscrepancies.Count + " Agents have discrepancies with their group memberships on node " + media.Id, Name);

				ReportDiscrepancies(media, result);

				Report(result);
			}
		}

		private static void ReportDiscrepancies(Media media, ValidationResult result)
		{
			media.SortAgentGroupDiscrepancies();
			foreach (var agentGroup in media.AgentsGroupDiscrepancies)
			{
				var detailString = new StringBuilder();
				detailString.AppendFormat("{0}", agentGroup);

				var detail = new ValidationResult.AdditionalDetail(detailString.ToString());
				detail.AssociatedRecords.Add(agentGroup.Record);

				result.AdditionalDetails.Add(detail);
			}
		}
	}
}
