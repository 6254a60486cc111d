/*
 * Indexes SMDR records by the devices they involve so that a later record can find the earlier
 * record of the same call, and prunes that index over time. AddRecord stores a record under
 * media-scoped keys for its calling, called and third parties, and under a media-less call-ID key
 * when IsCallator5000 is set. It then keeps the record in an add-order list and asks for cleanup.
 * PreviousRecord returns the first record under a key that MatchRecords accepts, which chains
 * time, call-structure and call-ID/party checks from the abstract base. CleanUpToTime unhashes a
 * leading run of the list, at most once per 60 seconds of cutoff advance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace jaltaRen.BAL.DataAnalysis.Sequencer
{
    public class SMDRRecordMatcher : RecordMatcher
    {
        /// <summary>
        /// Minimum advance of the cutoff, in seconds, between two cleanup passes.
        /// </summary>
        private const double cleanfreq = 60;  /* cleanfreq in seconds */

        /// <summary>
        /// Records in add order; cleanup removes only a contiguous run from the front.
        /// </summary>
        private readonly List<ISMDRRecord> allRecords = new List<ISMDRRecord>();
        /// <summary>
        /// Device key to the records that mention it; a record can sit under up to four keys.
        /// </summary>
        private readonly Dictionary<string, List<ISMDRRecord>> recordMap = new Dictionary<string, List<ISMDRRecord>>();

        /// <summary>
        /// Starts at MinValue so the first realistic cutoff passes the throttle.
        /// </summary>
        private DateTime lastCleanTime = DateTime.MinValue;
        public override void AddRecord(ISMDRRecord record)
        {
            bool hashedAnything = false;

            // The |= operator does not short-circuit, so each party is hashed even after an
            // earlier one succeeded.
            hashedAnything |= AddToHash(record, record.Parser.CallingParty);
            hashedAnything |= AddToHash(record, record.Parser.CalledParty);
            hashedAnything |= AddToHash(record, record.Parser.ThirdParty);

            if (record.IsCallator5000)
            {
                hashedAnything |= AddToHash(record, record.Parser.CallID, true);
            }

            // A record with no hashable party is left out of the list, so cleanup never meets it.
            if (hashedAnything)
            {                
                allRecords.Add(record);
            }
            // The cutoff trails this record's start by 40 minutes. For example, a start of 10:00
            // allows removal of records generated up to 9:20, subject to the throttle.
            CleanUpToTime(record.RecordStarted.AddMinutes(-40));
        }

        private bool AddToHash(ISMDRRecord record, string device, bool anyMedia)
        {
            if (string.IsNullOrEmpty(device))
            {
                return false;
            }

            // These two device values are never indexed and count as not hashed.
            if (device == "X9999" || device == "9999")
            {
                return false;
            }
            

            string key = DeviceHelper.MakeKey(record.Media.ID, device);
            // Call-ID keys use an empty media ID so that records from different media can meet
            // under the same call ID.
            if (anyMedia)
                key = DeviceHelper.MakeKey("", device);

            if (!recordMap.ContainsKey(key))
            {
                recordMap.Add(key, new List<ISMDRRecord>());
            }

            // Keeps a record from being listed twice when two of its parties share a key.
            if (!recordMap[key].Contains(record))
            {
                recordMap[key].Add(record);
            }

            return true;
        }

        private bool AddToHash(ISMDRRecord record, string device)
        {
            return this.AddToHash(record, device, false);
        }


        public override ISMDRRecord PreviousRecord(ISMDRRecord record, string hashKey)
        {
            // A link already set on the record wins over searching the map.
            if (record.PreviousRecord != null)
                return record.PreviousRecord;

            if (!recordMap.ContainsKey(hashKey))
                return null;

            // Candidates are tried in add order, so the earliest match is returned; the result is
            // null when none matches.
            return recordMap[hashKey].FirstOrDefault(previousRecord => MatchRecords(previousRecord, record));
        }

        public override void CleanUpToTime(DateTime cutoffTime)
        {
            // With a last pass at 9:19:30 and a cutoff of 9:20:00, the check 9:20:30 > 9:20:00
            // returns early. A cutoff of 9:20:30 or later runs.
            if (lastCleanTime.AddSeconds(cleanfreq) > cutoffTime)
                return;
            lastCleanTime = cutoffTime;


            ISMDRRecord smdrRecord;
            int records = 0;

            for (int i = 0; i < allRecords.Count; i++)
            {
                smdrRecord = allRecords[i];
                // Stops at the first record generated after the cutoff. Records added after it
                // stay even if they are older.
                if (smdrRecord.RecordGenerated > cutoffTime)
                    break;

                records++;

                // Mirrors AddToHash's keys; keys that were never added are simply not found in
                // RemoveFromHash.
                if (smdrRecord.Parser.CallingParty != null)
                    RemoveFromHash(smdrRecord, smdrRecord.Parser.CallingParty);
                if (smdrRecord.Parser.CalledParty != null)
                    RemoveFromHash(smdrRecord, smdrRecord.Parser.CalledParty);
                if (smdrRecord.Parser.ThirdParty != null)
                    RemoveFromHash(smdrRecord, smdrRecord.Parser.ThirdParty);
                if (smdrRecord.IsCallator5000 && smdrRecord.Parser.CallID != null)
                    RemoveFromHash(smdrRecord, smdrRecord.Parser.CallID, true);
            }

            // The counted prefix is removed after the loop so that indexes stay valid during
            // iteration.
            allRecords.RemoveRange(0, records);

        }

        private void RemoveFromHash(ISMDRRecord smdrRecord, string key)
        {
            RemoveFromHash(smdrRecord, key, false);
        }

        private void RemoveFromHash(ISMDRRecord smdrRecord, string key, bool anyMedia)
        {
            string hashKey;

            hashKey = DeviceHelper.MakeKey(smdrRecord.Media.ID, key);
            
            if (anyMedia)
                hashKey = DeviceHelper.MakeKey("", key);

            if (recordMap.ContainsKey(hashKey))
            {
                recordMap[hashKey].Remove(smdrRecord);
                // Empty lists are dropped so that keys without live records don't accumulate.
                if (recordMap[hashKey].Count == 0)
                    recordMap.Remove(hashKey);
            }

        }

    }



    public abstract class RecordMatcher : IRecordMatcher
    {
        public RecordMatcherType Type { get; protected set; }

        public abstract ISMDRRecord PreviousRecord(ISMDRRecord record, string hashKey);
        public abstract void CleanUpToTime(DateTime cutoffTime);
        public abstract void AddRecord(ISMDRRecord record);

        /// <summary>
        /// All three checks must pass. Because &amp;&amp; short-circuits, the call-ID and party
        /// check runs only after the time and call-structure checks accept.
        /// </summary>
        public virtual bool MatchRecords(ISMDRRecord previous, ISMDRRecord current)
        {
            return ValidateCallHistoryByTime(previous, current)
                && ValidateCallLogic(previous, current)
                && ValidateCallHistoryByCallID(previous, current);
        }

        protected bool ValidateCallHistoryByCallID(ISMDRRecord record1, ISMDRRecord record2)
        {
            bool callIsValid = true;

            // Valid call IDs are compared without their first character. For example, A1234 and
            // B1234 match.
            if (record1.Parser.IsCallIDValid && record2.Parser.IsCallIDValid)
            {
                callIsValid = record1.Parser.CallID.Substring(1) == record2.Parser.CallID.Substring(1);

                if (!callIsValid)
                {
                    // On a mismatch, the current record's associated ID is tried first. Only when
                    // it has none, and the setting is on, is the previous record's associated ID
                    // tried.
                    if (record2.Parser.IsAssocCallIDValid)
                    {
                        callIsValid = record1.Parser.CallID.Substring(1) == record2.Parser.AssocCallID.Substring(1);
                    }
                    else if(StatisticGlobal.Settings.EnableSepcialIPTrunkHandlingForTransferedCalls && record1.Parser.IsAssocCallIDValid) 
                    {
                        callIsValid = record1.Parser.AssocCallID.Substring(1) == record2.Parser.CallID.Substring(1);
                    }
                }
            }
            else
            {
                // otherwise use the following logic
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // Without call IDs, the previous record's distinct non-empty parties form a set,
                // and the count of the current record's parties found in it decides validity.
                if (!string.IsNullOrEmpty(record1.Parser.CallingParty))
                {
                    dic.Add(record1.Parser.CallingParty, record1.Parser.CallingParty);
                }
                if (!string.IsNullOrEmpty(record1.Parser.CalledParty) && (!dic.ContainsKey(record1.Parser.CalledParty)))
                {
                    dic.Add(record1.Parser.CalledParty, record1.Parser.CalledParty);
                }
                if (!string.IsNullOrEmpty(record1.Parser.ThirdParty) && (!dic.ContainsKey(record1.Parser.ThirdParty)))
                {
                    dic.Add(record1.Parser.ThirdParty, record1.Parser.ThirdParty);
                }

                int ctr = 0;
                if (record2.Parser.CallingParty != null && dic.ContainsKey(record2.Parser.CallingParty))
                {
                    ctr++;
                }
                if (record2.Parser.CalledParty != null && dic.ContainsKey(record2.Parser.CalledParty))
                {
                    ctr++;
                }
                if (record2.Parser.ThirdParty != null && dic.ContainsKey(record2.Parser.ThirdParty))
                {
                    ctr++;
                }

                // Normally two shared parties are needed; one is enough when the setting is on and
                // the previous call was abandoned. For example, 201→5000 then 201→305 shares one
                // party.
                int threshold = StatisticGlobal.Settings.HandleInternalAbandonAcdWithFullDigitsDialedAsAnswered &&
                                record1.IsAbandonedCall ? 1 : 2;
                        
                if (ctr < threshold)
                {
                    callIsValid = false;
                }



				DateTime record1Time = record1.Parser.RecordTime;
				DateTime record2Time = record2.Parser.RecordTime;

				// For a voice-mail callback to the agent who had called out on an external trunk,
				// parties are compared by role, not just by membership.
				if (callIsValid == true &&
					record2.IsVWMCallback == true &&
					record2.CalledAgent != null &&
					record1.IsCalledPartyExternalTrunk == true &&
					record1.CallingAgent != null &&
					record1.CallingAgent == record2.CalledAgent &&
					record1Time < record2Time)
				{
					int ctr2 = 0;
					Dictionary<string, string> dic2 = new Dictionary<string, string>();
					if (!string.IsNullOrEmpty(record1.Parser.CallingParty))
					{
						dic2.Add("CallingParty", record1.Parser.CallingParty);
					}
					if (!string.IsNullOrEmpty(record1.Parser.CalledParty) && (!dic2.ContainsValue(record1.Parser.CalledParty)))
					{
						dic2.Add("CalledParty", record1.Parser.CalledParty);
					}
					if (!string.IsNullOrEmpty(record1.Parser.ThirdParty) && (!dic2.ContainsValue(record1.Parser.ThirdParty)))
					{
						dic2.Add("ThirdParty", record1.Parser.ThirdParty);
					}

					// The calling party may equal any stored party. The called party must equal
					// the stored called or third party, and the third party may only equal the
					// stored third party.
					if (dic2.ContainsValue(record2.Parser.CallingParty))
					{
						ctr2++;
					}
					if ((dic2.ContainsKey("CalledParty") && dic2["CalledParty"] == record2.Parser.CalledParty) ||
						(dic2.ContainsKey("ThirdParty") && dic2["ThirdParty"] == record2.Parser.CalledParty))
					{
						ctr2++;
					}
					if (dic2.ContainsKey("ThirdParty") && dic2["ThirdParty"] == record2.Parser.ThirdParty)
					{
						ctr2++;
					}

					if (ctr2 < threshold)
					{
						callIsValid = false;
					}
				}

				// Rejects a transferred, answered internal ACD callback followed by a non-callback
				// answered ACD call when both share the digits dialed and the called agent but
				// differ in queue and third party.
				if (callIsValid == true &&
					record1Time < record2Time &&
					record1.IsVWMCallback == true &&
					record2.IsVWMCallback == false &&
					record1.IsInternalCall == true &&
					record2.IsInternalCall == false &&
					record1.IsACDCall == true &&
					record1.IsTransferedCall == true &&
					record1.IsAnsweredACDCall == true &&
					record2.IsAnsweredACDCall == true &&
					record1.DigitsDialedQueue != record2.DigitsDialedQueue &&
					record1.DigitsDialed == record2.DigitsDialed &&
					record1.CalledAgent == record2.CalledAgent &&
					record1.ThirdParty != record2.ThirdParty
					)
				{
					callIsValid = false;
				}


                // The ring-group rules run after the rejections above and can set validity back to
                // true.
                if (record1.DigitsDialedQueue != null &&
                    record1.DigitsDialedQueue.IsRingGroup &&
                    record1.DigitsDialedQueue == record2.DigitsDialedQueue &&
                    ctr >= 1 &&
                    record2.IsForwardedCall)
                {
                    callIsValid = true;
                }

                // Unlike the rule before it, this one needs no shared party and no equal queue,
                // only a VoiceQueue on the current record.
                if (record1.DigitsDialedQueue != null &&
                    record1.DigitsDialedQueue.IsRingGroup &&
                    record2.DigitsDialedQueue is VoiceQueue &&
                    record2.IsForwardedCall)
                {
                    callIsValid = true;
                }

                // allow follow up handling for ring group calls to agent that are follow-up calls in ringgroups
                if (string.IsNullOrEmpty(record2.Parser.DigitsDialed) &&
                    record1.ThirdParty is RingGroup)
                {
                    // When no digits were dialed, a called extension that is a member of the
                    // previous record's ring group is enough.
                    VoiceExtn agent = record2.CalledParty as VoiceExtn;
                    if (agent != null && (record1.ThirdParty as RingGroup).Extensions.ContainsKey(agent.MakeKey()))
                    {
                        callIsValid = true;
                    }
                }
            } //end else
          
            return callIsValid;
        }

     

        /*
         * Validates current record by checking if record times overlap within a configurable
         * delta time.
         */
        protected virtual bool ValidateCallHistoryByTime(ISMDRRecord previous, ISMDRRecord current)
        {
			// Answer times of 999 or more in non-extended format, or 9999 or more in any format,
			// skip the time checks and accept.
			if ((current.Parser.IsNotExtendedFormat && current.Parser.TimeToAnswerSecs >= 999) ||
				(current.Parser.TimeToAnswerSecs >= 9999))
			{
				return true;
			}

            bool sameRecord = true;
			// If either record is null, the method returns the initial true.
			TimeSpan difference = TimeSpan.MaxValue;

            if (previous != null && current != null)
            {
				DateTime currentStart = current.Parser.RecordStarted;
				DateTime currentAnswered = current.Parser.RecordTime;
                DateTime currentEnd = current.Parser.RecordGenerated;

				DateTime previousRecordStart = previous.Parser.RecordStarted;
				DateTime previousRecordEnd = previous.Parser.RecordGenerated;

                //4:30PM:08 - 4:39PM:48, 4:30PM:08 - 4:32PM:18
				if (currentStart >= previousRecordEnd)
                    difference = currentStart - previousRecordEnd;
                else
                    difference = previousRecordEnd - currentStart;

                // The internal-call threshold replaces the general one when the SysIDs are equal
                // or both calls are internal.
                double recordMatchingThreshold =
                    Interfaces.RecordHelper.SmdrRecordMatchingThresholdInSeconds;

                if (previous.Parser.SysID == current.Parser.SysID)
                    recordMatchingThreshold = Interfaces.RecordHelper.InternalCallSmdrRecordMatchingThresholdInSeconds;
                else if (previous.IsInternalCall && current.IsInternalCall)
                    recordMatchingThreshold = Interfaces.RecordHelper.InternalCallSmdrRecordMatchingThresholdInSeconds;

                // For example, a previous end of 10:05:00 and a current start of 10:05:20 give 20
                // s, which must be below the threshold.
                sameRecord = difference.TotalSeconds < recordMatchingThreshold;

                if (!sameRecord)
                {
                    // The fallbacks, in order: current answered within the previous span, then
                    // matching start and end gaps, then any overlap of the intervals.
                    sameRecord = currentAnswered >= previousRecordStart && currentAnswered <= previousRecordEnd;

                    if (!sameRecord)
                    {
                        TimeSpan recordSpan = currentStart.Subtract(previousRecordStart);
                        recordSpan = recordSpan.Duration();

                        // Both the start gap and the end gap must fit the internal threshold;
                        // Duration makes each gap absolute.
                        if (recordSpan.TotalSeconds <= Interfaces.RecordHelper.InternalCallSmdrRecordMatchingThresholdInSeconds)
                        {
                            recordSpan = currentEnd.Subtract(previousRecordEnd);
                            recordSpan = recordSpan.Duration();
                            sameRecord = (recordSpan.TotalSeconds <= Interfaces.RecordHelper.InternalCallSmdrRecordMatchingThresholdInSeconds);
                        }
                        else
                        {
                            sameRecord = false;
                        }
                    }

                    if (!sameRecord)
                        sameRecord = RBCall.IntervalsOverlap(currentStart, currentEnd, previousRecordStart, previousRecordEnd);
                }
            }

            return sameRecord;
        }

     

        /*
         * Checks if two records can be validated by looking at the structure of the call.
         */

        protected virtual bool ValidateCallLogic(ISMDRRecord previous, ISMDRRecord current)
        {
            //Check if the previous call has been requeued A ring only
            if (previous.IsRequeuedCall && !current.IsAnsweredACDCall)
                return false;

            //2 Checks if the current call has a valid account code, was answered immediately and dialed other digits than the previous call.

            if (current.IsAnsweredACDCall && current.Parser.IsAccCodeValid && 
                current.Parser.TimeToAnswerSecs == 0 && previous.Parser.DigitsDialed != current.Parser.DigitsDialed)
                    return false;

            //3 Check if the current one is an internal conferenced call and the previous one is not.
            if (current.IsConferencedInternal)
            {
                // An internal conference pairs only with a record that is not itself one, whose
                // third agent is the current called agent and whose called agent is the current
                // calling agent.
                if (!current.IsConferencedCall || previous.IsConferencedInternal
                    || previous.ThirdAgent != current.CalledAgent || previous.CalledAgent != current.CallingAgent)
                    return false;
            }

            // Any pair that the three checks don't rule out is accepted.
            return true;
        }

    }
}
