/*
 * Keeps agent records in one PBX table through the inherited connector node. The table is
 * "CUS_AGENT_ID" in GDM mode and "SX2K_ACD2_AGENT_ID" otherwise. Rows are found with a search row
 * built from that table's schema with only "Agent ID" set. InsertUpdate inserts or updates
 * depending on whether that lookup finds a row, and both paths update the directory name. Group
 * membership is read from schema columns whose names start with "Group ID". Delete removes the
 * agent from each non-empty group through the AgentGroupFacade before deleting the agent entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Exceptions;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades
{
	public class AgentFacade : MixmlConnectorFacade
	{
		/// <summary>
		/// Used only to remove memberships when an agent is deleted.
		/// </summary>
		private AgentGroupFacade mAgentGroupFacade;
		/// <summary>
		/// Set in Initialize, which both constructors call before any lookup can use it.
		/// </summary>
		private string mTableName;

		public AgentFacade(string aIpAddress, string aUsername, string aPassword, bool aIsInGdmMode) : base(aIpAddress, aUsername, aPassword, aIsInGdmMode)
		{
			// The group facade shares mMixmlNode, the connection node created by the base
			// constructor.
			Initialize(new AgentGroupFacade(mMixmlNode, aIsInGdmMode), aIsInGdmMode);
		}

		internal AgentFacade(MixmlConnectorNode aNode, AgentGroupFacade aAgentGroupFacade, bool aIsInGdmMode) : base(aNode, aIsInGdmMode)
		{
			Initialize(aAgentGroupFacade, aIsInGdmMode);
		}

		public DataRow Get(string aDialableNumber)
		{
			return GetAgent(aDialableNumber, mMixmlNode);
		}

		/// <summary>
		/// Number of "Group ID" columns in the schema, i.e. group slots per agent row; three such
		/// columns give 3.
		/// </summary>
		public int GetMaximumGroupCount(MixmlConnectorNode aNode)
		{
			return GetGroupHeaders(aNode).Count;
		}

		/// <summary>
		/// Returns 0 when the agent is absent; otherwise counts the group columns holding a
		/// non-empty value.
		/// </summary>
		public int GroupCount(string aDialableNumber, MixmlConnectorNode aNode)
		{
			var lGroupCount = 0;

			if (AgentExists(aDialableNumber, aNode))
			{
				ForEachActiveGroup(aNode, GetAgent(aDialableNumber, aNode), aGroupID => lGroupCount++);
			}

			return lGroupCount;
		}

		/// <summary>
		/// Existence is checked against mMixmlNode, and MixmlException failures are logged and
		/// rethrown unchanged.
		/// </summary>
		public virtual void InsertUpdate(string dialable, int classOfService, int classOfRestriction, PbxDeviceName agentName, bool shouldUpdateName, bool hasExternalHotDeskLicense, string externalHotDeskNumber, string externalHotDeskDialingPrefix, string integratedSoftphonePassword)
		{
			try
			{
				if (!AgentExists(dialable))
				{
					Insert(dialable, classOfService, classOfRestriction, agentName, shouldUpdateName);
				}
				else
				{
					Update(dialable, classOfService, classOfRestriction, agentName, shouldUpdateName);
				}
			}
			catch (MixmlException lException)
			{
				Logger.Log(this, Level.Warning, "AgentFacade-InsertUpdate - Insert update to the PBX failed:  {0}", lException);
				throw;
			}
		}

		/// <summary>
		/// Does nothing when no agent row exists. The agent name falls back to an empty string when
		/// the row has no "Agent Name" column.
		/// </summary>
		public void Delete(string aDialableNumber, bool aShouldUpdateName)
		{
			try
			{
				DataRow lAgent = Get(aDialableNumber);
				if (lAgent != null)
				{
					RemoveFromAgentGroups(aDialableNumber, lAgent);

					var agentName = PbxDeviceName.FromPbx(lAgent.Table.Columns.Contains("Agent Name") ? lAgent["Agent Name"].ToString() : string.Empty);
					DeleteAgentEntity(aDialableNumber, agentName, aShouldUpdateName);
				}
			}
			catch (MixmlException lException)
			{
				Logger.Log(this, Level.Warning, "AgentFacade-Delete - Couldn't delete agent from PBX:  {0}", lException);
				// Gives the inherited check the number and exception before the original exception
				// is rethrown.
				CheckAgentLoggedInException(aDialableNumber, lException);
				throw;
			}
		}

		public bool AgentExists(string aDialableNumber, MixmlConnectorNode aNode)
		{
			return GetAgent(aDialableNumber, aNode) != null;
		}

		protected virtual void DeleteAgentEntity(string dialable, PbxDeviceName agentName, bool shouldUpdateName)
		{
			// Re-reads the agent row so DeleteEntity receives the current row along with the table
			// name.
			DeleteEntity(dialable, agentName, mTableName, shouldUpdateName, Get(dialable));
		}

		protected DataRow GetAgent(string aDialableNumber, MixmlConnectorNode aNode)
		{
			return aNode.GetRow(mTableName, FetchCriteria(aDialableNumber));
		}

		private void Initialize(AgentGroupFacade aAgentGroupFacade, bool aIsInGdmMode)
		{
			mAgentGroupFacade = aAgentGroupFacade;
			mTableName = aIsInGdmMode ? "CUS_AGENT_ID" : "SX2K_ACD2_AGENT_ID";
		}

		private void RemoveFromAgentGroups(string aDialableNumber, DataRow aAgent)
		{
			ForEachActiveGroup(mMixmlNode, aAgent, (aGroupID) => { mAgentGroupFacade.DeleteMember(aGroupID, aDialableNumber); });
		}

		private bool AgentExists(string aDialableNumber)
		{
			return AgentExists(aDialableNumber, mMixmlNode);
		}

		private void Insert(string aDialableNumber, int aClassOfService, int aClassOfRestriction, PbxDeviceName aName, bool aShouldUpdateName)
		{
			// Must pass before InsertRow, so a number already in use is not reused for a new
			// agent.
			AssertDialableIsFree(aDialableNumber);

			mMixmlNode.InsertRow(mTableName, EditCriteria(aDialableNumber, aClassOfService, aClassOfRestriction));
			UpdateDirectory(aDialableNumber, aName, aShouldUpdateName);
		}

		/// <summary>
		/// Builds on the search row, so "Agent ID" stays set; COS and COR are stored as text, e.g.
		/// 5 becomes "5".
		/// </summary>
		private DataRow EditCriteria(string aDialable, int aClassOfService, int aClassOfRestriction)
		{
			DataRow lAgent = FetchCriteria(aDialable);
			lAgent["COS"] = aClassOfService.ToString();
			lAgent["COR"] = aClassOfRestriction.ToString();

			return lAgent;
		}

		private DataRow FetchCriteria(string aDialableNumber)
		{
			// The new row carries schema defaults except "Agent ID"; it serves both as a lookup
			// key and as the base for edits.
			DataRow lAgentSearchCriteria = mMixmlNode.ReadTableSchema(mTableName).NewRow();
			lAgentSearchCriteria["Agent ID"] = aDialableNumber;

			return lAgentSearchCriteria;
		}

		private void Update(string aDialable, int aClassOfService, int aClassOfRestriction, PbxDeviceName aName, bool aShouldUpdateName)
		{
			mMixmlNode.UpdateRow(mTableName, FetchCriteria(aDialable), EditCriteria(aDialable, aClassOfService, aClassOfRestriction));
			// Reads the stored "Agent Name" after UpdateRow and passes it with the new name to
			// UpdateDirectory.
			UpdateDirectory(aDialable, PbxDeviceName.FromPbx(Get(aDialable)["Agent Name"].ToString()), aName, aShouldUpdateName);
		}

		private void ForEachActiveGroup(MixmlConnectorNode aNode, DataRow aAgent, GroupAction aAction)
		{
			foreach (var lHeader in GetGroupHeaders(aNode))
			{
				// Skips group columns missing from this row's table and empty values, so the
				// action only sees real group IDs.
				if (aAgent.Table.Columns.Contains(lHeader) && aAgent[lHeader].ToString() != String.Empty)
				{
					aAction.Invoke(aAgent[lHeader].ToString());
				}
			}
		}

		/// <summary>
		/// Reads the schema from the given node, which may differ from mMixmlNode.
		/// </summary>
		private IList<string> GetGroupHeaders(MixmlConnectorNode aNode)
		{
			return
				aNode.ReadTableSchema(mTableName).Columns.Cast<DataColumn>().Where(lColumn => lColumn.ColumnName.StartsWith("Group ID"))
				     .Select(lColumn => lColumn.ColumnName).ToList();
		}

		private delegate void GroupAction(string aGroupID);
	}
}
