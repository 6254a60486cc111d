/*
 * Creates, updates and deletes ACD queue paths on a PBX through the Mixml node inherited from
 * MixmlConnectorFacade. Each path uses two tables: an info table with the directory number,
 * reporting number and name, and a data table with agent groups, overflow timers, interflow,
 * recording and DTMF settings. Both constructors call Initialize, which picks the CUS_ or SX2K_
 * table names by GDM mode, so every method depends on it having run. InsertUpdate writes the info
 * row first and then rebuilds the data row through UpdatePathData, UpdatedPathDataTable,
 * UpdateMembers and UpdateRecordingData. Each write clones the fetched row, edits the clone and
 * passes both the original and the clone to UpdateRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Exceptions;
using ma = jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades
{
	public class PathFacade : MixmlConnectorFacade
	{
		/// <summary>
		/// Upper bound, in Mixml minutes, for a recording start delay; UpdateRecordingData replaces
		/// any delay of 55 or more minutes with 55 minutes 1 second.
		/// </summary>
		private const int MaximumRecordingDelayInMins = 54;

		/// <summary>
		/// Set by Initialize to the GDM or non-GDM path info table; every lookup of a path by
		/// directory number goes through it.
		/// </summary>
		private string mInfoTableName;
		/// <summary>
		/// Set by Initialize to the matching path data table, which holds agent groups, timers and
		/// recordings.
		/// </summary>
		private string mDataTableName;

		public PathFacade(string ipAddress, string userName, string password, bool isInGdmMode)
			: base(ipAddress, userName, password, isInGdmMode)
		{
			Initialize(isInGdmMode);
		}

		internal PathFacade(MixmlConnectorNode node, bool isInGdmMode)
			: base(node, isInGdmMode)
		{
			Initialize(isInGdmMode);
		}

		/// <summary>
		/// Adds the path if no info row exists for dialableNumber, otherwise updates it. members
		/// must hold at least one entry: its first item is the primary agent group and is validated
		/// before anything is written, so an unknown primary leaves the PBX untouched. Any
		/// MixmlException is logged and rethrown unchanged.
		/// </summary>
		public void InsertUpdate(string dialableNumber, string reportingNumber, bool shouldUpdateName, PbxDeviceName name, int priority, IList<Tuple<string, TimeSpan>> members, string pathUnavailableAnswerPointDirectoryNumber, InterflowData interflowData, IList<QueueRecordingData> recordingDatas, RepeatRecordingData repeatRecordingData, DtmfReceiverUnavailableData receiverUnavailableData)
		{
			try
			{
				string formattedReportingNumber = FormatReportingNumber(reportingNumber);
				string primaryAgentGroupId = members[0].Item1;
				if (!ValidAgentGroupId(primaryAgentGroupId))
				{
					throw new UnknownAgentGroupException(string.Format("Could not find AgentGroup with id {0}", primaryAgentGroupId));
				}
				if (!this.QueueExists(dialableNumber))
				{
					// Only reached for a new path; the dialable is checked before the info row is
					// inserted.
					AssertDialableIsFree(dialableNumber);
					// The criteria row carries only the directory number, so it is reused as the
					// new info row once the reporting number is added.
					var pathInfoNewRow = FetchCriteria(dialableNumber);
					pathInfoNewRow["Path Reporting Number"] = formattedReportingNumber;

					mMixmlNode.InsertRow(mInfoTableName, pathInfoNewRow);
					UpdateDirectory(dialableNumber, name, shouldUpdateName);
					// For a new path, data settings are written only when a primary id is given;
					// an empty primary leaves the data row untouched.
					if (primaryAgentGroupId != string.Empty)
					{
						UpdatePathData(dialableNumber, members, priority, pathUnavailableAnswerPointDirectoryNumber, interflowData, recordingDatas, repeatRecordingData, receiverUnavailableData);
					}
				}
				else
				{
					// For an existing path, the stored Path Name is read from the current row and
					// passed to UpdateDirectory alongside the new name.
					var existingInfoRow = Get(dialableNumber);
					var updatedDataRow = DataSetUtil.Clone(existingInfoRow);
					updatedDataRow["Path Directory Number"] = dialableNumber;
					updatedDataRow["Path Reporting Number"] = formattedReportingNumber;
					UpdateDirectory(dialableNumber, PbxDeviceName.FromPbx(updatedDataRow["Path Name"].ToString()), name, shouldUpdateName);
					// The info row is written before the data row. Unlike the insert branch, this
					// branch rewrites the data row even when the primary id is empty.
					mMixmlNode.UpdateRow(mInfoTableName, existingInfoRow, updatedDataRow);

					UpdatePathData(dialableNumber, members, priority, pathUnavailableAnswerPointDirectoryNumber, interflowData, recordingDatas, repeatRecordingData, receiverUnavailableData);
				}
			}
			catch (MixmlException e)
			{
				Logger.Log(this, Level.Error, "InsertUpdate - Mixml can't Insert/Update the Queue on PBX, {0}", e);
				throw;
			}
		}
		/// <summary>
		/// UpdatedPathDataTable copies these columns back from the existing row whenever they are
		/// present, so this class never changes these priority values.
		/// </summary>
		private static readonly List<string> mColumnsToReset = new List<string>
		{
			"Primary Agent Skill Group Remote Agent Skill Group Priority",
			"Overflow 1 Agent Skill Group Remote Agent Skill Group Priority",
			"Overflow 2 Agent Skill Group Remote Agent Skill Group Priority",
			"Overflow 3 Agent Skill Group Remote Agent Skill Group Priority"
		};

		/// <summary>
		/// Looks up the data row using the criteria row built from the info table schema, then
		/// hands it to UpdatedPathDataTable for a full rewrite.
		/// </summary>
		private void UpdatePathData(string dialableNumber, IEnumerable<Tuple<string, TimeSpan>> members, int priority, string pathUnavailableAnswerPointDirectoryNumber, InterflowData interflowData, IList<QueueRecordingData> queueRecordingDatas, RepeatRecordingData repeatRecordingData, DtmfReceiverUnavailableData receiverUnavailableData)
		{
			var existingDataRow = mMixmlNode.GetRow(mDataTableName, FetchCriteria(dialableNumber));

			UpdatedPathDataTable(existingDataRow, members, priority, interflowData, pathUnavailableAnswerPointDirectoryNumber, queueRecordingDatas, repeatRecordingData, receiverUnavailableData);
		}

		/// <summary>
		/// Does nothing when no info row exists for the number. Otherwise the stored Path Name
		/// (empty if it cannot be read) and the info row are passed to DeleteEntity.
		/// </summary>
		public void Delete(string dialableNumber, bool shouldUpdateName)
		{
			try
			{
				var row = Get(dialableNumber);
				if (row != null)
				{
					var name = PbxDeviceName.FromPbx(MixmlUtility.ReadField(row, "Path Name", string.Empty));
					DeleteEntity(dialableNumber, name, this.mInfoTableName, shouldUpdateName, row);
				}
			}
			catch (MixmlException e)
			{
				Logger.Log(this, Level.Error, "Delete - Mixml can't delete the Queue on PBX, {0}", e);
				throw;
			}
		}

		/// <summary>
		/// Counts how many of the four agent group id columns in the queue's data row are
		/// non-empty, giving 0 to 4; a missing row yields 0. Example: primary and overflow 1 set,
		/// overflows 2 and 3 blank → 2.
		/// </summary>
		public int NumberOfAssociatedAgentGroupsFor(string queueNumber)
		{
			var numAgentGroups = 0;
			var pathData = mMixmlNode.GetRow(mDataTableName, new ma.SearchPair("Path Directory Number", queueNumber));
			if (pathData != null)
			{
				IncrementOnFieldHavingValue(pathData, "Primary Agent Skill Group ID", ref numAgentGroups);
				IncrementOnFieldHavingValue(pathData, "Overflow 1 Agent Skill Group ID", ref numAgentGroups);
				IncrementOnFieldHavingValue(pathData, "Overflow 2 Agent Skill Group ID", ref numAgentGroups);
				IncrementOnFieldHavingValue(pathData, "Overflow 3 Agent Skill Group ID", ref numAgentGroups);
			}
			return numAgentGroups;
		}

		/// <summary>
		/// Removes agentGroupId from the queue's group slots and moves later slots forward, so
		/// filled slots stay contiguous. Columns 22 to 24 are the slots UpdateOverFlowData writes
		/// for overflows 1 to 3, and column 2 is treated as the slot before them. Example: slots A,
		/// B, C, D with B removed become A, C, D, empty.
		/// </summary>
		public void RemoveAgentGroupToQueueAssociations(string queueNumber, string agentGroupId)
		{
			try
			{
				var dataRow = mMixmlNode.GetRow(mDataTableName, new ma.SearchPair("Path Directory Number", queueNumber));
				if (dataRow != null)
				{
					var updatedDataRow = DataSetUtil.Clone(dataRow);
					// Removing the first slot is refused when no next slot exists to take its
					// place, so a queue is never left without a group.
					if (updatedDataRow[2].ToString() == agentGroupId && updatedDataRow[22].ToString() == string.Empty)
					{
						throw new QueueMissingAgentGroupException("Queue must have at least one agent group");
					}
					if (updatedDataRow[2].ToString() == agentGroupId)
					{
						updatedDataRow[2] = updatedDataRow[22].ToString();
						updatedDataRow[22] = updatedDataRow[23].ToString();
						updatedDataRow[23] = updatedDataRow[24].ToString();
						updatedDataRow[24] = string.Empty;
					}
					else if (updatedDataRow[22].ToString() == agentGroupId)
					{
						updatedDataRow[22] = updatedDataRow[23].ToString();
						updatedDataRow[23] = updatedDataRow[24].ToString();
						updatedDataRow[24] = string.Empty;
					}
					else if (updatedDataRow[23].ToString() == agentGroupId)
					{
						updatedDataRow[23] = updatedDataRow[24].ToString();
						updatedDataRow[24] = string.Empty;
					}
					else if (updatedDataRow[24].ToString() == agentGroupId)
					{
						updatedDataRow[24] = string.Empty;
					}
					// Written even when agentGroupId matched no slot; in that case the row goes
					// back with the same values.
					mMixmlNode.UpdateRow(mDataTableName, dataRow, updatedDataRow);
				}
			}
			catch (MixmlException e)
			{
				Logger.Log(this, Level.Error, "RemoveAgentGroupToQueueAssociations - mixml can't remove the Queue/AgentGroup association on PBX, {0}", e);
				throw;
			}
		}

		/// <summary>
		/// An agent group id paired with the overflow time before calls move to the next group;
		/// built from the caller's tuples and used for the primary slot and each overflow slot.
		/// </summary>
		private class QueueMember
		{
			public readonly string AgentGroupId;
			public readonly TimeSpan OverflowTime;

			public QueueMember(string agentGroupId, TimeSpan overflowTime)
			{
				AgentGroupId = agentGroupId;
				OverflowTime = overflowTime;
			}
		}

		/// <summary>
		/// True when an info row exists for the number.
		/// </summary>
		private bool QueueExists(string dialableNumber)
		{
			var pathData = Get(dialableNumber);
			return pathData != null;
		}

		/// <summary>
		/// Drops a leading P and keeps at most three characters. Example: "P4567" → "4567" → "456";
		/// "12" stays "12".
		/// </summary>
		private static string FormatReportingNumber(string reportingNumber)
		{
			var formattedReportingNumber = reportingNumber;
			if (formattedReportingNumber.StartsWith("P"))
			{
				// remove first digit
				formattedReportingNumber = formattedReportingNumber.Remove(0, 1);
			}
			if (formattedReportingNumber.Length > 3)
			{
				// remove all but the first three digits
				formattedReportingNumber = formattedReportingNumber.Remove(3);
			}
			return formattedReportingNumber;
		}

		/// <summary>
		/// Called from both constructors; GDM mode selects the CUS_ tables, otherwise the SX2K_
		/// tables.
		/// </summary>
		private void Initialize(bool isInGdmMode)
		{
			mInfoTableName = isInGdmMode ? "CUS_ACD2_PATH_INFO" : "SX2K_ACD2_PATH_INFO";
			mDataTableName = isInGdmMode ? "CUS_ACD2_PATH_DATA" : "SX2K_ACD2_PATH_DATA";
		}

		/// <summary>
		/// Writes overflow slot n (1 to 3) by column index: the id goes to 21 + n, the minutes to
		/// 49 + 2(n−1) and the seconds to 50 + 2(n−1). Example: overflow 2 → id at 23, minutes at
		/// 51, seconds at 52. Passing an empty member with zero time clears the slot.
		/// </summary>
		private static void UpdateOverFlowData(DataRow queueData, QueueMember queueMember, int overflowNumber)
		{
			queueData[22 + (overflowNumber - 1)] = queueMember.AgentGroupId;
			var overflowTime = new MixmlTimeSpan(queueMember.OverflowTime);
			queueData[49 + 2 * (overflowNumber - 1)] = overflowTime.MixmlTimeSpanMinutes().ToString();
			queueData[50 + 2 * (overflowNumber - 1)] = overflowTime.MixmlTimeSpanSeconds().ToString();
		}

		/// <summary>
		/// An id is accepted if it is in the local agent group table or passes RemoteNumberExists.
		/// </summary>
		private bool ValidAgentGroupId(string agentGroupId)
		{
			return GroupExistsLocal(agentGroupId) || RemoteNumberExists(agentGroupId);
		}

		private bool GroupExistsLocal(string agentGroupId)
		{
			// Uses the CUS_ agent group table whichever mode the facade is in.
			return HasRecordsFor("CUS_AGENT_GROUP_INFO", new ma.SearchPair("Skill Group ID Number", agentGroupId));
		}

		/// <summary>
		/// A DBNull field converts to an empty string, so both null and blank fields are left
		/// uncounted.
		/// </summary>
		private static void IncrementOnFieldHavingValue(DataRow queueData, string fieldName, ref int number)
		{
			if (queueData[fieldName].ToString() != string.Empty)
			{
				number++;
			}
		}

		/// <summary>
		/// Immutable interflow settings; a zero Time is written as 0 minutes and 0 seconds.
		/// </summary>
		public class InterflowData
		{
			public InterflowData(bool enabled, string aDialableNumber, TimeSpan time, bool usesThisPathPriority, bool allowOverflowToInterflowBeforeTimeOut)
			{
				Enabled = enabled;
				DialableNumber = aDialableNumber;
				Time = time;
				UsesThisPathPriority = usesThisPathPriority;
				AllowOverflowToInterflowBeforeTimeOut = allowOverflowToInterflowBeforeTimeOut;
			}

			public bool Enabled { get; private set; }

			public string DialableNumber { get; private set; }

			public TimeSpan Time { get; private set; }

			public bool UsesThisPathPriority { get; private set; }

			public bool AllowOverflowToInterflowBeforeTimeOut { get; private set; }
		}

		/// <summary>
		/// Immutable repeat-recording settings; a zero Interval is written as 0 minutes and 0
		/// seconds.
		/// </summary>
		public class RepeatRecordingData
		{
			public RepeatRecordingData(bool enabled, TimeSpan interval)
			{
				this.Enabled = enabled;
				this.Interval = interval;
			}

			public bool Enabled { get; private set; }

			public TimeSpan Interval { get; private set; }
		}

		/// <summary>
		/// Immutable settings for when the DTMF receiver is unavailable; Action is stored as its
		/// integer value.
		/// </summary>
		public class DtmfReceiverUnavailableData
		{
			public DtmfReceiverUnavailableData(DtmfReceiverUnavailableAction action, string dialable)
			{
				this.Action = action;
				this.Dialable = dialable;
			}

			public DtmfReceiverUnavailableAction Action { get; private set; }

			public string Dialable { get; private set; }
		}

		/// <summary>
		/// Rebuilds the whole data row from the arguments on a clone and writes it once at the end.
		/// Agent group ids are blanked first and then refilled by UpdateMembers, so groups left out
		/// of members end up empty. Recording slots past recordingDatas.Count are cleared in the
		/// same way. If UpdateMembers throws, nothing is written.
		/// </summary>
		private void UpdatedPathDataTable(DataRow existingDataRow, IEnumerable<Tuple<string, TimeSpan>> members, int priority, InterflowData interflowData, string unavailableAnswerPointDialable, IList<jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueRecordingData> recordingDatas, RepeatRecordingData repeatRecordingData, DtmfReceiverUnavailableData receiverUnavailableData)
		{
			var updatedDataRow = DataSetUtil.Clone(existingDataRow);

			// point all overflows to NULL
			updatedDataRow["Primary Agent Skill Group ID"] = string.Empty;
			updatedDataRow["Overflow 1 Agent Skill Group ID"] = string.Empty;
			updatedDataRow["Overflow 2 Agent Skill Group ID"] = string.Empty;
			updatedDataRow["Overflow 3 Agent Skill Group ID"] = string.Empty;

			updatedDataRow["Path Unavailable Answer Point Directory Number"] = unavailableAnswerPointDialable;
			updatedDataRow["Interflow Enabled"] = MixmlUtility.ToPbxBool(interflowData.Enabled);
			updatedDataRow["Priority"] = priority.ToString();
			// Real-time events are switched on for every path written here.
			updatedDataRow["Path Real Time Events Enabled"] = "1";
			var mixmlInterflowTimeSpan = new MixmlTimeSpan(interflowData.Time);
			// A zero interval writes 0 directly instead of converting through MixmlTimeSpan; the
			// repeat interval below follows the same rule.
			updatedDataRow["Interflow Time Out Minutes"] = Convert.ToString(interflowData.Time != TimeSpan.Zero ? mixmlInterflowTimeSpan.MixmlTimeSpanMinutes() : 0);
			updatedDataRow["Interflow Time Out Seconds"] = Convert.ToString(interflowData.Time != TimeSpan.Zero ? mixmlInterflowTimeSpan.MixmlTimeSpanSeconds() : 0);

			updatedDataRow["Interflow Point Directory Number"] = interflowData.DialableNumber;
			updatedDataRow["Allow Overflow to Interflow Before Time Out"] = MixmlUtility.ToPbxBool(interflowData.AllowOverflowToInterflowBeforeTimeOut);
			updatedDataRow["Interflow To This Path Uses This Path Priority"] = MixmlUtility.ToPbxBool(interflowData.UsesThisPathPriority);

			updatedDataRow["Repeat Last Recording Enabled"] = MixmlUtility.ToPbxBool(repeatRecordingData.Enabled);
			var mixmlRepeatRecordingTimeSpan = new MixmlTimeSpan(repeatRecordingData.Interval);
			updatedDataRow["Last Recording Repeat Interval Minutes"] = repeatRecordingData.Interval != TimeSpan.Zero ? mixmlRepeatRecordingTimeSpan.MixmlTimeSpanMinutes() : 0;
			updatedDataRow["Last Recording Repeat Interval Seconds"] = repeatRecordingData.Interval != TimeSpan.Zero ? mixmlRepeatRecordingTimeSpan.MixmlTimeSpanSeconds() : 0;

			updatedDataRow["DTMF Receiver Unavailable Action"] = (int)receiverUnavailableData.Action;
			updatedDataRow["DTMF Receiver Unavailable Answer Point Directory Number"] = receiverUnavailableData.Dialable;

			// The tuples become QueueMember objects in caller order, and that order decides the
			// primary group and then overflows 1 to 3.
			UpdateMembers(updatedDataRow, members.Select(lGroupMember => new QueueMember(lGroupMember.Item1, lGroupMember.Item2)).ToList());

			//up to 4 recordings
			for (int i = 1; i <= 4; i++)
			{
				// Entries beyond the fourth are ignored.
				if (i <= recordingDatas.Count)
				{
					UpdateRecordingData(updatedDataRow, recordingDatas[i - 1], i);
				}
				else
				{
					//clear the existing values
					UpdateRecordingData(updatedDataRow, new QueueRecordingData(string.Empty, TimeSpan.Zero, 0, false, 0, string.Empty), i);
				}
			}

			// Resetting values for columns that only exist when GDM is enabled, without this protection,
			// when disable GDM and there are values, writing back will fail.
			foreach (var lColumn in mColumnsToReset)
			{
				if (updatedDataRow.Table.Columns.Contains(lColumn))
				{
					updatedDataRow[lColumn] = existingDataRow[lColumn];
				}
			}

			// A single write of all changes, with the fetched row as the original.
			mMixmlNode.UpdateRow(mDataTableName, existingDataRow, updatedDataRow);
			
		}

		/// <summary>
		/// Fills the columns of recording slot number (1 to 4). The start delay is converted only
		/// when a directory number is set; otherwise both delay fields are 0. Example: 60 minutes
		/// from MixmlTimeSpan becomes 55 minutes 1 second, while 54 minutes 30 seconds is kept as
		/// is.
		/// </summary>
		private static void UpdateRecordingData(DataRow updatedDataRow, QueueRecordingData recordingData, int number)
		{
			updatedDataRow[string.Format("Recording {0}: Directory Number", number)] = recordingData.Dialable;
			updatedDataRow[string.Format("Recording {0}: Alternative Recording Device", number)] = recordingData.AlternativeDialable;
			var mixmlStartDelayTimeSpan = new MixmlTimeSpan(recordingData.StartDelay);
			int delayInMixmlMins = 0;
			int delayInMixmlSecs = 0;

			if (!string.IsNullOrEmpty(recordingData.Dialable))
			{
				delayInMixmlMins = mixmlStartDelayTimeSpan.MixmlTimeSpanMinutes();
				delayInMixmlSecs = mixmlStartDelayTimeSpan.MixmlTimeSpanSeconds();
				if (delayInMixmlMins >= MaximumRecordingDelayInMins + 1)
				{
					//to make sure it will be saved to PBX, set it to the maximum value it can hold + 1 sec
					delayInMixmlMins = MaximumRecordingDelayInMins + 1;
					delayInMixmlSecs = 1;
				}
			}

			updatedDataRow[string.Format("Recording {0}: Delay to Start Time Minutes", number)] = delayInMixmlMins;
			updatedDataRow[string.Format("Recording {0}: Delay to Start Time Seconds", number)] = delayInMixmlSecs;
			updatedDataRow[string.Format("Recording {0}: Release Digit Receiver After Recording ", number)] = MixmlUtility.ToPbxBool(recordingData.ReleaseDigitReceiverAfterRecording);
			updatedDataRow[string.Format("Recording {0}: Path Interflow Dialing List ", number)] = recordingData.InterflowDialingList;
			updatedDataRow[string.Format("Recording {0}: Embedded Music Source ", number)] = recordingData.EmbeddedMusicSource;
		}

		/// <summary>
		/// Builds a new, unattached row from the info table schema with only the directory number
		/// set. It serves both as search criteria and as the template for a new info row.
		/// </summary>
		private DataRow FetchCriteria(string dialableNumber)
		{
			var newRow = this.mMixmlNode.ReadTableSchema(mInfoTableName).NewRow();
			newRow["Path Directory Number"] = dialableNumber;
			return newRow;
		}

		/// <summary>
		/// Callers treat a null result as meaning no such path.
		/// </summary>
		private DataRow Get(string dialableNumber)
		{
			return mMixmlNode.GetRow(mInfoTableName, FetchCriteria(dialableNumber));
		}

		/// <summary>
		/// Validates the members and writes them into the row. It throws
		/// QueueMissingAgentGroupException when the list is empty, and UnknownAgentGroupException
		/// for the first id that fails ValidAgentGroupId, before any column is set. Members past
		/// the fourth are ignored, and a null row skips everything. Example: two members → primary
		/// and overflow 1 are set, overflows 2 and 3 are cleared.
		/// </summary>
		private void UpdateMembers(DataRow updatedDataRow, IList<QueueMember> queueMembers)
		{
			var queueMembersCopy = new List<QueueMember>(queueMembers.Count);
			foreach (var member in queueMembers)
			{
				queueMembersCopy.Add(new QueueMember(member.AgentGroupId, member.OverflowTime));
			}

			if (updatedDataRow != null)
			{
				if (queueMembersCopy.Count == 0)
				{
					throw new QueueMissingAgentGroupException("Queues must have at least one agent group member");
				}

				foreach (var lQueueMember in queueMembersCopy.Where(queueMember => !this.ValidAgentGroupId(queueMember.AgentGroupId)))
				{
					throw new UnknownAgentGroupException(string.Format("AgentGroupId {0} was not found", lQueueMember.AgentGroupId));
				}
				// <<<<<<<<<<<<<<<<<<<<<<<<<<<<< first member is primary >>>>>>>>>>>>>>>>>>>>>>>>>>>>>
				updatedDataRow["Primary Agent Skill Group ID"] = queueMembersCopy[0].AgentGroupId;
				var primaryOverflowTime = new MixmlTimeSpan(queueMembersCopy[0].OverflowTime);
					updatedDataRow["Primary Agent Skill Group Overflow Timer Minutes"] = primaryOverflowTime.MixmlTimeSpanMinutes().ToString();
					updatedDataRow["Primary Agent Skill Group Overflow Timer Seconds"] = primaryOverflowTime.MixmlTimeSpanSeconds().ToString();

				// <<<<<<<<<<<<<<<<<<<<<<<<<<<<< then is overflow >>>>>>>>>>>>>>>>>>>>>>>>>>>>>
				for (int overflowNumber = 1; overflowNumber < 4; overflowNumber++)
				{
					// Member index n fills overflow n; slots with no member are cleared so stale
					// groups are not kept.
					if (overflowNumber < queueMembersCopy.Count)
					{
						UpdateOverFlowData(updatedDataRow, queueMembersCopy[overflowNumber], overflowNumber);
					}
					else
					{
						//clear the existing values
						UpdateOverFlowData(updatedDataRow, new QueueMember(string.Empty, TimeSpan.Zero), overflowNumber);
					}
				}
			}
		}
	}
}
