using System;
using System.Xml.Serialization;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.CallAccounting;

using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	/// <summary>
	/// Various IRecord helper functions
	/// </summary>
	public static class RecordHelper
	{
		#region Constants, Enums, Class variables

        public static int SmdrRecordMatchingThresholdInSeconds;

        public static int InternalCallSmdrRecordMatchingThresholdInSeconds;

		#endregion

        static RecordHelper()
        {
            SmdrRecordMatchingThresholdInSeconds = 90;
            // Read once, when the class is first used; later changes to the setting are not picked
            // up, and any fractional part is dropped by the int cast.
            InternalCallSmdrRecordMatchingThresholdInSeconds = (int)StatisticGlobal.Settings.InternalCallSmdrRecordMatchingThresholdInSeconds;
        }
		#region Static functions

        /// <summary>
        /// Returns true different records intersect
        /// </summary>
        /// <returns>True if records intersect</returns>
        public static bool IntersectsWith(ISMDRRecord first, ISMDRRecord second)
        {
            // The two checks test whether either record's generation time falls inside the other's
            // started-to-generated span; a record fully containing the other is caught by
            // whichever check sees the inner end point.
            if ((second.Parser.RecordGenerated >= first.Parser.RecordStarted) &&
               (second.Parser.RecordGenerated <= first.Parser.RecordGenerated))
                return true;
 
            if ((first.Parser.RecordGenerated >= second.Parser.RecordStarted) &&
               (first.Parser.RecordGenerated <= second.Parser.RecordGenerated))
                return true;

            // Spans that touch only at an end point still count as intersecting, because both
            // bounds are inclusive.
            return false;
        }


		/// <summary>
		/// Returns true if the record is of type ACDRecord
		/// </summary>
		/// <param name="record">Record in question</param>
		/// <returns>True if record is ACD record</returns>
		public static bool IsACD(this IRecord record)
		{
			return (record as IACDRecord) != null;
		}		

		/// <summary>
		/// Returns true if the record is of type MCCRecord
		/// </summary>
		/// <param name="record">Record in question</param>
		/// <returns>True if record is MCC record</returns>
		public static bool IsMCC(this IRecord record)
		{
            return (record as ALVOTORecord) != null;
		}

		/// <summary>
		/// Returns true if the record is an IQ (intelligent queue) ACD record
		/// </summary>
		public static bool IsIQACD(this IRecord record)
		{
			return (record as IQACDRecord) != null;
		}

		/// <summary>
		/// Returns true if the record is an IQ (intelligent queue) SMDR record
		/// </summary>
		public static bool IsIQSMDR(this IRecord record)
		{
			return (record as IQSMDRRecord) != null;
		}

		/// <summary>
		/// Returns true if the record is of type SMDRRecord
		/// </summary>
		/// <param name="record">Record in question</param>
		/// <returns>True if record is SMDR record</returns>
		public static bool IsSMDR(this IRecord record)
		{
            // A CostedRecord counts as SMDR because it wraps an ISMDRRecord, which SMDRCast
            // unwraps.
            return ((record as ISMDRRecord) != null) || ((record as CostedRecord) != null);
		}


        /// <summary>
        /// Helper function to cast an IRecord to an ISMDRRecord. 
        /// Source IRecord could be a CostedRecord, which holds
        /// an ISMDRRecord as its base SmdrRecord.
        /// Returns null upon failure.
        /// </summary>
        /// <param name="record">Source IRecord</param>
        /// <returns>A casted SMDR record</returns>
        public static ISMDRRecord SMDRCast(this IRecord record)
        {
            // A direct ISMDRRecord is returned as it is; only a CostedRecord is unwrapped to its
            // inner Record.
            if ((record as ISMDRRecord) != null)
            {
                return record as ISMDRRecord;
            }
            else if ((record as CostedRecord) != null)
            {
                CostedRecord c = record as CostedRecord;

                if (c != null)
                {
                    return c.Record;
                }
            }

            // Reached for any other record type and for null input.
            return null;
        }

		/// <summary>
		/// Static helper function to retrieve the parser for the specified record.
		/// </summary>
		/// <param name="record">Record from with the parser shall be found</param>
		/// <returns>Parser found for the specified record</returns>
		public static IParser GetParser(IRecord record)
		{
			IParser parser = null;

            // Order matters: a record matching more than one check takes the parser of the first
            // match, so ACD wins over SMDR, and SMDR over MCC.
            if (IsACD(record))
            {
                parser = ((IACDRecord)record).Parser;
            }
            else if (IsSMDR(record))
            {
                parser = SMDRCast(record).Parser;
            }
			else if (IsMCC(record))
			{
				parser = ((ALVOTORecord)record).Parser;
			}
			// Null when the record is none of the three kinds, or when it is null.
			return parser;
		}

        /// <summary>
        /// Returns true if the specified SMDR record is considered an internal call that has been transferred.
        /// These are typically two records:
        /// E(xternal) -> E(xternal), Memo= TRANSFERRED, ConnectState = CONNECTED
        /// E(xternal) -> E(xternal), Memo= CONFERENCE, ConnectState = CONNECTED
        /// </summary>
        /// <param name="record"><SMDRRecord to check</param>
        /// <returns>Whether or not the record is an internal transfer</returns>
        public static bool IsInternalTransferredOrConferenceCall(ISMDRRecord record)
        {
            return (record != null)
                   && record.IsInternalCall
                   && record.IsTransferedConferencedCall;
        }

        /// <summary>
        /// Returns true if the specified record is a transfer leg of a preceding conference record.
        /// This is typically two records:
        /// E(xternal) -> E(xternal), Memo= CONFERENCE, ConnectState = CONNECTED
        /// E(xternal) -> E(xternal), Memo= TRANSFERRED, ConnectState = CONNECTED 
        /// </summary>
        /// <param name="record">Current record to check</param>
        /// <param name="previousRecord">Previous record to check</param>
        /// <returns>Whether or not the record is a transfer of a conference</returns>
        public static bool IsInternalTransferredCallForConferenceCall(ISMDRRecord record, ISMDRRecord previousRecord)
        {
            return (record != null)
                   && (previousRecord != null)
                   && previousRecord.IsInternalCall
                   && previousRecord.IsConferencedCall
                   && record.IsInternalCall
                   && record.IsTransferedCall
                   && record.Parser.RecordStarted <= previousRecord.Parser.RecordGenerated
                   && previousRecord.CallingParty == record.CallingParty
                   && previousRecord.CalledParty == record.CalledParty
                   && previousRecord.ThirdParty == record.ThirdParty;
        }

        /// <summary>
        /// Returns true if the specified record is a redundant internal transfer or conference call.
        /// These are typically two internal records:
        /// E(xternal) -> E(xternal), Memo= TRANSFERRED, ConnectState = CONNECTED
        /// E(xternal) -> E(xternal), Memo= TRANSFERRED, ConnectState = CONNECTED
        /// Or:
        /// E(xternal) -> E(xternal), Memo= CONFERENCE, ConnectState = CONNECTED
        /// E(xternal) -> E(xternal), Memo= CONFERENCE, ConnectState = CONNECTED
        /// </summary>
        /// <param name="record">Current record to check</param>
        /// <param name="previousRecord">Previous record to check</param>
        /// <returns>Whether or not the record is a redundant internal transfer or conference call</returns>
        public static bool IsRedundantInternalTransferredOrConferenceCall(ISMDRRecord record, ISMDRRecord previousRecord)
        {
            if(record != null
               && previousRecord != null
               && IsInternalTransferredOrConferenceCall(previousRecord)
               && IsInternalTransferredOrConferenceCall(record)
               && previousRecord.CallingParty == record.CallingParty
               && previousRecord.CalledParty == record.ThirdParty
               && previousRecord.ThirdParty == record.CalledParty)
            {
                // Duration() makes the gap absolute, so the order of the two records does not
                // matter. With a 90-second threshold, starts at 10:00:00 and 10:01:20 are 80 s
                // apart and pass.
                TimeSpan timeElapsedSinceLastRecord = record.Parser.RecordStarted.Subtract(previousRecord.Parser.RecordStarted);
                timeElapsedSinceLastRecord = timeElapsedSinceLastRecord.Duration();

                // Both the start times and the generated times must each lie within the threshold;
                // a close start alone is not enough.
                if(timeElapsedSinceLastRecord.TotalSeconds <= InternalCallSmdrRecordMatchingThresholdInSeconds)
                {
                    timeElapsedSinceLastRecord = record.Parser.RecordGenerated.Subtract(previousRecord.Parser.RecordGenerated);
                    timeElapsedSinceLastRecord = timeElapsedSinceLastRecord.Duration();
                    return timeElapsedSinceLastRecord.TotalSeconds <= InternalCallSmdrRecordMatchingThresholdInSeconds;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true if the specified record is a redundant internal conference record and safe to ignore,
        /// where:
        /// E(xternal) -> E(xternal), Memo= CONFERENCE, ConnectState = CONNECTED, and
        /// E(xternal) -> E(xternal), Memo= CONFERENCE, ConnectState = MADE
        /// </summary>
        /// <param name="record">Current record to check</param>
        /// <param name="previousRecord">Previous record to check</param>
        /// <returns>Whether or not the record is a redundant internal transfer or conference call and safe to ignore</returns>
        public static bool IsInternalConferenceRecordSafeToIgnore(ISMDRRecord record, ISMDRRecord previousRecord)
        {
            // Matches a conference record that follows a transfer or conference record, has the
            // same calling and called parties, and is not itself a transfer or conference,
            // provided the previous record's third party is an IP trunk.
            return (record != null)
                   && (previousRecord != null)
                   && IsInternalTransferredOrConferenceCall(previousRecord)
                   && !IsInternalTransferredOrConferenceCall(record)
                   && previousRecord.CalledParty == record.CalledParty
                   && previousRecord.CallingParty == record.CallingParty
                   && (previousRecord.Parser.IsThirdPartyIPTrunk);
        }

        /// <summary>
        /// Returns true if the specified record represents an internal call that has been transferred from a previous record.
        /// These will typically be two records:
        /// E(xternal) -> E(xternal), Memo= TRANSFERRED, ConnectState = CONNECTED
        /// E(xternal) -> I(nternal), Memo= NONE, ConnectState = CONNECTED
        /// </summary>
        /// <param name="record">Current record to check</param>
        /// <param name="previousRecord">Previous record to check</param>
        /// <returns>Whether or not the specified record is an internal call from a transfer</returns>
        public static bool IsFromInternalTransferredCall(ISMDRRecord record, ISMDRRecord previousRecord)
        {
            // The follow-up record's called party must be the previous record's third party, that
            // is, the party the call went to.
            return (record != null)
                  && (previousRecord != null)
                  && previousRecord.IsInternalCall
                  && previousRecord.IsTransferedConferencedCall
                  && record.IsInternalCall
                  && (record.CallingParty == previousRecord.CallingParty)
                  && (record.CalledParty == previousRecord.ThirdParty);
        }

        /// <summary>
        /// Checks to see if linking the current record to the previous record would be invalid
        /// by using the RecordStartTime (digits 9/10).
        /// </summary>
        /// <param name="record">Current record to check</param>
        /// <param name="previousRecord">Previous record to check</param>
        /// <returns>Whether or not linking the two records by RecordStartTime (digits 9/10) would be invalid</returns>
        public static bool IsInvalidSMDRLinkingByRecordStartTime(ISMDRRecord previousRecord, ISMDRRecord currentRecord)
        {
            // Flags the link as invalid only when the call IDs differ and the earlier record's
            // start time is later than the current one's; a null previous record is never invalid.
            return previousRecord != null
                    && previousRecord.Parser.CallID != currentRecord.Parser.CallID
                    && previousRecord.Parser.RecordStartTime > currentRecord.Parser.RecordStartTime;
        }

        #region RecordGenerated and RecordStarted helper methods

        /// <summary>
        /// Append the current server time to the raw data string
        /// </summary>
        /// An SMDR record is encapsulated in an 
        /// 
        /// <SMDR MediaID="9a77665a-dd7e-4e2d-aa96-e8205527aaeb" ip="203.0.113.10" port="15050" run="d">009,00:01:45 ...</SMDR>
        /// 
        /// Insert it after the first '|'
        /// 
        public static string  AppendServerTime(string record)
        {
            string result = record;
            try
            {
                // When there is no '|', IndexOf returns -1, so the offset is 0 and the time is put
                // at the very start.
                int offset = record.IndexOf('|')+1;
                // Inserts e.g. "14:05:09.007|" (hour, minute, second, zero-padded millisecond)
                // right after the first '|'.
                DateTime now = DateTime.Now;
                result = record.Insert(offset, string.Format("{0}:{1}:{2}.{3}|",
                                                                now.Hour.ToString("00.##"),
                                                                now.Minute.ToString("00.##"),
                                                                now.Second.ToString("00.##"),
                                                                now.Millisecond.ToString("000.###")
                                                             ));
            }
            catch (Exception ex)
            {
                // On failure, the record is returned unchanged.
                Logger.Log(ex);
            }

            return result;
        }

        /// <summary>
        /// Append the current server time to the end of the raw data string, separated by a '|'
        /// </summary>
        public static string AppendServerTimeToClassCode(string record)
        {
            string result = record;
            try
            {
                // Example result: "abc|25122023 14:05:09.007", day-month-year order.
                result = string.Format("{0}|{1}", record, DateTime.Now.ToString("ddMMyyyy HH:mm:ss.fff"));
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return result;
        }

        #endregion

        #endregion
    }    
}
