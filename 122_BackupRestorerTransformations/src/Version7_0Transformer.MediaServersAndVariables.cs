/*
 * Edits a restored backup DataSet in place, table by table, as part of the version 7.0
 * transformation. Media server rows get default values for agent preview and controller. SX200
 * media servers are marked historical, and their devices are flagged as not real-time. Orphan
 * agents are taken out of agent groups. Premium employees with no workload are pointed at a
 * default workload, which is created first, with one media-type row per media option, when none
 * exists. The last helpers convert between the workflow SetVariables activity and a configuration
 * VariableCollection, resolving call variable names through CallVariable.GetByID.
 */
using Csla;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Activities.Inqueue;
using Elderix.Routing.Workflow.Activities.Outbound;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using jaltaRen.Application.Data;
using jaltaRen.BAL;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using static jaltaRen.Configuration.BusinessObjects.Enterprise;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Configuration;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.RDL;
using jaltaRen.Xml.Utilities.Workflow;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Security.Cryptography;
using System.Threading;
using ZetaLongPaths;
using ListDictionary = System.Collections.Specialized.ListDictionary;

namespace BackupRestorer.Transformations
{
	partial class Version7_0Transformer : TransformerBase
	{
		/// <summary>
		/// Looks up the prompt row by primary key and returns its Name column as a string, passed
		/// through a new Prompt business object. When no row matches, the localized
		/// PlayMessageActivity resource text is returned instead, so the caller still gets a label.
		/// </summary>
		private static string GetPromptName(Guid guid, DataTable promptTable)
		{
			DataRow promptRow = DataSetUtil.FindByPkey(promptTable, guid);
			if ( promptRow != null )
			{
				var prompt = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.Prompt.New();
				prompt.Name = promptRow["Name"].ToString();
				return prompt.Name;
			}

			return BackupRestorer.Properties.Resources.PlayMessageActivity;
		}

		private static readonly Guid cUpiqDefaultPrompt = new Guid("1B74F897-839E-4735-A2CF-6967773F7ADE");
		private static readonly Guid cUpiqPositionVariable = new Guid("F49B9BED-58D7-4B1E-8DA4-5953B4AC4D92");
		private static readonly Guid cUpiqExpectedWaitTimeVariable = new Guid("29ecd97e-21c9-4a72-9df7-6808311018ac");
		private static readonly Guid cDatabaseProviderID = new Guid("0FAD6F0A-2D98-46C6-B223-81A061FBC4C0");

		private static readonly Guid cMigratedQueueCallbackWorkflowId = new Guid("45eb5bd5-4adb-4909-ba30-d9c03eecbee4");
		public static readonly Guid cDefaultSchedule247Id = new Guid("DF47E87A-91F6-4E27-8719-3345B3EA9709");
		public static readonly Guid cDefaultSchedule9to5Id = new Guid("FAF60E4D-2EE6-4DB0-B7D0-E03B432C3EF2");

		/// <summary>
		/// Only DBNull AllowAgentPreview cells become true; rows that already hold true or false
		/// keep their restored value.
		/// </summary>
		private static void SetAgentPreviewForMCCMediaSAerver(DataSet aTransformedData)
		{
			Logger.Log(Level.Info, "Executing function  SetAgentPreviewForMCCMediaSAerver()");

			// Every row of the media server table is visited; no media server type is filtered
			// here.
			foreach (DataRow row in aTransformedData.Tables[cMediaServerTable].AsEnumerable())
			{
				if (row["AllowAgentPreview"] == DBNull.Value)
				{
					row["AllowAgentPreview"]=true; 
				}
			}
		}

		/// <summary>
		/// An agent counts as orphaned when its FKEmployee is DBNull. Every group membership row
		/// whose FKAgent is one of those keys is deleted, while the agent rows themselves stay.
		/// </summary>
		private static void RemoveOrphanAgentsFromAgentGroups(DataSet aTransformedData)
		{
			Logger.Log(Level.Info, "Executing function  RemoveOrphanAgentsFromAgentGroups()");

			List<Guid> listOrphanAgentsIDs = aTransformedData.Tables[cAgentTable].AsEnumerable()
				.Where(row => (row["FKEmployee"] == System.DBNull.Value))
				.Select(row => (Guid)row["Pkey"])
				.ToList();

			Logger.Log(Level.Info, "Number of orphan agents -> " + listOrphanAgentsIDs.Count);

			if ( listOrphanAgentsIDs.Count > 0 )
			{
				// The list is built with ToList before any Delete call, so the table is not
				// changed while the query is still enumerating it. The (Guid) cast needs FKAgent
				// to be non-null in every membership row.
				List<DataRow> listAgentGroupMembers = aTransformedData.Tables[cAgentGroupMembersTable].AsEnumerable().Where(row => listOrphanAgentsIDs.Contains((Guid)row["FKAgent"])).ToList();

				Logger.Log(Level.Info, "Number of orphan agents assigned to agent groups -> " + listAgentGroupMembers.Count);

				if ( listAgentGroupMembers.Count > 0 )
				{
					foreach (DataRow row in listAgentGroupMembers)
					{
						row.Delete();
					}
				}
			}
		}

		/// <summary>
		/// Uses the first workload flagged IsDefault, in table order, or creates one when none
		/// exists, then writes its key into FKWorkLoad of each premium employee whose FKWorkLoad is
		/// DBNull. Employees that already have a workload are not touched.
		/// </summary>
		private static void CreateDefaultWorkLoadAndAssignToPremiumEmployee(DataSet aTransformedData)
		{
			Logger.Log(Level.Info, "Executing function  CreateDefaultWorkLoadAndAssignToPremiumEmployee()");

			// The (bool) cast needs IsDefault to be non-null in every workload row.
			List<Guid> lDefaultWorkLoad = aTransformedData.Tables["tblConfig_WorkLoad"].AsEnumerable().Where(row=> (bool)row["IsDefault"]).Select(row => (Guid)row["Pkey"]).ToList();

			Guid defaultWorkLoadID;

			// Saved before the switch so the finally block can restore both cultures, even when a
			// step throws.
			CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
			CultureInfo currentUICulture = Thread.CurrentThread.CurrentUICulture;

			// Make sure that the Default Names are in the same language as the site installer
			TransformerChain.SetThreadCultureBasedOnIntallationLanguage();

			try
			{
				if ( lDefaultWorkLoad.IsNullOrEmpty() )
				{
					Logger.Log(Level.Info, "There are no default workload in the system - Creating the dafault workload");

					defaultWorkLoadID = Guid.NewGuid();

					Logger.Log(Level.Info, "WorkLoad ID -> " + defaultWorkLoadID);
					Logger.Log(Level.Info, "WorkLoad Name -> " + BackupRestorer.Properties.Resources.DefaultWorkLoadName);

					// The new workload takes its Name from resources while the
					// installation-language culture is active, so the stored default name is in
					// the site's language.
					DataRow lNewWorkLoadRow = aTransformedData.Tables["tblConfig_WorkLoad"].NewRow();
					lNewWorkLoadRow["Pkey"] = defaultWorkLoadID;
					lNewWorkLoadRow["Name"] = BackupRestorer.Properties.Resources.DefaultWorkLoadName;
					lNewWorkLoadRow["ApplyRuleToOutgoingVoiceCall"] = false;
					lNewWorkLoadRow["IsDefault"] = true;
					lNewWorkLoadRow["CreatedOn"] = DateTime.UtcNow;
					lNewWorkLoadRow["CreatedBy"] = "Configuration Wizard";
					lNewWorkLoadRow["ModifiedOn"] = DateTime.UtcNow;
					lNewWorkLoadRow["ModifiedBy"] = "Configuration Wizard";
					aTransformedData.Tables["tblConfig_WorkLoad"].Rows.Add(lNewWorkLoadRow);

					Logger.Log(Level.Info, "Updating workload media type table for default workload");
					Logger.Log(Level.Info, "Adding entry for Voice ....");
					// Five calls add five media-type rows, one each for Voice, Chat, Email, Fax
					// and SMS, all linked to the new workload key.
					UpdateMediaTypeTableForDefaultWorkLoad(aTransformedData, defaultWorkLoadID, WorkLoadMediaOptions.Voice);

					Logger.Log(Level.Info, "Adding entry for Chat ....");
					UpdateMediaTypeTableForDefaultWorkLoad(aTransformedData, defaultWorkLoadID, WorkLoadMediaOptions.Chat);

					Logger.Log(Level.Info, "Adding entry for Email ....");
					UpdateMediaTypeTableForDefaultWorkLoad(aTransformedData, defaultWorkLoadID, WorkLoadMediaOptions.Email);

					Logger.Log(Level.Info, "Adding entry for Fax ....");
					UpdateMediaTypeTableForDefaultWorkLoad(aTransformedData, defaultWorkLoadID, WorkLoadMediaOptions.Fax);

					Logger.Log(Level.Info, "Adding entry for SMS ....");
					UpdateMediaTypeTableForDefaultWorkLoad(aTransformedData, defaultWorkLoadID, WorkLoadMediaOptions.SMS);
				}
				else
				{
					Logger.Log(Level.Info, "A default WorkLoad exist in the system");
					defaultWorkLoadID = lDefaultWorkLoad.ElementAt(0);
					Logger.Log(Level.Info, "WorkLoad ID -> " + defaultWorkLoadID);
				}

				Logger.Log(Level.Info, "Applying default workload to all premium employees");

				// The query is lazy: Count() runs it once for the log line, and the foreach runs
				// it again. Both passes see the same rows because nothing sets FKWorkLoad between
				// them. LicenseType is compared as an int against Pre8EmployeeLicenseType.Premium.
				IEnumerable<DataRow> listPremiumEmployees = aTransformedData.Tables["tblConfig_Employee"].AsEnumerable().Where(row => (row["FKWorkLoad"] == System.DBNull.Value) && ((int)row["LicenseType"] == (int)Pre8EmployeeLicenseType.Premium));

				Logger.Log(Level.Info, "Number of premium employees without workload -> " + listPremiumEmployees.Count());

				foreach (DataRow row in listPremiumEmployees)
				{
					row["FKWorkLoad"] = defaultWorkLoadID;
				}
			}
			finally
			{
				// Revert back to user language
				TransformerChain.RevertThreadCultures(currentCulture, currentUICulture);
			}
		}

		/// <summary>
		/// Adds one row with a fresh key, MaxContacts 1, and every exclusion and on-hold flag
		/// false. Calling it twice for the same option adds two rows, so the caller calls it only
		/// once per option for a newly created workload.
		/// </summary>
		private static void UpdateMediaTypeTableForDefaultWorkLoad(DataSet aTransformedData, Guid workLoadID, WorkLoadMediaOptions option)
		{
			DataRow aMediaTypeRow = aTransformedData.Tables["tblConfig_WorkLoadMediaType"].NewRow();
			aMediaTypeRow["Pkey"] = Guid.NewGuid();
			aMediaTypeRow["WorkLoadID"] = workLoadID;
			aMediaTypeRow["MediaType"] = (int)option;
			aMediaTypeRow["MaxContacts"] = 1;
			aMediaTypeRow["IsExcludedForVoice"] = false;
			aMediaTypeRow["IsExcludedForChat"] = false;
			aMediaTypeRow["IsExcludedForEmail"] = false;
			aMediaTypeRow["IsExcludedForFax"] = false;
			aMediaTypeRow["IsExcludedForSMS"] = false;
			aMediaTypeRow["IsOnHoldForVoice"] = false;
			aMediaTypeRow["IsOnHoldForChat"] = false;
			aMediaTypeRow["IsOnHoldForEmail"] = false;
			aMediaTypeRow["IsOnHoldForFax"] = false;
			aMediaTypeRow["IsOnHoldForSMS"] = false;
			aMediaTypeRow["CreatedOn"] = DateTime.UtcNow;
			aMediaTypeRow["CreatedBy"] = "Configuration Wizard";
			aMediaTypeRow["ModifiedOn"] = DateTime.UtcNow;
			aMediaTypeRow["ModifiedBy"] = "Configuration Wizard";
			aTransformedData.Tables["tblConfig_WorkLoadMediaType"].Rows.Add(aMediaTypeRow);
		}

		/// <summary>
		/// For each SX200 attribute table that exists and has the FK node column, every attribute
		/// row's node key is handled in two steps. The media server row with that key gets
		/// IsHistorical set to true. The key is then passed to MakeChangesToSX200Devices. Keys are
		/// compared as lowercase strings, so a GUID value and its text form match regardless of
		/// case. The media server table is rescanned for each attribute row.
		/// </summary>
		internal static void MakeChangesToSX200MediaServers(DataSet aTransformedData)
		{
			string[] arrSx200TableNames = new string[] {"tblEnterpriseConfig_Node_Attributes_SX200" , "tblEnterpriseConfig_Node_Attributes_SX200RT" };

			foreach (string sSx200TableName in arrSx200TableNames)
			{
				DataTable tableSx200 = aTransformedData.Tables[sSx200TableName];
				// Tables that are missing, or that lack the FK node column, are skipped without
				// error.
				if ((tableSx200 != null) && tableSx200.Columns.Contains(columnFKNode))
				{
					DataSetUtil.ForEachRowInTable(aTransformedData, sSx200TableName, delegate(DataRow aRowSx200Table)
					{
						object nodeKey = aRowSx200Table[columnFKNode];

						// Set IsHistorical to true in the corresponding media server entry in the tblEnterpriseConfig_Node table
						DataTable mediaServerNodeTable = aTransformedData.Tables[cMediaServerTable];
						// Without Pkey or the IsHistorical column, the media server step is
						// skipped, but the device step below still runs.
						if ((mediaServerNodeTable != null) && mediaServerNodeTable.Columns.Contains("Pkey") && mediaServerNodeTable.Columns.Contains(columnIsHistorical))
						{
							jaltaRen.Framework.Common.Data.DataSetUtil.ForEachRowInTable(aTransformedData, cMediaServerTable, delegate(DataRow aRowAllNodeTable)
															{
																if (aRowAllNodeTable["Pkey"].ToString().ToLower().Equals(nodeKey.ToString().ToLower()))
																{
																	aRowAllNodeTable[columnIsHistorical] = true;
																}
															});
						}

						// Set IsRealTime to false in the corresponding devices for a SX200 node in devices tables
						MakeChangesToSX200Devices(aTransformedData, nodeKey.ToString());
					});
				}
			}
		}

		/// <summary>
		/// Writes 2 into MediaServerController on every media server row, overwriting any value
		/// already there.
		/// </summary>
		private static void SetMediaServerControllerForMediaServer(DataSet aTransformedData)
		{
			Logger.Log(Level.Info, "Executing function SetMediaServerControllerForMediaServer()");

			foreach (DataRow row in aTransformedData.Tables[cMediaServerTable].AsEnumerable())
			{
				row["MediaServerController"] = 2;
			}
		}

		/// <summary>
		/// Rows.Find needs tblConfig_Alarm to have a primary key. The column named by col is set
		/// only when the row exists and its CriticalThresholdValue is non-null and below 1. For
		/// example, 0.5 leads to the update, while 1.0 or DBNull logs the ignore message. Whatever
		/// col names, CriticalThresholdValue is always the column checked. Exceptions are logged
		/// and swallowed, so one failed update does not stop the caller.
		/// </summary>
		private void UpdateDefaultAlarmThresholdValue(DataSet aTransformedData, Guid Pkey, string col, double defaultVal) 
		{
			try 
			{
				DataRow defaultRow = aTransformedData.Tables["tblConfig_Alarm"].Rows.Find(Pkey);
				if ((defaultRow != null) && defaultRow["CriticalThresholdValue"] != System.DBNull.Value && ((double)defaultRow["CriticalThresholdValue"]) < 1) 
				{
					defaultRow[col] = defaultVal;
					Logger.Log(Level.Info, "[{0}] - Updated Default tblConfig_Alarm ThresholdValue - Row: [{1}] Col: [{2}] Val: [{3}].", this, Pkey, col, defaultVal);
				} 
				else 
				{
					Logger.Log(Level.Info, "[{0}] - Ignored update of Default value for column [{1}] in tblConfig_Alarm.", this, col);
				}
			} 
			catch (Exception ex) 
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Sets IsRealTime to false on each row of the extension, agent group, agent and queue
		/// tables whose FK node column equals nodeKey, ignoring case. Tables that are missing, or
		/// that lack either column, are skipped.
		/// </summary>
		internal static void MakeChangesToSX200Devices(DataSet aTransformedData, string nodeKey)
		{
			string[] arrSx200TableNames = new string[] { "tblConfig_Extension" , cAgentGroupTable , cAgentTable , cQueueTable};

			foreach (string sSx200TableName in arrSx200TableNames)
			{
				DataTable table = aTransformedData.Tables[sSx200TableName];
				if ((table != null) && table.Columns.Contains(columnFKNode) && table.Columns.Contains("IsRealTime"))
				{
					jaltaRen.Framework.Common.Data.DataSetUtil.ForEachRowInTable(aTransformedData, sSx200TableName, delegate(DataRow aRowSx200DeviceTable)
					{
						if (aRowSx200DeviceTable[columnFKNode].ToString().ToLower().Equals(nodeKey.ToString().ToLower()))
						{
							aRowSx200DeviceTable["IsRealTime"] = false;
						}
					});
				}
			}
		}

		/// <summary>
		/// Produces one Variable per container, in the activity's order.
		/// </summary>
		private static VariableCollection ToVariableCollection(SetVariablesActivity activity)
		{
			var collection = new VariableCollection();

			foreach (var container in activity.Variables.Variables)
			{
				collection.Add(ToVariable(container));
			}

			return collection;
		}

		/// <summary>
		/// Works in the opposite direction to ToVariableCollection: it collects (FKCallVariable,
		/// Action) pairs and passes them to the container, with CallVariable.GetByID as the lookup
		/// for the keys. Every entity in the collection must be a Variable, or the cast throws.
		/// </summary>
		private static void SetVariables(SetVariableContainer container, VariableCollection variables)
		{
			var pairs = new List<Tuple<Guid, string>>();

			foreach (IEntity entity in variables)
			{
				var variable = (Variable)entity;

				pairs.Add(new Tuple<Guid, string>(variable.FKCallVariable, variable.Action));
			}

			container.SetVariables(pairs, CallVariable.GetByID);
		}

		/// <summary>
		/// Copies the action and the call variable key. Name is filled only when GetByID finds the
		/// call variable; otherwise it keeps whatever Variable.New set.
		/// </summary>
		private static Variable ToVariable(VariableContainer container)
		{
			var variable = Variable.New();
			variable.Action = container.Action;
			variable.FKCallVariable = container.CallVariableID;

			var callVariable = CallVariable.GetByID(container.CallVariableID);
			if (callVariable != null)
			{
				variable.Name = callVariable.Name;
			}

			return variable;
		}
	}
}
