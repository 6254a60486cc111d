/*
 * Turns PBX configuration rows from mPbxConfig into ZENVAFEN rows in ZenvafenDataset. It builds
 * member maps for trunk groups, queues, hunt groups and ring groups, and creates or updates
 * queues, agents and DND reason codes. The four member getters pass their own tables, columns and
 * lookup delegates to the generic GetGroupMembers, which keys each result by the resolved ZENVAFEN
 * group id. New rows are made with NewRow, filled, stamped by UpdateCreated and only then added to
 * their table. Device names go through ChooseDeviceName, with fallbacks built by DefaultNameFor,
 * and FindDeviceIdIn resolves a device by media server and id column.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;
using AgentGroupRow = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentGroupRow;
using DsRow = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentRow;
using MediaServerRow = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeRow;
using TAgentGroup = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.PbxConfig.AgentGroupRow;
using TAgentRow = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.PbxConfig.AgentRow;
using TExtension = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.PbxConfig.ExtensionRow;
using TMediaServer = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.PbxConfig.MediaServerRow;
using TQueue = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.PbxConfig.QueueRow;
using TTrunkGroup = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.PbxConfig.TrunkGroupRow;
using TUnlinkedAgentGroup = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.PbxConfig.UnlinkedAgentGroupMemberRow;
using UnlinkedQueueRow = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.PbxConfig.UnlinkedQueueMemberRow;

namespace jaltaRen.DataSynchronizationEngine
{
	public partial class DeviceSyncEngine
	{
		/// <summary>
		/// Trunk members keep only their ZENVAFEN id. The trunk group's FkMediaServer value is matched
		/// against the member table's FkMediaServer column.
		/// </summary>
		private Dictionary<Guid, List<Guid>> GetTrunkGroupMembers()
		{
			PbxConfig.UnlinkedTrunkGroupMemberDataTable memberTable = mPbxConfig.UnlinkedTrunkGroupMember;
			// Unlike the other three getters, the member creator ignores the member row and stores
			// the bare id, so trunk member lists carry no per-member settings.
			return GetGroupMembers<Guid, TTrunkGroup, PbxConfig.UnlinkedTrunkGroupMemberRow>(
				mPbxConfig.TrunkGroup, memberTable,
				memberTable.FkMediaServerColumn, memberTable.TrunkGroupDialableColumn,
				groupRow => groupRow.FkMediaServer, groupRow => groupRow.Dialable,
				groupRow => FindTrunkGroupIdFor(groupRow.MediaServerRow, groupRow.Dialable),
				memberRow => FindTrunkIdFor(memberRow.MediaServerRow, memberRow.TrunkDialable),
				(memberId, memberRow) => memberId);
		}

		/// <summary>
		/// Queue groups are matched by media server IP address and dialable. Each member is a ZENVAFEN
		/// agent group, and its answer-by-position and overflow time are kept with it.
		/// </summary>
		private Dictionary<Guid, List<QueueMemberData>> GetQueueMembers()
		{
			PbxConfig.UnlinkedQueueMemberDataTable queueTable = mPbxConfig.UnlinkedQueueMember;
			// The group key compared against QueueMediaServerIpColumn is the media server's IP
			// address, so both sides must hold the same textual form of that address for any
			// member to match.
			return GetGroupMembers<QueueMemberData, TQueue, UnlinkedQueueRow>(
				mPbxConfig.Queue, queueTable,
				queueTable.QueueMediaServerIpColumn, queueTable.QueueDialableColumn,
				groupRow => groupRow.MediaServerRow.IPAddress, groupRow => groupRow.Dialable,
				groupRow => FindQueueIdFor(groupRow.MediaServerRow, groupRow.Dialable),
				memberRow => FindAgentGroupIdFor(memberRow.AgentGroupMediaServer, memberRow.AgentGroupDialable),
				(memberId, memberRow) => new QueueMemberData(memberId, memberRow.AnswerByPosition, memberRow.OverflowTime));
		}

		/// <summary>
		/// Hunt group members are ZENVAFEN extensions, and each keeps its Priority.
		/// </summary>
		private Dictionary<Guid, List<HuntGroupMemberData>> GetHuntGroupMembers()
		{
			PbxConfig.UnlinkedHuntGroupMemberDataTable memberTable = mPbxConfig.UnlinkedHuntGroupMember;
			// Hunt group rows reach their media server through MediaServer, not MediaServerRow,
			// and both the match key and the group id lookup use that same row.
			return GetGroupMembers<HuntGroupMemberData, PbxConfig.HuntGroupRow, PbxConfig.UnlinkedHuntGroupMemberRow>(
				mPbxConfig.HuntGroup, memberTable,
				memberTable.HuntGroupMediaServerIpColumn, memberTable.HuntGroupDialableColumn,
				groupRow => groupRow.MediaServer.IPAddress, groupRow => groupRow.Dialable,
				groupRow => FindHuntGroupIdFor(groupRow.MediaServer, groupRow.Dialable),
				memberRow => FindExtensionIdFor(memberRow.ExtensionMediaServer, memberRow.ExtensionDialable),
				(memberId, memberRow) => new HuntGroupMemberData(memberId, memberRow.Priority));
		}

		/// <summary>
		/// Ring group members are ZENVAFEN extensions, and each keeps its Index.
		/// </summary>
		private Dictionary<Guid, List<RingGroupMemberData>> GetRingGroupMembers()
		{
			PbxConfig.UnlinkedRingGroupMemberDataTable memberTable = mPbxConfig.UnlinkedRingGroupMember;
			// Same shape as the hunt group getter; only the source tables and the kept field
			// (Index instead of Priority) differ.
			return GetGroupMembers<RingGroupMemberData, PbxConfig.RingGroupRow, PbxConfig.UnlinkedRingGroupMemberRow>(
				mPbxConfig.RingGroup, memberTable,
				memberTable.RingGroupMediaServerIpColumn, memberTable.RingGroupDialableColumn,
				groupRow => groupRow.MediaServer.IPAddress, groupRow => groupRow.Dialable,
				groupRow => FindRingGroupIdFor(groupRow.MediaServer, groupRow.Dialable),
				memberRow => FindExtensionIdFor(memberRow.ExtensionMediaServer, memberRow.ExtensionDialable),
				(memberId, memberRow) => new RingGroupMemberData(memberId, memberRow.Index));
		}

		/// <summary>
		/// Shared builder for the per-group member maps. Keys are ZENVAFEN group ids and values are
		/// member entries built by aMemberCreator. Members are matched to a group by the
		/// media-server key and dialable returned by aGetMediaServerId and aGetGroupDialable,
		/// compared against the two given columns of the member table.
		/// </summary>
		private static Dictionary<Guid, List<TMemberStructure>> GetGroupMembers<TMemberStructure, TGroupRow, TMemberRow>(
			DataTable aPbxConfigGroupTable, DataTable aPbxConfigMembersTable,
			DataColumn aGroupMediaServerIdColumn, DataColumn aGroupDialableColumn,
			Func<TGroupRow, object> aGetMediaServerId, Func<TGroupRow, string> aGetGroupDialable,
			Func<TGroupRow, Guid> aFindZenvafenGroupIdFromPbxGroupRow,
			Func<TMemberRow, Guid> aFindZenvafenMemberIdFromPbxMemberRow,
			Func<Guid, TMemberRow, TMemberStructure> aMemberCreator)
			where TGroupRow : DataRow
			where TMemberRow : DataRow
		{
			// map each included group id to its members
			var lDictionary = new Dictionary<Guid, List<TMemberStructure>>();

			// Cast assumes every row of the group table is a TGroupRow, and the accessibility
			// filter runs lazily as the foreach below walks the rows.
			var lGroupRow = aPbxConfigGroupTable.AsEnumerable().Cast<TGroupRow>().Where(DataSetUtil.IsAccessible);
			// get membership info for each virtual device
			foreach (TGroupRow eachGroup in lGroupRow)
			{
				// find the ZENVAFEN group row for each virtual device associated with the mediaserver/dialable combination
				Guid lGroupId = aFindZenvafenGroupIdFromPbxGroupRow(eachGroup);
				// A group with no ZENVAFEN counterpart (empty id) or flagged ExcludeFromZENVAFEN gets no
				// entry at all. Callers therefore cannot tell an excluded group from a group with
				// no members.
				if (lGroupId == Guid.Empty || !IsIncluded(eachGroup))
				{
					continue;
				}

				var lMemberList = new List<TMemberStructure>();
				// Dictionary.Add throws if two accessible PBX groups resolve to the same ZENVAFEN id.
				// The map keeps one entry per ZENVAFEN group.
				lDictionary.Add(lGroupId, lMemberList);

				// for each member associated with the pbx virtual device, extract id
				IEnumerable<TMemberRow> lMemberRows = aPbxConfigMembersTable
					.Select(new[]
					{
						new Pair<DataColumn, object>(aGroupMediaServerIdColumn, aGetMediaServerId(eachGroup)),
						new Pair<DataColumn, object>(aGroupDialableColumn, aGetGroupDialable(eachGroup))
					})
					.Cast<TMemberRow>();
				// These are the member rows whose two key columns equal this group's media server
				// key and dialable, e.g. a queue on IP x with dialable 2000 collects every member
				// row holding x and 2000.
				foreach (TMemberRow member in lMemberRows)
				{
					// return the id for the member in the ZENVAFEN DB
					Guid lId = aFindZenvafenMemberIdFromPbxMemberRow(member);
					// Members with no ZENVAFEN record are dropped without error. The list holds only
					// resolvable members, in the order the member table returns them.
					if (lId != Guid.Empty)
					{
						// The creator gets both the resolved id and the raw row so each group type
						// can copy its own per-member fields, such as Priority, Index or
						// OverflowTime.
						lMemberList.Add(aMemberCreator(lId, member));
					}
				}
			}

			// A group whose members all fail to resolve still has a key here, mapped to an empty
			// list.
			return lDictionary;
		}

		/// <summary>
		/// A null row counts as included. A missing or null ExcludeFromZENVAFEN field falls back to the
		/// default bool, false, so the row is included.
		/// </summary>
		private static bool IsIncluded(DataRow aDataRow) => aDataRow == null || !aDataRow.GetFieldOrDefault<bool>("ExcludeFromZENVAFEN");

		/// <summary>
		/// For every ZENVAFEN row on one media server (FKNode equal to aZenvafenMediaServerId),
		/// sets ExistsOnPBX to whether the row's dialable is in aPbxDeviceDialables. The comparison
		/// is exact and case-sensitive, and each row scans the whole dialable sequence.
		/// </summary>
		private static void ResetExistsOnPbxFor(DataTable aDataTable, DataColumn aDialableField, Guid aZenvafenMediaServerId,
			IEnumerable<string> aPbxDeviceDialables)
		{
			// The Guid is written into the filter expression in its standard hyphenated text form,
			// which DataTable.Select compares against the FKNode column.
			DataRow[] lTableRows = aDataTable.Select($"[FKNode] = '{aZenvafenMediaServerId}'");
			foreach (DataRow eachRow in lTableRows)
			{
				bool lOnPbx = aPbxDeviceDialables.Any(aDialable => (string)eachRow[aDialableField] == aDialable);

				// bool.ToString gives "True" or "False", and the value read back is compared with
				// that text. A write happens only when they differ, so rows whose value already
				// matches are left alone.
				if (MixmlUtility.ReadField(eachRow, "ExistsOnPBX", "") != lOnPbx.ToString())
				{
					eachRow.SetExistingField("ExistsOnPBX", lOnPbx);
				}
			}
		}

		/// <summary>
		/// Maps a PBX queue onto the full overload as a Standard queue, taking every optional
		/// setting from the PBX row.
		/// </summary>
		private DSYourSite.tblConfig_QueueRow CreateBaseQueue(TQueue queue, Guid zenvafenMediaServerId)
		{
			return CreateBaseQueue(
				zenvafenMediaServerId,
				queue.Dialable,
				queue.Name,
				ReportingNumberFrom(queue),
				QueueType.Standard,
				queue.InterflowTime,
				queue.Priority,
				queue.InterflowToThisQueueUsesThisQueuePriority,
				queue.InterflowEnabled,
				queue.AllowOverflowToInterflowBeforeTimeOut,
				queue.InterflowNumber,
				queue.UnavailableAnswerPointNumber,
				queue.RealTimeEventsEnabled);
		}

		/// <summary>
		/// Creates, fills and adds one new queue row and returns it. No lookup for an existing row
		/// with the same dialable and FKNode is made here. Omitted optional arguments give priority
		/// 0, all flags false and null directory numbers.
		/// </summary>
		private DSYourSite.tblConfig_QueueRow CreateBaseQueue(
			Guid zenvafenMediaServerId,
			string dialable,
			string name,
			string reporting,
			QueueType queueType,
			TimeSpan interflowTime,
			int priority = 0,
			bool interflowToThisQueueUsesThisQueuePriority = false,
			bool interflowEnabled = false,
			bool allowOverflowToInterflowBeforeTimeOut = false,
			string interflowDirectoryNumber = null,
			string unavailableAnswerPoint = null,
			bool realtimeEventsEnabled = false)
		{
			DSYourSite.tblConfig_QueueRow row = (DSYourSite.tblConfig_QueueRow)ZenvafenDataset.tblConfig_Queue.NewRow();

			row.Pkey = Guid.NewGuid();
			row.Dialable = dialable;
			// The fallback passed to ChooseDeviceName is the "Queue - <dialable>" text, e.g.
			// dialable 2000 gives "Queue - 2000".
			row.Name = ChooseDeviceName(name, DefaultQueueNameFor(dialable)).ToString();
			row.Reporting = reporting;

			row.QueueType = (int)queueType;
			row.Priority = priority;
			// Interflow holds whether interflow into this queue uses this queue's priority;
			// whether interflow is switched on is held separately in InterflowEnabled.
			row.Interflow = interflowToThisQueueUsesThisQueuePriority;
			row.InterflowEnabled = interflowEnabled;

			// default thresholds
			row.Short_Abd = 6;
			// These threshold values come from no argument, so every queue created here starts
			// with the same thresholds.
			row.Short_Talk = 20;
			row.Service_Level = 120;
			row.ServiceLevelGoalPercentage = 80;

			row.FKNode = zenvafenMediaServerId;

			row.GenerateRealTimeStatsDuringBusHoursOnly = false;
			row.Auto_Programmed = true;
			row.ExistsOnPBX = true;
			row.IsRealTime = true;
			row.IsEnabledForMitai = true;
			row.FKBusinessHourProfileForRealTimeAndReporting = SynchronizationOptions.DefaultScheduleId;
			row.AllowOverflowToInterflowBeforeTimeOut = allowOverflowToInterflowBeforeTimeOut;
			// The cast truncates fractional seconds, e.g. an interflow time of 90.7 seconds is
			// stored as 90.
			row.InterflowTimeSeconds = (int)interflowTime.TotalSeconds;
			row.InterflowDirectoryNumber = interflowDirectoryNumber;
			row.UnavailableAnswerPointDirectoryNumber = unavailableAnswerPoint;
			row.RealTimeEventsEnabled = realtimeEventsEnabled;

			UpdateCreated(row);

			// The row is added last, so an exception in any earlier assignment leaves the queue
			// table unchanged.
			ZenvafenDataset.tblConfig_Queue.AddtblConfig_QueueRow(row);

			return row;
		}

		/// <summary>
		/// Passes the agent's combined first and last name, its Reporting value and its node's
		/// FKSite to AlignEmployee, together with the existing employee row and
		/// CreateEmployeesForAgents. The employee AlignEmployee returns is passed straight back.
		/// </summary>
		private DSYourSite.tblConfig_EmployeeRow SynchronizeEmployeeAssociation(DSYourSite.tblConfig_AgentRow aAgentRow)
		{
			// The node comes from the typed parent relation, so FKSite can only be read when the
			// agent's FKNode points at an existing node row.
			MediaServerRow lMediaServerRow = aAgentRow.tblEnterpriseConfig_NodeRow;
			DSYourSite.tblConfig_EmployeeRow lEmployeeRow = aAgentRow.tblConfig_EmployeeRow;
			return AlignEmployee(lEmployeeRow, SynchronizationOptions.CreateEmployeesForAgents,
				PbxDeviceName.FromDb(aAgentRow.FirstName, aAgentRow.LastName).ToString(), aAgentRow.Reporting,
				lMediaServerRow.FKSite, true);
		}

		/// <summary>
		/// Passes a null database name, as for a device that has no ZENVAFEN row yet.
		/// </summary>
		private PbxDeviceName ChooseDeviceName(string aPbxDeviceName, string aDefaultName)
		{ return ChooseDeviceName((string)null, aPbxDeviceName, aDefaultName); }

		private PbxDeviceName ChooseDeviceName(string aDbDeviceName, string aPbxDeviceName, string aDefaultName)
		{ return ChooseDeviceName(PbxDeviceName.FromDb(aDbDeviceName), PbxDeviceName.FromPbx(aPbxDeviceName), aDefaultName); }

		/// <summary>
		/// Starts from the database name and switches to the PBX name when ShouldUsePbxDeviceName
		/// says so. The default is used only if the result is empty, e.g. a database name "" and a
		/// PBX name "" with default "Agent - 1001" give "Agent - 1001" whichever branch is taken.
		/// </summary>
		private PbxDeviceName ChooseDeviceName(PbxDeviceName aDbDeviceName, PbxDeviceName aPbxDeviceName, string aDefaultName)
		{
			PbxDeviceName lChosenName = aDbDeviceName;

			// Parsed once because it serves both as an input to ShouldUsePbxDeviceName and as the
			// fallback.
			var lDefaultNameDestructured = PbxDeviceName.FromDb(aDefaultName);
			if (ShouldUsePbxDeviceName(aDbDeviceName, aPbxDeviceName, lDefaultNameDestructured))
			{
				// use PBX name
				lChosenName = aPbxDeviceName;
			}

			// apply default name only if resulting name is empty
			if (lChosenName.IsNullOrEmpty())
			{
				lChosenName = lDefaultNameDestructured;
			}

			return lChosenName;
		}

		/// <summary>
		/// Overwrites the existing agent's fields from the PBX agent by passing a column-to-value
		/// map to UpdateFields. The name keeps the database value unless ChooseDeviceName picks the
		/// PBX or default name.
		/// </summary>
		private void UpdateAgent(TAgentRow aAgent, DsRow aExistingAgentRow)
		{
			string lDefaultName = DefaultNameFor(aAgent);
			PbxDeviceName lDeviceName = ChooseDeviceName(PbxDeviceName.FromDb(aExistingAgentRow.FirstName, aExistingAgentRow.LastName), PbxDeviceName.FromPbx(aAgent.Name), lDefaultName);

			var lMediaServerId = FindZenvafenMediaServerIdFor(aAgent.MediaServerRow);
			// Both lookups use the ZENVAFEN id of the agent's primary media server. An empty Guid
			// from either is written as DBNull below, which clears any earlier COS or COR link.
			Guid lCosId = GetCosId(aAgent.ClassOfService, lMediaServerId);
			Guid lCorId = GetCorId(aAgent.ClassOfRestriction, lMediaServerId);

			// Without a secondary media server the failover column is set to DBNull, so a stored
			// failover is cleared. The warning below records its IP before that happens.
			var lSecondaryMediaSever = aAgent.IsFkSecondaryMediaServerNull() ? DBNull.Value : (object)FindZenvafenMediaServerIdFor(aAgent.SecondaryMediaSever);
			// A null or empty PIN writes DBNull and clears a stored password, whereas CreateAgent
			// simply leaves the field unset.
			var lIntegratedSoftphonePassword = !aAgent.UserPin.IsNullOrEmpty() ? (object)SecurityUtils.Encrypt(aAgent.UserPin) : DBNull.Value;

			// build up a list of fields that should be updated
			DSYourSite.tblConfig_AgentDataTable lAgentDataTable = ZenvafenDataset.tblConfig_Agent;
			Dictionary<DataColumn, object> lPropertiesToUpdate = new Dictionary<DataColumn, object>
			{
				{ lAgentDataTable.FirstNameColumn, lDeviceName.FirstName },
				{ lAgentDataTable.LastNameColumn, lDeviceName.LastName },
				{ lAgentDataTable.FKFailOverColumn, lSecondaryMediaSever },
				{ lAgentDataTable.Auto_ProgrammedColumn, true },
				{ lAgentDataTable.ExistsOnPBXColumn, true },
				{ lAgentDataTable.IsHotDeskingColumn, aAgent.IsHotdesking },
				{ lAgentDataTable.FKCOSColumn, lCosId == Guid.Empty ? DBNull.Value : (object)lCosId },
				{ lAgentDataTable.FKCORColumn, lCorId == Guid.Empty ? DBNull.Value : (object)lCorId },
				{ lAgentDataTable.IsExternalHotDeskUserEnabledColumn, aAgent.ExternalHotDeskLicense },
				{ lAgentDataTable.HotDeskUserExternalNumberColumn, aAgent.ExternalHotDeskNumber },
				{ lAgentDataTable.HotDeskUserExternalDialingPrefixColumn, aAgent.ExternalHotDeskDialingPrefix },
				{ lAgentDataTable.IntegratedSoftphonePasswordColumn, lIntegratedSoftphonePassword }
			};

			// if zenvafen had a failover and aagent doesn't we log a message since it will be overwritten
			if (!aExistingAgentRow.IsFKFailOverNull() && aAgent.IsFkSecondaryMediaServerNull())
			{
				// This must run before UpdateFields, while FKFailOver still holds the old value
				// that GetPbxIP resolves.
				var lMessage = $"Agent:[{aAgent.Dialable}], Recommended Failover IP:[{GetPbxIP(aExistingAgentRow.FKFailOver)}]";
				Logger.Log(this, Level.Warning, lMessage);
			}

			// call update method
			UpdateFields(aExistingAgentRow, lPropertiesToUpdate);
		}

		/// <summary>
		/// Builds a new agent row under the given ZENVAFEN node and adds it. Failover, COS, COR,
		/// password and employee are set only when a value is found, otherwise the fields stay
		/// null.
		/// </summary>
		private void CreateAgent(MediaServerRow aZenvafenMediaServer, TAgentRow aAgent)
		{
			// When IsFailOver returns true for the agent's primary and secondary media servers, no
			// row is made.
			if (IsFailOver(aAgent.MediaServerRow, aAgent.SecondaryMediaSever))
			{
				return;
			}

			string lDefaultName = DefaultNameFor(aAgent);
			DSYourSite.tblConfig_AgentRow lAgent = (DSYourSite.tblConfig_AgentRow)ZenvafenDataset.tblConfig_Agent.NewRow();
			lAgent.FKSite = aZenvafenMediaServer.FKSite;
			lAgent.Pkey = Guid.NewGuid();
			lAgent.FKNode = aZenvafenMediaServer.Pkey;
			PbxDeviceName lDeviceName = ChooseDeviceName(aAgent.Name, lDefaultName);
			lAgent.FirstName = lDeviceName.FirstName;
			lAgent.LastName = lDeviceName.LastName;
			lAgent.IsRealTime = true;
			if (!aAgent.IsFkSecondaryMediaServerNull())
			{
				lAgent.FKFailOver = FindZenvafenMediaServerIdFor(aAgent.SecondaryMediaSever);
			}
			// Reporting takes the PBX dialable here; UpdateAgent never changes Reporting
			// afterwards.
			lAgent.Reporting = aAgent.Dialable;
			lAgent.Auto_Programmed = true;
			lAgent.ExistsOnPBX = true;
			lAgent.IsEnabledForMitai = true;
			// COS and COR are looked up with the Pkey of the node passed in, whereas UpdateAgent
			// resolves the node from the agent's own media server row.
			Guid lCosId = GetCosId(aAgent.ClassOfService, aZenvafenMediaServer.Pkey);
			if (lCosId != Guid.Empty)
			{
				lAgent.FKCOS = lCosId;
			}
			Guid lCorId = GetCorId(aAgent.ClassOfRestriction, aZenvafenMediaServer.Pkey);
			if (lCorId != Guid.Empty)
			{
				lAgent.FKCOR = lCorId;
			}

			lAgent.IsHotDesking = aAgent.IsHotdesking;
			lAgent.IsExternalHotDeskUserEnabled = aAgent.ExternalHotDeskLicense;
			lAgent.HotDeskUserExternalNumber = aAgent.ExternalHotDeskNumber;
			lAgent.HotDeskUserExternalDialingPrefix = aAgent.ExternalHotDeskDialingPrefix;
			
			if (!aAgent.UserPin.IsNullOrEmpty())
			{
				lAgent.IntegratedSoftphonePassword = SecurityUtils.Encrypt(aAgent.UserPin);
			}

			UpdateCreated(lAgent);

			// The employee is resolved from the filled but not yet added agent row. A null result
			// leaves the agent without an FKEmployee link.
			DSYourSite.tblConfig_EmployeeRow lEmployee = SynchronizeEmployeeAssociation(lAgent);
			if (lEmployee != null)
			{
				lAgent.FKEmployee = lEmployee.Pkey;
			}

			// Added only after every field, FKEmployee included, has been set.
			ZenvafenDataset.tblConfig_Agent.AddtblConfig_AgentRow(lAgent);
		}

		/// <summary>
		/// Builds "&lt;prefix&gt; - &lt;dialable&gt;", e.g. ("Agent", "1001") gives "Agent - 1001".
		/// </summary>
		private static string DefaultNameFor(string aPrefix, string aDialable)
		{ return $"{aPrefix} - {aDialable}"; }

		private static string DefaultNameFor(TAgentGroup aAgentGroup)
		{ return DefaultNameFor("AgentGroup", aAgentGroup.Dialable); }

		private static string DefaultNameFor(TAgentRow aAgent)
		{ return DefaultNameFor("Agent", aAgent.Dialable); }

		private static string DefaultNameFor(TQueue aQueue)
		{ return DefaultNameFor("Queue", aQueue.Dialable); }

		private static string DefaultQueueNameFor(string dialable) => DefaultNameFor("Queue", dialable);

		private static string DefaultNameFor(PbxConfig.RingGroupRow ringGroup)
		{ return DefaultNameFor("Queue", ringGroup.Dialable); }

		/// <summary>
		/// Finds the ZENVAFEN Pkey of the device with the given id column value on the ZENVAFEN counterpart
		/// of aMediaServer. An unknown media server is matched as Guid.Empty.
		/// </summary>
		private Guid FindDeviceIdIn(string tableName, TMediaServer aMediaServer, string aDeviceIdColumnName,
			string aDeviceId, DeviceTypes aDeviceType)
		{
			// Without a ZENVAFEN counterpart the node id is Guid.Empty, and the match below is
			// made against that value.
			MediaServerRow lZenvafenMediaServer = FindZenvafenMediaServerFor(aMediaServer);
			Guid lZenvafenMediaServerId = lZenvafenMediaServer?.Pkey ?? Guid.Empty;

			// Scans the whole named table on each call and compares the id column's string value
			// exactly.
			var lDbRows = ZenvafenDataset.Tables[tableName].AsEnumerable().Where(current => current.GetFieldOrDefault<Guid>("FKNode") == lZenvafenMediaServerId && current.GetFieldOrDefault<string>(aDeviceIdColumnName) == aDeviceId).ToList();
			// One match returns its Pkey. Several matches stop the sync with a
			// SynchronizationException that names the count, id and media server. No match logs a
			// warning and returns Guid.Empty.
			if (lDbRows.Count == 1)
			{
				return (Guid)lDbRows[0]["Pkey"];
			}
			else if (lDbRows.Count > 1)
			{
				string lName = lZenvafenMediaServer?.Name ?? string.Empty;
				string lIp = lZenvafenMediaServer?.IPAddress ?? string.Empty;

				throw new SynchronizationException(
					$"Sync cannot proceed because {lDbRows.Count} {aDeviceType}s in the ZENVAFEN DB all have a value of {aDeviceId} for {aDeviceIdColumnName} on media server {lName} - {lIp}");
			}

			Logger.Log(this, Level.Warning, $"Could not find {aDeviceType} with {aDeviceIdColumnName} - {aDeviceId}");
			return Guid.Empty;
		}

		/// <summary>
		/// Adds a new DND reason code with the PBX dialable as Reporting and the PBX name; no check
		/// for an existing code is made here.
		/// </summary>
		private void AddDndCode(PbxConfig.DndCodeRow aDndCode)
		{
			DSYourSite.tblConfig_DNDReasonCodeRow lDndCode = ZenvafenDataset.tblConfig_DNDReasonCode.NewtblConfig_DNDReasonCodeRow();
			lDndCode.Pkey = Guid.NewGuid();
			lDndCode.Reporting = aDndCode.Dialable;
			lDndCode.Name = aDndCode.Name;
			UpdateCreated(lDndCode);
			ZenvafenDataset.tblConfig_DNDReasonCode.AddtblConfig_DNDReasonCodeRow(lDndCode);
		}
	}
}
