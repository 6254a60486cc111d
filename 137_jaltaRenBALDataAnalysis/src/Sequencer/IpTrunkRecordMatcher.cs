namespace jaltaRen.BAL.DataAnalysis.Sequencer
{
    using jaltaRen.BAL.DataAnalysis.Interfaces;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Holds recent records keyed by CallID; the list keeps insertion order for purging, and the
	/// reference count lets several records share one CallID in the map.
	/// </summary>
	public class IpTrunkRecordMatcher
	{
		// _recordList is used to maintain a FIFO list of used records.
		protected LinkedList<ISMDRRecord> recordList = new LinkedList<ISMDRRecord>();

		// _recordMap is a map to access the records quickly
		protected Dictionary<string, ISMDRRecord> recordMap = new Dictionary<string, ISMDRRecord>();

		// _referenceCountMap maintains a count on the CallID and UAID parts of the SMDR record.
		protected Dictionary<string, int> referenceCountMap = new Dictionary<string, int>();

		/// <summary>
		/// Read once at type load from the global settings; changing the setting afterwards has no
		/// effect unless CutOffAge is set.
		/// </summary>
		private static TimeSpan cutOffAge = TimeSpan.FromMinutes(jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.CallLengthInMinutes);

		/// <summary>
		/// Matches the current SMDR record against those that are in the collection of stored records.
		/// </summary>
		/// <param name="record">The SMDR record that needs to be matched against those in the collection.</param>
		/// <returns>If a match exists, returns that record, otherwise returns null.</returns>
		public ISMDRRecord GetPreviousRecord(ISMDRRecord record)
		{
			ISMDRRecord foundRecord = null;

			if (recordMap.ContainsKey(record.Parser.CallID))
			{
				foundRecord = recordMap[record.Parser.CallID];

				// Check if this is a self referential record. If so, then remove it from the collections, otherwise we
				// will end up with a circular reference
				if (foundRecord != record)
				{
					// Each match consumes one reference to the found CallID, so the map entry
					// survives only while other stored records still share that CallID.
					this.RemoveRecord(foundRecord);
				}
				else
				{
					this.RemoveRecord(foundRecord);
					foundRecord = null;
				}
			}

			// When the CallID lookup missed, or found a record with a higher CallIDSeq than the
			// incoming one, the AssocCallID entry is tried instead and replaces the earlier
			// result.
			if (foundRecord == null || foundRecord.Parser.CallIDSeq > record.Parser.CallIDSeq)
			{
				if (recordMap.ContainsKey(record.Parser.AssocCallID))
				{
					foundRecord = recordMap[record.Parser.AssocCallID];
				}
			}

			return foundRecord;
		}

		public static TimeSpan CutOffAge
		{
			get { return cutOffAge; }
			set { cutOffAge = value; }
		}

		/// <summary>
		/// Stores an SMDR record in the list of records. Records are stored in a Linked list
		/// to optimize lookup and deletes.
		/// </summary>
		/// <param name="record">The record that is stored.</param>
		public void Add(ISMDRRecord record)
		{
			// Do not add records whose CallID's are not populated.
			if (string.IsNullOrEmpty(record.Parser.CallID))
			{
				return;
			}

			this.AddRecordToCollections(record);

			this.IncrementReferenceCount(record);

			// The purge is measured from the new record's time, not the clock, so a batch of
			// historic records is aged against itself. For example, with a cut-off of 60 minutes
			// and a record at 10:30, everything generated before 09:30 is dropped.
			this.RemoveOldRecords(record.Parser.RecordGenerated - CutOffAge);
		}

		/// <summary>
		/// In all likelihood, if one record has been created recently, then
		/// more records are likely to be generated after this point. Hence
		/// any records that are older than the cutOffTime are purged.
		/// </summary>
		/// <param name="cutOffTime"></param>
		public void RemoveOldRecords(DateTime cutOffTime)
		{
			// This stops at the first record that is not old enough, so it relies on records being
			// added roughly in RecordGenerated order; later-added older records behind a newer one
			// stay until it goes.
			while (recordList.First != null && recordList.First.Value.Parser.RecordGenerated < cutOffTime)
			{
				this.RemoveOldRecord();
			}
		}

		public int StoredRecordCount
		{
			get { return recordList.Count; }
		}

		public bool Contains(string callId)
		{
			return recordMap.ContainsKey(callId);
		}

		private void AddRecordToCollections(ISMDRRecord record)
		{
			recordList.AddLast(record);
			// A later record with the same CallID replaces the earlier one in the map while both
			// stay in the list.
			recordMap[record.Parser.CallID] = record;
		}

		private void IncrementReferenceCount(ISMDRRecord record)
		{
			int referenceCount = 0;

			if (referenceCountMap.ContainsKey(record.Parser.CallID))
			{
				referenceCount = referenceCountMap[record.Parser.CallID];
			}

			referenceCountMap[record.Parser.CallID] = referenceCount + 1;
		}

		private void RemoveOldRecord()
		{
			this.RemoveRecord(recordList.First.Value);
			// The list entry is always removed, even when the map entry is kept because other
			// records still reference its CallID.
			recordList.RemoveFirst();
		}

		private void RemoveRecord(ISMDRRecord record)
		{
			if (record != null)
			{
				string callId = record.Parser.CallID;
				if (referenceCountMap.ContainsKey(callId))
				{
					int referenceCount = referenceCountMap[callId] - 1;

					// if count is 0, time to completely remove the CallID from the collections.
					if (referenceCount == 0)
					{
						referenceCountMap.Remove(callId);
						if (recordMap.ContainsKey(callId))
						{
							recordMap.Remove(callId);
							// record has been removed from collections, no further clean-up necessary
						}
					}
					else
					{
						referenceCountMap[callId] = referenceCount;
					}
				}
			}
		}
	}
}
