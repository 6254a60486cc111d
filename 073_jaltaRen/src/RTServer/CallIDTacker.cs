/*
 * Keeps, per global call ID, a monitor of what one real-time client asked to learn about a call,
 * and pushes call details and annotations to that client as the conversation tracker finds them.
 * The two Add overloads create or update monitors in one dictionary that is shared under a single
 * lock. Pulse is called repeatedly: it first sends anything new for monitors older than a
 * configured delay, then, at most once per stale threshold, drops monitors older than that
 * threshold. Each monitor remembers what was last sent, so later pulses only resend changes. While
 * the statistics manager or its call tracking is null, requests are discarded and pulses do
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.RTStream;
using System.Configuration;

namespace jaltaRen.RTServer
{
	public class RTCallIDTracker
	{
		/// <summary>
		/// The client proxy receives every outgoing message; m_statsMgr.CallTracking is the only
		/// source of call details and annotations.
		/// </summary>
		protected RTClientProxy m_rtClient;
		protected StatisticMgr m_statsMgr;

        /// <summary>
        /// Time to wait as the ScriptMsg is probably the same in time stamp as the message caused it.
        /// By the way, 0 =no wait, 1000 = 1 second.  By increasing it, we'll reduce the number of linking attempts
        /// but the declarations will be slower.
        /// </summary>
        // this value can be set from the app.config for the current installation
        public static readonly TimeSpan WaitBeforeSend = TimeSpan.FromMilliseconds(0);

        /// <summary>
        /// Reads CallDetailsSendDelay once per process, before any instance exists, and overwrites
        /// the zero from the field initializer; negative values are clamped to 0, so "-100" gives
        /// no wait and "1500" gives 1.5 seconds.
        /// </summary>
        static RTCallIDTracker()
        {
            int msWait = 750;

            try
            {
                // int.TryParse always writes its out argument and sets it to 0 when the setting is
                // missing or not a number, so 750 survives only if reading AppSettings itself
                // throws first.
                int.TryParse(ConfigurationManager.AppSettings.Get("CallDetailsSendDelay"), out msWait);
            } catch (Exception)
            { 
                if (Logger.ShouldLog(Level.Info2))
                { 
                    Logger.Log(Level.Info2, "Could not parse CallDetailsSendDelau from configuration."); 
                }
            }
            finally
            {
                // The finally block runs on both paths, so the delay is always assigned and
                // logged.
                msWait = System.Math.Max(0, msWait);
                WaitBeforeSend = TimeSpan.FromMilliseconds(msWait);
                
                Logger.Log(Level.Info1, "MiTAI Call ID Linker - Using a wait time of {0} ms", msWait);
            }
		}

		/// <summary>
		/// Keyed by global call ID, so there is at most one monitor per ID; every read or write,
		/// from Add on any thread and from Pulse, locks on this dictionary itself.
		/// </summary>
		protected Dictionary<string, CallIDMonitor> m_monitors = new Dictionary<string, CallIDMonitor>();

        //Adding threshold to torelerate stale callInfo logging activity. 
        //It is definitely an enhancement to better document the logging/exception cases where the cleanup activity is failing(hung onto certain old callinfo)
		protected readonly TimeSpan m_cStaleCallIDMonitorThreshold = TimeSpan.FromSeconds(2);
        /// <summary>
        /// Time of the last stale sweep; it starts at construction, so the first sweep comes one
        /// threshold after the tracker is created. Only CleanStaleMonitors uses it, and it does so
        /// outside the lock.
        /// </summary>
        protected DateTime m_dtLastAuditStaleMonitors = DateTime.Now;

		public RTCallIDTracker(RTClientProxy rtClient, StatisticMgr statsMgr)
		{
			m_rtClient = rtClient;
            m_statsMgr = statsMgr;
         
        //Adding threshold to torelerate stale callInfo logging activity. 
            try
            {
                // Convert.ToInt32 returns 0 for a missing (null) setting and throws for
                // non-numeric text; the catch and the range check below both turn those cases into
                // 2 seconds.
                m_cStaleCallIDMonitorThreshold = TimeSpan.FromSeconds(Convert.ToInt32(ConfigurationManager.AppSettings["StaleClientInfoDetailMonitorThreshold"]));
            }
            catch
            {
                m_cStaleCallIDMonitorThreshold = TimeSpan.FromSeconds(2);
            }
            finally
            {
                //if app.config value not valid, default it
                if (m_cStaleCallIDMonitorThreshold.TotalSeconds < 2 || m_cStaleCallIDMonitorThreshold.TotalSeconds > 5)
                {
                    m_cStaleCallIDMonitorThreshold = TimeSpan.FromSeconds(2);
                }
            }
		}

        /// <summary>
        /// Registers a request for call details. If a monitor already exists for the ID, it only
        /// fills in a missing detail request, logs that the request is ignored, and drops the
        /// callInfo argument. Otherwise it may remove a monitor held under a related ID and then
        /// stores a fresh monitor.
        /// </summary>
        public void Add(ClientCallDetailMonitorMsg msg, string callInfo)
        {
            if ( m_statsMgr != null && m_statsMgr.CallTracking != null)
            {
                bool bCallInfoReady = false;
                lock (m_monitors)
                {
                    try
                    {
                        jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConversationTracker callTracker = m_statsMgr.CallTracking;
                        if (callTracker != null)
                        {
                            string gcid = msg.GlobalCallID;
                            if (m_monitors.ContainsKey(gcid))
                            {
                                //if monitor has call detail msg then ready to send to client
                                //else wait for detail info
                                if (m_monitors[gcid].CallDetailMsg == null)
                                {
                                    m_monitors[gcid].CallDetailMsg = msg;
                                }
                                bCallInfoReady = true;
                            }
                            else
                            {
                                //come here for msg.GlobalCallID's that contain secondary GlobalCallIDs
                                //so there is a need to remove the extra monitor
                                jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConvMetadata convMetadata = callTracker.GetCallInfo(gcid);
                                if (convMetadata != null)
                                {
                                    foreach (string GCID in convMetadata.GlobalCallIDs)
                                    {
                                        if (m_monitors.ContainsKey(GCID))
                                        {
                                            m_monitors.Remove(GCID);
                                            break;
                                        }
                                    }
                                }
                            }

                            if (!bCallInfoReady)
                            {
                                // The stored callInfo is what the client already has;
                                // ProcessMonitors compares fresh detail text against it, so
                                // identical text is never sent.
                                CallIDMonitor newMonitor = new CallIDMonitor(msg.GlobalCallID);
                                newMonitor.CallDetailMsg = msg;
                                m_monitors[newMonitor.Key] = newMonitor;
                                newMonitor.CallInfo = callInfo;
                            }
                            else
                            {
                                string GCID = gcid;
                                // Reached whenever a monitor already existed, whether or not its
                                // detail request was just filled in.
                                Logger.Log(Level.Warning, "Ignoring the ClientCallDetail monitor request {0}. \r\n It is already being monitored through this monitor", GCID);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception is logged and swallowed, so the caller is not told. The
                        // dictionary keeps whatever changes were made before the throw.
                        Logger.Log(Level.Production, "RTCallIDTracker: {0}", ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same flow as the detail overload, applied to the annotation request. The
        /// given annotation list becomes the baseline that later annotation counts are compared
        /// with.
        /// </summary>
        public void Add(ClientCallAnnotationMonitorMsg msg, List<CallAnnotation> callAnnotations)
        {
            if (m_statsMgr != null && m_statsMgr.CallTracking != null)
            {
                bool bCallInfoReady = false;
                lock (m_monitors)
                {
                    try
                    {
                        jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConversationTracker callTracker = m_statsMgr.CallTracking;
                        if (callTracker != null)
                        {
                            string gcid = msg.GlobalCallID;
                            if (m_monitors.ContainsKey(gcid))
                            {
                                //if monitor has call annotation msg then ready to send to client
                                //else wait for annotation info
                                if (m_monitors[gcid].CallAnnotationMsg == null)
                                {
                                    m_monitors[gcid].CallAnnotationMsg = msg;
                                }
                                bCallInfoReady = true;
                            }
                            else
                            {
                                //come here for msg.GlobalCallID's that contain secondary GlobalCallIDs
                                //so there is a need to remove the extra monitor
                                jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConvMetadata convMetadata = callTracker.GetCallInfo(gcid);
                                if (convMetadata != null)
                                {
                                    foreach (string GCID in convMetadata.GlobalCallIDs)
                                    {
                                        if (m_monitors.ContainsKey(GCID))
                                        {
                                            m_monitors.Remove(GCID);
                                            break;
                                        }
                                    }
                                }
                            }

                            if (!bCallInfoReady)
                            {
                                CallIDMonitor newMonitor = new CallIDMonitor(msg.GlobalCallID);
                                newMonitor.CallAnnotationMsg = msg;
                                m_monitors[newMonitor.Key] = newMonitor;
                                newMonitor.CallAnnotations = callAnnotations;
                            }
                            else
                            {
                                string GCID = gcid;
                                Logger.Log(Level.Warning, "Ignoring the ClientCallDetail monitor request {0}. \r\n It is already being monitored through this monitor", GCID);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Production, "RTCallIDTracker: {0}", ex.ToString());
                    }
                }
            }
        }

		/// <summary>
		/// Processing runs before cleaning so that a monitor past the send delay gets one more
		/// chance to send before the sweep drops it. If WaitBeforeSend is configured longer than
		/// the stale threshold, a monitor can be removed before it is ever processed.
		/// </summary>
		public void Pulse()
		{
            if (m_statsMgr != null && m_statsMgr.CallTracking != null)
			{
				ProcessMonitors();
                CleanStaleMonitors();
			}
		}

        /// <summary>
        /// The lock is held for the whole pass, including the sends to the client, so concurrent
        /// Add calls wait until every monitor has been handled.
        /// </summary>
        protected void ProcessMonitors()
        {
            if (m_statsMgr != null && m_statsMgr.CallTracking != null)
            {
                lock (m_monitors)
                {
                    foreach (CallIDMonitor callIDMonitor in m_monitors.Values)
                    {
                        TimeSpan ts = DateTime.Now - callIDMonitor.TimeCreated;
                        // With a 750 ms wait, a monitor created 300 ms ago is skipped on this
                        // pulse and looked at again on a later one.
                        if (ts < WaitBeforeSend) continue;

                        #region Call Detail code
                        ClientCallDetailMonitorMsg callDetailMonitorMsg = callIDMonitor.CallDetailMsg;
                        string callDetailMsg = "";

                        // GetClientCallDetail reports through its return value whether detail is
                        // available and fills callDetailMsg by reference. A message goes out only
                        // when the call succeeded and the text differs, ignoring case, from the
                        // last text known to the client.
                        if ((callDetailMonitorMsg != null)
                            && m_statsMgr.CallTracking.GetClientCallDetail(
                                callDetailMonitorMsg.TimeStamp
                                , callDetailMonitorMsg.Media
                                , callDetailMonitorMsg.GlobalCallID
                                , ref callDetailMsg)
                            && (string.Compare(callIDMonitor.CallInfo, callDetailMsg, true) != 0))
                        {
                            ClientCallDetailsServerMsg msg =
                                new ClientCallDetailsServerMsg(
                                    DateTime.Now
                                    , callDetailMonitorMsg.Media
                                    , callDetailMonitorMsg.GlobalCallID
                                    , callDetailMsg
                                    );
                            m_rtClient.SendMsg(msg);

                            // for debug
                            if (Logger.ShouldLog(Level.Info2))
                            {
                                Logger.Log(Level.Info2,
                                    "About to send a ClientInfo message to RT Client {0}. \r\n Mitai call ID : {1} \r\n Client Info Message : \r\n{2}"
                                    , m_rtClient.ConnectionDesc
                                    , callDetailMonitorMsg.GlobalCallID
                                    , callDetailMsg
                                    );
                            }

                            // Remembering the sent text stops later pulses from sending the same
                            // details again.
                            callIDMonitor.CallInfo = callDetailMsg;
                        }
                        #endregion
                        
                        #region Call Annotation code
                        ClientCallAnnotationMonitorMsg annotationMonitorMsg = callIDMonitor.CallAnnotationMsg;

                        if (annotationMonitorMsg != null)
                        {
                            List<CallAnnotation> callAnnotations = null;

                            jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConvMetadata convMetadata
                                = m_statsMgr.CallTracking.GetCallInfo(annotationMonitorMsg.GlobalCallID);
                        
                            if (convMetadata != null)
                            {
                                // At most the MaxAnnotationCount given in the client's request is
                                // fetched.
                                callAnnotations = convMetadata.GetAnnotations(annotationMonitorMsg.MaxAnnotationCount);
                                if (Logger.ShouldLog(Level.Info2))
                                {
                                    Logger.Log(Level.Info2, "Sending total of {0} annotations to RT Client {1}", callAnnotations.Count, m_rtClient.ConnectionDesc);
                                }
                            }
                            else
                            {
                                Logger.Log(Level.Production, "Could not find call info for {0}. No annotations are sent.", annotationMonitorMsg.GlobalCallID);
                            }

                            // Changes are detected by count only. A previous list of 3 and a new
                            // list of 3 send nothing, even if the contents differ, while 3
                            // followed by 4 sends all 4. When metadata is missing, callAnnotations
                            // is null, so an empty array is sent and the stored list becomes null,
                            // which makes this condition true again on the next pulse.
                            if (!(callIDMonitor.CallAnnotations != null && callAnnotations != null && callAnnotations.Count.Equals(callIDMonitor.CallAnnotations.Count)))
                            {
                                CallAnnotation[] legacyCallAnnotations;

                                // The server message takes an array, so the list is copied, and a
                                // null list becomes an empty array rather than null.
                                if (callAnnotations != null)
                                {
                                    legacyCallAnnotations = new CallAnnotation[callAnnotations.Count]; 
                                    callAnnotations.CopyTo(legacyCallAnnotations, 0);
                                }
                                else
                                {
                                    legacyCallAnnotations = new CallAnnotation[0];
                                }

                                ClientCallAnnotationsServerMsg msg =
                                    new ClientCallAnnotationsServerMsg(
                                        annotationMonitorMsg.Media
                                        , annotationMonitorMsg.GlobalCallID
                                        , legacyCallAnnotations
                                        );
                                m_rtClient.SendMsg(msg);

                                // for debug
                                if (Logger.ShouldLog(Level.Info2))
                                {
                                    Logger.Log(Level.Info2,
                                        "About to send a CallAnnotations message to RT Client {0}. \r\n Mitai call ID : {1} \r\n Annotation count : {2}"
                                        , m_rtClient.ConnectionDesc
                                        , annotationMonitorMsg.GlobalCallID
                                        , legacyCallAnnotations.Length
                                        );
                                }

                                // This becomes the baseline count for the next pulse's comparison.
                                callIDMonitor.CallAnnotations = callAnnotations;
                            }
                        }
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Sweeps only when at least one threshold has passed since the last sweep. It then removes
        /// every monitor older than the threshold: with 3 seconds, a monitor created 3.5 s before
        /// the sweep goes, while one created 2.9 s before survives until a later sweep.
        /// </summary>
        protected void CleanStaleMonitors()
        {
            DateTime now = DateTime.Now;

            //check dictionary fo stale entries every N milliseconds (N is currently m_cStaleCallIDMonitorThreshold.MilliSeconds
            if ((now - m_dtLastAuditStaleMonitors) >= m_cStaleCallIDMonitorThreshold)
            {
                //see next time
                m_dtLastAuditStaleMonitors = now;

                List<string> lKeysToDelete = null;

                lock (m_monitors)
                {
                    // Keys are collected first because removing from a Dictionary while
                    // enumerating its Values would throw.
                    foreach (CallIDMonitor callIDMonitor in m_monitors.Values)
                    {
                        bool bIsStale = ((now - callIDMonitor.TimeCreated) > m_cStaleCallIDMonitorThreshold);
                        if (bIsStale)
                        {
                            if(lKeysToDelete == null)
                            {
                                lKeysToDelete = new List<string>();
                            }

                            lKeysToDelete.Add(callIDMonitor.Key);
                        
                            // A monitor that never got detail text (CallInfo still empty) is
                            // removed all the same; the case is only logged, at Info2.
                            if (string.IsNullOrEmpty(callIDMonitor.CallInfo))
                            {       
                                if (Logger.ShouldLog(Level.Info2))
                                {
                                    Logger.Log(Level.Info2, "Realtime CallID Tracker - Screen pop - No call info received for call ID {0}. Most likely it is a non ACD call.", callIDMonitor.Key);
                                }
                            }
                        }
                    }

                    if (lKeysToDelete != null && lKeysToDelete.Count > 0)
                    {
                        //try to keep the key list path "clear" prior to the delete
                        foreach (string strKey in lKeysToDelete)
                        {
                            m_monitors.Remove(strKey);
                        }
                    }
                }
            }
        }
    }

    //The client tells the server it wants information for these calls
    public class CallIDMonitor
    {
        /// <summary>
        /// The creation time is fixed here and drives both the send delay and staleness in
        /// RTCallIDTracker. The request messages and results are filled in later by the tracker.
        /// </summary>
        public CallIDMonitor(string GlobalCallID)
        {
            Key = GlobalCallID;
            TimeCreated = DateTime.Now;
            CallDetailMsg = null;       //store call info request message (handle initially available and then update when detail is available)
            CallAnnotationMsg = null;   //store call annotation request message (handle initially available and then update when detail is available)
            CallInfo = string.Empty;    //context information as formatted string
            CallAnnotations = null;     //call annotations as acquired from stats repository
        }

        /// <summary>
        /// Taken from local DateTime.Now, the same clock the tracker compares against.
        /// </summary>
        public DateTime TimeCreated { get; protected set; }
        public ClientCallDetailMonitorMsg CallDetailMsg { get; set; }
        public ClientCallAnnotationMonitorMsg CallAnnotationMsg { get; set; }

        //context info formatted as string
        public string CallInfo { get; set; }

        //call annotation information as acquired from Stats "Repository"
        public List<CallAnnotation> CallAnnotations { get; set; }
    
        /// <summary>
        /// The global call ID the monitor was created for, which the tracker also uses as its
        /// dictionary key.
        /// </summary>
        public string Key { get; protected set; }

    }
}
