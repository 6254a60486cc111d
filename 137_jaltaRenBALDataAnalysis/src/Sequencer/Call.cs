/*
 * Groups the SMDR records that belong to one telephone call and keeps them in start-time order as
 * they arrive. Later it rebuilds that order as a chain linked by call ID, associated call ID and
 * call ID sequence number. Add links each record back to this call and collects its call IDs as
 * keys. Sequence picks a head with GetFirstRecord, follows NextRecord until no link is found, then
 * SetTerminatingDevice classifies where the call ended. AnalyzeCall must run once all records are
 * added, since it sequences first and then derives times, duration and the core record from the
 * final order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Sequencer
{
	public class Call
	{
		private int m_duration;
		private readonly Dictionary<string, string> m_keys = new Dictionary<string, string>();
		private DateTime m_endTime;
		private List<ISMDRRecord> m_records = new List<ISMDRRecord>();
		private bool m_sequenced;
		private DateTime m_startTime;
		private bool m_terminatingAgent;
		private bool m_terminatingAutoAtt;
		private bool m_terminatingExtension;
		private ISMDRRecord m_terminatingRecord;
		private bool m_terminatingVoiceMail;

		/// <summary>
		/// Shared by every Call instance: each constructor takes the current value and then
		/// increments it, so the first Call gets 0.
		/// </summary>
		private static int Identifier;

		internal Call()
		{
			CoreRecord = null;
			// This number alone drives HashKey, GetHashCode and Equals, so two Calls holding the
			// same records are still different calls.
			UniqueIdentifier = Identifier++;
		}

		internal Call(ISMDRRecord record) : this()
		{
			Add(record);
		}

		internal int UniqueIdentifier { get; private set; }
		/// <summary>
		/// Returns a new array copy of the key values (each value equals its key), so a caller can
		/// loop over it while removing those keys from another dictionary.
		/// </summary>
		internal string[] Keys
		{
			get
			{
				var keys = new string[m_keys.Values.Count];
				m_keys.Values.CopyTo(keys, 0);
				return keys;
			}
		}

		/// <summary>
		/// Inserts by RecordStarted, like an insertion sort: with existing starts 10:00 and 10:05,
		/// a record starting 10:03 lands at index 1. A record with an equal start goes after the
		/// existing ones because the test is strict less-than.
		/// </summary>
		public void Add(ISMDRRecord record)
		{
			// Avoid duplicating record
			if (m_records.Contains(record))
				return;
			// sort records by time
			var i = 0;
			for (; i < m_records.Count; i++)
			{
				if (record.Parser.RecordStarted < m_records[i].Parser.RecordStarted)
				{
					m_records.Insert(i, record);
					break;
				}
			}
			// Also reached when the list is empty or no later record exists, so the record is
			// appended at the end.
			if (i == m_records.Count)
				m_records.Add(record);

			record.AssociatedCall = this;
			// The dictionary maps each ID to itself, so a repeated ID from several records is
			// stored once.
			m_keys[record.Parser.CallID] = record.Parser.CallID;
			if (record.Parser.IsAssocCallIDValid)
				m_keys[record.Parser.AssocCallID] = record.Parser.AssocCallID;

			// m_endTime starts at DateTime.MinValue, so the first record always sets it; after
			// that it only moves later.
			if (record.Parser.RecordGenerated > m_endTime)
				m_endTime = record.Parser.RecordGenerated;
		}

		/// <summary>
		/// Runs Sequence, then takes the start from the head record and the end from the last
		/// record's generation time. Duration drops fractions: 10:00:00 to 10:02:30.9 gives 150.
		/// The core record is the first ACD record in chain order, or else the last record, and it
		/// receives the head's DNIS digits. With no records nothing changes; the result is always
		/// true.
		/// </summary>
		public bool AnalyzeCall()
		{
			Sequence();

			if (m_records.Count > 0)
			{
				DNISDevice = m_records[0].DNISDigits;
				m_startTime = m_records[0].Parser.RecordStarted;
				m_endTime = m_records[m_records.Count - 1].Parser.RecordGenerated;
				var ts = m_endTime - m_startTime;
				m_duration = (int) ts.TotalSeconds;
				CoreRecord = null;
				foreach (var record in m_records)
				{
					if (record.IsACDCall)
					{
						CoreRecord = record;
						break;
					}
				}
				if (CoreRecord == null)
					CoreRecord = m_records[m_records.Count - 1];
				CoreRecord.DNISDigits = DNISDevice;
			}
			return true;
		}

		/// <summary>
		/// Adds each record's time to answer and talk time, skipping negative values. A record with
		/// 5 and 60 plus one with -1 and 30 gives 95. The loop stops at the first null entry.
		/// </summary>
		public int CalcTotalCallDurationSecs()
		{
			var totalDuration = 0;
			for (var i = 0; i < m_records.Count; i++)
			{
				if (m_records[i] == null)
					break;
				var ttansSecs = m_records[i].Parser.TimeToAnswerSecs;
				if (ttansSecs >= 0)
					totalDuration += ttansSecs;
				var talkTime = m_records[i].Parser.CallDurationTotalSecs;
				if (talkTime >= 0)
					totalDuration += talkTime;
			}
			return totalDuration;
		}

		public ISMDRRecord CoreRecord { get; private set; }
		public DNISDigits DNISDevice { get; private set; }
		public int Duration
		{
			get { return m_duration; }
		}
		public DateTime EndTime
		{
			get { return m_endTime; }
		}
		/// <summary>
		/// Index 0 of the current list, which is the earliest start before Sequence and the chain
		/// head after it; an empty call throws ArgumentOutOfRangeException.
		/// </summary>
		public ISMDRRecord FirstRecord
		{
			get { return m_records[0]; }
		}

		/// <summary>
		/// Returns the first record in list order whose parser reports an inbound call. The result
		/// is null before sequencing or when none matches, and an exception is logged with null
		/// returned.
		/// </summary>
		public IRecord GetFirstInboundRecord()
		{
			IRecord record = null;
			try
			{
				if (m_sequenced && m_records != null)
				{
					foreach (var r in m_records)
					{
						if (r.IsSMDR())
						{
							ISMDRRecord sr = r.SMDRCast();
							if (sr != null)
							{
								if (sr.Parser.IsInboundCall)
								{
									record = r;
									break;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
			}
			return record;
		}

		public ISMDRRecord GetMatchingRecord(ISMDRRecord record)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public Queue GetQueue()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		public string HashKey
		{
			get { return UniqueIdentifier.ToString(); }
		}
		public bool IsTerminatingAgent
		{
			get { return m_terminatingAgent; }
		}
		public bool IsTerminatingAutoAtt
		{
			get { return m_terminatingAutoAtt; }
		}
		public bool IsTerminatingExtension
		{
			get { return m_terminatingExtension; }
		}
		public bool IsTerminatingVoiceMail
		{
			get { return m_terminatingVoiceMail; }
		}
		public IList<ISMDRRecord> RecordList
		{
			get { return m_records; }
		}

		/// <summary>
		/// Order is judged by position in RecordList; it throws if either record is not in this
		/// call.
		/// </summary>
		public bool IsEarlier(ISMDRRecord r1, ISMDRRecord r2)
		{
			if (Sequenced)
			{
				var idx1 = RecordList.IndexOf(r1);
				var idx2 = RecordList.IndexOf(r2);
				if (idx1 < 0)
					throw new Exception("Record 1 not found in call sequence");
				if (idx2 < 0)
					throw new Exception("Record 2 not found in call sequence");
				return (idx1 < idx2);
			}
			throw new Exception("Call is not sequenced, cannot execute comparison");
		}

		/// <summary>
		/// Runs only once per call. The head gets SequenceNum 1, and each record NextRecord finds
		/// for the current tail gets the next number. Records that cannot be linked are appended by
		/// SequencedCleanup. An empty call leaves m_sequenced false. Exceptions are logged and then
		/// rethrown to the caller.
		/// </summary>
		public bool Sequence()
		{
			if (m_sequenced)
				return true;
			var list = new List<ISMDRRecord>();
			try
			{
				var rec = GetFirstRecord();
				if (rec != null)
				{
					rec.SequenceNum = 1;
					list.Add(rec);
					// Removing chained records shrinks the pool that NextRecord searches, so no
					// record is chained twice and the loop ends once the pool is empty.
					m_records.Remove(rec);
					var i = 0;
					while (i < m_records.Count)
					{
						var last = list[list.Count - 1];
						var next = NextRecord(last);
						if (next != null)
						{
							next.SequenceNum = list.Count + 1;
							list.Add(next);
							m_records.Remove(next);
						}
						else
						{
							SequencedCleanup(list);
							break;
						}
					}
					m_sequenced = true;
					// From here m_records is the chained list, and the emptied original pool is
					// dropped.
					m_records = list;
					SetTerminatingDevice();
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
				throw;
			}
			return true;
		}
		public bool Sequenced
		{
			get { return true; }
		}
		public DateTime StartTime
		{
			get { return m_startTime; }
		}

		public override int GetHashCode()
		{
			return UniqueIdentifier;
		}

		public override bool Equals(object obj)
		{
			return obj != null && obj.GetType() == typeof (Call) && ((Call) obj).UniqueIdentifier == UniqueIdentifier;
		}

		// Initial record linkages may vary, call this to ensure the 
		// first record in a call has the correct call id sequence
		private ISMDRRecord GetFirstRecord()
		{
			if (m_records.Count == 1)
				return m_records[0];
			ISMDRRecord found = null;
			foreach (var record in m_records)
			{
				if (found == null)
				{
					found = record;
					continue;
				}
				if (found.Parser.CallIDSeq == record.Parser.CallIDSeq)
				{
					if (found.Parser.RecordStarted > record.Parser.RecordStarted)
					{
						found = record;
					}
				}
				else if (found.Parser.CallIDSeq > record.Parser.CallIDSeq)
				{
					if (found.Parser.RecordGenerated > record.Parser.RecordStarted || found.Parser.CallID == record.Parser.CallID)
						found = record;
				}
			}
			if (found != null)
				return found;
			return null;
		}

		/// <summary>
		/// True when some other record has a valid CallID and AssocCallID that differ and shares
		/// this record's CallID.
		/// </summary>
		private bool FirstRecord_MatchCallID(ISMDRRecord record)
		{
			foreach (var sr in m_records)
			{
				if (!ReferenceEquals(sr, record))
				{
					if (sr.Parser.IsCallIDValid && sr.Parser.IsAssocCallIDValid && (sr.Parser.CallID != sr.Parser.AssocCallID) && (record.Parser.CallID == sr.Parser.CallID))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Candidates are tried in this order: same CallID and same sequence; same CallID and
		/// sequence plus one; AssocCallID equal to the previous CallID; same CallID with the lowest
		/// higher sequence. Only unchained records are searched. Null ends the chain.
		/// </summary>
		private ISMDRRecord NextRecord(ISMDRRecord prevrecord)
		{
			// Look for a direct link first
			foreach (var r in m_records)
			{
				if (!ReferenceEquals(r, prevrecord))
				{
					if (r.Parser.CallID == prevrecord.Parser.CallID)
					{
						if (prevrecord.Parser.CallIDSeq.CompareTo(r.Parser.CallIDSeq) == 0)
						{
							return r;
						}
					}
				}
			}

			// Now look for sequence is next in line
			foreach (var r in m_records)
			{
				if (!ReferenceEquals(r, prevrecord) && (r.Parser.CallIDSeq - prevrecord.Parser.CallIDSeq) == 1 && r.Parser.CallID == prevrecord.Parser.CallID)
					return r;
			}

			// Now look for a record with a matching "assoc" id
			foreach (var r in m_records)
			{
				if (!ReferenceEquals(r, prevrecord) && r.Parser.IsAssocCallIDValid && r.Parser.AssocCallID == prevrecord.Parser.CallID)
				{
					return r;
				}
			}

			// Fallback to a record sequence id greater than prev record with the lowest sequence id
			ISMDRRecord result = null;
			foreach (var r in m_records)
			{
				if (!ReferenceEquals(r, prevrecord))
				{
					var diff = r.Parser.CallIDSeq - prevrecord.Parser.CallIDSeq;
					if (diff >= 1 && r.Parser.CallID == prevrecord.Parser.CallID)
					{
						// find the lowest number
						if (result == null || (result.Parser.CallIDSeq - r.Parser.CallIDSeq) >= 1)
							result = r;
					}
				}
			}
			if (result != null)
				return result;

			// Fallback to a record sequence id greater than prev record with the lowest sequence id
			result = null;
			foreach (var r in m_records)
			{
				if (!ReferenceEquals(r, prevrecord))
				{
					var diff = r.Parser.CallIDSeq - prevrecord.Parser.CallIDSeq;
					if (diff >= 1 && r.Parser.CallID == prevrecord.Parser.CallID)
					{
						// find the lowest number
						if (result == null || (result.Parser.CallIDSeq - r.Parser.CallIDSeq) >= 1)
							result = r;
					}
				}
			}
			if (result != null)
			{
				return result;
			}

			// Can't sequence call with remaining records
			return null;
		}

		/// <summary>
		/// Moves the leftover records in their existing start-time order, marking each with
		/// SequenceNum -1 so they are not numbered links.
		/// </summary>
		private void SequencedCleanup(List<ISMDRRecord> sequencedRecordList)
		{
			while (m_records.Count > 0)
			{
				var record = m_records[0];
				record.SequenceNum = -1;
				sequencedRecordList.Add(record);
				m_records.Remove(record);
			}
		}

		/// <summary>
		/// Searches for a terminating record from the end, first skipping no records, then one,
		/// then two, and so on. The first one whose called party is an agent, a voicemail trunk or
		/// a voice extension sets exactly one flag. On a voicemail trunk, another record that is a
		/// continuing call means voicemail, otherwise auto attendant. Returns false when no pass
		/// classifies.
		/// </summary>
		private bool SetTerminatingDevice()
		{
			try
			{
				for (var skipRecords = 0; skipRecords < m_records.Count; skipRecords++)
				{
					SetTerminatingRecord(skipRecords);
					if (m_terminatingRecord != null)
					{
						var td = m_terminatingRecord.CalledParty;
						if (td != null)
						{
							if (td.Type == DeviceTypes.Agent)
							{
								m_terminatingAgent = true;
								return true;
							}
							if (td.Type == DeviceTypes.Trunk)
							{
								var trunk = td as Trunk;
								if (trunk != null && trunk.VoiceMailTrunk)
								{
									//voicemail or auto-attendant
									foreach (var record in m_records)
									{
										if (record.IsContinuingCall)
										{
											if (!ReferenceEquals(record, m_terminatingRecord))
											{
												m_terminatingVoiceMail = true;
												return true;
											}
										}
									}
									m_terminatingAutoAtt = true;
									return true;
								}
							}
							if (td.Type == DeviceTypes.VoiceExtension)
							{
								m_terminatingExtension = true;
								return true;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Warn, "{0} {1}", ex.Message, ex.StackTrace);
			}
			return false;
		}

		private void SetTerminatingRecord(int recordsToSkip)
		{
			try
			{
				if (m_records.Count > 0)
				{
					m_terminatingRecord = null;
					ISMDRRecord cur;
					// The start index is the last index minus the skip count; with 5 records and a
					// skip of 2, the scan starts at index 2 and runs down to 0.
					for (var i = m_records.Count - 1 - recordsToSkip; i >= 0; i--)
					{
						cur = m_records[i];
						if (IsTerminatingRecord(cur))
						{
							m_terminatingRecord = cur;
							return;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Warn, "{0} {1}", ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// Outbound and route-optimized records are rejected. A record whose third party is a trunk
		/// is rejected when an earlier inbound continuing record was called from the same trunk,
		/// meaning the same MediaServer instance and ID. A record not in the list, or one that
		/// throws, counts as terminating.
		/// </summary>
		private bool IsTerminatingRecord(ISMDRRecord record)
		{
			try
			{
				if (record == null)
					return false;
				if (record.Parser.IsInboundCall == false)
					return false;
				if (record.IsRouteOptimizedCall)
					return false;
				// when ThirdParty is trunk, find record with continuing call by the same trunk
				// the trunks are the same if they have same media server and id
				if (record.ThirdParty != null && record.ThirdParty.Type == DeviceTypes.Trunk)
				{
					int idx = m_records.IndexOf(record);
					if (idx < 0) return true;

					for (int i = 0; i < idx; i++)
					{
						ISMDRRecord pr = m_records[i];
						if (pr.Parser.IsInboundCall && pr.IsContinuingCall && pr.CallingParty != null && pr.CallingParty.Type == DeviceTypes.Trunk)
						{
							Trunk t1 = record.ThirdParty as Trunk;
							Trunk t2 = pr.CallingParty as Trunk;
							if (t2 != null && t1 != null && ReferenceEquals(t2.MediaServer, t1.MediaServer) && t2.ID == t1.ID)
								return false;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return true;
		}
	}
}
