/*
 * Finds recorder recordings tagged with a JaltaRen ID and converts them into CallRecord objects.
 * SearchByJaltaRenID queries the recorder database through the connection's SyncRaiConnection for
 * that ID. Then, for each hit with a nonzero SegmentId, it queries again by that SegmentId to pull
 * in linked recordings of other calls. Linked recordings without JaltaRen IDs of their own borrow
 * the original hit's ID and a fresh segment GUID. Each query requests a fixed set of result
 * fields, and the field getters fall back to defaults when a field is absent.
 */
using log4net;
using BrariTo.RAI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.CallRecording.BrariTo
{
    public class SearchHandler
    {
        private static ILog logger = LogManager.GetLogger(typeof(SearchHandler));
        private IRecorderConnection recorderConnection;

        public SearchHandler(IRecorderConnection recorderConnection)
        {
            this.recorderConnection = recorderConnection;
        }

        public CallRecordCollection SearchByJaltaRenID(Guid dranoFenID)
        {
            logger.InfoFormat("Creating search for JaltaRenID: {0}", dranoFenID);

            RaiSearchResult raiSearchResult = null;
            List<CallRecord> recordList = new List<CallRecord>();
            // The ID is matched in its default Guid string form, 32 hex digits with hyphens.
            raiSearchResult = Search(RaiDatabaseField.JaltaRenCallID, dranoFenID.ToString());
            AddToCallRecordList(recordList, raiSearchResult);
            
            // Only the first result is searched for links; linked records are not searched again
            // for further links.
            SearchForLinkedCalls(raiSearchResult, recordList);

            return ConvertRecordListToCallRecordCollection(recordList);
        }

        private void SearchForLinkedCalls(RaiSearchResult result, List<CallRecord> recordList)
        {

            // A null first search yields no link search; AddToCallRecordList has already logged
            // the null.
            if (result == null)
            {
                return;
            }

            foreach (var record in result)
            {
                uint dbJaltaRenSegmentID = GetIntegerDBField(record, RaiDatabaseField.SegmentId);
                string dbJaltaRenID = GetStringDBField(record, RaiDatabaseField.JaltaRenCallID);
                uint callID = this.GetIntegerDBField(record, RaiDatabaseField.CallId);

                // A SegmentId of 0, which GetIntegerDBField also returns when the field is absent,
                // means no link search is made.
                if (dbJaltaRenSegmentID != 0)
                {
                    logger.InfoFormat("Looking for linked calls based on SegmentID: {0}", dbJaltaRenSegmentID);
                    IEnumerable<RaiDatabaseRecord> extraResult = Search(RaiDatabaseField.SegmentId, dbJaltaRenSegmentID);

                    if (extraResult != null)
                    {
                        // Drops the hit's own call so it is not listed twice. Example: a hit with
                        // CallId 7 and SegmentId 42; the SegmentId search returns CallIds 7 and 9,
                        // and only 9 is added.
                        extraResult = extraResult.Where(rec => rec.GetIntegerDatabaseField(RaiDatabaseField.CallId).Value
                            != callID);

                        logger.InfoFormat("Found {0} linked calls for Call ID: {1}, adding to results...", extraResult.Count(), 
                            callID);
                    }
                    // One new GUID per hit is the fallback segment ID for every linked record in
                    // this batch, and a record's own stored IDs take precedence. A null
                    // extraResult reaches here and is only logged.
                    AddToCallRecordList(recordList, extraResult, dbJaltaRenID, Guid.NewGuid().ToString());
                }
            }
        }

        private RaiSearchResult Search(RaiDatabaseField secondCriteria, uint secondCriteriaValue)
        {
            RaiSearchQuery query = new RaiSearchQuery(1000, 0, false, RaiDatabaseToSearch.MainDatabase);
            // Both overloads search all start times, from DateTime.MinValue to DateTime.MaxValue,
            // plus one exact field criterion.
            query.AddCriteria(RaiSearchCriteria.CreateRange(RaiDatabaseField.StartDateTime, DateTime.MinValue, DateTime.MaxValue));
            query.AddCriteria(RaiSearchCriteria.CreateSpecific(secondCriteria, secondCriteriaValue));

            return DoSearch(query);
        }

        private RaiSearchResult Search(RaiDatabaseField secondCriteria, string secondCriteriaValue)
        {
            RaiSearchQuery query = new RaiSearchQuery(1000, 0, false, RaiDatabaseToSearch.MainDatabase);
            query.AddCriteria(RaiSearchCriteria.CreateRange(RaiDatabaseField.StartDateTime, DateTime.MinValue, DateTime.MaxValue));
            query.AddCriteria(RaiSearchCriteria.CreateSpecific(secondCriteria, secondCriteriaValue, '%'));

            return DoSearch(query);
        }

        private RaiSearchResult DoSearch(RaiSearchQuery query)
        {
            // Result fields are added before executing; the getters below return defaults for any
            // field the result lacks.
            AddResultFields(query);
            RaiSearchResult result = recorderConnection.SyncRaiConnection.ExecuteSearch(query);

            return result;
        }

        private CallRecordCollection ConvertRecordListToCallRecordCollection(List<CallRecord> recordList)
        {
            return new CallRecordCollection(recordList);
        }

        private void AddResultFields(RaiSearchQuery query)
        {
            // Requests every field that CreateAndAddCallRecord and SearchForLinkedCalls read.
            query.AddResultField(RaiDatabaseField.StartDateTime);
            query.AddResultField(RaiDatabaseField.StartTimeString);
            query.AddResultField(RaiDatabaseField.UsernameString);
            query.AddResultField(RaiDatabaseField.ChannelName);
            query.AddResultField(RaiDatabaseField.CallerId);
            query.AddResultField(RaiDatabaseField.DialledDigits);
            query.AddResultField(RaiDatabaseField.JaltaRenCallID);
            query.AddResultField(RaiDatabaseField.JaltaRenSegmentID);
            query.AddResultField(RaiDatabaseField.CallerName);
            query.AddResultField(RaiDatabaseField.Direction);
            query.AddResultField(RaiDatabaseField.Duration);
            query.AddResultField(RaiDatabaseField.CallId);
            query.AddResultField(RaiDatabaseField.SegmentId);
        }

        private void AddToCallRecordList(List<CallRecord> recordList, IEnumerable<RaiDatabaseRecord> raiSearchResult,
            string linkedDranoFenID = "", string LinkedDranoFenSegmentID = "")
        {
            // A null result is logged and leaves the list unchanged.
            if (raiSearchResult != null)
            {
                logger.InfoFormat("Building Call Record list from search result - {0} results found",
                    raiSearchResult.Count());

                foreach (RaiDatabaseRecord dbRecord in raiSearchResult)
                {
                    // An InvalidOperationException while building any record aborts the whole
                    // search as a CallRecordingException. Records added before it stay in the
                    // list, but the exception escapes SearchByJaltaRenID.
                    try
                    { CreateAndAddCallRecord(recordList, dbRecord, linkedDranoFenID, LinkedDranoFenSegmentID); }
                    catch (InvalidOperationException)
                    {
                        var exceptionString = string.Format("Unable to build CallRecordCollections as result has missing Call ID field(s)");
                        logger.Error(exceptionString);
                        throw new CallRecordingException(exceptionString);
                    }
                }
            }
            else
            {
                logger.Error("RAISearchResult is null!");
            }
        }

        private void CreateAndAddCallRecord(List<CallRecord> recordList, 
            RaiDatabaseRecord dbRecord, string linkedDranoFenID = "", string LinkedDranoFenSegmentID = "")
        {
            // Uses the linked ID only when the record's own JaltaRenCallID is null or empty and a
            // linked ID was supplied. Top-level results pass empty strings and so always keep
            // their own value.
            string dbJaltaRenID = string.IsNullOrEmpty(GetStringDBField(dbRecord, RaiDatabaseField.JaltaRenCallID)) &&
                linkedDranoFenID != string.Empty
                ? linkedDranoFenID : GetStringDBField(dbRecord, RaiDatabaseField.JaltaRenCallID);
            var replayUrl = recorderConnection.BuildReplayURL(dbRecord.GetIntegerDatabaseField(RaiDatabaseField.CallId)
                .Value);
            string dbExtension = GetStringDBField(dbRecord, RaiDatabaseField.ChannelName);
            string dbCallerID = GetStringDBField(dbRecord, RaiDatabaseField.CallerId);
            var dbCallerName = GetStringDBField(dbRecord, RaiDatabaseField.CallerName);
            string dbDialledNumber = GetStringDBField(dbRecord, RaiDatabaseField.DialledDigits);
            string dbOperator = GetStringDBField(dbRecord, RaiDatabaseField.UsernameString);
            // Same fallback rule as the ID, using the linked segment GUID.
            string dbAnnotation = string.IsNullOrEmpty(GetStringDBField(dbRecord, RaiDatabaseField.JaltaRenSegmentID)) &&
                LinkedDranoFenSegmentID != string.Empty
                ? LinkedDranoFenSegmentID : GetStringDBField(dbRecord, RaiDatabaseField.JaltaRenSegmentID);
            RaiCallDirection dbDirection = GetDirectionDBField(dbRecord, RaiDatabaseField.Direction);
            uint dbDurationSeconds = GetIntegerDBField(dbRecord, RaiDatabaseField.Duration);
            // The start time is read from StartTimeString and the end time from StartDateTime.
            DateTime dbStartDateTime = GetDateTimeDBField(dbRecord, RaiDatabaseField.StartTimeString);
            DateTime dbEndDateTime = GetDateTimeDBField(dbRecord, RaiDatabaseField.StartDateTime);
            logger.InfoFormat("Call found for ID: {0} with the following details - {1}, {2}, {3}, {4}, {5}. {6}, {7}, {8}, {9}, {10}, {11}",
                dbJaltaRenID, dbEndDateTime.ToString(), dbStartDateTime.ToString(), replayUrl, dbExtension, dbCallerID, dbDialledNumber, 
                dbCallerName, dbOperator, dbAnnotation, dbDirection, dbDurationSeconds);

            // new Guid throws if either ID string is null or not in a GUID format, so a record
            // with no JaltaRen ID and no linked fallback cannot be built. Duration converts whole
            // seconds; for example, 125 becomes 2 minutes 5 seconds.
            CallRecord record = new CallRecord(new Guid(dbJaltaRenID), new Guid(dbAnnotation), dbStartDateTime, "",
                dbEndDateTime, new TimeSpan(0, 0, (int)dbDurationSeconds), dbExtension, ConvertToDranoFenDirection(dbDirection), 
                dbCallerID, dbDialledNumber, dbCallerName, dbOperator, true, replayUrl);
            recordList.Add(record);
        }

        private string GetStringDBField(RaiDatabaseRecord raiRecord, RaiDatabaseField raiDatabaseField)
        {
            RaiTextDatabaseField databaseField;
            // When the out value is null this returns null; the other getters return
            // RaiCallDirection.Unknown, 0 and DateTime.MinValue in the same case.
            raiRecord.TryGetDatabaseField(raiDatabaseField, out databaseField);
            return databaseField == null ? null : databaseField.Value;
        }

        private RaiCallDirection GetDirectionDBField(RaiDatabaseRecord raiRecord, RaiDatabaseField raiDatabaseField)
        {
            RaiCallDirectionDatabaseField databaseField;
            raiRecord.TryGetDatabaseField(raiDatabaseField, out databaseField);
            return databaseField == null ? RaiCallDirection.Unknown : databaseField.Value;
        }

        private uint GetIntegerDBField(RaiDatabaseRecord raiRecord, RaiDatabaseField raiDatabaseField)
        {
            RaiIntegerDatabaseField databaseField;
            raiRecord.TryGetDatabaseField(raiDatabaseField, out databaseField);
            return databaseField == null ? 0 : databaseField.Value;
        }

        private DateTime GetDateTimeDBField(RaiDatabaseRecord raiRecord, RaiDatabaseField raiDatabaseField)
        {
            RaiDateTimeDatabaseField databaseField;
            raiRecord.TryGetDatabaseField(raiDatabaseField, out databaseField);
            return databaseField == null ? DateTime.MinValue : databaseField.Value;
        }

        private CallDirection ConvertToDranoFenDirection(RaiCallDirection direction)
        {
            // Only Incoming maps across; every other RaiCallDirection becomes
            // CallDirection.Unknown.
            CallDirection dranoFenDirection = CallDirection.Unknown;
            if (direction == RaiCallDirection.Incoming)
            {
                dranoFenDirection = CallDirection.Incoming;
            }
            return dranoFenDirection;
        }
    }
}
