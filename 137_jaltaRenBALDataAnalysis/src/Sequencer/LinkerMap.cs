namespace jaltaRen.BAL.DataAnalysis.Sequencer
{
    using jaltaRen.BAL.DataAnalysis.AdvancedInspection;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
	using System.Collections.Generic;

	/// <summary>
	/// Remembers which record precedes each linked record and which records were released, until
	/// Reset clears all three collections.
	/// </summary>
	public class LinkerMap
	{
		private Dictionary<ulong, ulong> previousRecordMap = new Dictionary<ulong, ulong>();
		private Dictionary<ulong, ISMDRRecord> lookupMap = new Dictionary<ulong, ISMDRRecord>();

		private List<ulong> releasedRecords = new List<ulong>();

		#region ILink Members

		public void Link(ISMDRRecord record, ISMDRRecord previousRecord)
		{
			if (record != null)
			{
				this.lookupMap[RecordKeyGenerator.GetRecordKey(record)] = record;
			}
            
			if (previousRecord != null)
			{
				//we will not use previousRecord.RecordKey property because it may not be unique and then the risk
				//of replacing records is extremely high
				this.lookupMap[RecordKeyGenerator.GetRecordKey(previousRecord)] = previousRecord;
				// Keys come from RecordKeyGenerator for both records; this entry is written only
				// when a previous record exists, so an unlinked record has no previous key.
				this.previousRecordMap[RecordKeyGenerator.GetRecordKey(record)] = RecordKeyGenerator.GetRecordKey(previousRecord);
			}
		}

		public ISMDRRecord PreviousRecord(ISMDRRecord record)
		{
			ulong previousRecordKey;
			ISMDRRecord previousRecord = null;

			// Both lookups must succeed; a previous key whose record is absent from lookupMap
			// yields null.
			if (this.previousRecordMap.TryGetValue(RecordKeyGenerator.GetRecordKey(record), out previousRecordKey) && this.lookupMap.TryGetValue(previousRecordKey, out previousRecord))
			{
				return previousRecord;
			}
			return null;
		}

		public void Release(ISMDRRecord record)
		{
			// release can occur during tear-down phase of stat generation, in which case
			// the incoming SMDR record may be null. Rather than throw exception because the
			// release record does not exist, we simply skip this.

			if (record != null)
			{
				// Stored in a list, so releasing the same record twice adds a duplicate key, and
				// IsAlreadyReleased scans the whole list.
				releasedRecords.Add(RecordKeyGenerator.GetRecordKey(record));
			}
		}

		public bool IsAlreadyReleased(ISMDRRecord record)
		{
			return record != null && this.releasedRecords.Contains(RecordKeyGenerator.GetRecordKey(record));
		}

		public void Reset()
		{
			this.releasedRecords.Clear();
			this.previousRecordMap.Clear();
			this.lookupMap.Clear();
		}

		#endregion
	}
}
