/*
 * Wraps an object linker manager and its statistics manager for the enterprise server, and turns
 * agent state requests into device control messages. The constructor builds the linker, the queue
 * control handler and the queue control engine. Load then loads the media, installs the voice stat
 * stream, starts its MSMQ worker, registers the employee state callback, loads queue control, sets
 * up call tracking and registers the abandoned-call callback creator. Start and Stop drive the
 * queue control engine, and each Pulse advances media server time and the call sequencer, finishes
 * calls, flushes statistics on an interval and processes queued messages. Incoming records go
 * through OnRecordReceived into the node's manual stream, and some agent events sync MKB and DND
 * state and run an overloaded check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.DataExport;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.Node;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.CallControl.Events;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Interfaces;
using jaltaRen.MiTAI.MiTAIEngineLib;
using jaltaRen.QueueControlLib;
using jaltaRen.RTStream;
using jaltaRen.Services.EnterpriseServer.MCC;
using jaltaRen.Services.EnterpriseServer.Offboard;
using jaltaRen.Server.Messaging;
using Employee = jaltaRen.BAL.DataAnalysis.Devices.Employee;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// Wrapper class to hide all BAL DataAnalysis complications within the Enterprise Server
    /// </summary>
    public class CPFBALStateMachineWrapper : IDisposable
    {
        /// <summary>
        /// Owns the object linker. Every statistics lookup in this class goes through its
        /// StatisticManager, and Dispose disposes it.
        /// </summary>
        private ObjectLinkerMgr m_objLinkerMgr = null;
        /// <summary>
        /// The real voice stat stream built by InitVoiceStatStream. It stays null while creation
        /// has failed. ResetMSMQ compares it with the manager's current stream before replacing it.
        /// </summary>
        private IVoiceDeviceStatStream m_statStream = null;
        /// <summary>
        /// Pulse drains this handler through ProcessQueuedMessages. The same handler is passed into
        /// the queue control engine at construction.
        /// </summary>
        private QueueControlHandler m_queueControlHandler = null;
        private QueueControlEngine m_queueControlEngine = null;
        /// <summary>
        /// Held in a field so that the same delegate instance is passed to deregistration in
        /// ResetEvents and to registration in ListenOnEmployeeVoiceStateChangedEvents.
        /// </summary>
        private AgentStateChanged m_employeeStateChangeCallback = null;
        /// <summary>
        /// Time of the last statistics flush. FlushStats compares it with
        /// RealTimeFlushIntervalSeconds to decide whether to flush again.
        /// </summary>
        private DateTime m_dtLastStatsFlush;
        private DateTime m_dtLastForcedGC;
        /// <summary>
        /// MinValue means no pulse has run yet. The first Pulse only stores the time, so media
        /// servers are never advanced by a span measured from MinValue.
        /// </summary>
        private DateTime m_dtLastMediaServerTimePulse = DateTime.MinValue;
        private StatisticMgr m_deviceMgrAccessors;
        /// <summary>
        /// Built once in the constructor from whatever DeviceMgrAccessors returns at that moment,
        /// which may be null if the linker has no statistics manager yet.
        /// </summary>
        private RTNodeTimeDeltaProvider m_rtNodeTimeDeltaProvider;
        private EnterpriseServer mEnterpriseServer;
        /// <summary>
        /// Throttles the two OnRecordReceived warnings to at most one every five minutes. MinValue
        /// means none has been sent yet. Both warning cases share this one timestamp.
        /// </summary>
        private DateTime mLastObjectLinkerWarningSent = System.DateTime.MinValue;

        /// <summary>
        /// Initialize new instance of CPFBALStateMachineWrapper
        /// </summary>
        /// <param name="enterpriseServer"></param>
        public CPFBALStateMachineWrapper(EnterpriseServer enterpriseServer)
        {
            mEnterpriseServer = enterpriseServer;

            m_objLinkerMgr = new ObjectLinkerMgr();
            m_queueControlHandler = new QueueControlHandler(mEnterpriseServer);
            // The engine is given the handler, the linker and two intervals of 1 and 15 seconds.
            // How those intervals are used is decided inside the engine.
            m_queueControlEngine = new QueueControlEngine(m_queueControlHandler, m_objLinkerMgr, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(15));
            m_employeeStateChangeCallback = new AgentStateChanged(OnEmployeeStateChanged);
            // Reading DeviceMgrAccessors here caches the linker's StatisticManager if it already
            // exists. If it is null, the property tries again on its next read.
            m_rtNodeTimeDeltaProvider = new RTNodeTimeDeltaProvider(DeviceMgrAccessors);
            // Both timestamps start at the current time, so the first FlushStats waits a full
            // interval instead of flushing on the very first pulse.
            m_dtLastStatsFlush      = Utility.Now;
            m_dtLastForcedGC        = Utility.Now;
        }

        /// <summary>
        /// Access the media servers loaded in the wrapper
        /// </summary>
        public ObjectLinkerMgr ObjectLinkerMgr
        {
            get { return m_objLinkerMgr; }
        }

        /// <summary>
        /// Accesss the device accessors for media servers, employees, extensions etc.
        /// </summary>
        public StatisticMgr DeviceMgrAccessors
        {
            get
            {
                // Lazy cache. Once a non-null StatisticManager has been seen, it is kept even if
                // the linker later exposes a different one. While the cache is null, every read
                // tries again.
                if ((m_deviceMgrAccessors == null) && (m_objLinkerMgr != null))
                    m_deviceMgrAccessors = m_objLinkerMgr.StatisticManager;

                return m_deviceMgrAccessors;
            }
        }

        public RTNodeTimeDeltaProvider NodeTimeDeltaProvider
        {
            get { return m_rtNodeTimeDeltaProvider; }
        }

        /// <summary>
        /// Whether the MSMQ needs to be reset
        /// </summary>
        public bool ShouldResetMSMQ
        {
            get
            {
                bool bRet = false;
                if (DoesVoiceDeviceStatStreamExist())
                {
                    VoiceDeviceStatStream voiceStat = m_objLinkerMgr.StatisticManager.VoiceDeviceStatStream as VoiceDeviceStatStream;
                    // True only when a real VoiceDeviceStatStream is installed and real-time or
                    // trace filing is switched off, as DisableMSMQFiling does. The life-cycle flag
                    // is not checked, so disabling only life-cycle filing leaves this false. A
                    // VoiceDeviceStatNullStream fails the cast and gives false.
                    bRet = voiceStat != null && (!voiceStat.FlushToRealTimeMSMQ || !voiceStat.FlushToTraceMSMQ);
                }

                return bRet;
            }
        }

        /// <summary>
        /// Do the processing during the pulse cycle
        /// </summary>
        public void Pulse()
        {
            // Times the whole pulse. The finally block logs a warning when the cycle exceeds
            // ExecutionCycleWarningThreshold milliseconds, even when a step threw.
            Stopwatch st = new Stopwatch();

            try
            {
                st.Start();

                if (m_dtLastMediaServerTimePulse == DateTime.MinValue)
                    m_dtLastMediaServerTimePulse = DateTime.Now;
                else
                {
                    // Uses DateTime.Now, not Utility.Now. Example: pulses at 10:00:00 and 10:00:02
                    // pass elapsed.TotalSeconds of 2 to every media server, then the timestamp
                    // moves on to 10:00:02.
                    TimeSpan elapsed = DateTime.Now - m_dtLastMediaServerTimePulse;
                    m_objLinkerMgr.StatisticManager.PulseAllMediaServersTime(elapsed.TotalSeconds);

                    //call sequencer pulse
                    m_objLinkerMgr.CallSequencer.Pulse();
                    m_dtLastMediaServerTimePulse = DateTime.Now;
                }

                // The steps run in a fixed order: finished calls, then the statistics flush, then
                // queued messages. An exception in any step skips the rest of this pulse. It is
                // logged, and the next pulse starts again from the top.
                CheckCallsToFinish();

                FlushStats();

                m_queueControlHandler.ProcessQueuedMessages();

            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, Util.MyType(), "{0} {1}", ex.Message, ex.StackTrace);
            }
            finally
            {
                st.Stop();
                if (st.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
                {
                    Logger.Log(Level.Warn, "BALStateMachineWrapper:Pulse() took {0}", st.Elapsed);
                }
            }
        }
        /// <summary>
        /// Load the objects into the BAL engine
        /// </summary>
        public void Load()
        {
            Stopwatch st = new Stopwatch();
            st.Start();
            try
            {
                // Removes this wrapper's employee state callback before Load registers it again
                // further down.
                ResetEvents();

                // The license information in the Enterprise Server cannot be empty as this code
                // is purely server side. We do not need to do the stub check for WCF Hosting
                m_objLinkerMgr.IgnoreLicence = false;

                if (!m_objLinkerMgr.Load(mEnterpriseServer.NodeMgr.MediaPkeys, mEnterpriseServer.LicenseInfo, false))
                {
                    Logger.Log(Level.Error, Util.MyType(), "Failed to load the object linker");
                }

                ArrayList arrVoiceMedias = mEnterpriseServer.NodeMgr.GetVoiceMedias();

                // Only entries that are SmdrNode get an ACD license alarm. Other voice media
                // entries are skipped.
                foreach (Object obj in arrVoiceMedias)
                {
                    SmdrNode smdrNode = obj as SmdrNode;

                    if (smdrNode != null)
                        smdrNode.SetupACDLicenseAlarm();
                }

                // The stream has to exist before StartMSMQ, because StartMSMQ acts only on the
                // VoiceDeviceStatStream installed in the statistics manager.
                InitVoiceStatStream();

                StartMSMQ();

                // Dereferences the linker's StatisticManager directly, so it relies on the manager
                // existing after the load above.
                ListenOnEmployeeVoiceStateChangedEvents();

                // A failed queue control load is only logged. Start later runs the engine only if
                // it reports WAITING_TO_START.
                if (!m_queueControlEngine.Load())
                {
                    Logger.Log(Level.Error, Util.MyType(), "Failed to load the queue control engine");
                }

                // Runs after InitVoiceStatStream because it sets FlushLifeCycleTrace on the
                // installed stream, overriding the true value InitVoiceStatStream set when it
                // created the stream.
                CheckEnableCallTracking();

                StatisticMgr deviceMgrAccessors = DeviceMgrAccessors;
                if (deviceMgrAccessors != null)
                {                   
                    // The abandoned-call callback creator is registered only when a statistics
                    // manager is available.
                    deviceMgrAccessors.RegisterCallbackCreator(CreateCallbackAbandonedIfNeeded);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends Load at that step, so later steps such as queue control
                // loading or call tracking setup do not run. It is logged and not rethrown.
                Logger.Log(Level.Error, Util.MyType(), "Loading object linker and stats mgr {0} {1}", ex.Message, ex.StackTrace);
            }
            finally
            {
                st.Stop();
                if (st.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
                {
                    Logger.Log(Level.Warn, "BALStateMachineWrapper:Load() took {0}", st.Elapsed);
                }
            }
        }

        /// <summary>
        /// Start the queue control engine
        /// </summary>
        public void Start()
        {
            // Starts the engine only from WAITING_TO_START. Calls in any other state are ignored.
            if (m_queueControlEngine != null &&
                m_queueControlEngine.State == QueueControlEngine.STATE.WAITING_TO_START)
            {
                m_queueControlEngine.StartQueueControl();
            }
        }

        /// <summary>
        /// Stop the queue control engine
        /// </summary>
        public void Stop()
        {
            // Stops the engine only while it is RUNNING. Calls in any other state are ignored.
            if (m_queueControlEngine != null &&
                m_queueControlEngine.State == QueueControlEngine.STATE.RUNNING)
            {
                m_queueControlEngine.StopQueueControl();
            }
        }

        /// <summary>
        /// Remove the MKB for the employee
        /// </summary>
        /// <param name="employeeID"></param>
        /// <param name="mkbCode"></param>
        public void RemoveMKB(string employeeID, string mkbCode)
        {
            // Returns without logging when the employee has no active voice agent, or when the
            // agent is not in MKB. SetMKB logs in the matching case.
            VoiceAgent mkbAgent = GetActiveVoiceAgentFromBAL(employeeID) as VoiceAgent;

            if (mkbAgent == null)
                return;

            if (mkbAgent.IsMKB == false)
                return;

            // Reporting DN rule, shared with SetMKB and SetDND: a hotdesking agent reports under
            // its own ID, other agents under their associated extension's ID, and an agent with no
            // extension under an empty string.
            string strReportingDN = String.Empty;

            // hotdesking employee
            if (IsHotdeskingAgent(mkbAgent))
            {
                strReportingDN = mkbAgent.ID;
            }
            else
            {
                if (mkbAgent?.AssocExtn != null)
                    strReportingDN = mkbAgent.AssocExtn.ID;
            }

            // The media server ID must be numeric. Int32.Parse throws on anything else, and
            // nothing in this method catches it.
            int mediaServerID = Int32.Parse(mkbAgent.MediaServer.ID);

            //BUG 29895 && 29382
            string msgToCollector = String.Empty;
            // When the agent holds the overloaded code, the caller asks to remove the overloaded
            // code, and a stored non-system code exists, the agent is switched back to the stored
            // code with AgentSetMKB instead of being cleared. Example: an agent overloaded while
            // code 5 was stored receives a set MKB with code 5.
            if (mkbAgent.MKBCode != null && mkbAgent.MKBCode.IsOverloadedCode &&
                mkbCode == MKBCode.OverloadedCode && mkbAgent.StoredCode != null && !mkbAgent.StoredCode.IsSystemMKBCode)
            {
                if (Logger.ShouldLog(Level.Trace))
                {
                    Logger.Log(Level.Trace, "BALStateMachineWrapper::RemoveMKB - StoredCode is not null {0}. StackTrace: {1}", mkbAgent.StoredCode.ID, Environment.StackTrace);
                }

                msgToCollector = CollectorServerMsg.CreateDeviceControlMsg((long)0, "enterprise server", "MCC smart algorithms", (short)0, mediaServerID, mkbAgent.ID, strReportingDN, mkbAgent.StoredCode.ID, String.Empty, String.Empty,
                    String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, (short)((int)DeviceCtrlActionType.AgentSetMKB));
            }
            else
            {
                // In every other case an AgentRemMKB message carries the requested code, with the
                // system make busy code in the last string argument.
                msgToCollector = CollectorServerMsg.CreateDeviceControlMsg((long)0, "enterprise server", "MCC smart algorithms", (short)0, mediaServerID, mkbAgent.ID, strReportingDN, mkbCode, String.Empty, String.Empty,
                    String.Empty, String.Empty, String.Empty, String.Empty, MKBCode.SystemMakeBusyCode, (short)((int)DeviceCtrlActionType.AgentRemMKB));
            }

            // The message goes to the collector for the agent's media server. Both branches use
            // the same destination.
            mEnterpriseServer.CollectorServer.SendToCollector(mediaServerID, msgToCollector);
        }

        /// <summary>
        /// Set the MKB for the employee
        /// </summary>
        /// <param name="employeeID"></param>
        /// <param name="code"></param>
        public void SetMKB(string employeeID, string code)
        {
            // Unlike RemoveMKB, a missing active voice agent is logged as a warning before
            // returning.
            VoiceAgent mkbAgent = GetActiveVoiceAgentFromBAL(employeeID) as VoiceAgent;

            if (mkbAgent == null)
            {
                Logger.Log(Level.Warn,"SetMKB: No active voice agent for employee {0}", employeeID);
                return;
            }
            
            // A request is skipped when the agent is already in MKB with the same code. The
            // overloaded code is always re-sent, even when it is already set.
            if ((mkbAgent.IsMKB == true && mkbAgent.MKBCode.ID == code) && code != MKBCode.OverloadedCode)
            {
                Logger.Log(Level.Warn, "SetMKB: Agent {0} on Media {1} is already set to MKBCode {2}", mkbAgent.ID, mkbAgent.MediaServer.ID, code);
                return;
            }

            string strReportingDN = String.Empty;

            // hotdesking employee
            if (IsHotdeskingAgent(mkbAgent))
            {
                strReportingDN = mkbAgent.ID;
            }
            else
            {
                if (mkbAgent?.AssocExtn != null)
                    strReportingDN = mkbAgent.AssocExtn.ID;
            }

            // Int32.Parse throws on a non-numeric media server ID, and nothing here catches it.
            int mediaServerID = Int32.Parse(mkbAgent.MediaServer.ID);

            // Bug 29902
            // Need to store the overloaded mkb so that we can set it back once they go into idle mode
            if (mkbAgent.MKBCode != null && mkbAgent.MKBCode.IsOverloadedCode)
            {
                // Looks the code up through the server singleton's BALStateMachine rather than
                // this instance's DeviceMgrAccessors.
                MKBCode mkb = ((DeviceMgr)EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors).GetMKBCode(code, Guid.Empty);
                if (mkb != null && !mkb.IsOverloadedCode)
                {
                    mkbAgent.StoredCode = mkb;
                    if (!mkbAgent.MediaServer.DoesMkbDndStartOnlyAfterCallIsOver)
                    {
                        // StoredCodeSetTime is stamped now only when the media server does not
                        // wait for the call to end before MKB starts.
                        mkbAgent.StoredCodeSetTime = Utility.Now;
                    }
                }
                else
                {
                    // If the agent is already MKB then do not do anything
                    if (mkbAgent.IsMKB)
                        return;
                }
            }

            // Same message layout as RemoveMKB, but with source "MCC", the requested code in the
            // code argument and action AgentSetMKB.
            string msgToCollector = jaltaRen.Interfaces.CollectorServerMsg.CreateDeviceControlMsg(
                (Int64)0,
                "enterprise server",
                "MCC",
                (short)0,
                mediaServerID,
                mkbAgent.ID,
                strReportingDN,
                code,
                String.Empty,
                String.Empty,
                String.Empty,
                String.Empty,
                String.Empty,
                String.Empty,
                String.Empty,
                (short)DeviceCtrlActionType.AgentSetMKB
                );

            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug, "SetMKB: CollectorServerMsg.CreateDeviceControlMsg returned {0}", msgToCollector);
            }

            mEnterpriseServer.CollectorServer.SendToCollector(mediaServerID, msgToCollector);
        }

        /// <summary>
        /// Set the DND for the employee
        /// </summary>
        /// <param name="employeeID"></param>
        /// <param name="code"></param>
        public void SetDND(string employeeID, string code)
        {
            // As in SetMKB, a missing active voice agent is logged and ignored.
            VoiceAgent dndAgent = GetActiveVoiceAgentFromBAL(employeeID) as VoiceAgent;

            if (dndAgent == null)
            {
                Logger.Log(Level.Warn, "SetDND: No active voice agent for employee {0}", employeeID);
                return;
            }

            string strReportingDN = String.Empty;

            // hotdesking employee
            if (IsHotdeskingAgent(dndAgent))
            {
                strReportingDN = dndAgent.ID;
            }
            else
            {
                if (dndAgent?.AssocExtn != null)
                    strReportingDN = dndAgent.AssocExtn.ID;
            }

            int mediaServerID = Int32.Parse(dndAgent.MediaServer.ID);

            // DND travels as an AgentStatusChange carrying the code. Unlike SetMKB, there is no
            // check for an identical current state, so repeated calls each send a message.
            string msgToCollector = CollectorServerMsg.CreateDeviceControlMsg((Int64)0,
                                                                                    "enterprise server",
                                                                                    "MCC",
                                                                                    (short)0,
                                                                                    mediaServerID,
                                                                                    dndAgent.ID,
                                                                                    strReportingDN,
                                                                                    code,
                                                                                    string.Empty,
                                                                                    string.Empty,
                                                                                    string.Empty,
                                                                                    string.Empty,
                                                                                    string.Empty,
                                                                                    string.Empty,
                                                                                    string.Empty,
                                                                                    (short)DeviceCtrlActionType.AgentStatusChange);

            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug, "SetDND: CollectorServerMsg.CreateDeviceControlMsg returned {0}", msgToCollector);
            }

            mEnterpriseServer.CollectorServer.SendToCollector(mediaServerID, msgToCollector);
        }

        /// <summary>
        /// Inject the given record into the node stream after figuring out the best conversion process that's required 
        /// based on the node and stream it belongs to
        /// </summary>
        /// <param name="node"></param>
        /// <param name="streamType"></param>
        /// <param name="record"></param>
        public void OnRecordReceived(Node node, StreamTypes streamType, string record)
        {
            try
            {
                // Both the missing-linker case and the missing-media case share one throttle
                // timestamp. Example: a warning at 10:00 for either case suppresses both until
                // after 10:05. The record is dropped in both cases.
                if (m_objLinkerMgr == null)
                {
                    if (mLastObjectLinkerWarningSent == System.DateTime.MinValue || (System.DateTime.Now - mLastObjectLinkerWarningSent) > TimeSpan.FromMinutes(5))
                    {
                        Logger.Log(Level.Warn, Util.MyType(), "OnRecordReceived - ObjectLinkerMgr is null. Record not injected.");
                        mLastObjectLinkerWarningSent = System.DateTime.Now;
                    }

                    return;
                }

                // Finds the object linker for the node by its primary key.
                MediaObjectLinker objLinker = m_objLinkerMgr.GetMediaByPkey(node.Pkey);

                if (objLinker == null)
                {
                    if (mLastObjectLinkerWarningSent == System.DateTime.MinValue || (System.DateTime.Now - mLastObjectLinkerWarningSent) > TimeSpan.FromMinutes(5))
                    {
                        Logger.Log(Level.Warn, Util.MyType(), "OnRecordReceived - MediaObjectLinker is null. Record not injected.");
                        mLastObjectLinkerWarningSent = System.DateTime.Now;
                    }

                    return;
                }

                ManualStream manualStream = null;

                // Only primary-stream records trigger AuditParserTime. Any other stream type, or a
                // stream that is not a ManualStream, leaves manualStream null and the record is
                // dropped silently.
                if (streamType == StreamTypes.Primary)
                {
                    objLinker.AuditParserTime();
                    manualStream = objLinker.PrimaryStream as ManualStream;
                }
                else if (streamType == StreamTypes.Secondary)
                {
                    manualStream = objLinker.SecondaryStream as ManualStream;
                }

                if (manualStream != null)
                {
                    // InjectRecord hands back the parser that processed the record. It is then
                    // used to decide whether the event concerns an agent worth acting on.
                    IParser parser = manualStream.InjectRecord(record, node.Id);
                    Agent agentObject = getAgentFromParserForRigningIdleLoginWorktimerOutboundEvents(parser, node);

                    if (agentObject != null)
                    {
                        // The employee is resolved through the agent's own device manager, using
                        // the agent's EmployeePKey.
                        var employee = ((DeviceMgr)agentObject.DeviceManager).GetEmployee(agentObject.EmployeePKey);

                        if (employee != null)
                        {
                            // MKB and DND state from the employee's other media agents is copied
                            // onto the voice agent only on a voice agent login event.
                            if ( (node.IsVoice && ((IACDParser)parser).IsAgentLoginEvent))
                            {
                                SetVoiceAgentMKBIFMCCAgentIsMKB(agentObject);
                                SetVoiceAgentDNDIFMCCAgentIsDND(agentObject);
                            }

                            // The overloaded check runs for every matched agent event on a known
                            // employee, whether the node is voice or exchange.
                            Utility.OverloadedAgentCheck(mEnterpriseServer, employee, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed here, so a failing record does not stop the
                // caller from feeding further records.
                Logger.Log(Level.Error, Util.MyType(), "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        public void SetVoiceAgentMKBIFMCCAgentIsMKB(jaltaRen.BAL.DataAnalysis.Devices.Agent agent)
        {
            if (agent != null)
            {
                IEnumerable<jaltaRen.BAL.DataAnalysis.Devices.Agent> mklist = null;

                // Only the first non-empty collection is examined, in the order chat, email, SMS,
                // open media. An employee with any chat agents never has their email, SMS or open
                // media agents checked.
                if (agent.Employee.ChatAgents != null && agent.Employee.ChatAgents.Count > 0)
                {
                    mklist = agent.Employee.ChatAgents.Values.Where(cag => cag.IsMKB);
                }
                else if (agent.Employee.EmailAgents != null && agent.Employee.EmailAgents.Count > 0)
                {
                    mklist = agent.Employee.EmailAgents.Values.Where(eag => eag.IsMKB);
                }
                else if (agent.Employee.SMSAgents != null && agent.Employee.SMSAgents.Count > 0)
                {
                    mklist = agent.Employee.SMSAgents.Values.Where(sag => sag.IsMKB);
                }
                else if (agent.Employee.OpenMediaAgents != null && agent.Employee.OpenMediaAgents.Count > 0)
                {
                    mklist = agent.Employee.OpenMediaAgents.Values.Where(sag => sag.IsMKB);
                }

                if (mklist != null && mklist.Count() > 0)
                {
                    // The first matching agent's MKB code is used. An overloaded code is not
                    // copied onto the voice agent. Any other code goes through SetMKB, which has
                    // its own duplicate check.
                    string mkbCode = ((jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCAgent)mklist.ElementAt(0)).MKBCode.ID;
                    if (mkbCode != jaltaRen.BAL.DataAnalysis.Devices.MKBCode.OverloadedCode)
                    {
                        SetMKB(agent.Employee.ID, mkbCode);
                    }
                }
            }

        }

        public void SetVoiceAgentDNDIFMCCAgentIsDND(jaltaRen.BAL.DataAnalysis.Devices.Agent agent)
        {
            if (agent != null)
            {
                IEnumerable<jaltaRen.BAL.DataAnalysis.Devices.Agent> dndlist = null;

                // Same collection order as the MKB version: chat, then email, SMS and open media.
                // Only the first non-empty collection is searched.
                if (agent.Employee.ChatAgents != null && agent.Employee.ChatAgents.Count > 0)
                {
                    dndlist = agent.Employee.ChatAgents.Values.Where(cag => cag.IsDND);
                }
                else if (agent.Employee.EmailAgents != null && agent.Employee.EmailAgents.Count > 0)
                {
                    dndlist = agent.Employee.EmailAgents.Values.Where(eag => eag.IsDND);
                }
                else if (agent.Employee.SMSAgents != null && agent.Employee.SMSAgents.Count > 0)
                {
                    dndlist = agent.Employee.SMSAgents.Values.Where(sag => sag.IsDND);
                }
                else if (agent.Employee.OpenMediaAgents != null && agent.Employee.OpenMediaAgents.Count > 0)
                {
                    dndlist = agent.Employee.OpenMediaAgents.Values.Where(sag => sag.IsDND);
                }

                if (dndlist != null && dndlist.Count() > 0)
                {
                    // The first DND agent's code is passed to SetDND. There is no code filter
                    // here, unlike the overloaded check on the MKB side.
                    string dndCode = ((jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCAgent)dndlist.ElementAt(0)).DNDCode.ID;
                    SetDND(agent.Employee.ID, dndCode);
                }
            }

        }

        /// <summary>
        /// Figure out the Agent object from the current processing parser if the following events are seen:
        ///     1. AgentRinging
        ///     2. AgentIdle
        ///     3. AgentLogin
        ///     4. AgentRemoveWorktimer
        ///     5. AgentWorktimer
        /// This is necessary to figure out the correct employee and set the MKB and DND for them
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private Agent getAgentFromParserForRigningIdleLoginWorktimerOutboundEvents(IParser p, Node node)
        {
            // Either cast may give null. Each branch below needs both the matching parser type and
            // the matching node kind.
            IACDParser acdParser = p as IACDParser;
            ALVOTOParser mccParser = p as ALVOTOParser;

            if (node.IsVoice && acdParser != null && acdParser.IsAgentValid)
            {
                // Seven voice ACD events qualify, including stop ringing and outbound. The lookup
                // uses the node ID as a string and the parser's agent, and gives null when the
                // result is not a VoiceAgent.
                if (acdParser.IsAgentRingingEvent ||
                    acdParser.IsAgentIdleEvent ||
                    acdParser.IsAgentLoginEvent ||
                    acdParser.IsAgentRemoveWorktimerEvent ||
                    acdParser.IsAgentWorktimerEvent ||
                    acdParser.IsAgentStopRingingEvent ||
                    acdParser.IsAgentOutboundEvent)
                {
                    return DeviceMgrAccessors.GetAgentByReportingDN(node.Id.ToString(), acdParser.Agent) as VoiceAgent;
                }
            }

            if (node.IsExchange && mccParser != null && mccParser.IsAgentValid)
            {
                // The lookup result may be null when no agent matches the reporting DN.
                MCCAgent mccAgent = DeviceMgrAccessors.GetAgentByReportingDN(node.Id.ToString(), mccParser.Agent) as MCCAgent;

                // An exchange idle event counts only when the agent was found and its queue has
                // wrap-up time disabled. That is why the lookup happens before the event test.
                // Idle with wrap-up enabled returns null.
                bool bAgentIdleQueueNotWrapUpEnabled = mccParser.IsAgentIdleEvent && mccAgent != null && mccAgent.AssocQueue != null && !mccAgent.AssocQueue.IsWrapUpTimeEnabled;

                if (mccParser.IsAgentRingingEvent ||
                    bAgentIdleQueueNotWrapUpEnabled ||
                    mccParser.IsAgentLoginEvent ||
                    mccParser.IsAgentCancelWorkTimerEvent ||
                    mccParser.IsAgentSetWorkTimerEvent )
                {
                    return mccAgent;
                }
            }

            return null;
        }

        /// <summary>
        /// Accesss the queue control engine
        /// </summary>
        public QueueControlEngine QueueControlEngine
        {
            get { return m_queueControlEngine; }
        }

        public IStatisticsMedia GetMediaServer(int id)
        {
            IStatisticsMedia smdrNode = null;

            // Example: id 3 looks up media "3". The result is null when the linker or manager is
            // missing, or when the media found does not implement IStatisticsMedia.
            if ((m_objLinkerMgr != null) && (DeviceMgrAccessors != null))
                smdrNode = DeviceMgrAccessors.GetMedia(id.ToString()) as IStatisticsMedia;

            return smdrNode;
        }

        /// <summary>
        /// Reset stats for the given media server including agents, extensions, trunks, queues ...
        /// </summary>
        /// <param name="mediaID"></param>
        public void ResetStats(Int32 mediaID)
        {
            StatisticMgr ds = m_objLinkerMgr.StatisticManager;
        }

        /// <summary>
        /// Reset the MSMQ wit the new reports queue. Ensure that things are reset properly 
        /// so we don't lose fidelity on any records
        /// </summary>
        /// <returns></returns>
        public bool ResetMSMQ()
        {
            // Acts only when the manager's current stream is the one this wrapper created. This
            // also holds when both are null, for example before Load, and then a stream is created
            // here. Otherwise it returns false without changing anything.
            if (m_objLinkerMgr.StatisticManager.VoiceDeviceStatStream == m_statStream)
            {
                // Clearing m_statStream forces InitVoiceStatStream to build a new stream. The null
                // stream is installed in the manager while that happens.
                m_statStream = null;
                m_objLinkerMgr.StatisticManager.VoiceDeviceStatStream = new VoiceDeviceStatNullStream();
                InitVoiceStatStream();
                // If creation failed, m_statStream is null and the manager is left without a
                // stream, so the type check below fails and the method returns false.
                m_objLinkerMgr.StatisticManager.VoiceDeviceStatStream = m_statStream;

                if (m_objLinkerMgr.StatisticManager.VoiceDeviceStatStream is VoiceDeviceStatStream)
                    return ((VoiceDeviceStatStream)m_objLinkerMgr.StatisticManager.VoiceDeviceStatStream).StopMsmqWorkerThread();
            }

            return false;
        }

        /// <summary>
        /// Disable/stop the MSMQ if disaster. It just sets the flag to false such that the messages will keep 
        /// getting written to the stream buffer and eventually get written out when filing is enabled again ..
        /// </summary>
        public void DisableMSMQFiling(MSMQFilingType filingType)
        {
            if (DoesVoiceDeviceStatStreamExist())
            {
                VoiceDeviceStatStream stream = m_objLinkerMgr.StatisticManager.VoiceDeviceStatStream as VoiceDeviceStatStream;
                if (stream == null)
                    return;

                // Only one flag is cleared, and the stream keeps buffering. Filing types not
                // listed are ignored.
                switch (filingType)
                {
                    case MSMQFilingType.RealTime:
                        stream.FlushToRealTimeMSMQ = false;
                        break;
                    case MSMQFilingType.BusinessReporterTrace:
                        stream.FlushToTraceMSMQ = false;
                        break;
                    case MSMQFilingType.LifeCycleTrace:
                        stream.FlushToLifeCycleMSMQ = false;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Re-enable the filing of the MSMQ messages ..
        /// </summary>
        public void ReEnableMSMQFiling()
        {
            if (DoesVoiceDeviceStatStreamExist())
            {
                VoiceDeviceStatStream stream = m_objLinkerMgr.StatisticManager.VoiceDeviceStatStream as VoiceDeviceStatStream;
                if (stream == null)
                    return;
                // All three flags are switched back on, including any that were disabled
                // separately.
                stream.FlushToRealTimeMSMQ = true;
                stream.FlushToTraceMSMQ = true;
                stream.FlushToLifeCycleMSMQ = true;
            }
        }

        /// <summary>
        /// Check to see if the worker thread for teh MSMQ is running ..
        /// </summary>
        /// <returns></returns>
        public bool IsMsmqWorkerThreadRunning()
        {
            if (DoesVoiceDeviceStatStreamExist())
            {
                VoiceDeviceStatStream stream = m_objLinkerMgr.StatisticManager.VoiceDeviceStatStream as VoiceDeviceStatStream;
                // False when no stream is installed or when the installed stream is not a real
                // VoiceDeviceStatStream.
                return (stream != null && stream.IsMsmqWorkerThreadRunning());
            }

            return false;
        }

        /// <summary>
        /// Start the MSMQ worker thread if it's not already running
        /// </summary>
        /// <returns></returns>
        public bool StartMSMQ()
        {
            // Exceptions from starting the worker are logged and reported as false. A missing or
            // non-real stream also gives false.
            try
            {
                if (DoesVoiceDeviceStatStreamExist())
                {
                    VoiceDeviceStatStream stream = m_objLinkerMgr.StatisticManager.VoiceDeviceStatStream as VoiceDeviceStatStream;
                    return (stream != null && stream.StartMsmqWorkerThread());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex);
            }

            return false;
        }

        /// <summary>
        /// Reset the perfmon in case the queue name has changed ..
        /// </summary>
        /// <param name="queueName"></param>
        public void ResetMsmqPerfmon(string queueName)
        {
            if (DoesVoiceDeviceStatStreamExist())
            {
                VoiceDeviceStatStream stream = m_objLinkerMgr.StatisticManager.VoiceDeviceStatStream as VoiceDeviceStatStream;
                if (stream != null)
                {
                    // Passes the new queue name on. Nothing happens when no real stream is
                    // installed.
                    stream.ResetMsmqPermon(queueName);
                }
            }
        }


        private bool DoesVoiceDeviceStatStreamExist()
        {
            // Also true for a VoiceDeviceStatNullStream, so each caller still casts to
            // VoiceDeviceStatStream and checks for null.
            return (m_objLinkerMgr != null && m_objLinkerMgr.StatisticManager != null && m_objLinkerMgr.StatisticManager.VoiceDeviceStatStream != null);
        }

        public void AdjustOverloaded(Agent a, bool shouldBeOverloaded)
        {
            // Because && binds tighter than ||, this returns when a is null, or when a is a
            // logged-out VoiceAgent. Logged-out agents of other types carry on.
            if ((a == null) || (a.LoggedIn == false) && a is jaltaRen.BAL.DataAnalysis.Statistics.Agents.VoiceAgent)
                return;

            VoiceExtn assocVoiceExtn = a.AssocExtn as VoiceExtn;
            // The overloaded code's PKey is used in the MCC and offboard messages. The voice path
            // passes the OverloadedCode constant to SetMKB instead.
            MKBCode mkb = ((jaltaRen.BAL.DataAnalysis.Devices.DeviceMgr)DeviceMgrAccessors).GetMKBCode(jaltaRen.BAL.DataAnalysis.Devices.MKBCode.OverloadedCode, Guid.Empty);

            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug, "AdjustOverloaded() - Agent {0}, Media {1}, IsMKB {2}, MKBCode {3}, LoggedIn {4}, shouldBeOverloaded {5}, ClearMKBSent {6}",
                                    a.ID,
                                    a.MediaServer.ID,
                                    a.IsMKB,
                                    a.MKBCode,
                                    a.LoggedIn,
                                    shouldBeOverloaded,
                                    assocVoiceExtn != null && assocVoiceExtn.ClearMKBSent);
            }

            // if (the agent is not already overloaded AND is supposed to be
            //     OR they are overloaded and the workflow indicates they should not be
            // Adjust the state of the agent
            if ((shouldBeOverloaded == true && a.IsMKB == false) ||
                (shouldBeOverloaded == true && assocVoiceExtn != null && assocVoiceExtn.ClearMKBSent == true))
            {
                // Dispatch order: a logged-in MCC agent gets an MCC device control message, an
                // agent on offboard media gets an offboard message, and a voice agent goes through
                // SetMKB. Other agents get nothing.
                if (a is MCCAgent && a.LoggedIn)
                {
                    SetMKBForMccAgent(a, mkb.PKey.ToString());
                }
                else if (a is jaltaRen.BAL.DataAnalysis.Devices.Agent && MediaTypeHelper.IsOffboardMedia(a.MediaServer.NodeType))
                {
                    OffboardDeviceControlMsg msg = new OffboardDeviceControlMsg(0,
                                                                                DeviceCtrlActionType.AgentSetMKB,
                                                                                Int32.Parse(a.MediaServer.ID),
                                                                                a.ID,
                                                                                string.Empty,
                                                                                string.Empty,
                                                                                (Int64)0,
                                                                                string.Empty,
                                                                                mkb.PKey.ToString(),
                                                                                string.Empty,
                                                                                null,
                                                                                string.Empty,
                                                                                DateTime.UtcNow);                    
                    msg.Handle();
                }
                else if (a is jaltaRen.BAL.DataAnalysis.Statistics.Agents.VoiceAgent)
                {

                    SetMKB(a.EmployeeID, jaltaRen.BAL.DataAnalysis.Devices.MKBCode.OverloadedCode);

                }
            }
            else if (shouldBeOverloaded == false &&
                     a.IsMKB == true &&
                     a.MKBCode != null &&
                     a.MKBCode.IsOverloadedCode == true)
            {
                if (a is MCCAgent && a.LoggedIn)
                {
                    RemoveMKBForMccAgent(a, mkb.PKey.ToString());
                }
                else if (a is jaltaRen.BAL.DataAnalysis.Devices.Agent && MediaTypeHelper.IsOffboardMedia(a.MediaServer.NodeType))
                {
                    // Offboard removal is skipped while an MKB code is pending for the agent.
                    if(a.MKBCodeInPending!=null)
                    {
                        return;
                    }

                    OffboardDeviceControlMsg msg = new OffboardDeviceControlMsg(0,
                                                                           DeviceCtrlActionType.AgentRemMKB,
                                                                           Int32.Parse(a.MediaServer.ID),
                                                                           a.ID,
                                                                           string.Empty,
                                                                           string.Empty,
                                                                           (Int64)0,
                                                                           string.Empty,
                                                                           mkb.PKey.ToString(),
                                                                           string.Empty,
                                                                           null,
                                                                           string.Empty,
                                                                           DateTime.UtcNow);                    
                    msg.Handle();
                }
                else
                {
                    // When the employee is pending a system MKB, the overloaded MKB is kept, as
                    // the log line states.
                    if (a.Employee.IsSysMKB)
                    {
                        Logger.Log(Level.Info, "voice agent {0} is pending SYS MKB code. Not removing the current OVERLOADED MKB as it will switch to SYS MKB", a.ID);
                        return;
                    }

                    // ClearMKBSent is set before the removal is sent. A later call that wants the
                    // agent overloaded then re-sends the set, even if IsMKB has not changed yet.
                    assocVoiceExtn.ClearMKBSent = true;
                    RemoveMKB(a.EmployeeID, jaltaRen.BAL.DataAnalysis.Devices.MKBCode.OverloadedCode);
                }
            }
        }


        #region IDisposable Members

        /// <summary>
        /// Dispose the object linker instance
        /// </summary>
        public void Dispose()
        {
            // Only the linker is disposed. The queue control engine and the stat stream are not
            // touched here.
            if (m_objLinkerMgr != null)
                m_objLinkerMgr.Dispose();

        }

        #endregion

        /// <summary>
        /// Remove the MKB for the given MCC agent
        /// </summary>
        /// <param name="agent"></param>
        protected void RemoveMKBForMccAgent(jaltaRen.BAL.DataAnalysis.Devices.Device agent, string mkbCode)
        {
            // A null agent is ignored. The message is handled in-process through Handle rather
            // than sent to the collector.
            if (agent == null)
                return;

            int mediaServerID = Int32.Parse(agent.MediaServer.ID);
            DeviceControlMsg msg = new MCCDeviceControlMsg(0,
                                                           DeviceCtrlActionType.AgentRemMKB,
                                                           mediaServerID,
                                                           agent.ID,
                                                           String.Empty,
                                                           String.Empty,
                                                           (Int64)0,
                                                           String.Empty,
                                                           mkbCode,
                                                           String.Empty,
                                                           null);                    
            msg.Handle();
        }

        /// <summary>
        /// Set the MKB for the given MCC agent
        /// </summary>
        /// <param name="agent"></param>
        protected void SetMKBForMccAgent(jaltaRen.BAL.DataAnalysis.Devices.Device agent, string mkbCode)
        {
            // Mirror of RemoveMKBForMccAgent, with action AgentSetMKB and the given code.
            if (agent == null)
                return;

            int mediaServerID = Int32.Parse(agent.MediaServer.ID);
            DeviceControlMsg msg = new MCCDeviceControlMsg(0,
                                                           DeviceCtrlActionType.AgentSetMKB,
                                                           mediaServerID,
                                                           agent.ID,
                                                           String.Empty,
                                                           String.Empty,
                                                           (Int64)0,
                                                           String.Empty,
                                                           mkbCode,
                                                           String.Empty,
                                                           null);                    
            msg.Handle();
        }

        #region Voice

        /// <summary>
        /// Get the employee object from the stats manager given the empolyee id
        /// </summary>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        protected jaltaRen.BAL.DataAnalysis.Devices.Device GetActiveVoiceAgentFromBAL(string employeeID)
        {
            jaltaRen.BAL.DataAnalysis.Devices.Device dev = null;

            try
            {
                if (m_objLinkerMgr == null)
                {
                    return null;
                }

                // DeviceMgrAccessors is cast to DeviceMgr. Exceptions are logged and turned into a
                // null result, so callers cannot tell a failure from an employee with no active
                // voice agent.
                jaltaRen.BAL.DataAnalysis.Devices.Employee employee = ((jaltaRen.BAL.DataAnalysis.Devices.DeviceMgr)DeviceMgrAccessors).GetEmployee(employeeID);
                if (employee == null)
                {
                    return null;
                }

                dev = employee.ActiveVoiceAgent;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, Util.MyType(), "{0} {1}", ex.Message, ex.StackTrace);
                dev = null;
            }

            return dev;
        }

        /// <summary>
        /// Create the voice device stat object and open the handle to the RT-Queue and the Trace queue -
        /// the queue name should be populated in the registry .. if not the exceptions will tell you
        /// </summary>
        protected void InitVoiceStatStream()
        {
            // The stream is created only once. Later calls only recompute the flush flags below.
            if (m_statStream == null)
            {
                try
                {
                    m_statStream = new VoiceDeviceStatStream(true);   
                    m_statStream.FlushLifeCycleTrace = true;
                    m_objLinkerMgr.StatisticManager.VoiceDeviceStatStream = m_statStream;
                }
                catch (System.Messaging.MessageQueueException ex)
                {
                    Logger.Log(Level.Error, Util.MyType(), "InitVoiceStatStream failed. Current day reports WILL NOT WORK ... - {0} {1}", ex.Message, ex.StackTrace);

                    // After a MessageQueueException the manager gets a VoiceDeviceStatNullStream,
                    // and m_statStream stays null so a later ResetMSMQ can try again.
                    m_statStream = null;
                    m_objLinkerMgr.StatisticManager.VoiceDeviceStatStream = new VoiceDeviceStatNullStream();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, Util.MyType(), "InitVoiceStatStream failed. Current day reports may not work: {0} {1}", ex.Message, ex.StackTrace);
                }
            }

            // Flags follow the license on every call. Example: a license for call accounting only
            // turns on device by period, device by device, costing by period and costing trace
            // (unless disabled), and leaves agent trace off.
            if (m_statStream != null)
            {
                // Flush only when licesned for or for MCC - Only the TRACE part (flush by device by day) will
                // write to the MSMQ .. historical reporting flushes live
                LicenseInformation licInfo = mEnterpriseServer.LicenseInfo;

                m_statStream.FlushDeviceByPeriod = licInfo.IsLicensedForVoice || licInfo.IsLicensedForBusinessReporter || licInfo.IsLicensedForCallAccounting || licInfo.IsLicensedForMCC;
                m_statStream.FlushDeviceByDevice = licInfo.IsLicensedForVoice || licInfo.IsLicensedForBusinessReporter || licInfo.IsLicensedForCallAccounting || licInfo.IsLicensedForMCC;
                m_statStream.FlushAgentTrace = licInfo.IsLicensedForVoice || licInfo.IsLicensedForMCC;

                m_statStream.FlushCostingByPeriod = licInfo.IsLicensedForBusinessReporter || licInfo.IsLicensedForCallAccounting;

                bool disableCATraceDuringRealTime = StatisticGlobal.Settings.DisableUpdatingCATraceDuringRealTime;
                if (disableCATraceDuringRealTime)
                {
                    Logger.Log(Level.Info, Util.MyType(), "No Real Time Call Accounting Trace Update.");
                }
                // Costing trace needs a business reporter or call accounting license, and is also
                // suppressed by the DisableUpdatingCATraceDuringRealTime setting.
                m_statStream.FlushCostingTrace = (licInfo.IsLicensedForBusinessReporter || licInfo.IsLicensedForCallAccounting) &&
                                                 !disableCATraceDuringRealTime;

                m_statStream.FlushAdherence = licInfo.IsLicensedForRealTimeScheduleAherence;
            }
        }

        #endregion Voice

        internal void CheckCallsToFinish()
        {
            if (m_objLinkerMgr != null && m_objLinkerMgr.StatisticManager != null &&
                m_objLinkerMgr.StatisticManager.CallTracking != null)
            {
                // Runs only when call tracking exists, which CheckEnableCallTracking provides
                // during Load.
                m_objLinkerMgr.StatisticManager.CallTracking.ProcessCallsToFinish(false);
            }
        }

        internal void FlushStats()
        {
            Stopwatch st = new Stopwatch();
            st.Start();

            // Does nothing until a voice stat stream is installed in the manager.
            if (m_objLinkerMgr != null && m_objLinkerMgr.StatisticManager != null && m_objLinkerMgr.StatisticManager.VoiceDeviceStatStream != null)
            {
                // Example with an interval of 30 seconds: last flush 10:00:00, a pulse at 10:00:29
                // skips, one at 10:00:31 flushes. The timestamp is updated before Flush, so a
                // throwing flush still waits a full interval before the next try.
                if ((Utility.Now - m_dtLastStatsFlush).TotalSeconds >= ELRARIOEnterpriseConfig.RealTimeFlushIntervalSeconds)
                {
                    m_dtLastStatsFlush = Utility.Now;
                    m_objLinkerMgr.StatisticManager.Flush();
                }
            }

            st.Stop();
            if (st.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
            {
                Logger.Log(Level.Warn, "BALStateMachineWrapper:FlushStats() took {0}", st.Elapsed);
            }

            st.Stop();
            if (st.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
            {
                Logger.Log(Level.Warn, "BALStatMachineWrapper.FlushStats() took {0}", st.Elapsed);
            }
        }

        /// <summary>
        /// Triggered by the call ended event. If we see an abandon queue, create the appropiate callback
        /// </summary>
        /// <param name="abandonCallRecord"></param>
        private void CreateCallbackAbandonedIfNeeded(BaseRecord abandonCallRecord)
        {
            try
            {
                // Runs only in live real-time mode with IVR and the ElderixCC license, and with at
                // least one enterprise row and one callback properties row loaded.
                if (Global.IsRunningInLiveRealtimeMode && Global.License.IsLicensedForIVR && Global.License.IsLicensedForElderixCC && Global.YoursiteDS.tblEnterpriseConfig_Enterprise.Rows.Count > 0 &&
                    Global.YoursiteDS.tblConfig_VWM_CallbackGlobalProperties.Rows.Count > 0)
                {
                    // Walks from queue to node to site to the site's callback properties. Any
                    // missing row ends the method quietly.
                    var queue = Global.YoursiteDS.tblConfig_Queue.FindByPkey(abandonCallRecord.Queue);
                    if (queue == null)
                        return;
                    var mediaServer = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(queue.FKNode);
                    if (mediaServer == null)
                        return;

                    var site = Global.YoursiteDS.tblEnterpriseConfig_Site.FirstOrDefault(s => s.Pkey == mediaServer.FKSite);
                    if (site == null)
                        return;
                    var globalCallbackProperties = Global.YoursiteDS.tblConfig_VWM_CallbackGlobalProperties.FirstOrDefault(c => c.Pkey == site.FKCallbackSettings);
                    if ((globalCallbackProperties != null) && globalCallbackProperties.AllowCallbackRequestOnAbandon)
                    {
                        // m_sync is static, so abandoned-call handling is serialized across every
                        // instance of this class.
                        lock (m_sync)
                        {
                            Logger.Log(Level.Info, "{0} Queue has been abandoned and licensed for VWM", MethodInfo.GetCurrentMethod().Name);
                            // Calls whose caller DN is a VWM extension are not turned into new
                            // callback requests.
                            if (!IsDialableCallbackPort(abandonCallRecord.CallerInfo.Dn))
                            {
                                tblAction_VWM_CallbackRequest callbackRequest = new tblAction_VWM_CallbackRequest()
                                {
                                    Status = CallbackRequestStatus.InProgress,
                                    Reason = CallbackRequestReason.AbandonedCall,
                                    TimeReceived = System.DateTime.UtcNow,
                                    CallerPhoneNumber = abandonCallRecord.CallerInfo.Dn,
                                    Name = abandonCallRecord.CallerInfo.Name,
                                    ANI = abandonCallRecord.CallerInfo.Dn,
                                    LanguageType = 1,//use default OutboundWorkflow Prompt language
                                    GlobalCallId = abandonCallRecord.MiTAIGlobalId,
                                    ModifiedBy = "EnterpriseServer",
                                    CreatedBy = "EnterpriseServer",
                                    Priority = CallbackRequestPriority.GreaterThanThirtyMins,
                                    Type = (int)CallbackRequestType.VWM,
                                    RequestTimeExpirationDuration = Properties.Settings.Default.DefaultAbandonedCallbackRequestExpiry,
                                };

                                // Short_Abd is taken as seconds. Example: Short_Abd 10 with a call
                                // offered at 12:00:00 and abandoned at 12:00:08 gives 8 seconds in
                                // queue. That is not above 10, so no callback is made unless short
                                // abandon is allowed globally.
                                double shortAbandonQueueSetting = TimeSpan.FromSeconds(Convert.ToDouble(queue.Short_Abd)).TotalSeconds;
                                double timeInQueueSeconds = abandonCallRecord.TimeAbandoned.Subtract(abandonCallRecord.TimeOfferedToQueue).TotalSeconds;

                                Logger.Log(Level.Info, "CreateCallbackAbandonedIfNeeded-> Found Queue[{0}], Short Abnadon Time is [{1}] Time In Queue is [{2}]", queue.Name, shortAbandonQueueSetting, timeInQueueSeconds);

                                if (globalCallbackProperties.AllowCallbackRequestOnShortAbandon || (timeInQueueSeconds > shortAbandonQueueSetting))
                                {
                                    // The queue's own abandon destination and workflow win. The
                                    // global ones are used only when the queue has none, and when
                                    // both are absent no request is made.
                                    if (queue.IsFKQueueDestinationAbandonNull())
                                    {
                                        if (globalCallbackProperties.IsFKQueueForCallbackAbandonNull())
                                        {
                                            Logger.Log(Level.Info, "CreateCallbackAbandonedIfNeeded-> Not submitting abandon callback due to the global setting for queue is empty on the ribbon as well as on the queue itself");
                                            return;
                                        }
                                        callbackRequest.DestinationNumber = globalCallbackProperties.FKQueueForCallbackAbandon.ToString();
                                        callbackRequest.OutboundWorkflowId = globalCallbackProperties.FKOutboundCallbackWorkflowAbandon;
                                    }
                                    else
                                    {
                                        callbackRequest.OutboundWorkflowId = queue.FKOutboundCallbackWorkflowAbandon;
                                        callbackRequest.DestinationNumber = queue.FKQueueDestinationAbandon.ToString();
                                    }
                                }
                                else
                                {
                                    Logger.Log(Level.Info, string.Format("{0} - Callback is not submitted due to the fact it was short abandoned Time Abandon is [{1}] Time Offered to Queue [{2}] and Short Abandon on the Queue is [{3}] secs",
                                            MethodBase.GetCurrentMethod().Name, abandonCallRecord.TimeAbandoned, abandonCallRecord.TimeOfferedToQueue, TimeSpan.FromSeconds(Convert.ToDouble(queue.Short_Abd)).TotalSeconds));
                                    return;
                                }

                                // The empty caller number check comes after the destination is
                                // chosen, so both rules must pass before anything is published.
                                if (string.IsNullOrEmpty(callbackRequest.CallerPhoneNumber))
                                {
                                    Logger.Log(Level.Info, string.Format("{0} - Callback is not submitted due to the fact that ANI [{1}] is empty", MethodBase.GetCurrentMethod().Name, abandonCallRecord.CallerInfo.Dn));
                                    return;
                                }

                                // The record is flagged as a VWM abandon callback before the
                                // request is published.
                                abandonCallRecord.IsVWMAbandonCallback = true;
                                Logger.Log(Level.Info, string.Format("CreateCallbackAbandonedIfNeeded -  Submitting Abadnoned Callback Request {0} to MSMQ", callbackRequest));
                                EnterpriseServer.GetInstance().ServiceBus.Publish(new SaveCallbackRequest(callbackRequest));
                            }
                            else
                            {
                                Logger.Log(Level.Info, string.Format("CreateCallbackAbandonedIfNeeded - Call that has been abandoned originated from a callback port [{0}]", abandonCallRecord.CallerInfo.Dn));
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "{0} Exception occurred [{1}]", MethodInfo.GetCurrentMethod().Name, exception.ToString());
            }
        }

        private bool IsDialableCallbackPort(string dialable)
        {
            // DataTable.Select filter matching the reporting column and the VWM extension type. A
            // null DN becomes empty, and single quotes are doubled so the value stays inside the
            // filter's quotes.
            var rows = Global.YoursiteDS.tblConfig_Extension.Select(string.Format("{0} ='{1}' and {2} = {3}",
                     Global.YoursiteDS.tblConfig_Extension.ReportingColumn.ColumnName, (dialable ?? string.Empty).Replace("'", "''"),
                     Global.YoursiteDS.tblConfig_Extension.FKExtensionTypeColumn.ColumnName, Convert.ToInt32(ExtensionType.ExtnTypeVWM)));
            // Convert.ToBoolean on the row count gives true for any nonzero number of matching
            // rows.
            return Convert.ToBoolean(rows.Length);
        }

        /// <summary>
        /// Register the callback if (necessary) to listen on any employee voice state change events
        /// </summary>
        protected void ListenOnEmployeeVoiceStateChangedEvents()
        {
            // This initialization is necessary for the Proxy DLL - during init, the stats manager object remains
            // null .. so this function is called after the stats manager is initialized ... 
            if (m_objLinkerMgr == null)
            {
                return;
            }

            // Registers the shared callback on the linker's current statistics manager.
            StatisticMgr statMgr = m_objLinkerMgr.StatisticManager;

            // statMgr can be null in the proxy DLL mode ..
            statMgr.RegisterAllEmployeeVoiceStateChangedEvents(m_employeeStateChangeCallback);
        }

        /// <summary>
        /// Reset event callback structures ..
        /// </summary>
        protected void ResetEvents()
        {
            if (m_objLinkerMgr == null)
            {
                return;
            }

            StatisticMgr statMgr = m_objLinkerMgr.StatisticManager;
            // A missing statistics manager makes this a no-op.
            if (statMgr != null)
                statMgr.DeregisterAllEmployeeVoiceStateChangedEvents(m_employeeStateChangeCallback);
        }

        /// <summary>
        /// Send the employee state change event to the registry manager ...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnEmployeeStateChanged(object sender, AgentStateChangedEventArgs e)
        {
            // Events are ignored unless call tracking exists and runs in real time, which
            // CheckEnableCallTracking sets during Load.
            if ((m_objLinkerMgr == null) || (m_objLinkerMgr.StatisticManager == null) ||
                (m_objLinkerMgr.StatisticManager.CallTracking == null) ||
                (!m_objLinkerMgr.StatisticManager.CallTracking.Realtime))
                return;

            // emp is null when the sender is not an Employee. The event is still built and handled
            // with it.
            Employee emp = sender as Employee;

            ELRARIOEmployeeStateChangeEvent empStateEvent = new ELRARIOEmployeeStateChangeEvent(emp, e.Agent, e.CurrentTime);
            empStateEvent.Handle();
        }

        /// <summary>
        /// See if the call tracking used to track end-to-end calls should be enabled based
        /// on the licence information provided ...
        /// </summary>
        protected void CheckEnableCallTracking()
        {
            if (m_objLinkerMgr != null && m_objLinkerMgr.StatisticManager != null)
            {
                // An existing tracker is reused, and a new one is created and attached only when
                // none exists. Realtime is always forced on.
                ConversationTracker conversationTracker = m_objLinkerMgr.StatisticManager.CallTracking;
                if (conversationTracker == null)
                {
                    conversationTracker = new ConversationTracker(m_objLinkerMgr.StatisticManager);
                    m_objLinkerMgr.StatisticManager.CallTracking = conversationTracker;
                }

                conversationTracker.Realtime = true;
                conversationTracker.LogEventsToFile = ELRARIOEnterpriseConfig.LogCallTrackingMiTAIEvents;

                StatisticMgr smgr = m_objLinkerMgr.StatisticManager;

                if (smgr != null)
                {
                    if (ShouldEnableCallInfoMgr(smgr))
                    {
                        // An existing CallInfoMgr is kept, so a repeated Load does not replace it.
                        // It is set to null whenever ShouldEnableCallInfoMgr says no.
                        if (smgr.CallInfoManager == null)
                        {
                            // Don't check for process conference records in real-time since it can be very expensive ...
                            //
                            // Per PMR 99608 (LCR), we are going to enable this for real-time.
                            // But we are going to ignore the conference records so we don't get an explosion of
                            // conference parent collection entries
                            smgr.CallInfoManager = new CallInfoMgr(smgr, ELRARIOEnterpriseConfig.LifeCycleRealTimeFlushInterval);
                        }
                    }
                    else
                    {
                        smgr.CallInfoManager = null;
                    }

                    // Call life cycle reports can be enabled independently of the call tracking object
                    // So the code for preparing the real time part is in the ShouldEnableCallInfoMgr function
                    // so the call tracking object can be initialized with the appropriate fields ...
                    if (smgr.Enterprise.IsLifeCycleReportsOn && smgr.VoiceDeviceStatStream != null)
                    {
                        smgr.VoiceDeviceStatStream.FlushLifeCycleTrace = true;
                    }
                    else if (smgr.VoiceDeviceStatStream != null)
                    {
                        smgr.VoiceDeviceStatStream.FlushLifeCycleTrace = false;
                    }
                }
            }
        }

        /// Decide the enabling/disabling of CallInfoManager based on following suggestion:

        /// On LCR, decide the enabling/disabling of CallInfoManager based on following 
        //rules in real-time (These rules will also be applied to MTU):  
        // License enabled non-negotiables:
        //
        // EL Option A:
        // When user setting List Processed by Statistic on LCR turn off CallInfoManager during real-time.
        // Add a setting [Defaulted False] in Enterprise Server's configure script called 
        // "IgnoreProcessConferenceRecordsInLifeCycleDuringRealTime".  
        // This toggle describes if we will ignore the process conference setting during 
        // realtime in LCR.
        // 
        // Rule No.1: (Non-negotiables)
        // If License states LCR is enabled, enable 'CallInfoManager'
        // 
        // Rule No.2: (Non-negotiables)
        // If Assign Classification Code on the ribbon is enabled, enabled 'CallInfoManager'
        // 
        // Rule No.3: (Overridable)
        // In process of enabling/disabling 'CallInfoManager', [This section is only executed
        // if Rule No.1 is not enabled]
        // If the ribbon 'Processed by Statistic' is turned on and the regsitry setting is not
        // true for 'IgnoreProcessConferenceRecordsInLifeCycleDuringRealTime' then enable 'CallInfoManager'.
        // If the ribbon 'Processed by Statistic' is off, it will be disabled.
        // If the ribbon 'Processed by Statistic' is turned on and the regsitry setting is true 
        // for 'IgnoreProcessConferenceRecordsInLifeCycleDuringRealTime' then during real-time 
        // it will be disabled else it will be enabled.
        // 
        // Rule No.4: (Restriction)
        // 'ProcessConferenceRecordsInLifeCycle' when true will only allowing enabling 'CallInfoManager'
        // in real-time only if ribbon 'Processed by Statistic' is off.
        // Clarification of this restriction:
        //       "If 'ProcessConferenceRecordsInLifeCycle' and is True the priority is    
        //      Rule No.2 is first then rule No.1 than rule No3." 
        // So if Assign Classification is enabled 'CallInfoManager' will be enabled.
        private bool ShouldEnableCallInfoMgr(StatisticMgr statsMgr)
        {
            // Side effect: when the ignore setting is on, the global
            // ProcessConferenceRecordsInLifeCycle is switched off for the rest of the process. The
            // result then depends only on life-cycle reports and classification codes. Example:
            // ignore on, conference on, no life-cycle reports, no codes gives false.
            if (StatisticGlobal.Settings.IgnoreProcessConferenceRecordsInLifeCycleDuringRealTime &&
                StatisticGlobal.Settings.ProcessConferenceRecordsInLifeCycle)
            {
                StatisticGlobal.Settings.ProcessConferenceRecordsInLifeCycle = false;

                Logger.Log(Level.Info, Util.MyType(), "Ignore registry setting ProcessConferenceRecordsInLifeCycle during real time.");
            }

            return statsMgr.Enterprise.IsLifeCycleReportsOn ||
                   statsMgr.ContainsClassificationCodes() ||
                   StatisticGlobal.Settings.ProcessConferenceRecordsInLifeCycle;
        }


        #region Agent State Change Processing

        /// <summary>
        /// Static lock used by CreateCallbackAbandonedIfNeeded and shared by every instance.
        /// </summary>
        private static Object m_sync = new Object();

        /// <summary>
        /// Whether the given agent is a hotdesking agent or not
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        private static bool IsHotdeskingAgent(Device device)
        {
            // Any device that is not a VoiceAgent counts as not hotdesking.
            VoiceAgent vAgent = device as VoiceAgent;
            if (vAgent == null)
            {
                return false;
            }

            return vAgent.IsHotdesking;
        }
        #endregion Agent State Change Processing
    }
}
