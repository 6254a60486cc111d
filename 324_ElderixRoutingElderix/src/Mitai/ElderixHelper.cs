/*
 * Static helpers for MiTAI call handling: they copy call details from a CallEvent into a media
 * record, build a log string of global call ids, map MiAUDIO tone events to digits, and look up a
 * transferred call's media record through an inqueue data service with optional retries. The
 * update and lookup methods catch and log every exception instead of throwing, so callers always
 * get a value back (possibly empty) and the media record may be left partly updated. Each method
 * stands alone and shares no state, except that the retry count and delay are read from
 * application settings.
 */
using System;
using System.Threading;
using global::Elderix.Routing.Common.Reporting.Data;
using global::Elderix.Routing.Elderix.Properties;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MiAudioLib;
using global::Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace Elderix.Routing.Elderix.Mitai
{
    public class ElderixHelper
    {
        public static void UpdateGlobalCallID(CallEvent callEvent, ref global::Elderix.Routing.Workflow.Common.Media.IMediaRecord updatedMediaRecord, Token token)
        {
            try
            {
                // All three ids are written only when the event, the record and its GlobalCallId
                // object are present; otherwise the record is left untouched and nothing is
                // logged.
                if ((callEvent != null) && (updatedMediaRecord != null) && (callEvent.GlobalCallId != null))
                {
                    //Update MediaRecord for global, primary and secondary global call Ids
                    updatedMediaRecord.UpdateVariableData("<<GlobalCallId>>", callEvent.GlobalCallId.GlobalCallId, false);
                    updatedMediaRecord.UpdateVariableData("<<PrimaryGlobalCallId>>", callEvent.GlobalCallId.PrimaryGlobalCallId, true);
                    updatedMediaRecord.UpdateVariableData("<<SecondaryGlobalCallId>>", callEvent.GlobalCallId.SecondaryGlobalCallId, false);

                    Logger.Log(Level.Trace, token, "ElderixHelper - Updating MediaRecord - GlobalCallId [{0}] - PrimaryGlobalCallId [{1}] - SecondaryGlobalCallId [{2}] "
                        , callEvent.GlobalCallId.GlobalCallId, callEvent.GlobalCallId.PrimaryGlobalCallId, callEvent.GlobalCallId.SecondaryGlobalCallId);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(token, ex);
            }
        }

        public static void UpdateCallInitiatedTime(CallEvent callEvent, ref global::Elderix.Routing.Workflow.Common.Media.IMediaRecord updatedMediaRecord, Token token)
        {
            try
            {
                // Falls back to the local clock when the event time is outside the window
                // ValidateEventTime accepts. A null callEvent takes the same fallback, because
                // ValidateEventTime catches the resulting exception and returns false. A null
                // record throws on the next line and is only logged.
                var strCallReceivedTime = ValidateEventTime(callEvent, token) ? callEvent.EventTime.ToString() : DateTime.Now.ToString();

                //Update MediaRecord with CallReceivedTime
                updatedMediaRecord.UpdateVariableData("<<CallReceivedTime>>", strCallReceivedTime, false);

                Logger.Log(Level.Trace, token, "ElderixHelper - Updating MediaRecord - CallReceivedTime [{0}]", strCallReceivedTime);
            }
            catch (Exception ex)
            {
                Logger.Log(token, ex);
            }
        }

        public static string GetGlobalCallIDs(BaseCallControlEvent callCtrlEvent, Token token)
        {
            // Stays empty unless the event is a CallEvent with a non-empty GlobalCallId. Example:
            // ids "A", "B" and an empty secondary give "GlobalCallID  = A - PrimaryGlobalCallId  =
            // B".
            string strGlobalCallId = string.Empty;
            try
            {
                if (callCtrlEvent is CallEvent)
                {
                    CallEvent callEvent = (CallEvent)callCtrlEvent;
                    if (callEvent.GlobalCallId != null && !string.IsNullOrEmpty(callEvent.GlobalCallId.GlobalCallId))
                    {
                        strGlobalCallId = string.Format("GlobalCallID  = {0}", callEvent.GlobalCallId.GlobalCallId);

                        // Primary and secondary ids are appended only after the global id is
                        // present, so a record with just a primary id yields an empty string.
                        if (!string.IsNullOrEmpty(callEvent.GlobalCallId.PrimaryGlobalCallId))
                        {
                            strGlobalCallId = strGlobalCallId + string.Format(" - PrimaryGlobalCallId  = {0}", callEvent.GlobalCallId.PrimaryGlobalCallId);
                        }

                        if (!string.IsNullOrEmpty(callEvent.GlobalCallId.SecondaryGlobalCallId))
                        {
                            strGlobalCallId = strGlobalCallId + string.Format(" - SecondaryGlobalCallId  = {0}", callEvent.GlobalCallId.SecondaryGlobalCallId);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(token, ex);
            }
            return strGlobalCallId;
        }

        /// <summary>
        /// Any message that is not one of the twelve keypad tones maps to NOT_SET.
        /// </summary>
        public static eDigit GetDigit(PF_MiAUDIO_EVENT e)
        {
            // Starts as NOT_SET so that every unmatched message falls through to the same result.
            eDigit digit = eDigit.NOT_SET;
            switch (e.m_MSG)
            {
                case PF_MiAUDIO_MSG.DTMF_DIGIT_0:
                    digit = eDigit.ZERO;
                    break;
                case PF_MiAUDIO_MSG.DTMF_DIGIT_1:
                    digit = eDigit.ONE;
                    break;
                case PF_MiAUDIO_MSG.DTMF_DIGIT_2:
                    digit = eDigit.TWO;
                    break;
                case PF_MiAUDIO_MSG.DTMF_DIGIT_3:
                    digit = eDigit.THREE;
                    break;
                case PF_MiAUDIO_MSG.DTMF_DIGIT_4:
                    digit = eDigit.FOUR;
                    break;
                case PF_MiAUDIO_MSG.DTMF_DIGIT_5:
                    digit = eDigit.FIVE;
                    break;
                case PF_MiAUDIO_MSG.DTMF_DIGIT_6:
                    digit = eDigit.SIX;
                    break;
                case PF_MiAUDIO_MSG.DTMF_DIGIT_7:
                    digit = eDigit.SEVEN;
                    break;
                case PF_MiAUDIO_MSG.DTMF_DIGIT_8:
                    digit = eDigit.EIGHT;
                    break;
                case PF_MiAUDIO_MSG.DTMF_DIGIT_9:
                    digit = eDigit.NINE;
                    break;
                case PF_MiAUDIO_MSG.DTMF_DIGIT_POUND:
                    digit = eDigit.POUND;
                    break;
                case PF_MiAUDIO_MSG.DTMF_DIGIT_STAR:
                    digit = eDigit.STAR;
                    break;
                default:
                    digit = eDigit.NOT_SET;
                    break;
            }
            return digit;
        }

        public static string FetchInboundTransferredCallMediaRecordFromES(IInqueueDataService inqueueDataService, string preAnnounceGlobalCallId, Token loggingToken, bool retry = false)
        {
            int retryCount = 0;
            string jsonMediaRecord = string.Empty;
            try
            {
                // Only the trace log depends on this setting; the first lookup below always runs.
                if (Settings.Default.GetTransferredCallMediaRecordMaxRetryCount > 0)
                {
                    Logger.Log(Level.Trace, loggingToken, "ElderixHelper - FetchInboundTransferredCallMediaRecordFromES - GlobalCallId: [{0}] - GetTransferredCallMediaRecordMaxRetryCount: [{1}]", preAnnounceGlobalCallId, Settings.Default.GetTransferredCallMediaRecordMaxRetryCount);
                }
                jsonMediaRecord = inqueueDataService.GetTransferredCallMediaRecord(preAnnounceGlobalCallId);
                if (retry)
                {
                    // The record is fetched at most 1 + max times. Example: max 3 with a 500 ms
                    // delay gives up to 4 lookups and 1500 ms of sleeping, all on the calling
                    // thread. With retry false, or a max of 0 or less, only the single lookup
                    // above runs.
                    while (string.IsNullOrEmpty(jsonMediaRecord) && retryCount < Settings.Default.GetTransferredCallMediaRecordMaxRetryCount)
                    {
                        Logger.Log(Level.Trace, loggingToken, "ElderixHelper - Could not find a match for GlobalCallId: [{0}] so we will retry again after: [{1}] ms. Retry: [{2}] of [{3}]..."
                            , preAnnounceGlobalCallId, Settings.Default.GetTransferredCallMediaRecordRetryDelayInMilliseconds, retryCount + 1, Settings.Default.GetTransferredCallMediaRecordMaxRetryCount);
                        Thread.Sleep(Settings.Default.GetTransferredCallMediaRecordRetryDelayInMilliseconds);
                        jsonMediaRecord = inqueueDataService.GetTransferredCallMediaRecord(preAnnounceGlobalCallId);
                        // The settings are read again on each pass, so the loop follows whatever
                        // values they hold at that moment.
                        retryCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            // After an exception this is whatever the last successful lookup returned, or the
            // empty string if none did.
            return jsonMediaRecord;
        }

        private static bool ValidateEventTime(CallEvent callEvent, Token token)
        {
            try
            {
                // True only when the event time is within seven days of now in either direction.
                // Example: an event eight days old fails the first comparison and returns false.
                return callEvent.EventTime > DateTime.Now.AddDays(-7) && callEvent.EventTime < DateTime.Now.AddDays(7) &&
                        (DateTime.Now.Subtract(callEvent.EventTime).TotalDays < 7 || callEvent.EventTime.Subtract(DateTime.Now).TotalDays < 7);
            }
            catch (Exception ex)
            {
                Logger.Log(token, ex);
            }
            return false;
        }
    }
}
