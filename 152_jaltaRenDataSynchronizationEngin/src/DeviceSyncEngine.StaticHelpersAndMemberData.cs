/*
 * Helpers for the device sync engine that read and write rows of a typed DataSet. They copy an
 * employee's name to linked agent and extension rows, create a login row and a preferences row for
 * an employee when none exists, and find sites through the node table. They also match device rows
 * by dialable or reporting number within one node and stamp the audit columns. Edits go through
 * UpdateFields, which writes only the values that differ and then calls UpdateModified; new rows
 * go through UpdateCreated. The small classes at the end carry per-member values for agent groups,
 * hunt groups, ring groups and queues.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.PbxConfig;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.TimeServices;
using jaltaRen.Lookup;

namespace jaltaRen.DataSynchronizationEngine
{
	public partial class DeviceSyncEngine
	{
		#region Constants
		/// <summary>
		/// The field is readonly, so the reference cannot be reassigned, but the list it holds is a
		/// List and its two entries can still be changed.
		/// </summary>
		static readonly IEnumerable<ExtensionType> cSkippedExtensionTypes = new List<ExtensionType> { ExtensionType.Conference, ExtensionType.CallRecorder };
		#endregion

		#region Methods
		/// <summary>
		/// When the setting is on, Reporting is overwritten with LineURI after both values are
		/// logged. When it is off, the row is left alone. The modified audit columns are not
		/// stamped here.
		/// </summary>
		void SyncReportingWithLineURI(DSYourSite.tblConfig_EmployeeRow employeeRow)
		{
			if ( Properties.Settings.Default.AlignLineUriAndEmployeeReporting )
			{
				Logger.Log( Level.Info, "Overwriting Employee reporting [{0}] with LineURI [{1}]", employeeRow.Reporting, employeeRow.LineURI );

				employeeRow.Reporting = employeeRow.LineURI;
			}
		}

		/// <summary>
		/// The dataset is reached through the row's own table, so the method can be static. Each
		/// linked agent row gets the employee's first and last name. UpdateFields stamps a row as
		/// modified only if a value actually changed.
		/// </summary>
		static void CascadeEmployeeName(DSYourSite.tblConfig_EmployeeRow aEmployeeRow)
		{
			var lDataset = (DSYourSite)aEmployeeRow.Table.DataSet;
			var lAgentTable = lDataset.tblConfig_Agent;

			var lAgentDataColumnValuePairs = new Dictionary<DataColumn, object>
			{
				{ lAgentTable.FirstNameColumn, aEmployeeRow.FirstName },
				{ lAgentTable.LastNameColumn, aEmployeeRow.LastName },
			};

			aEmployeeRow.GettblConfig_AgentRows().ForEach(
				aAgentRow => UpdateFields(
					aAgentRow,
					lAgentDataColumnValuePairs ) );

			var lExtensionTable = lDataset.tblConfig_Extension;

			aEmployeeRow.GettblConfig_EmployeeExtensionMembersRows().Select(
				aMemberRow => aMemberRow.tblConfig_ExtensionRow ).ForEach(
				aExtensionRow =>
				{
					// With the setting on, the name comes from GetName(). With it off and both
					// name parts null or empty, the extension keeps its current Name, so
					// UpdateFields sees no change; otherwise the name is built by
					// PbxDeviceName.FromDb. Example: setting off, FirstName "" and LastName null
					// leaves the extension name as it was.
					var lExtensionDataColumnValuePairs = new Dictionary<DataColumn, object>
					{
												{
							lExtensionTable.NameColumn,
							Properties.Settings.Default.UseFirstNameLastNameOnCascadeAdUserNameChangesForExtensions
								? aEmployeeRow.GetName()
								: string.IsNullOrEmpty( aEmployeeRow.FirstName ) && string.IsNullOrEmpty( aEmployeeRow.LastName )
									? aExtensionRow.Name
									: PbxDeviceName.FromDb( aEmployeeRow.FirstName, aEmployeeRow.LastName ).ToString()
							}
					};

					UpdateFields(
						aExtensionRow,
						lExtensionDataColumnValuePairs );
				} );
		}

		/// <summary>
		/// Returns the employee's first login row, or builds a new one from the directory user. In
		/// both cases FindCreatePreferencesRowFor then makes sure a preferences row exists. The new
		/// row's site comes from GetDefaultSiteFor, and its password hash is built from the
		/// employee key and the user name.
		/// </summary>
		DSYourSite.tblConfig_Attributes_User_EmployeeRow FindCreateLoginRowFor(DSYourSite.tblConfig_EmployeeRow aEmployeeRow, ActiveDirectoryUserRow aUserRow)
		{
			var lLoginRow = aEmployeeRow.GettblConfig_Attributes_User_EmployeeRows().FirstOrDefault();

			if (lLoginRow == null)
			{
				var lLoginUserName = LoginUserNameFrom( aUserRow );
				var lEmployeeLoginTable = ZenvafenDataset.tblConfig_Attributes_User_Employee;
				// The name is checked against the whole login table, not just this employee's
				// rows. A clash throws before any row is created or added.
				if (DataSetUtil.SelectByColumn( lEmployeeLoginTable, lEmployeeLoginTable.LoginUserNameColumn.ColumnName, lLoginUserName ).Length > 0)
				{
					throw new Exception( string.Format( "A login could not be created for employee with reporting {0} and pkey {1} because login user name {2} is already taken", aEmployeeRow.Reporting, aEmployeeRow.Pkey, lLoginUserName ) );
				}

				lLoginRow = lEmployeeLoginTable.NewtblConfig_Attributes_User_EmployeeRow();
				lLoginRow.Pkey = Guid.NewGuid();
				lLoginRow.FKEmployee = aEmployeeRow.Pkey;
				lLoginRow.LoginUserName = lLoginUserName;
				lLoginRow.Password = Employee.CreateHash( aEmployeeRow.Pkey, aUserRow.UserName );
				lLoginRow.LastLogin = TimeUtil.SqlMinDate;
				lLoginRow.FKSecurityRole = SynchronizationOptions.DefaultSecurityRoleId;
				lLoginRow.FKRealtimeSite = GetDefaultSiteFor( aEmployeeRow );

				// UpdateCreated sets CreatedOn, so Created must be copied after it; both columns
				// then hold the same timestamp.
				UpdateCreated( lLoginRow );
				lLoginRow.Created = lLoginRow.CreatedOn;

				lEmployeeLoginTable.AddtblConfig_Attributes_User_EmployeeRow( lLoginRow );
			}

			// Preferences are ensured for logins that already existed as well as for new ones.
			if (lLoginRow != null)
			{
				FindCreatePreferencesRowFor( lLoginRow );
			}

			return lLoginRow;
		}

		/// <summary>
		/// Guid.Empty from FindSiteIdFor means no site was found, so the configured default site is
		/// used instead.
		/// </summary>
		Guid GetDefaultSiteFor(DSYourSite.tblConfig_EmployeeRow aEmployeeRow)
		{
			var lSiteId = FindSiteIdFor( aEmployeeRow );

			return lSiteId != Guid.Empty ? lSiteId : SynchronizationOptions.DefaultSiteId;
		}

		/// <summary>
		/// A new preferences row takes its language from the login's site. If that site is not in
		/// the site table, the first site row's language is used, and First() throws when the site
		/// table is empty.
		/// </summary>
		void FindCreatePreferencesRowFor(DSYourSite.tblConfig_Attributes_User_EmployeeRow aLoginRow)
		{
			var lPreferncesRow = aLoginRow.GettblConfig_Attributes_User_PreferencesRows().FirstOrDefault();

			if (lPreferncesRow == null)
			{
				var lUserPreferncesTable = ZenvafenDataset.tblConfig_Attributes_User_Preferences;
				lPreferncesRow = lUserPreferncesTable.NewtblConfig_Attributes_User_PreferencesRow();
				lPreferncesRow.Pkey = Guid.NewGuid();
				lPreferncesRow.FKUser = aLoginRow.Pkey;

				var lSiteRow = ZenvafenDataset.tblEnterpriseConfig_Site.FirstOrDefault( x => x.Pkey == aLoginRow.FKRealtimeSite );
				lPreferncesRow.FKLanguage = lSiteRow != null ? lSiteRow.FKLanguage : ZenvafenDataset.tblEnterpriseConfig_Site.First().FKLanguage;

				UpdateCreated( lPreferncesRow );

				lUserPreferncesTable.AddtblConfig_Attributes_User_PreferencesRow( lPreferncesRow );
			}
		}

		/// <summary>
		/// Agent nodes are read before extension nodes, and AddUnique keeps the order in which
		/// sites are first seen, so an agent's site takes precedence. Example: agents on a node of
		/// site A and an extension on a node of site B gives A. With no agents or extensions the
		/// result is Guid.Empty.
		/// </summary>
		Guid FindSiteIdFor(DSYourSite.tblConfig_EmployeeRow aEmployeeRow)
		{
			var lSiteIds = new List<Guid>();
			var lMediaServerTable = ZenvafenDataset.tblEnterpriseConfig_Node;

			aEmployeeRow.GettblConfig_AgentRows().Select(
				aRow => aRow.FKNode ).ForEach(
				delegate( Guid aMediaServerId )
				{
					DSYourSite.tblEnterpriseConfig_NodeRow lMediaServerRow = lMediaServerTable.FindByPkey( aMediaServerId );
					lSiteIds.AddUnique( lMediaServerRow.FKSite );
				} );

			aEmployeeRow.GettblConfig_EmployeeExtensionMembersRows().Select(
				aRow => aRow.tblConfig_ExtensionRow.FKNode ).ForEach(
				delegate( Guid aMediaServerId )
				{
					DSYourSite.tblEnterpriseConfig_NodeRow lMediaServerRow = lMediaServerTable.FindByPkey( aMediaServerId );
					lSiteIds.AddUnique( lMediaServerRow.FKSite );
				} );

			return lSiteIds.FirstOrDefault();
		}

		static string LoginUserNameFrom(ActiveDirectoryUserRow aUserRow)
		{
			string lLoginUserName = ( string.IsNullOrEmpty( aUserRow.ParentDomain ) ? string.Empty : aUserRow.ParentDomain + "\\" ) + aUserRow.UserName;

			return lLoginUserName;
		}

		/// <summary>
		/// Queue numbers are padded and prefixed: Reporting "7" becomes "P007". Agent group numbers
		/// below are padded only: "7" becomes "007".
		/// </summary>
		static string ReportingNumberFrom(QueueRow aVoiceQueue)
		{
			return string.Format( "P{0}", PadReportingNumber( aVoiceQueue.Reporting ) );
		}
		static string ReportingNumberFrom(AgentGroupRow aAgentGroup)
		{
			return PadReportingNumber( aAgentGroup.Reporting );
		}

		static bool PbxNameMatches(PbxDeviceName aDbDeviceName, PbxDeviceName aPbxDeviceName)
		{
			// Both names must be non-empty, so two empty names never count as a match.
			return !aDbDeviceName.IsNullOrEmpty() && !aPbxDeviceName.IsNullOrEmpty() && aDbDeviceName.LikeMatches(aPbxDeviceName);
		}

		static string PadReportingNumber(string aReportingNumber)
		{
			// Pads to at least three digits: "7" becomes "007", while "1234" is returned
			// unchanged.
			return aReportingNumber.PadLeft( 3, '0' );
		}
		/// <summary>
		/// A device is new only when neither its dialable nor its reporting number matches a row on
		/// the same node.
		/// </summary>
		static bool IsNewDevice(string aDialable, string aReporting, Guid aMediaServerId, DataTable aSearchTable)
		{
			DataRow[] lMatchingDns;
			DataRow[] lMatchingReportings;

			FindingMatching( aDialable, aReporting, aMediaServerId, aSearchTable, out lMatchingDns, out lMatchingReportings );

			bool isNew = lMatchingDns.Length == 0 && lMatchingReportings.Length == 0;

			return isNew;
		}

		static void FindingMatching<T>(string aDialable, string aReporting, Guid aMediaServerId, DataTable aSearchTable, out T[] aMatchingDns, out T[] aMatchingReportings) where T : DataRow
		{
			aMatchingDns = FindMatchingDialable<T>( aDialable, aMediaServerId, aSearchTable );
			aMatchingReportings = FindMatchingReporting<T>( aReporting, aMediaServerId, aSearchTable );
		}

		static T[] FindMatchingDialable<T>(string aDialable, Guid aMediaServerId, DataTable aSearchTable) where T : DataRow
		{
			return FindMatching<T>( "Dialable", aDialable, aSearchTable, aMediaServerId );
		}
		static T[] FindMatchingReporting<T>(string aDialable, Guid aMediaServerId, DataTable aSearchTable) where T : DataRow
		{
			return FindMatching<T>( "Reporting", aDialable, aSearchTable, aMediaServerId );
		}

		static T[] FindMatching<T>(string aFieldName, object aFieldValue, DataTable aSearchTable, Guid aMediaServerId) where T : DataRow
		{
			// Builds a DataTable.Select filter scoped to one node. Single quotes are doubled to
			// escape them in the expression literal, so "12'3" becomes [Dialable] = '12''3' AND
			// [FKNode] = '<node id>'. A null value returns an empty array and never matches.
			return aFieldValue != null
				? (T[])aSearchTable.Select( string.Format( "[{0}] = '{1}' AND [FKNode] = '{2}'", aFieldName, aFieldValue.ToString().Replace( "'", "''" ), aMediaServerId ) )
				: new T[0];
		}

		/// <summary>
		/// Only the first row of each search result is considered. The method returns null when
		/// nothing matches or when the two matches disagree.
		/// </summary>
		static T GetMatchingRow<T>(string aDialable, string aReporting, Guid aMediaServerId, DataTable aSearchTable) where T : DataRow
		{
			T[] lMatchingDns;
			T[] lMatchingReportings;

			FindingMatching( aDialable, aReporting, aMediaServerId, aSearchTable, out lMatchingDns, out lMatchingReportings );

			T lDataRow = null;

			// if we found a match on the dialable and the reporting number, make sure they belong to the same row
			if (lMatchingDns.Length > 0 && lMatchingReportings.Length > 0)
			{
				// if they're different, null out the match
				lDataRow = lMatchingDns[0][ "Pkey" ] != lMatchingReportings[0][ "Pkey" ] ? null : lMatchingDns[0];
			}
			// if we found a match on the dialable only, we'll use the dialable match
			else if (lMatchingDns.Length > 0)
			{
				lDataRow = lMatchingDns[0];
			}
			// if we found a match on the reporting only, we'll use the reporting match
			else if (lMatchingReportings.Length > 0)
			{
				lDataRow = lMatchingReportings[0];
			}

			return lDataRow;
		}

		/// <summary>
		/// Looks up the trunk group by its Reporting column on the given media server through
		/// FindDeviceIdIn.
		/// </summary>
		Guid FindTrunkGroupIdFor(MediaServerRow aPbxMediaServer, string aTrunkGroupNumber)
		{
			DSYourSite.tblConfig_TrunkGroupDataTable lTrunkGroupTable = ZenvafenDataset.tblConfig_TrunkGroup;
			return FindDeviceIdIn( lTrunkGroupTable.TableName, aPbxMediaServer, lTrunkGroupTable.ReportingColumn.ColumnName, aTrunkGroupNumber, DeviceTypes.TrunkGroup );
		}

		/// <summary>
		/// Same lookup as for trunk groups, but against the trunk table with the Trunk device type.
		/// </summary>
		Guid FindTrunkIdFor(MediaServerRow aPbxMediaServer, string aTrunkNumber)
		{
			DSYourSite.tblConfig_TrunkDataTable lTrunkTable = ZenvafenDataset.tblConfig_Trunk;
			return FindDeviceIdIn( lTrunkTable.TableName, aPbxMediaServer, lTrunkTable.ReportingColumn.ColumnName, aTrunkNumber, DeviceTypes.Trunk );
		}

		/// <summary>
		/// Created and modified fields get UTC times and the sync identity, and the client id
		/// columns are set to DBNull. A newly created row is therefore also marked as modified.
		/// </summary>
		static void UpdateCreated(DataRow aDataRow)
		{
			aDataRow[ "CreatedOn" ] = DateTime.UtcNow;
			aDataRow[ "CreatedBy" ] = SyncUtil.GetIdentity();
			aDataRow[ "CreatedByClientId" ] = DBNull.Value;
			UpdateModified( aDataRow );
		}
		static void UpdateModified(DataRow aDataRow)
		{
			aDataRow[ "ModifiedOn" ] = DateTime.UtcNow;
			aDataRow[ "ModifiedBy" ] = SyncUtil.GetIdentity();
			aDataRow[ "ModifiedByClientId" ] = DBNull.Value;

			// Last_Modified is written only when the table has that column, so the same helper
			// works for tables without it.
			if (aDataRow.Table.Columns.Contains( "Last_Modified" ))
			{
				aDataRow[ "Last_Modified" ] = DateTime.UtcNow;
			}
		}

		/// <summary>
		/// A null value is compared as DBNull, so null against an empty cell counts as unchanged.
		/// UpdateModified runs at most once, and only if some value differed. Example: passing an
		/// agent's current first and last name writes nothing and returns false.
		/// </summary>
		static bool UpdateFields(DataRow row, IEnumerable<KeyValuePair<DataColumn, object>> pairs)
		{
			var changed = false;

			foreach (var pair in pairs)
			{
				if (!Equals( row[ pair.Key ], pair.Value ?? DBNull.Value ))
				{
					row[ pair.Key ] = pair.Value;
					changed = true;
				}
			}

			if (changed)
			{
				UpdateModified( row );
			}

			return changed;
		}
		#endregion

		/// <summary>
		/// Only Present can be changed after construction; AgentId and Skill are fixed.
		/// </summary>
		public class AgentGroupMemberData
		{
			public AgentGroupMemberData(Guid agentId, int skill, bool present)
			{
				AgentId = agentId;
				Skill = skill;
				Present = present;
			}

			public Guid AgentId { get; private set; }

			public int Skill { get; private set; }

			public bool Present { get; set; }
		}

		/// <summary>
		/// Immutable pair of an extension id and its priority within a hunt group.
		/// </summary>
		public class HuntGroupMemberData
		{
			public HuntGroupMemberData(Guid aExtensionId, int aPriority)
			{
				ExtensionId = aExtensionId;
				Priority = aPriority;
			}

			public Guid ExtensionId { get; private set; }

			public int Priority { get; private set; }
		}

		/// <summary>
		/// Immutable pair of an extension id and its index within a ring group.
		/// </summary>
		public class RingGroupMemberData
		{
			public RingGroupMemberData(Guid extensionId, int index)
			{
				ExtensionId = extensionId;
				Index = index;
			}

			public Guid ExtensionId { get; private set; }

			public int Index { get; private set; }
		}


		/// <summary>
		/// Immutable record of an agent group's answer position and overflow time within a queue.
		/// </summary>
		public class QueueMemberData
		{
			public QueueMemberData(Guid aAgentGroupId, int aPbxAnswerByPosition, TimeSpan aOverflowTimer)
			{
				AgentGroupId = aAgentGroupId;
				AnswerByPosition = aPbxAnswerByPosition;
				OverflowTime = aOverflowTimer;
			}

			public Guid AgentGroupId { get; private set; }

			public int AnswerByPosition { get; private set; }

			public TimeSpan OverflowTime { get; private set; }
		}
	}
}
