/*
 * Syncs ring groups with two PBX tables through the inherited node. "CUS_RING_GROUP_INFO" holds
 * group settings and "CUS_RING_GROUP_DATA" holds one row per member. InsertUpdate either inserts a
 * new info row after checking that the number is free, or edits a clone of the existing row and
 * updates it. InsertUpdateMembers compares the wanted list with the PBX. It reorders by deleting
 * and reinserting members, treating each insert as appending to the end of its local copy. Public
 * methods log a MixmlException as a warning and rethrow it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Exceptions;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;

using Level = jaltaRen.Framework.Common.Logging.Level;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades
{
	public class RingGroupFacade : MixmlConnectorFacade
	{
		public RingGroupFacade(string aIpAddress, string aUsername, string aPassword, bool aIsInGdmMode) : base(aIpAddress, aUsername, aPassword, aIsInGdmMode)
		{
		}

		internal RingGroupFacade(MixmlConnectorNode aNode, bool aIsInGdmMode) : base(aNode, aIsInGdmMode)
		{
		}

		public void InsertUpdate(string dialable, PbxDeviceName name, bool shouldUpdateName, int classOfService, RingGroupMode mode, TimeSpan callQueuedTimer, TimeSpan cascadeRingTimer, TimeSpan callRingingTimer,
			string overflowPoint, int callCoverageServiceNumber, string failoverIpAddress)
		{
			try
			{
				if (!RingGroupExists(dialable))
				{
					AssertDialableIsFree(dialable);
					// Starts from a fresh search row, so columns not set by EditCriteria keep
					// schema defaults or the "0" values from FetchCriteria.
					DataRow insertCriteria = EditCriteria(dialable, classOfService, mode, callQueuedTimer, cascadeRingTimer, callRingingTimer, overflowPoint, callCoverageServiceNumber, failoverIpAddress);
					mMixmlNode.InsertRow("CUS_RING_GROUP_INFO", insertCriteria);
					UpdateDirectory(dialable, name, shouldUpdateName);
				}
				else
				{
					DataRow ringGroup = Get(dialable);
					// Editing a clone leaves ringGroup with the stored values, which UpdateRow
					// uses as the key while updateCriteria carries the new ones.
					DataRow updateCriteria = EditCriteria(DataSetUtil.Clone(ringGroup), classOfService, mode, callQueuedTimer, cascadeRingTimer, callRingingTimer, overflowPoint, callCoverageServiceNumber, failoverIpAddress);
					// The old name comes from the stored row; on this path the directory is
					// updated before the row, unlike the insert path.
					UpdateDirectory(dialable, PbxDeviceName.FromPbx(ringGroup["Ring Group Name"].ToString()), name, shouldUpdateName);
					mMixmlNode.UpdateRow("CUS_RING_GROUP_INFO", ringGroup, updateCriteria);
				}
			}
			catch (MixmlException mMixmlException)
			{
				Logger.Log(this, Level.Warning, "InsertUpdate failed on RingGroup {0}:  {1}", dialable, mMixmlException);
				throw;
			}
		}

		/// <summary>
		/// Does nothing when the ring group does not exist; the name falls back to "" through
		/// ReadField.
		/// </summary>
		public void Delete(string number, bool shouldUpdateName)
		{
			try
			{
				var ringGroupRow = Get(number);

				if (ringGroupRow != null)
				{
					var ringGroupName = PbxDeviceName.FromPbx(ringGroupRow.ReadField("Ring Group Name", ""));

					DeleteEntity(number, ringGroupName, "CUS_RING_GROUP_INFO", shouldUpdateName, ringGroupRow);
				}
			}
			catch (MixmlException mMixmlException)
			{
				Logger.Log(this, Level.Warning, "Delete failed for RingGroup {0}:  {1}", number, mMixmlException);
				throw;
			}
		}

		public void InsertUpdateMembers(string ringGroupNumber, IList<string> members)
		{
			try
			{
				// Current members in the order FindRows returns them; this list is kept in step
				// with every insert and delete below.
				IList<string> pbxMembers = GetMembers(ringGroupNumber);

				members.Where(member => !pbxMembers.Contains(member)).ForEach(aNewMember =>
				{
					InsertMember(ringGroupNumber, aNewMember);
					pbxMembers.Add(aNewMember);
				});

				// ToList copies the list first, because removing from pbxMembers while enumerating
				// it would throw InvalidOperationException.
				pbxMembers.ToList().Where(pbxMember => !members.Contains(pbxMember)).ForEach(memberToDelete =>
				{
					DeleteMember(ringGroupNumber, memberToDelete);
					pbxMembers.Remove(memberToDelete);
				});

				// Ordering pass: when the next wanted member sits earlier in the PBX list, it is
				// moved to the end. For wanted [A,B,C] and PBX [C,A,B], A is at 1 and B at 2, so
				// nothing moves. Then B is at 2 and C at 0, so C is deleted and reinserted, giving
				// [A,B,C].
				for (var memberIndex = 0; memberIndex < members.Count; memberIndex++)
				{
					var desiredMemberToAdd = members[memberIndex];
					var pbxMemberIndex = pbxMembers.IndexOf(desiredMemberToAdd);

					// A wanted member still missing is inserted and appended, and comparison moves
					// on to the next index.
					if (pbxMemberIndex == -1)
					{
						InsertMember(ringGroupNumber, desiredMemberToAdd);
						pbxMembers.Add(desiredMemberToAdd);
						continue;
					}

					// The last wanted member has no successor to compare against.
					if (memberIndex + 1 >= members.Count)
					{
						continue;
					}

					var memberAfter = members[memberIndex + 1];
					var pbxMemberAfterIndex = pbxMembers.IndexOf(memberAfter);

					if (pbxMemberAfterIndex != -1 && pbxMemberAfterIndex < pbxMemberIndex)
					{
						DeleteMember(ringGroupNumber, memberAfter);
						pbxMembers.Remove(memberAfter);
						InsertMember(ringGroupNumber, memberAfter);
						pbxMembers.Add(memberAfter);
					}
				}
			}
			catch (MixmlException mMixmlException)
			{
				Logger.Log(this, Level.Warning, "InsertUpdateMembers failed for RingGroup {0}:  {1}", ringGroupNumber, mMixmlException);
				throw;
			}
		}

		public void DeleteMember(string ringGroupNumber, string memberNumber)
		{
			try
			{
				var member = GetMember(ringGroupNumber, memberNumber);

				if (member != null)
				{
					mMixmlNode.DeleteRow("CUS_RING_GROUP_DATA", member);
				}
			}
			catch (MixmlException mMixmlException)
			{
				Logger.Log(this, Level.Warning, "DeleteMember failed for RingGroup {0} member number {1}:  {2}", ringGroupNumber, memberNumber, mMixmlException);
				throw;
			}
		}

		/// <summary>
		/// First row matching both the group and the member number, or null when none matches.
		/// </summary>
		private DataRow GetMember(string ringGroupNumber, string memberNumber)
		{
			return
				mMixmlNode.FindRows("CUS_RING_GROUP_DATA",
					new SearchPair("Ring Group", ringGroupNumber),
					new SearchPair("Number", memberNumber)).FirstOrDefault();
		}

		private IList<string> GetMembers(string ringGroupId)
		{
			// Member numbers of the group, using "" as the ReadField fallback for the "Number"
			// column.
			return mMixmlNode.FindRows("CUS_RING_GROUP_DATA", new SearchPair("Ring Group", ringGroupId)).Select(aRow => aRow.ReadField("Number", "")).ToList();
		}

		private DataRow Get(string dialable)
		{
			return mMixmlNode.GetRow("CUS_RING_GROUP_INFO", FetchCriteria(dialable));
		}

		/// <summary>
		/// Setting a column the schema lacks would make the DataRow indexer throw
		/// ArgumentException. So only the listed columns present in this schema are set to "0".
		/// </summary>
		private DataRow FetchCriteria(string dialable)
		{
			var lInfoSchema = mMixmlNode.ReadTableSchema("CUS_RING_GROUP_INFO");
			var lCriteria = lInfoSchema.NewRow();
			lCriteria["Ring Group"] = dialable;

			new List<string> { "Ring Group Type", "Call Queued Timer - Minutes", "Call Queued Timer - Seconds", "Call Coverage Service Number", "Predictive Overflow Average Call Duration - Minutes", "Predictive Overflow Average Call Duration - Seconds" }.Where(aDummyField => lInfoSchema.Columns.Contains(aDummyField)).ForEach(aDummyField => lCriteria[aDummyField] = "0");
			return lCriteria;
		}

		private bool RingGroupExists(string dialable)
		{
			return Get(dialable) != null;
		}

		private DataRow EditCriteria(string dialable, int classOfService, RingGroupMode mode, TimeSpan callQueuedTimer, TimeSpan cascadeRingTimer, TimeSpan callRingingTimer, string overflowPoint, int callCoverageServiceNumber, string failoverIpAddress)
		{
			return EditCriteria(FetchCriteria(dialable), classOfService, mode, callQueuedTimer, cascadeRingTimer, callRingingTimer, overflowPoint, callCoverageServiceNumber, failoverIpAddress);
		}

		private DataRow EditCriteria(DataRow ringGroupRow, int classOfService, RingGroupMode mode, TimeSpan callQueuedTimer, TimeSpan cascadeRingTimer, TimeSpan callRingingTimer, string overflowPoint, int callCoverageServiceNumber, string failoverIpAddress)
		{
			// Timers are truncated to whole seconds, e.g. 90.7 s becomes 90.
			ringGroupRow["Ring Group Mode"] = (int)mode;
			ringGroupRow["Cascade Ring Timer"] = (int)cascadeRingTimer.TotalSeconds;
			ringGroupRow["Call Ringing Timer"] = (int)callRingingTimer.TotalSeconds;
			ringGroupRow["Overflow Point"] = overflowPoint;
			// Schemas that split the queued timer into minutes and seconds use MixmlTimeSpan;
			// other schemas use a single seconds column.
			if (ringGroupRow.Table.Columns.Contains("Call Queued Timer - Minutes"))
			{
				var lMixmlTimeSpan = new MixmlTimeSpan(callQueuedTimer);
				ringGroupRow["Call Queued Timer - Minutes"] = lMixmlTimeSpan.MixmlTimeSpanMinutes();
				ringGroupRow["Call Queued Timer - Seconds"] = lMixmlTimeSpan.MixmlTimeSpanSeconds();
			}
			else
			{
				ringGroupRow["Call Queued Timer"] = (int)callQueuedTimer.TotalSeconds;
			}
			// -1 clears the day and both night class-of-service columns to DBNull; any other value
			// is written to all three.
			if (classOfService == -1)
			{
				ringGroupRow["Class of Service - Day"] = DBNull.Value;
				ringGroupRow["Class of Service - Night1"] = DBNull.Value;
				ringGroupRow["Class of Service - Night2"] = DBNull.Value;
			}
			else
			{
				ringGroupRow["Class of Service - Day"] = classOfService;
				ringGroupRow["Class of Service - Night1"] = classOfService;
				ringGroupRow["Class of Service - Night2"] = classOfService;
			}
			// Only schemas with this column receive the coverage number; otherwise the argument is
			// ignored.
			if (ringGroupRow.Table.Columns.Contains("Call Coverage Service Number"))
			{
				ringGroupRow["Call Coverage Service Number"] = callCoverageServiceNumber;
			}
			// The failover IP address is converted through the inherited GetFailoverId before it
			// is stored.
			ringGroupRow["Secondary Element"] = GetFailoverId(failoverIpAddress);
			return ringGroupRow;
		}

		/// <summary>
		/// Member row with only the group and member numbers set; InsertMember inserts it as is.
		/// </summary>
		private DataRow FetchMemberCriteria(string ringGroupDialable, string memberDialable)
		{
			DataRow lMemberCriteria = mMixmlNode.ReadTableSchema("CUS_RING_GROUP_DATA").NewRow();
			lMemberCriteria["Ring Group"] = ringGroupDialable;
			lMemberCriteria["Number"] = memberDialable;
			return lMemberCriteria;
		}

		private void InsertMember(string ringGroupDialable, string memberDialable)
		{
			mMixmlNode.InsertRow("CUS_RING_GROUP_DATA", FetchMemberCriteria(ringGroupDialable, memberDialable));
		}
	}
}
