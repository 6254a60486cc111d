/*
 * Wraps a list of CallRecord objects for enumeration and indexed access, and can flatten them into
 * a DataTable with one row per record. ConstructTable defines the columns from the name constants,
 * and AddRecordTo fills each row through the same constants, so the two must stay in step. Changes
 * are accepted before the table is returned, so its rows start out Unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace jaltaRen.CallRecording
{
    [Serializable]
    public class CallRecordCollection : IEnumerable<CallRecord>
    {
        private const string cCallId = "Call Id";
        private const string cSegmentId = "Segment Id";
        private const string cRecordingFile = "Recording File";
        private const string cRecordingUrl = "Recording Url";
        private const string cEnded = "Ended";
        private const string cStarted = "Started";
        private const string cDuration = "Duration";
        private const string cAgentName = "Agent Name";
        private const string cDirection = "Direction";
        private const string cCallerName = "Caller Name";
        private const string cCallerNumber = "Caller Number";
        private const string cDialedNumber = "Dialed Number";
        private const string cExtension = "Extension";
        private const string cCanPlay = "Is Available";
        /// <summary>
        /// Holds the caller's list or array itself, not a copy, so later changes to it show through
        /// this collection.
        /// </summary>
        private readonly IList<CallRecord> mCallRecords;

        public IEnumerator<CallRecord> GetEnumerator()
        {
            return mCallRecords.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public CallRecordCollection(params CallRecord[] aCallRecords)
        {
            // A params array is stored as passed; calling with no arguments gives an empty
            // collection.
            mCallRecords = aCallRecords;
        }

        public CallRecordCollection(IList<CallRecord> aCallRecords)
        {
            mCallRecords = aCallRecords;
        }

        public CallRecord this[int aIndex]
        {
            get { return mCallRecords[aIndex]; }
        }

        /// <summary>
        /// Only the Ended, Started and Duration columns are given explicit types. All other columns
        /// are string columns, so the Guid and bool values placed in them are held as strings.
        /// </summary>
        public DataTable ConstructTable()
        {
            var outputTable = new DataTable("Call Records");

            outputTable.Columns.Add(cCallId);
            outputTable.Columns.Add(cSegmentId);
            outputTable.Columns.Add(cRecordingFile);
            outputTable.Columns.Add(cRecordingUrl);
            outputTable.Columns.Add(cEnded, typeof(DateTime));
            outputTable.Columns.Add(cStarted, typeof(DateTime));
            outputTable.Columns.Add(cDuration, typeof(TimeSpan));
            outputTable.Columns.Add(cAgentName);
            outputTable.Columns.Add(cDirection);
            outputTable.Columns.Add(cCallerName);
            outputTable.Columns.Add(cCallerNumber);
            outputTable.Columns.Add(cDialedNumber);
            outputTable.Columns.Add(cExtension);
            outputTable.Columns.Add(cCanPlay);

            foreach (var callRecord in mCallRecords)
            {
                AddRecordTo(outputTable, callRecord);
            }

            outputTable.AcceptChanges();
            return outputTable;
        }

        /// <summary>
        /// Fills a new row from one record and appends it. Each column name must match a column
        /// created in ConstructTable, or the row indexer throws.
        /// </summary>
        private static void AddRecordTo(DataTable aRecordTable, CallRecord aRecord)
        {
            var newRow = aRecordTable.NewRow();
            newRow[cCallId] = aRecord.CallId;
            newRow[cSegmentId] = aRecord.SegmentId;
            newRow[cRecordingFile] = aRecord.RecordingFile;
            newRow[cRecordingUrl] = aRecord.RecordingUrl;
            newRow[cEnded] = aRecord.Ended;
            newRow[cStarted] = aRecord.Started;
            newRow[cDuration] = aRecord.Duration;
            newRow[cAgentName] = aRecord.AgentName;
            // Direction is written by name, so CallDirection.Outgoing becomes "Outgoing", not 1.
            newRow[cDirection] = aRecord.Direction.ToString();
            newRow[cCallerName] = aRecord.CallerName;
            newRow[cCallerNumber] = aRecord.CallerNumber;
            newRow[cDialedNumber] = aRecord.DialedNumber;
            newRow[cExtension] = aRecord.Extension;
            newRow[cCanPlay] = aRecord.CanPlay;

            aRecordTable.Rows.Add(newRow);
            // Accepting each row as it is added leaves it Unchanged rather than Added.
            newRow.AcceptChanges();
        }
    }
}
