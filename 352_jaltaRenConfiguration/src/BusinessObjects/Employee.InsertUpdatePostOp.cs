/*
 * After an employee record is saved, persists every association change on the same connection.
 * Agent, extension and account-code membership changes tracked by the assignment helpers go
 * through the add-member and remove-member stored procedures, and extension links also raise add
 * and delete change notifications. Agent groups, then overtime, availability, time-off, time-off
 * amount override and skill rows are written with direct SQL. The helpers' paging state is then
 * reset and page one of each changed list is reloaded. If the language changed, pre-announce
 * recordings are copied into the new language's folder.
 */
using Csla;
using Csla.Data;
using Csla.Rules;
using Csla.Rules.CommonRules;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Lookup;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Linq;

namespace jaltaRen.Configuration.BusinessObjects
{
	#region Business Methods

	public partial class Employee : Entity<Employee>
	{

		/// <summary>
		/// Runs after the employee's own insert or update, using the same connection for every
		/// command. Each block below is skipped when its tracked list or collection is empty, null
		/// or not dirty, so a save with no association changes only reads agent groups and calls
		/// LoadAssignedAgents.
		/// </summary>
		protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
		{
			// These flags are taken before any list is saved or the paging state is reset near the
			// end of the method. The reload decisions at the end rely on them, because the tracked
			// lists cannot be trusted by then.
			var hasMembersDirtied = AgentAssignmentHelper.PagingStateHelper.MembersDirtied.Count > 0 ||
									AgentAssignmentHelper.PagingStateHelper.MembersRemoved.Count > 0;
			var hasExtensionsDirtied = ExtensionAssignmentHelper.PagingStateHelper.MembersDirtied.Count > 0 ||
									   ExtensionAssignmentHelper.PagingStateHelper.MembersRemoved.Count > 0;
			var hasAccountCodesDirtied = AccountCodeAssignmentHelper.PagingStateHelper.MembersDirtied.Count > 0 ||
										 AccountCodeAssignmentHelper.PagingStateHelper.MembersRemoved.Count > 0;
			// The dirtied agent entities are saved first. Each one is then linked to this employee
			// through the add-member procedure, tagged with the Agent association type.
			if (AgentAssignmentHelper.PagingStateHelper.MembersDirtied.Count > 0)
				AgentAssignmentHelper.PagingStateHelper.MembersDirtied.Save();
			foreach (var item in AgentAssignmentHelper.PagingStateHelper.MembersDirtied.Cast<Agent>())
			{
				ExecuteNonQuery(aConnection, "proc_Config_Employee_AddMember",
						new KeyValuePair<string, object>("@FKEmployee", ID),
						new KeyValuePair<string, object>("@Member", item.ID),
						new KeyValuePair<string, object>("@MemberType", EmployeeAssociationType.Agent));
			}
			if (AgentAssignmentHelper.PagingStateHelper.MembersRemoved.Count > 0)
				AgentAssignmentHelper.PagingStateHelper.MembersRemoved.Save();
			// How a removed agent is handled depends on its media server type. An agent that is
			// not MCD is deleted outright through AgentCollection. An MCD agent keeps its record
			// and only loses its link to this employee.
			foreach (var item in AgentAssignmentHelper.PagingStateHelper.MembersRemoved.Cast<Agent>())
			{
				if (item.MediaServerType != NodeTypes.MCD)
					new AgentCollection().Delete(item);
				else
					ExecuteNonQuery(aConnection, "proc_Config_Employee_RemoveMember",
									new KeyValuePair<string, object>("@FKEmployee", ID),
									new KeyValuePair<string, object>("@Member", item.ID),
									new KeyValuePair<string, object>("@MemberType", EmployeeAssociationType.Agent));
			}
			if (ExtensionAssignmentHelper.PagingStateHelper.MembersDirtied.Count > 0)
				ExtensionAssignmentHelper.PagingStateHelper.MembersDirtied.Save();
			// Each dirtied extension is linked to this employee with the Extension association
			// type.
			foreach (var item in ExtensionAssignmentHelper.PagingStateHelper.MembersDirtied.Cast<Extension>())
			{
				ExecuteNonQuery(aConnection, "proc_Config_Employee_AddMember",
								new KeyValuePair<string, object>("@FKEmployee", ID),
								new KeyValuePair<string, object>("@Member", item.ID),
								new KeyValuePair<string, object>("@MemberType", EmployeeAssociationType.Extension));
			}
			if (ExtensionAssignmentHelper.PagingStateHelper.MembersDirtied.Count > 0)
			{
				// For each added extension, an EmployeeExtensionMember is built in memory from the
				// employee and extension IDs and is not loaded from the database. It serves only
				// as the payload of an Add change notification.
				foreach (IEntity member in ExtensionAssignmentHelper.PagingStateHelper.MembersDirtied)
				{
					var employeeMember = EmployeeExtensionMember.New();
					employeeMember.EmployeeRefId = ID;
					employeeMember.ExtensionRefId = member.ID;
					var changeData = Util.Helper.CreateChangeData(employeeMember, EnterpriseServices.Configuration.Types.EntityDataChangeType.Add);
					GenerateEntityDataChangedEvent(changeData);
				}
				ExtensionAssignmentHelper.PagingStateHelper.MembersDirtied.Save();
			}
			if (ExtensionAssignmentHelper.PagingStateHelper.MembersRemoved.Count > 0)
			{
				// Delete notifications are raised for this employee's links to the removed
				// extensions. This happens before the removed list is saved, while those link rows
				// still exist to be read.
				var employeeMembers = new EmployeeExtensionMemberCollection().Where(EmployeeExtensionMember.Properties.EmployeeRefId, ID).Load();
				// Only the loaded links that point at a removed extension raise a Delete
				// notification. For example, if the links are to extensions 4, 7 and 9 and
				// extension 7 was removed, exactly one event is raised, for link 7.
				foreach (var member in employeeMembers.Where(m => ExtensionAssignmentHelper.PagingStateHelper.MembersRemoved.Cast<IEntity>().Any(r => r.ID == m.ExtensionRefId)))
				{
					var changeData = Util.Helper.CreateChangeData(member, EnterpriseServices.Configuration.Types.EntityDataChangeType.Delete);
					GenerateEntityDataChangedEvent(changeData);
				}
				ExtensionAssignmentHelper.PagingStateHelper.MembersRemoved.Save();
			}
			// Each removed extension is unlinked through the remove-member procedure with the
			// Extension association type.
			foreach (var item in ExtensionAssignmentHelper.PagingStateHelper.MembersRemoved.Cast<Extension>())
			{
				ExecuteNonQuery(aConnection, "proc_Config_Employee_RemoveMember",
								new KeyValuePair<string, object>("@FKEmployee", ID),
								new KeyValuePair<string, object>("@Member", item.ID),
								new KeyValuePair<string, object>("@MemberType", EmployeeAssociationType.Extension));
			}
			// Account codes follow the same save-then-link pattern, tagged with the AccountCode
			// association type.
			if (AccountCodeAssignmentHelper.PagingStateHelper.MembersDirtied.Count > 0)
				AccountCodeAssignmentHelper.PagingStateHelper.MembersDirtied.Save();
			foreach (var item in AccountCodeAssignmentHelper.PagingStateHelper.MembersDirtied.Cast<AccountCode>())
			{
				ExecuteNonQuery(aConnection, "proc_Config_Employee_AddMember",
								new KeyValuePair<string, object>("@FKEmployee", ID),
								new KeyValuePair<string, object>("@Member", item.ID),
								new KeyValuePair<string, object>("@MemberType", EmployeeAssociationType.AccountCode));
			}
			if (AccountCodeAssignmentHelper.PagingStateHelper.MembersRemoved.Count > 0)
				AccountCodeAssignmentHelper.PagingStateHelper.MembersRemoved.Save();
			foreach (var item in AccountCodeAssignmentHelper.PagingStateHelper.MembersRemoved.Cast<AccountCode>())
			{
				ExecuteNonQuery(aConnection, "proc_Config_Employee_RemoveMember",
								new KeyValuePair<string, object>("@FKEmployee", ID),
								new KeyValuePair<string, object>("@Member", item.ID),
								new KeyValuePair<string, object>("@MemberType", EmployeeAssociationType.AccountCode));
			}


			// The agent groups are derived from this employee's freshly loaded record. The using
			// block disposes the observable, so the groups are copied into a list that stays valid
			// after disposal.
			IList<AgentGroup> agentGroups;
			using (var agentGroupObservable = ObservableEntityCollectionFactory.ToAgentGroupObservable(
				new EmployeeCollection().Where(Properties.ID, ID).Load(), null))
			{
				agentGroups = agentGroupObservable.ToSafeList();
			}
			LoadAssignedAgents();
			// Every newly added agent is added to every agent group, one AddToGroup call per
			// group. For example, with two groups and new agents 10 and 11, each group receives
			// the IDs {10, 11} once. Nothing happens if either side is empty.
			if (mNewlyAddedAgentCollection != null)
			{
				var assignedAgents = mNewlyAddedAgentCollection.ToList();
				if (assignedAgents.Any() && agentGroups.Any())
					agentGroups.ForEach(agentGroup => agentGroup.AddToGroup(assignedAgents.Select(agent => agent.ID)));
			}

			if (mOvertimeAssignmentsCollection != null && mOvertimeAssignmentsCollection.IsDirty)
			{
				// Deleted overtime assignments are removed one row at a time and marked clean.
				// DeletedItems is cleared afterwards so they are not handled again on a later
				// save.
				foreach (var timeOff in mOvertimeAssignmentsCollection.DeletedItems)
				{
					var cmd = aConnection.CreateCommand();
					cmd.CommandText = "DELETE FROM tblCCS_EmployeeOvertimeTypeRelation WHERE EmployeeID = @EmployeeID AND OvertimeTypeID = @OvertimeTypeID";
					mDbWrapper.AddParamWithValue(cmd, "@EmployeeID", ID);
					mDbWrapper.AddParamWithValue(cmd, BusinessObjects.CCS.Overtime.Properties.ID, timeOff.ID);
					cmd.ExecuteNonQuery();
					timeOff.MarkClean();
				}
				mOvertimeAssignmentsCollection.DeletedItems.Clear();
				// Every savable overtime item left in the collection is written as a new relation
				// row.
				foreach (var timeOff in mOvertimeAssignmentsCollection.Cast<BusinessObjects.CCS.Overtime>())
				{
					if (timeOff.IsSavable)
					{
						var cmdIns = aConnection.CreateCommand();
						cmdIns.CommandText = "INSERT INTO tblCCS_EmployeeOvertimeTypeRelation VALUES (@EmployeeID, @OvertimeTypeID)";
						mDbWrapper.AddParamWithValue(cmdIns, "@EmployeeID", ID);
						mDbWrapper.AddParamWithValue(cmdIns, BusinessObjects.CCS.Overtime.Properties.ID, timeOff.ID);
						cmdIns.ExecuteNonQuery();
					}
				}
			}

			// Availability is rewritten in full, and only when the property name held in
			// mAssignedAvailability, upper-cased, is among the changed properties. All of the
			// employee's rows are deleted, then each remaining item is inserted. Clearing
			// DeletedItems is enough because the blanket delete already removed their rows.
			if (mAvailabilityAssignmentsCollection != null && ChangedProperties.Contains(mAssignedAvailability.ToUpper()))
			{
				var cmd = aConnection.CreateCommand();
				cmd.CommandText = "DELETE FROM tblCCS_EmployeeAvailability WHERE EmployeeID = @EmployeeID";
				mDbWrapper.AddParamWithValue(cmd, CCS.Availability.Properties.EmployeeID, ID);
				cmd.ExecuteNonQuery();
				mAvailabilityAssignmentsCollection.DeletedItems.Clear();
				foreach (var availability in mAvailabilityAssignmentsCollection.Cast<CCS.Availability>())
				{
					var cmdIns = aConnection.CreateCommand();
					cmdIns.CommandText = "INSERT INTO tblCCS_EmployeeAvailability VALUES (@EmployeeID, @DayOfWeek, @StartTime, @EndTime)";
					mDbWrapper.AddParamWithValue(cmdIns, CCS.Availability.Properties.EmployeeID, ID);
					mDbWrapper.AddParamWithValue(cmdIns, CCS.Availability.Properties.DayOfWeek, availability.DayOfWeek);
					// Start and end times are stored as tick counts of the time of day. For
					// example, 09:00 becomes 9 × 3600 × 10,000,000 = 324,000,000,000 ticks.
					mDbWrapper.AddParamWithValue(cmdIns, "@StartTime", availability.StartTimeOfDay.Ticks);
					mDbWrapper.AddParamWithValue(cmdIns, "@EndTime", availability.EndTimeOfDay.Ticks);
					cmdIns.ExecuteNonQuery();
				}
			}

			if (mTimeOffAssignmentsCollection != null && mTimeOffAssignmentsCollection.IsDirty)
			{
				// Time-off relations are keyed by employee and time-off type. Deleted ones are
				// removed first, then savable items are inserted if new and updated otherwise.
				foreach (var timeOff in mTimeOffAssignmentsCollection.DeletedItems)
				{
					var cmd = aConnection.CreateCommand();
					cmd.CommandText = "DELETE FROM tblCCS_EmployeeTimeOffTypeRelation WHERE EmployeeID = @EmployeeID AND TimeOffTypeID = @TimeOffTypeID";
					mDbWrapper.AddParamWithValue(cmd, CCS.EmployeeTimeOff.Properties.EmployeeID, ID);
					mDbWrapper.AddParamWithValue(cmd, CCS.EmployeeTimeOff.Properties.TimeOffTypeID, timeOff.TimeOffTypeID);
					cmd.ExecuteNonQuery();
					timeOff.MarkClean();
				}
				mTimeOffAssignmentsCollection.DeletedItems.Clear();
				foreach (var timeOff in mTimeOffAssignmentsCollection.Cast<CCS.EmployeeTimeOff>())
				{
					if (timeOff.IsSavable)
					{
						var cmdIns = aConnection.CreateCommand();
						if (timeOff.IsNew)
						{
							cmdIns.CommandText = "INSERT INTO tblCCS_EmployeeTimeOffTypeRelation VALUES (@EmployeeID, @TimeOffTypeID, @FixedAnnualAccrualAmountOverride, @PercentAccrualAmountOverride, @CarryOverAmountOverride)";
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOff.Properties.EmployeeID, ID);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOff.Properties.TimeOffTypeID, timeOff.TimeOffTypeID);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOff.Properties.FixedAnnualAccrualAmountOverride, timeOff.FixedAnnualAccrualAmountOverride);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOff.Properties.PercentAccrualAmountOverride, timeOff.PercentAccrualAmountOverride);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOff.Properties.CarryOverAmountOverride, timeOff.CarryOverAmountOverride);
							// TimeSpan.MinValue marks "no fixed override". The parameter is added
							// first and then replaced with a database null, so the column is left
							// empty.
							if (timeOff.FixedAnnualAccrualAmountOverride == TimeSpan.MinValue)
							{
								mDbWrapper.SetParamNull(cmdIns, CCS.EmployeeTimeOff.Properties.FixedAnnualAccrualAmountOverride);
							}
							// A percent that EqualsTolerance judges equal to zero within 1e-09 is
							// written as NULL rather than as a zero override.
							if (EqualsTolerance(timeOff.PercentAccrualAmountOverride, 0d, 1e-09))
							{
								mDbWrapper.SetParamNull(cmdIns, CCS.EmployeeTimeOff.Properties.PercentAccrualAmountOverride);
							}
							if (timeOff.CarryOverAmountOverride == TimeSpan.MinValue)
							{
								mDbWrapper.SetParamNull(cmdIns, CCS.EmployeeTimeOff.Properties.CarryOverAmountOverride);
							}
						}
						else
						{
							// The update keeps the employee and type key and overwrites all three
							// override columns, using the same null rules as the insert.
							cmdIns.CommandText = "UPDATE tblCCS_EmployeeTimeOffTypeRelation SET FixedAnnualAccrualAmountOverride = @FixedAnnualAccrualAmountOverride, PercentAccrualAmountOverride = @PercentAccrualAmountOverride, CarryOverAmountOverride = @CarryOverAmountOverride WHERE EmployeeID = @EmployeeID AND TimeOffTypeID = @TimeOffTypeID";
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOff.Properties.EmployeeID, ID);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOff.Properties.TimeOffTypeID, timeOff.TimeOffTypeID);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOff.Properties.FixedAnnualAccrualAmountOverride, timeOff.FixedAnnualAccrualAmountOverride);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOff.Properties.PercentAccrualAmountOverride, timeOff.PercentAccrualAmountOverride);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOff.Properties.CarryOverAmountOverride, timeOff.CarryOverAmountOverride);
							if (timeOff.FixedAnnualAccrualAmountOverride == TimeSpan.MinValue)
							{
								mDbWrapper.SetParamNull(cmdIns, CCS.EmployeeTimeOff.Properties.FixedAnnualAccrualAmountOverride);
							}
							if (EqualsTolerance(timeOff.PercentAccrualAmountOverride, 0d, 1e-09))
							{
								mDbWrapper.SetParamNull(cmdIns, CCS.EmployeeTimeOff.Properties.PercentAccrualAmountOverride);
							}
							if (timeOff.CarryOverAmountOverride == TimeSpan.MinValue)
							{
								mDbWrapper.SetParamNull(cmdIns, CCS.EmployeeTimeOff.Properties.CarryOverAmountOverride);
							}
						}
						cmdIns.ExecuteNonQuery();
					}
				}
			}

			if (mEmployeeTimeOffAmountOverrideCollection != null && mEmployeeTimeOffAmountOverrideCollection.IsDirty)
			{
				// Amount overrides are keyed by employee, time-off type and override date.
				// Deleting a row for one date leaves that type's other dates untouched.
				foreach (var timeOffAmountOverride in mEmployeeTimeOffAmountOverrideCollection.DeletedItems)
				{
					var cmd = aConnection.CreateCommand();
					cmd.CommandText = "DELETE FROM tblCCS_TimeOffOverride WHERE EmployeeID = @EmployeeID AND TimeOffTypeID = @TimeOffTypeID AND OverrideDate = @OverrideDate";
					mDbWrapper.AddParamWithValue(cmd, CCS.EmployeeTimeOffAmountOverride.Properties.EmployeeID, ID);
					mDbWrapper.AddParamWithValue(cmd, CCS.EmployeeTimeOffAmountOverride.Properties.TimeOffTypeID, timeOffAmountOverride.TimeOffTypeID);
					mDbWrapper.AddParamWithValue(cmd, CCS.EmployeeTimeOffAmountOverride.Properties.OverrideDate, timeOffAmountOverride.OverrideDate);
					cmd.ExecuteNonQuery();
					timeOffAmountOverride.MarkClean();
				}
				mEmployeeTimeOffAmountOverrideCollection.DeletedItems.Clear();
				foreach (var timeOffAmountOverride in mEmployeeTimeOffAmountOverrideCollection.Cast<CCS.EmployeeTimeOffAmountOverride>())
				{
					if (timeOffAmountOverride.IsSavable)
					{
						var cmdIns = aConnection.CreateCommand();
						if (timeOffAmountOverride.IsNew)
						{
							cmdIns.CommandText = "INSERT INTO tblCCS_TimeOffOverride VALUES (@EmployeeID, @TimeOffTypeID, @OverrideDate, @NewTimeOffAmount)";
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOffAmountOverride.Properties.EmployeeID, ID);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOffAmountOverride.Properties.TimeOffTypeID, timeOffAmountOverride.TimeOffTypeID);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOffAmountOverride.Properties.OverrideDate, timeOffAmountOverride.OverrideDate);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOffAmountOverride.Properties.OverrideAmount, timeOffAmountOverride.OverrideAmount);
						}
						else
						{
							// Only the amount can change on an existing override; the three key
							// columns select the row.
							cmdIns.CommandText = "UPDATE tblCCS_TimeOffOverride SET NewTimeOffAmount = @NewTimeOffAmount WHERE EmployeeID = @EmployeeID AND TimeOffTypeID = @TimeOffTypeID AND OverrideDate = @OverrideDate";
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOffAmountOverride.Properties.EmployeeID, ID);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOffAmountOverride.Properties.TimeOffTypeID, timeOffAmountOverride.TimeOffTypeID);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOffAmountOverride.Properties.OverrideDate, timeOffAmountOverride.OverrideDate);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeTimeOffAmountOverride.Properties.OverrideAmount, timeOffAmountOverride.OverrideAmount);
						}
						cmdIns.ExecuteNonQuery();
					}
				}
			}

			if (mSkillAssignmentsCollection != null && mSkillAssignmentsCollection.IsDirty)
			{
				// Skill relations are keyed by employee and skill type. The skill level is the
				// only column an update changes.
				foreach (var timeOff in mSkillAssignmentsCollection.DeletedItems)
				{
					var cmd = aConnection.CreateCommand();
					cmd.CommandText = "DELETE FROM tblCCS_EmployeeSkillTypeRelation WHERE EmployeeID = @EmployeeID AND SkillTypeID = @SkillTypeID";
					mDbWrapper.AddParamWithValue(cmd, CCS.EmployeeSkill.Properties.EmployeeID, ID);
					mDbWrapper.AddParamWithValue(cmd, CCS.EmployeeSkill.Properties.SkillTypeID, timeOff.SkillTypeID);
					cmd.ExecuteNonQuery();
					timeOff.MarkClean();
				}
				mSkillAssignmentsCollection.DeletedItems.Clear();
				foreach (var timeOff in mSkillAssignmentsCollection.Cast<CCS.EmployeeSkill>())
				{
					if (timeOff.IsSavable)
					{
						var cmdIns = aConnection.CreateCommand();
						if (timeOff.IsNew)
						{
							cmdIns.CommandText = "INSERT INTO tblCCS_EmployeeSkillTypeRelation VALUES (@EmployeeID, @SkillTypeID, @EmployeeSkillLevel)";
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeSkill.Properties.EmployeeID, ID);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeSkill.Properties.SkillTypeID, timeOff.SkillTypeID);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeSkill.Properties.SkillLevel, timeOff.SkillLevel);
						}
						else
						{
							cmdIns.CommandText = "UPDATE tblCCS_EmployeeSkillTypeRelation SET EmployeeSkillLevel = @EmployeeSkillLevel WHERE EmployeeID = @EmployeeID AND SkillTypeID = @SkillTypeID";
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeSkill.Properties.EmployeeID, ID);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeSkill.Properties.SkillTypeID, timeOff.SkillTypeID);
							mDbWrapper.AddParamWithValue(cmdIns, CCS.EmployeeSkill.Properties.SkillLevel, timeOff.SkillLevel);
						}
						cmdIns.ExecuteNonQuery();
					}
				}
			}

			// The paging state is reset through the backing fields once all saving is done, which
			// is why the dirty flags were captured at the start.
			mExtensionAssignmentHelper.PagingStateHelper.ResetState();
			mAgentAssignmentHelper.PagingStateHelper.ResetState();
			mAccountCodeAssignmentHelper.PagingStateHelper.ResetState();

			// When account codes changed, the first page of assigned items is reloaded using the
			// helper's current page size.
			if (hasAccountCodesDirtied)
			{
				var accountCodesAssigned = AccountCodeAssignmentHelper.Assigned.WhereIsAssignedToEmployee(ID);
				AccountCodeAssignmentHelper.LoadAssigned(1, AccountCodeAssignmentHelper.PagingStateHelper.PageSize);
			}

			// The same first-page reload is done for agents when they changed.
			if (hasMembersDirtied)
			{
				var memberAssigned = AgentAssignmentHelper.Assigned.WhereIsAssignedToEmployee(ID);
				AgentAssignmentHelper.LoadAssigned(1, AgentAssignmentHelper.PagingStateHelper.PageSize);
			}
			// The same first-page reload is done for extensions when they changed.
			if (hasExtensionsDirtied)
			{
				var extensionAssigned = ExtensionAssignmentHelper.Assigned.WhereIsAssignedToEmployee(ID);
				ExtensionAssignmentHelper.LoadAssigned(1, ExtensionAssignmentHelper.PagingStateHelper.PageSize);
			}

			// On a language change, each distinct pre-announce file name of this employee must
			// exist under MediaDir/Recording/[site id]/language/employee id. Otherwise it is
			// copied in from another language folder.
			if (ChangedProperties.Contains("LANGUAGE"))
			{
				// Site-based security comes from the first enterprise record; with no record it is
				// false. The resulting empty path segment drops the site folder, because
				// Path.Combine ignores empty parts.
				var siteBasedSecurity = EnterpriseCollection.GetAll().FirstOrDefault()?.UseSiteBasedSecurity == true;

				var col = new PreAnnounceCollection().Where(PreAnnounce.Properties.EmployeeId, ID).Load();
				var files = col.Select(p => p.Name).Distinct().ToList();
				var langs = Enum.GetValues(typeof(Languages)).OfType<Languages>().ToList();
				foreach (var file in files)
				{
					string path = Path.Combine(jaltaRen.BAL.Settings.Common.MediaDir,
						"Recording",
						siteBasedSecurity ? SiteRefId.ToString() : string.Empty,
						Language.GetStringValue(),
						ID.ToString(),
						file);
					// A recording that already exists for the new language is never touched.
					if (!File.Exists(path))
					{
						// Every language folder is searched, and the copy with the newest
						// LastWriteTime wins. For example, if greet.wav exists under two other
						// languages, the more recently written one is copied. The new language's
						// own candidate cannot match, because its file was just found missing.
						var latestFile = langs
							.Select(l => Path.Combine(jaltaRen.BAL.Settings.Common.MediaDir,
								"Recording",
								siteBasedSecurity ? SiteRefId.ToString() : string.Empty,
								l.GetStringValue(),
								ID.ToString(),
								file))
							.Where(File.Exists)
							.Select(f => new FileInfo(f))
							.OrderByDescending(f => f.LastWriteTime)
							.FirstOrDefault();
						if (latestFile != null)
						{
							var dir = Path.GetDirectoryName(path);
							// The target folder is created when needed, since File.Copy fails on a
							// missing directory.
							if (!Directory.Exists(dir))
							{
								Directory.CreateDirectory(dir);
							}
							// File.Copy is called without overwrite, which is consistent with the
							// existence check above.
							File.Copy(latestFile.FullName, path);
						}
					}
				}
			}
		}
	}
	#endregion
}
