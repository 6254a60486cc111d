/*
 * Keeps per-name counters for recognizer (ASR) and synthesiser (TTS) activity, and the time of the
 * last request on each side. Callers report events through UpdateRequest, which maps a request
 * type plus event kind onto one counter and, for new requests, stamps the time. GetCurrentStats
 * turns one side's counters into a single summary line, and ToString joins both sides. Accumulate
 * merges two instances into a new, unnamed one, summing counters and keeping the later timestamp
 * on each side.
 */
using Elderix.MRCP;
using System;
using System.Text;

namespace Elderix.MRCP
{
	/// <summary>
	/// Every member is a plain auto-property with no locking. Counters start at zero, and both
	/// timestamps start at DateTime.MinValue, which the formatter reads as "no request yet".
	/// </summary>
	public class MRCPStats
	{
        /// <summary>
        /// Shown in the header of each summary line. Accumulate leaves it empty, so a merged
        /// instance prints "MRCP Stats for []".
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Changed only by a Recognizer Requested update. Until then it stays DateTime.MinValue,
        /// which GetCurrentStats prints as N/A.
        /// </summary>
        public DateTime AsrLastRequestDateTime { get; set; }

        public int AsrSessionCount { get; set; }
        public int AsrSessionTerminatedCount { get; set; }

        public int AsrChannelCount { get; set; }
        public int AsrChannelFailureCount { get; set; }

        public int AsrReqRecognizeCount { get; set; }
        public int AsrRecognizeFailureCount { get; set; }
        public int AsrRecognizeTimedoutCount { get; set; }
        public int AsrRecognizeDeniedCount {get;set;}

        public int AsrReqRecognizeStopCount { get; set; }
        public int AsrRecognizeStoppedCount { get; set; }

        public int AsrRecognizeCompletedCount { get; set; }

        /// <summary>
        /// The start-input-timers pair exists only on the recognizer side. The synthesiser branch
        /// of UpdateRequest ignores these events.
        /// </summary>
        public int AsrReqStartInputTimersCount {get;set;}
        public int AsrInputTimersStartedCount { get; set; }
        
        public DateTime TtsLastRequestDateTime { get; set; }

        public int TtsSessionCount { get; set; }
        public int TtsSessionTerminatedCount { get; set; }

        public int TtsChannelCount { get; set; }
        public int TtsChannelFailureCount { get; set; }

        public int TtsReqSpeakCount {get;set;}
        public int TtsSpeakFailureCount { get; set; }
        public int TtsSpeakStartTimedoutCount { get; set; }
        public int TtsSpeakDeniedCount { get; set; }

        public int TtsReqSpeakStopCount { get; set; }
        public int TtsSpeakStoppedCount { get; set; }

        public int TtsSpeakCompletedCount { get; set; }

        #region Constuctor
        public MRCPStats(string name)
		{
            Name = name;
		}
        #endregion Constructor

        /// <summary>
        /// Builds a fresh instance and leaves both inputs unchanged. Each counter is the pairwise
        /// sum: for example, AsrSessionCount 3 and 4 gives 7. Each timestamp is the later of the
        /// two. On equal values statsB's is used, and if both are MinValue the result stays
        /// MinValue and prints as N/A. A null argument throws NullReferenceException when its first
        /// property is read.
        /// </summary>
        public static MRCPStats Accumulate(MRCPStats statsA, MRCPStats statsB)
        {

            return new MRCPStats(string.Empty)
            {
                AsrSessionCount = statsA.AsrSessionCount + statsB.AsrSessionCount,
                AsrSessionTerminatedCount = statsA.AsrSessionTerminatedCount + statsB.AsrSessionTerminatedCount, 
                AsrChannelCount = statsA.AsrChannelCount + statsB.AsrChannelCount, 
                AsrChannelFailureCount = statsA.AsrChannelFailureCount + statsB.AsrChannelFailureCount,
                AsrLastRequestDateTime = (statsA.AsrLastRequestDateTime > statsB.AsrLastRequestDateTime) ? statsA.AsrLastRequestDateTime : statsB.AsrLastRequestDateTime ,
                AsrRecognizeCompletedCount = statsA.AsrRecognizeCompletedCount + statsB.AsrRecognizeCompletedCount,
                AsrReqRecognizeCount = statsA.AsrReqRecognizeCount + statsB.AsrReqRecognizeCount,
                AsrRecognizeDeniedCount = statsA.AsrRecognizeDeniedCount + statsB.AsrRecognizeDeniedCount,
                AsrRecognizeFailureCount = statsA.AsrRecognizeFailureCount + statsB.AsrRecognizeFailureCount,
                AsrReqRecognizeStopCount = statsA.AsrReqRecognizeStopCount + statsB.AsrReqRecognizeStopCount,
                AsrRecognizeStoppedCount = statsA.AsrRecognizeStoppedCount + statsB.AsrRecognizeStoppedCount,
                AsrRecognizeTimedoutCount = statsA.AsrRecognizeTimedoutCount + statsB.AsrRecognizeTimedoutCount,
                AsrReqStartInputTimersCount = statsA.AsrReqStartInputTimersCount + statsB.AsrReqStartInputTimersCount,
                AsrInputTimersStartedCount = statsA.AsrInputTimersStartedCount + statsB.AsrInputTimersStartedCount,
                
                TtsSessionCount = statsA.TtsSessionCount + statsB.TtsSessionCount,
                TtsSessionTerminatedCount = statsA.TtsSessionTerminatedCount + statsB.TtsSessionTerminatedCount,
                TtsChannelCount = statsA.TtsChannelCount + statsB.TtsChannelCount, 
                TtsChannelFailureCount = statsA.TtsChannelFailureCount + statsB.TtsChannelFailureCount,
                TtsLastRequestDateTime = (statsA.TtsLastRequestDateTime > statsB.TtsLastRequestDateTime) ? statsA.TtsLastRequestDateTime : statsB.TtsLastRequestDateTime ,
                TtsSpeakCompletedCount = statsA.TtsSpeakCompletedCount + statsB.TtsSpeakCompletedCount,
                TtsReqSpeakCount = statsA.TtsReqSpeakCount + statsB.TtsReqSpeakCount,
                TtsSpeakDeniedCount = statsA.TtsSpeakDeniedCount + statsB.TtsSpeakDeniedCount,
                TtsSpeakFailureCount = statsA.TtsSpeakFailureCount + statsB.TtsSpeakFailureCount,
                TtsReqSpeakStopCount = statsA.TtsReqSpeakStopCount + statsB.TtsReqSpeakStopCount,
                TtsSpeakStoppedCount = statsA.TtsSpeakStoppedCount + statsB.TtsSpeakStoppedCount,
                TtsSpeakStartTimedoutCount = statsA.TtsSpeakStartTimedoutCount + statsB.TtsSpeakStartTimedoutCount
            };
         }

        /// <summary>
        /// Return formmated string of stats
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public string GetCurrentStats (MrcpStatsRequestTypes req)
        {
            StringBuilder sb = new StringBuilder();

            // The header always comes first, for both request types.
            sb.Append(string.Format("MRCP Stats for [{0}]: ", Name));

            // Only Recognizer is tested here, so any other request type value, not just
            // Synthesiser, gets the synthesiser line.
            if (req == MrcpStatsRequestTypes.Recognizer)
            {
                // The placeholders do not follow argument order. {0} is the timestamp, {9} the
                // session count, {10} the start-input-timers requests and {11} the forced
                // terminations. To add a field, append an argument and use the next free index
                // rather than renumbering the existing ones.
                sb.Append(string.Format("Recognizer - Sessions:[{9}] | Channels:[{7}] Failed[{8}] | RECOGNIZE Requests: Total[{1}] Failed[{2}] Denied[{3}] Timed-Out[{4}] SessTerminated[{11}]  Stopped[{5}] Completed[{6}] | StartInputTimers:[{10}] | Last request:[{0}]",
                                          (AsrLastRequestDateTime == DateTime.MinValue) ? "N/A" : AsrLastRequestDateTime.ToString(),
                                           AsrReqRecognizeCount,
                                           AsrRecognizeFailureCount,
                                           AsrRecognizeDeniedCount,
                                           AsrRecognizeTimedoutCount,
                                           AsrRecognizeStoppedCount,
                                           AsrRecognizeCompletedCount,
                                           AsrChannelCount,
                                           AsrChannelFailureCount,
                                           AsrSessionCount,
                                           AsrReqStartInputTimersCount,
                                           AsrSessionTerminatedCount
                                           ));
            }

            else
            {
                // Uses the same index scheme, with {10} as the forced-termination count. This line
                // has no start-input-timers section, so it has one argument fewer than the
                // recognizer line.
                sb.Append(string.Format("Synthesiser - Sessions:[{9}] | Channels:[{7}] Failed[{8}] | SPEAK Requests: Total[{1}] Failed[{2}] Denied[{3}] Timed-Out[{4}] SessTerminated[{10}] Stopped[{5}] Completed[{6}] Last request [{0}]",
                                           (TtsLastRequestDateTime == DateTime.MinValue) ? "N/A" : TtsLastRequestDateTime.ToString(),
                                           TtsReqSpeakCount,
                                           TtsSpeakFailureCount,
                                           TtsSpeakDeniedCount,
                                           TtsSpeakStartTimedoutCount,
                                           TtsSpeakStoppedCount,
                                           TtsSpeakCompletedCount,
                                           TtsChannelCount,
                                           TtsChannelFailureCount,
                                           TtsSessionCount,
                                           TtsSessionTerminatedCount
                                           ));
            }
            return sb.ToString();

        }
        /// <summary>
        /// Return formmated string of stats
        /// </summary>
        /// <returns></returns>
        public string ToString()
        {
            // The recognizer line comes first and the synthesiser line second, separated by CRLF.
            // Each line carries its own "MRCP Stats for" header.
            return string.Format("{0}\r\n{1}",
                GetCurrentStats(MrcpStatsRequestTypes.Recognizer),
                GetCurrentStats(MrcpStatsRequestTypes.Synthesiser)
                );

        }
        /// <summary>
        /// Update request stat
        /// </summary>
        /// <param name="reqtype"></param>
        /// <param name="req"></param>
        public void UpdateRequest(MrcpStatsRequestTypes reqtype, MrcpStatsRequests req)
        {
            // Any exception is swallowed, so a failed update leaves the counters as they were and
            // the caller is not told.
            try
            {
                // A request type that is neither Recognizer nor Synthesiser matches no branch and
                // changes nothing.
                if (reqtype == MrcpStatsRequestTypes.Recognizer)
                {
                    switch (req)
                    {
                        // Requested is the only event that also records the time. It uses
                        // DateTime.Now (local time), which feeds the "Last request" field and
                        // Accumulate's latest-wins choice.
                        case MrcpStatsRequests.Requested:
                            AsrReqRecognizeCount++;
                            AsrLastRequestDateTime = DateTime.Now;
                            break;
                        case MrcpStatsRequests.Denied:
                            AsrRecognizeDeniedCount++;
                            break;
                        case MrcpStatsRequests.Failed:
                            AsrRecognizeFailureCount++;
                            break;
                        // Forced session termination is counted per session type. The summary line
                        // prints it among the RECOGNIZE request outcomes as SessTerminated.
                        case MrcpStatsRequests.SessionForcedTerminated:
                            AsrSessionTerminatedCount++;
                            break;
                        case MrcpStatsRequests.Timeout:
                            AsrRecognizeTimedoutCount++;
                            break;
                        case MrcpStatsRequests.StopRequested:
                            AsrReqRecognizeStopCount++;
                            break;
                        case MrcpStatsRequests.Stopped:
                            AsrRecognizeStoppedCount++;
                            break;
                        case MrcpStatsRequests.Completed:
                            AsrRecognizeCompletedCount++;
                            break;
                        // Requested and started timer counts are kept apart, so the gap between
                        // them shows requests that never led to started timers. Only the requested
                        // count appears in the summary line.
                        case MrcpStatsRequests.StartInputTimersRequested:
                            AsrReqStartInputTimersCount++;
                            break;
                        case MrcpStatsRequests.InputTimersStarted:
                            AsrInputTimersStartedCount++;
                            break;
                        case MrcpStatsRequests.CreateSession:
                            AsrSessionCount++;
                            break;
                        case MrcpStatsRequests.CreateChannel:
                            AsrChannelCount++;
                            break;
                        case MrcpStatsRequests.CreateChannelFailed:
                            AsrChannelFailureCount++;
                            break;
                        // Any event not listed above leaves every counter untouched.
                        default:
                            break;
                    }
                }
                else if (reqtype == MrcpStatsRequestTypes.Synthesiser)
                {
                    switch (req)
                    {
                        // The mapping mirrors the recognizer side, except that Timeout lands in
                        // the speak-start timed-out counter.
                        case MrcpStatsRequests.Requested:
                            TtsReqSpeakCount++;
                            TtsLastRequestDateTime = DateTime.Now;
                            break;
                        case MrcpStatsRequests.Denied:
                            TtsSpeakDeniedCount++;
                            break;
                        case MrcpStatsRequests.Failed:
                            TtsSpeakFailureCount++;
                            break;
                        case MrcpStatsRequests.SessionForcedTerminated:
                            TtsSessionTerminatedCount++;
                            break;
                        case MrcpStatsRequests.Timeout:
                            TtsSpeakStartTimedoutCount++;
                            break;
                        case MrcpStatsRequests.StopRequested:
                            TtsReqSpeakStopCount++;
                            break;
                        case MrcpStatsRequests.Stopped:
                            TtsSpeakStoppedCount++;
                            break;
                        case MrcpStatsRequests.Completed:
                            TtsSpeakCompletedCount++;
                            break;
                        case MrcpStatsRequests.CreateSession:
                            TtsSessionCount++;
                            break;
                        case MrcpStatsRequests.CreateChannel:
                            TtsChannelCount++;
                            break;
                        case MrcpStatsRequests.CreateChannelFailed:
                            TtsChannelFailureCount++;
                            break;
                        // StartInputTimersRequested and InputTimersStarted end up here for the
                        // synthesiser, so they never change any TTS counter.
                        default:
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
