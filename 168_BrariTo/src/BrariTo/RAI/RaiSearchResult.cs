/*
 * Collects the records of one search result. Raw fields arrive as a flat sequence, and each group
 * produced by Split becomes one RaiDatabaseRecord. Records accumulate across calls, so several
 * batches can fill one result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BrariTo.Extensions;

namespace BrariTo.RAI
{
    public class RaiSearchResult : IEnumerable<RaiDatabaseRecord>
    {
        private readonly List<RaiDatabaseRecord> records;
        private readonly uint expectedRecordCount;

        internal RaiSearchResult(uint expectedRecordCount)
        {
            this.expectedRecordCount = expectedRecordCount;
            // The expected count also sets the list's starting capacity.
            records = new List<RaiDatabaseRecord>((int) this.expectedRecordCount);
        }

        public int RecordCount
        {
            get { return records.Count(); }
        }

        internal bool ReceivedAllResults
        {
            // Uses >= so that more records than expected still count as complete.
            get { return RecordCount >= expectedRecordCount; }
        }

        internal void AddDatabaseFields(IEnumerable<RaiRawDatabaseField> databaseFields, int fieldsPerRecord)
        {
            records.AddRange(databaseFields.Split(fieldsPerRecord)
                                           .Select(recordFields => new RaiDatabaseRecord(recordFields)));
        }

        #region IEnumerable<RaiDatabaseRecord> Members

        public IEnumerator<RaiDatabaseRecord> GetEnumerator()
        {
            foreach (RaiDatabaseRecord raiDatabaseRecord in records)
            {
                yield return raiDatabaseRecord;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
