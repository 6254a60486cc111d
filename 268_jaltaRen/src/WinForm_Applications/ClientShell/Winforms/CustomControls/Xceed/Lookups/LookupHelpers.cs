/*
 * Turns key values held in grid row cells into display text for agents, agent states, agent
 * groups, queues, queue groups and media server nodes. Each public factory sends one private
 * lookup function through CreateLookupWithPrecheck, which guards it with LookupPreCheck and passes
 * it, with the application data, to a DbStringValueLookup. Most lookup functions cast the cell
 * value to a Guid, find the matching row in a table of appData, and return its name, or an empty
 * string when IsAccessible is false. Agent names follow a name order read once from a global
 * docking property and then cached.
 */
using System;
using jaltaRen.Realtime;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Framework.Common.Data;
using jaltaRen.WinForms.CustomControls;
using Xceed.Grid;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.Lookups
{
    using jaltaRen.WinForm_Applications.ClientShell.Properties;
	internal static class LookupHelpers
	{
		public static IStringLookup<DataRow> CreateAgentNameLookup(ApplicationData appData)
		{
			return CreateLookupWithPrecheck(appData, AgentStateNameLookupFunc);
		}

		public static IStringLookup<DataRow> CreateMediaServerLookup(ApplicationData appData)
		{
			return CreateLookupWithPrecheck(appData, MediaServerNameLookupFunc);
		}

		public static IStringLookup<DataRow> CreateAgentStateLookup()
		{
			// No data set is passed because AgentStateLookupFunc works from the cell value alone
			// and never reads appData.
			return CreateLookupWithPrecheck(null, AgentStateLookupFunc);
		}

		public static IStringLookup<DataRow> CreateAgentGroupNameLookup(ApplicationData appData)
		{
			return CreateLookupWithPrecheck(appData, AgentGroupLookupFunc);
		}

		public static IStringLookup<DataRow> CreateQueueNameLookup(ApplicationData appData)
		{
			return CreateLookupWithPrecheck(appData, QueueLookupFunc);
		}

		public static IStringLookup<DataRow> CreateQueueGroupNameLookup(ApplicationData deviceData)
		{
			return CreateLookupWithPrecheck(deviceData, QueueGroupNameLookup);
		}

		/// <summary>
		/// The raw function runs only when LookupPreCheck passes. Otherwise the lookup yields an
		/// empty string without reading the cell value or appData.
		/// </summary>
		private static IStringLookup<DataRow> CreateLookupWithPrecheck(ApplicationData appData, Func<string, DataRow, ApplicationData, string> rawLookupFunc)
		{
			return new DbStringValueLookup(appData, (sourceColumnName, dataRow, data) => LookupPreCheck(sourceColumnName, dataRow, data) ? rawLookupFunc(sourceColumnName, dataRow, data) : string.Empty);
		}

		private enum NameOrder
		{
			FirstLast,
			LastFirst
		}

		/// <summary>
		/// Stays null until UseFullName first reads the global property. After that, the cached
		/// order is reused for the rest of the process.
		/// </summary>
		private static NameOrder? mUseFullName;

		private static NameOrder UseFullName
		{
			get
			{
				if (!mUseFullName.HasValue)
				{
					var name = DockingState.GetGlobalProperty("PFSFullnameFormat");
					// A missing property or the string "0" gives FirstLast (0). Any other value,
					// such as "1", gives LastFirst (1).
					mUseFullName = (NameOrder) (name == null || name.ToString().Equals("0") ? 0 : 1);
				}

				return mUseFullName.Value;
			}
		}

		private static string QueueLookupFunc(string sourceColumnName, DataRow dataRow, ApplicationData appData)
		{
			var tblConfig_QueueRow = appData.tblConfig_Queue.FindByPkey((Guid) dataRow.Cells[sourceColumnName].Value);
			string name;

			if (tblConfig_QueueRow.IsAccessible())
			{
				name = (string) tblConfig_QueueRow[appData.tblConfig_Queue.NameColumn.ColumnName];
			}
			else
			{
				name = string.Empty;
			}

			return name;
		}

		private static string AgentGroupLookupFunc(string sourceColumnName, DataRow dataRow, ApplicationData appData)
		{
			// This "0" comes back unchanged when the cell holds null or Guid.Empty. A key with no
			// accessible row gives an empty string instead.
			var returnValue = "0";
			var pkeyObjectValue = (dataRow.Cells[sourceColumnName].Value);
			if ((pkeyObjectValue != null) && ((Guid) pkeyObjectValue != Guid.Empty))
			{
				var agentGroupRow = appData.tblConfig_AgentGroup.FindByPkey((Guid) pkeyObjectValue);
				returnValue = agentGroupRow.IsAccessible() ? agentGroupRow.Name : string.Empty;
			}
			return returnValue;
		}

		private static string AgentStateNameLookupFunc(string sourceColumnName, DataRow dataRow, ApplicationData appData)
		{
			var agentStateRow = appData.AgentState.FindByPkey((Guid) dataRow.Cells[sourceColumnName].Value);
			string name;

			if (agentStateRow.IsAccessible())
			{
				// FirstLast picks FullNameColumn and LastFirst picks FullNameReverseColumn.
				name = (string) agentStateRow[UseFullName == NameOrder.FirstLast ? appData.AgentState.FullNameColumn.ColumnName : appData.AgentState.FullNameReverseColumn.ColumnName];
			}
			else
			{
				name = string.Empty;
			}

			return name;
		}

		private static bool LookupPreCheck(string sourceColumnName, DataRow dataRow, ApplicationData appData)
		{
			// Returns true only when a column name is given and the row has a non-null cell for
			// it.
			return !string.IsNullOrEmpty(sourceColumnName) && (dataRow.Cells[sourceColumnName] != null);
		}

		private static string MediaServerNameLookupFunc(string sourceColumnName, DataRow dataRow, ApplicationData appData)
		{
			var returnValue = string.Empty;
			var configNodeRow =
				appData.tblEnterpriseConfig_Node.FindByPkey((Guid) dataRow.Cells[sourceColumnName].Value);
			if (configNodeRow.IsAccessible())
			{
				returnValue = (string) configNodeRow[appData.tblEnterpriseConfig_Node.NameColumn];
			}
			return returnValue;
		}

		private static string AgentStateLookupFunc(string sourceColumnName, DataRow dataRow, ApplicationData appData)
		{
			// The cell value is cast to sbyte and then to eAGENT_STATES, and the name of that enum
			// member becomes the resource key. If no resource string is found, the result falls
			// back to Resources.Unknown.
			return Resources.ResourceManager.GetString(((eAGENT_STATES) ((sbyte) (dataRow.Cells[sourceColumnName].Value))).ToString()) ?? Resources.Unknown;
		}

		private static string QueueGroupNameLookup(string sourceColumnName, DataRow dataRow, ApplicationData appData)
		{
			var pfsQueueGroupRow =
				appData.tblConfig_QueueGroup.FindByPkey((Guid) dataRow.Cells[sourceColumnName].Value);

			if (pfsQueueGroupRow.IsAccessible())
			{
				return (string) pfsQueueGroupRow[appData.tblConfig_QueueGroup.NameColumn.ColumnName];
			}
			else
			{
				return string.Empty;
			}
		}
	}
}
