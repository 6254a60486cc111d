/*
 * Copies PBX hunt groups into the site dataset and mirrors Active Directory users and groups into
 * employee, employee-group and membership rows. Hunt groups are either created from scratch or
 * updated through a column-to-value map. AD users are matched to employees by security identifier,
 * then by name, and unmatched users become new employees numbered above the current numeric
 * Reporting maximum. SynchronizeActiveDirectoryUsers fills adEmployees with each matched or
 * created employee key, and UpdateAdFieldsForEmployees reads that set to flag every other employee
 * as absent from AD, so it depends on the user pass having run. Group members are resolved
 * recursively through nested groups, stale memberships are deleted, and missing ones are then
 * added.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.DirectoryServices;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.PbxConfig;
using jaltaRen.Framework.Common.Data;

namespace jaltaRen.DataSynchronizationEngine
{
	public partial class DeviceSyncEngine
	{
		/// <summary>
		/// Builds a new hunt group row owned by aMediaServerId, or returns early when IsFailOver
		/// reports the primary/secondary media server pair as failover.
		/// </summary>
		private void CreateHuntGroup(PbxConfig.HuntGroupRow aHuntGroup, Guid aMediaServerId)
		{
			if (IsFailOver(aHuntGroup.MediaServer, aHuntGroup.SecondaryMediaServer))
				return;

			var lDefaultName = DefaultNameFor(aHuntGroup);
			var lHuntGroupDataTable = ZenvafenDataset.tblConfig_HuntGroup;
			var lHuntGroupRow = (DSYourSite.tblConfig_HuntGroupRow)lHuntGroupDataTable.NewRow();
			lHuntGroupRow.Pkey = Guid.NewGuid();
			lHuntGroupRow.FKNode = aMediaServerId;
			lHuntGroupRow.Dialable = aHuntGroup.Dialable;
			// The PBX name or the generated default name, as ChooseDeviceName picks between them.
			lHuntGroupRow.Name = ChooseDeviceName(aHuntGroup.Name, lDefaultName).ToString();
			lHuntGroupRow.IsRealTime = true;
			lHuntGroupRow.ExistsOnPBX = true;
			lHuntGroupRow.Mode = aHuntGroup.Mode;
			lHuntGroupRow.PhaseTimerRing = aHuntGroup.PhaseTimerRing;
			lHuntGroupRow.Priority = aHuntGroup.Priority;
			lHuntGroupRow.Type = aHuntGroup.Type;

			// An empty COS id means no match, so FKCOS is left unset rather than pointing at
			// Guid.Empty.
			var lCosId = GetCosId(aHuntGroup.ClassOfService, aMediaServerId);
			if(lCosId != Guid.Empty)
			{
				lHuntGroupRow.FKCOS = lCosId;
			}

			if(!aHuntGroup.IsFkSecondaryMediaServerNull())
			{
				lHuntGroupRow.FKFailover = FindZenvafenMediaServerIdFor(aHuntGroup.SecondaryMediaServer);
			}

			// Stamped before the row joins the table.
			UpdateCreated(lHuntGroupRow);
			lHuntGroupDataTable.AddtblConfig_HuntGroupRow(lHuntGroupRow);
		}

		private void UpdateHuntGroup(PbxConfig.HuntGroupRow aHungtGroup, DSYourSite.tblConfig_HuntGroupRow aExistingHuntGroupRow)
		{
			// Unlike creation, the name choice also weighs the name already stored in the
			// database.
			var lDeviceName = ChooseDeviceName(PbxDeviceName.FromDb(aExistingHuntGroupRow.Name), PbxDeviceName.FromPbx(aHungtGroup.Name), DefaultNameFor(aHungtGroup));
			var lMediaServerid = FindZenvafenMediaServerIdFor(aHungtGroup.MediaServer);
			var lCosId = GetCosId(aHungtGroup.ClassOfService, lMediaServerid);
			var lFailoverHuntGroup = FindZenvafenMediaServerIdFor(aHungtGroup.SecondaryMediaServer);

			var lHuntGroup = ZenvafenDataset.tblConfig_HuntGroup;
			// Missing COS or failover ids become DBNull, so an update clears a link the PBX no
			// longer reports, whereas CreateHuntGroup simply leaves those columns unset.
			var lUpdatedFields = new Dictionary<DataColumn, object>
            						{
            							{ lHuntGroup.NameColumn, lDeviceName.ToString() },
            							{ lHuntGroup.DialableColumn, aHungtGroup.Dialable },
            							{ lHuntGroup.ModeColumn, aHungtGroup.Mode },
            							{ lHuntGroup.TypeColumn, aHungtGroup.Type },
            							{ lHuntGroup.PhaseTimerRingColumn, aHungtGroup.PhaseTimerRing },
            							{ lHuntGroup.PriorityColumn, aHungtGroup.Priority },
            							{ lHuntGroup.ExistsOnPBXColumn, true },
            							{ lHuntGroup.FKCOSColumn, lCosId == Guid.Empty ? (object) DBNull.Value : lCosId },
            							{ lHuntGroup.FKFailoverColumn, lFailoverHuntGroup == Guid.Empty ? (object) DBNull.Value : lFailoverHuntGroup }
            						};

			UpdateFields(aExistingHuntGroupRow, lUpdatedFields);
		}

		/// <summary>
		/// Builds a label for log text: agents and extensions report their Reporting value and
		/// queues and agent groups their Dialable value, though all read "with dialable"; any other
		/// row type gives "Unknown device".
		/// </summary>
		private static string GetIdentifierFor(DataRow aDeviceRow)
		{
			if(aDeviceRow is DSYourSite.tblConfig_AgentRow)
			{
				return string.Format("{0} with dialable {1}", "Agent", ((DSYourSite.tblConfig_AgentRow) aDeviceRow).Reporting);
			}

			if(aDeviceRow is DSYourSite.tblConfig_QueueRow)
			{
				return string.Format("{0} with dialable {1}", "Queue", ((DSYourSite.tblConfig_QueueRow) aDeviceRow).Dialable);
			}

			if(aDeviceRow is DSYourSite.tblConfig_AgentGroupRow)
			{
				return string.Format("{0} with dialable {1}", "Agent group", ((DSYourSite.tblConfig_AgentGroupRow) aDeviceRow).Dialable);
			}

			if (aDeviceRow is DSYourSite.tblConfig_ExtensionRow)
			{
				return string.Format("{0} with dialable {1}", "Extension", ((DSYourSite.tblConfig_ExtensionRow)aDeviceRow).Reporting);
			}

			return "Unknown device";
		}

		private static bool ShouldUpdateDevice(DataRow aDeviceRow)
		{
			// Both columns must hold non-null booleans because the casts throw on DBNull; a device
			// qualifies only when it is both real-time and active.
			return (bool) aDeviceRow["IsRealTime"] && (bool) aDeviceRow["isActive"];
		}

		private void SynchronizeActiveDirectoryUsers()
		{
			// Reset on every pass; only the keys matter, so values stay null.
			adEmployees = new Dictionary<Guid, string>();
			var lEmployeeDataTable = ZenvafenDataset.tblConfig_Employee;
			// Example: existing Reporting values "7", "12" and "abc" give 12, so the first new
			// employee gets 13.
			var nextAvailableReportingNumber = GetMaxReportingNumber(
				lEmployeeDataTable,
				lEmployeeDataTable.ReportingColumn);
			// The view is sorted on AssociatedIdentity and handed to GetEmployeeBySid for the SID
			// lookup.
			using(var userView = new DataView(
				lEmployeeDataTable,
				null,
				lEmployeeDataTable.AssociatedIdentityColumn.ColumnName,
				DataViewRowState.CurrentRows))
			{
				mPbxConfig.ActiveDirectoryUser.Cast<PbxConfig.ActiveDirectoryUserRow>().SleepIterate(aUser =>
				{
					// SID match wins; the name fallback passes Guid.Empty as the site.
					var existingEmployee = GetEmployeeBySid(aUser.SecurityIdentifier, userView)
												  ?? FindEmployeeByNameAndSite(GetNameFrom(aUser), Guid.Empty);
					if (existingEmployee != null)
					{
						SynchronizeEmployee(existingEmployee, aUser);
					}
					else
					{
						// Pre-increment gives successive new employees max+1, max+2, and so on.
						existingEmployee = CreateEmployeeFrom(aUser, ++nextAvailableReportingNumber);
					}

					// Recording the key keeps this employee from being flagged as absent from AD
					// by UpdateAdFieldsForEmployees.
					adEmployees[existingEmployee.Pkey] = null;
				});
			}
		}

		private void SynchronizeActiveDirectoryGroups()
		{
			var employeeGroupTable = ZenvafenDataset.tblConfig_EmployeeGroup;
			var nextReportingNumber = GetMaxReportingNumber(employeeGroupTable, employeeGroupTable.ReportingColumn);
			using(var groupView = new DataView(
				employeeGroupTable,
				null,
				employeeGroupTable.NameColumn.ColumnName,
				DataViewRowState.CurrentRows))
			{
				mPbxConfig.ActiveDirectoryGroup.Cast<PbxConfig.ActiveDirectoryGroupRow>().SleepIterate(groupRow =>
				{
					// Groups match on common name against the Name-sorted view, and new ones are
					// numbered after the current maximum.
					var existingEmployeeGroup = GetEmployeeGroup(groupRow.CommonName, groupView);
					if (existingEmployeeGroup != null)
					{
						SynchronizeEmployeeGroup(existingEmployeeGroup, groupRow);
					}
					else
					{
						existingEmployeeGroup = CreateEmployeeGroupFrom(groupRow, ++nextReportingNumber);
					}

					// Runs for matched and newly created groups alike.
					SynchronizeActiveDirectoryGroupMembers(groupRow, existingEmployeeGroup);
				});
			}
		}

		private void SynchronizeActiveDirectoryGroupMembers(PbxConfig.ActiveDirectoryGroupRow groupRow, DSYourSite.tblConfig_EmployeeGroupRow employeeGroup)
		{
			// A fresh processed-SID list per top-level group, shared only across its own
			// recursion.
			var adEmployeeIds = GetEmployeeIdsFrom(groupRow, new List<string>());
			var employeeGroupMembers = ZenvafenDataset.tblConfig_EmployeeGroupMembers;
			// ToList takes a snapshot before deleting, so rows are not removed from the table
			// while it is being enumerated; every membership whose employee is not in the AD list
			// is deleted.
			employeeGroupMembers
				.AsEnumerable()
				.Where(row => row.IsAccessible())
				.Where(row => row.FKEmployeeGroup == employeeGroup.Pkey)
				.ToList()
				.Where(memberRow => adEmployeeIds.All(employeeId => employeeId != memberRow.FKEmployee))
				.ForEach(DeleteMembership);
			// Nested groups can yield the same employee twice; the lookup runs against the table
			// on every pass, so it also sees rows added earlier in this loop.
			foreach (var employeeId in adEmployeeIds)
			{
				var existingMembership = employeeGroupMembers.AsEnumerable()
					.Where(row => row.IsAccessible())
					.FirstOrDefault(row => row.FKEmployeeGroup == employeeGroup.Pkey && row.FKEmployee == employeeId);
				if (existingMembership == null)
				{
					existingMembership = employeeGroupMembers.NewtblConfig_EmployeeGroupMembersRow();
					existingMembership.FKEmployee = employeeId;
					existingMembership.FKEmployeeGroup = employeeGroup.Pkey;
					UpdateCreated(existingMembership);
					employeeGroupMembers.AddtblConfig_EmployeeGroupMembersRow(existingMembership);
					// Touches the group's modified stamp so the membership change is reflected on
					// the group.
					UpdateModified(existingMembership.tblConfig_EmployeeGroupRow);
				}
			}
		}

		private static void DeleteMembership(DSYourSite.tblConfig_EmployeeGroupMembersRow memberRow)
		{
			// The parent group is reached before Delete, because a deleted row's values can no
			// longer be read through it.
			UpdateModified(memberRow.tblConfig_EmployeeGroupRow);
			memberRow.Delete();
		}

		/// <summary>
		/// Splits the pipe-separated member DNs, checking each DN first as a group and then as a
		/// user, and returns employee keys for every user reached, duplicates included.
		/// </summary>
		private IEnumerable<Guid> GetEmployeeIdsFrom(PbxConfig.ActiveDirectoryGroupRow aGroup, List<string> aProcessedGroupSids)
		{
			// Marked before its members are walked, so a cycle such as A containing B containing A
			// stops instead of recursing forever.
			aProcessedGroupSids.AddUnique(aGroup.SecurityIdentifier);
			var newEmployeeIds = new List<Guid>();
			foreach (var lMemberDistinguishedName in aGroup.MemberData.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries))
			{
				var groupRow = (PbxConfig.ActiveDirectoryGroupRow)mPbxConfig.ActiveDirectoryGroup.SelectSingle(
					mPbxConfig.ActiveDirectoryGroup.DistinguishedNameColumn,
					lMemberDistinguishedName);
				var userRow = (PbxConfig.ActiveDirectoryUserRow)mPbxConfig.ActiveDirectoryUser.SelectSingle(
					mPbxConfig.ActiveDirectoryUser.DistinguishedNameColumn,
					lMemberDistinguishedName);

				if(groupRow != null)
				{
					if (!aProcessedGroupSids.Contains(groupRow.SecurityIdentifier))
					{
						newEmployeeIds.AddRange(GetEmployeeIdsFrom(groupRow, aProcessedGroupSids));
					}
				}
				else if(userRow != null)
				{
					var zenvafenEmployees = mZenvafenDataSet.tblConfig_Employee;
					// Matched through AssociatedIdentity, so employees created earlier in this run
					// by CreateEmployeeFrom are found.
					var lEmployeeRow = (DSYourSite.tblConfig_EmployeeRow)zenvafenEmployees.SelectSingle(
						zenvafenEmployees.AssociatedIdentityColumn,
						userRow.SecurityIdentifier);
					if(lEmployeeRow == null)
					{
						Logger.Log(
							this,
							Level.Warning,
							"Unable to find employee for AD user with DN {0} and SID {1}",
							userRow.DistinguishedName,
							userRow.SecurityIdentifier);
					}
					else
					{
						newEmployeeIds.Add(lEmployeeRow.Pkey);
					}
				}
				else
				{
					Logger.Log(
						this,
						Level.Warning,
						"Unable to find AD group or user [{0}] in group [{1}]",
						lMemberDistinguishedName,
						aGroup.DistinguishedName);
				}
			}
			return newEmployeeIds;
		}

		/// <summary>
		/// Takes the highest Reporting value that parses as an integer and ignores the rest; a
		/// table with no numeric values gives 0, so the first new number is 1.
		/// </summary>
		private static int GetMaxReportingNumber(DataTable aTable, DataColumn aReportingColumn)
		{
			var lReportingNumbers = new List<int>();
			aTable.Select(null, aReportingColumn.ColumnName)
				.Select(aRow => (string)aRow[aReportingColumn])
				.ForEach(aReportingField =>
				{
					int lReportingNumber;
					if (int.TryParse(aReportingField, out lReportingNumber))
					{
						lReportingNumbers.Add(lReportingNumber);
					}
				});
			if (lReportingNumbers.Any() == false)
			{
				return 0;
			}
			return lReportingNumbers.Max();
		}

		private void UpdateAdFieldsForEmployees()
		{
			var lEmployeeTable = ZenvafenDataset.tblConfig_Employee;
			// Every employee not collected by the user pass is flagged as absent from AD.
			lEmployeeTable.AsEnumerable().Where(row => !adEmployees.ContainsKey(row.Pkey)).ForEach(row =>
			{
				var lUpdatedFields = new Dictionary<DataColumn, object>
                                      {
                                      	{lEmployeeTable.ExistsInADColumn, false}
                                      };
				UpdateFields(row, lUpdatedFields);
				// Warns only about rows added in this dataset when some AD users were processed;
				// an empty adEmployees suppresses the warning.
				if(adEmployees.Count > 0 && row.RowState == DataRowState.Added)
				{
					Logger.Log(this, Level.Warning, "An employee with Reporting {0} and Pkey {1} was created but does not exist in AD", row.Reporting, row.Pkey);
				}
			});
		}

		/// <summary>
		/// Adds a new auto-programmed group named after the AD common name, with the given
		/// Reporting number.
		/// </summary>
		private DSYourSite.tblConfig_EmployeeGroupRow CreateEmployeeGroupFrom(PbxConfig.ActiveDirectoryGroupRow aGroup, int aReportingNumber)
		{
			var lEmployeeGroup = ZenvafenDataset.tblConfig_EmployeeGroup.NewtblConfig_EmployeeGroupRow();
			lEmployeeGroup.Pkey = Guid.NewGuid();
			lEmployeeGroup.Name = aGroup.CommonName;
			lEmployeeGroup.Reporting = aReportingNumber.ToString();
			lEmployeeGroup.Auto_Programmed = true;
			UpdateCreated(lEmployeeGroup);
			ZenvafenDataset.tblConfig_EmployeeGroup.AddtblConfig_EmployeeGroupRow(lEmployeeGroup);

			return lEmployeeGroup;
		}

		private DSYourSite.tblConfig_EmployeeRow CreateEmployeeFrom(PbxConfig.ActiveDirectoryUserRow user, int reportingNumber)
		{
			var newEmployee = ZenvafenDataset.tblConfig_Employee.NewtblConfig_EmployeeRow();
			newEmployee.Pkey = Guid.NewGuid();
			var lName = GetNameFrom(user);
			newEmployee.FirstName = lName.FirstName;
			newEmployee.LastName = lName.LastName;
			newEmployee.EmailAddress = user.GetEmailAddress() ?? string.Empty;
			newEmployee.Reporting = reportingNumber.ToString();
			newEmployee.HasLicenseForVoice = false;
			newEmployee.IsActive = true;
			newEmployee.Auto_Programmed = true;
			UpdateCreated(newEmployee);
			// Copies CreatedOn, so UpdateCreated must run first.
			newEmployee.Active_Date = newEmployee.CreatedOn;
			newEmployee.AssociatedIdentity = user.SecurityIdentifier;
			newEmployee.ExistsInAD = true;

			var lLicensedForSIPCC = mLicenseInformation.IsLicensedForSIPCC;
			// With the SIPCC license the AD SIP address is used; otherwise the employee row
			// derives its own.
			newEmployee.SipAddress = lLicensedForSIPCC ? user.GetSipAddress() : newEmployee.GetSipAddress();
			newEmployee.LineURI = user.GetLineUri();
			if(!newEmployee.IsLineURINull())
			{
				// For example, "tel:1234" is stored as "1234" before Reporting is synced with it.
				newEmployee.LineURI = newEmployee.LineURI.Replace("tel:", String.Empty);
				SyncReportingWithLineURI(newEmployee);
			}
			SetWorkload(newEmployee);
			// Added before the login or user rows are created from it.
			ZenvafenDataset.tblConfig_Employee.AddtblConfig_EmployeeRow(newEmployee);
			// Windows authentication ties a login to the AD user; any other type adds a plain user
			// row.
			if (ZenvafenDataset.Enterprise.AuthenticationType.Equals((int)jaltaRen.Common.AuthenticationType.Windows))
			{
				FindCreateLoginRowFor(newEmployee, user);
			}
			else
			{
				AddNewUserRowFromEmployee(newEmployee, Guid.Empty, false);
			}

			return newEmployee;
		}

		private void SetWorkload(DSYourSite.tblConfig_EmployeeRow employeeRow)
		{
			// Guid.Empty means no default workload is configured, so FKWorkLoad is left untouched.
			if (SynchronizationOptions.DefaultWorkloadId != Guid.Empty)
			{
				employeeRow.FKWorkLoad = SynchronizationOptions.DefaultWorkloadId;
			}
		}

		/// <summary>
		/// Decrements the remaining voice-license count only while it is positive, so it never goes
		/// below zero, and reports whether a license was taken.
		/// </summary>
		private bool ConsumeNewEmployeeVoiceLicense()
		{
			var consumed = false;
			if (mRemainingVoiceLicenses > 0)
			{
				mRemainingVoiceLicenses--;
				consumed = true;
			}

			return consumed;
		}

		private static PbxDeviceName GetNameFrom(PbxConfig.ActiveDirectoryUserRow aUser)
		{
			// Either missing name part falls back to the common name, so a user with only a common
			// name gets it as both first and last name.
			return PbxDeviceName.FromDb(
				aUser.GetFirstName() ?? aUser.CommonName,
				aUser.GetLastName() ?? aUser.CommonName);
		}

		private void SynchronizeDndCodes(PbxConfig.MediaServerRow aPbxMediaServer)
		{
			// Each DND code row of the media server is passed to SynchronizeDndCode.
			aPbxMediaServer.GetDndCodeRows().ForEach(SynchronizeDndCode);
		}
	}
}
