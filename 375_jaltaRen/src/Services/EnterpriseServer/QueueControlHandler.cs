/*
 * QueueControlHandler holds queue-control and call-redirect requests from callers in a first-in,
 * first-out queue and drains them in batches when ProcessQueuedMessages is called repeatedly. The
 * caller-facing methods only enqueue messages. ProcessQueuedMessages sends at most CommandRate
 * messages per one-second window, and m_lock guards the queue against both sides. For
 * queue-control messages, the node type picks the path. Offboard and exchange nodes have their
 * queue's closed flags changed here, and the pending command is completed locally. Other nodes are
 * forwarded to their collector, or get a media-down failure reply if it is not logged in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;

using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Interfaces;
using jaltaRen.Framework.Common.Logging;
using QC = jaltaRen.QueueControlLib;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using System.Diagnostics;

namespace jaltaRen.Services.EnterpriseServer
{
    public class QueueControlHandler : IQueueControlHandler
    {
        /// <summary>
        /// This is the most messages dequeued in one one-second window. For example, 120 queued
        /// messages go out as 50, then 50 a second or more later, then 20.
        /// </summary>
        private const int CommandRate = 50;
        
        /// <summary>
        /// These fixed values are stamped into every DeviceControlMsg built by RedirectCall.
        /// </summary>
        private const int IccClientHandle = -1;
        private const string IccClientIP = "EnterpriseServer";
        private const string IccClientUsername = "ICCQueueControl";
        private const short RedirectCallSubType = 6;
        /// <summary>
        /// m_lock guards m_messageQueue, which is not thread-safe. Every enqueue method and the
        /// drain loop in ProcessQueuedMessages take it.
        /// </summary>
        private object m_lock;

        /// <summary>
        /// Queue of messages awaiting processing and sending to collector
        /// Backed by Queue<CollectorServerMsg>
        /// </summary>
        protected Queue<CollectorServerMsg> m_messageQueue;

        /// <summary>
        /// Datetime of last processing of msgs
        /// </summary>
        protected DateTime m_dtLastProcess;

        /// <summary>
        /// The owning server supplies node lookup, the BAL state machine, the queue control engine
        /// and the collector connection that the drain loop uses.
        /// </summary>
        private EnterpriseServer mEnterpriseServer;

        /// <summary>
        /// A class to manage the queueing of commands
        /// </summary>
        public QueueControlHandler(EnterpriseServer enterpriseServer)
        {
            mEnterpriseServer = enterpriseServer;
            m_messageQueue = new Queue<CollectorServerMsg>();
            // Because this starts at construction time, a ProcessQueuedMessages call made within
            // the first second sends nothing.
            m_dtLastProcess = DateTime.Now;
            m_lock = new object();
        }

        #region IQueueControlHandler
        /// <summary>
        /// Delegate called by queue Control to place a queued message, containing a QueueControlType,
        /// requestID, phonenumber and queuenumber
        /// </summary>
        public void SetQueueDND(int requestID, int node, string reporting, string dialable, string reason)
        {
            lock (m_lock)
            {
                m_messageQueue.Enqueue(new QueueControlMsg(node,
                            requestID, reporting, dialable, reason,
                            QueueControlType.QueueDND));
            }
        }

        /// <summary>
        /// Delegate called by queue Control to place a queued message, containing a QueueControlType,
        /// requestID, phonenumber and queuenumber
        /// </summary>
        public void RemoveQueueDND(int requestID, int node, string reporting, string dialable, string reason)
        {
            lock (m_lock)
            {
                m_messageQueue.Enqueue(new QueueControlMsg(node,
                            requestID, reporting, dialable, reason,
                            QueueControlType.RemoveQueueDND));
            }
        }
        /// <summary>
        /// Delegate called by queue Control to place a queued message, containing a QueueControlType,
        /// requestID, phonenumber and queuenumber
        /// </summary>
        public void SetDeviceDND(int requestID, int node, string reporting, string dialable, string reason)
        {
            lock (m_lock)
            {
                m_messageQueue.Enqueue(new QueueControlMsg(node,
                            requestID, reporting, dialable, reason,
                            QueueControlType.DeviceDND));
            }
        }
        /// <summary>
        /// Delegate called by queue Control to place a queued message, containing a QueueControlType,
        /// requestID, phonenumber and queuenumber
        /// </summary>
        public void RemoveDeviceDND(int requestID, int node, string reporting, string dialable, string reason)
        {
            lock (m_lock)
            {
                m_messageQueue.Enqueue(new QueueControlMsg(node,
                            requestID, reporting, dialable, reason,
                            QueueControlType.RemoveDeviceDND));
            }
        }

        /// <summary>
        /// Source is passed both as the device and as the call source, and the unused fields are
        /// empty strings. The message is queued like the DND requests and handled by
        /// ProcessQueuedMessages according to its MsgType.
        /// </summary>
        public void RedirectCall(int requestID, int node, string reporting, string source, string callID, string destination, string reason)
        {
            lock (m_lock)
            {
                m_messageQueue.Enqueue(new jaltaRen.Interfaces.DeviceControlMsg(IccClientHandle, IccClientIP, IccClientUsername, 0, node, reporting, source,
                    string.Empty, string.Empty, string.Empty, string.Empty, source, destination, callID, string.Empty, 
                    RedirectCallSubType));
            }
        }
        #endregion IQueueControlHandler

        /// <summary>
        /// Internal process called by the thread loop to dequeue and send commands
        /// </summary>
        internal void ProcessQueuedMessages()
        {
            var timer = new Stopwatch();
            timer.Start();
            // Calls made less than a second after the last batch skip the queue entirely and only
            // do the timing check below.
            if (DateTime.Now - m_dtLastProcess >= TimeSpan.FromSeconds(1))
            {
                // The timestamp is taken before draining, so the next window counts from the start
                // of this batch.
                m_dtLastProcess = DateTime.Now;

                // Only send the allotted rate
                int commandsToSend = CommandRate;
                lock (m_lock)
                {
                    // Count is tested first, so an empty queue stops the loop without using the
                    // budget. The post-decrement then lets exactly CommandRate messages through,
                    // for example 50 passes with commandsToSend going from 50 to 0.
                    while (m_messageQueue.Count > 0 && commandsToSend-- > 0)
                    {
                        var msg = m_messageQueue.Dequeue();
                        // A message that matches neither the QueueCtrl nor the DeviceCtrl type is
                        // dequeued and dropped without any reply.
                        if (msg.MsgType == CollectorServerMsgType.QueueCtrl)
                        {
                            var localMsg = (QueueControlMsg)msg;
                            var node = mEnterpriseServer.GetNode(msg.Node);
                            if(node.IsOffboard)
                            {
                                // The queue is found by its SIP endpoint, using Dialable. A device
                                // that is missing or is not a Queue gives null, and the message is
                                // then ignored.
                                var dev = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceBySipEndpoint(node.Site, localMsg.Dialable) as Queue;
                                if (dev != null)
                                {
                                    //When we are trying to url register, businesshours are not active so
                                    //the Queue control should not be disabled
                                    if (jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.EnforceQueueControl)
                                    {
                                        if (localMsg.ActionType == QueueControlType.RemoveQueueDND)
                                        {
                                            dev.QueueNow.IsClosed = false;
                                        }
                                        dev.QueueNow.IsClosedDueToBusinessHours = (localMsg.ActionType == QueueControlType.QueueDND);
                                    }
                                    else
                                    {
                                        if (dev.QueueNow.IsClosedDueToBusinessHours == true)
                                        {
                                            dev.QueueNow.IsClosedDueToBusinessHours = (localMsg.ActionType == QueueControlType.QueueDND);
                                        }
                                        else if (dev.QueueNow.IsClosed == false)
                                        {
                                            dev.QueueNow.IsClosedDueToBusinessHours = (localMsg.ActionType == QueueControlType.QueueDND);
                                        }
                                        
                                    }
                                    // The matching interactive queue's pending command is marked
                                    // successful with a response time of now. This completes the
                                    // command here instead of waiting for a collector reply.
                                    var qc = mEnterpriseServer.BALStateMachine.QueueControlEngine.QueueCtrlDeviceMgr.InteractiveQueues[dev.PKey] as QC.OffBoardQueue;
                                    if (qc != null)
                                    {
                                        var ccIf = qc.callControlInterface as QC.OffBoardCallControlDevice;
                                        if (ccIf != null)
                                        {
                                            ccIf.CmdMgr.PendingCommand.RecordSuccess();
                                            ccIf.CmdMgr.PendingCommand.ResponseReceived = DateTime.Now;
                                        }
                                    }
                                    // The third format argument is the queue device.
                                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Trace, "Queue Control DND/Closed Message Received for Queue:{2} Result IsClosed:{0} IsClosedDueToBusinessHours:{1}", dev.QueueNow.IsClosed, dev.QueueNow.IsClosedDueToBusinessHours, dev);
                                }
                            }
                            else if (node.IsExchange)
                            {
                                // Exchange queues are looked up by node id and Reporting. The
                                // business-hours flag is set from the action type without checking
                                // EnforceQueueControl, and IsClosed is never touched.
                                var dev = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetQueue(node.Id.ToString(), localMsg.Reporting);
                                if (dev != null)
                                {
                                    dev.QueueNow.IsClosedDueToBusinessHours = (localMsg.ActionType == QueueControlType.QueueDND);
                                    var qc = mEnterpriseServer.BALStateMachine.QueueControlEngine.QueueCtrlDeviceMgr.InteractiveQueues[dev.PKey] as QueueControlLib.MultiMediaQueue;
                                    if (qc != null)
                                    {
                                        var ccIf = qc.callControlInterface as QC.MultiMediaCallControlDevice;
                                        if (ccIf != null)
                                        {
                                            ccIf.CmdMgr.PendingCommand.RecordSuccess();
                                            ccIf.CmdMgr.PendingCommand.ResponseReceived = DateTime.Now;
                                        }

                                    }
                                }
                            }
                            else
                            {
                                // When the collector is not logged in, the engine gets a
                                // FAIL_MEDIA_DOWN reply carrying the request ID, so the request
                                // still receives a result.
                                if (false == mEnterpriseServer.CollectorServer.IsCollectorLoggedIn(msg.Node))
                                {
                                    mEnterpriseServer.BALStateMachine.QueueControlEngine.NotifyMessage(new QC.OperationReturnMessage(localMsg.RequestID, msg.Node, localMsg.Reporting, QC.OperationReturnMessage.OP_RETURN_CODE.FAIL_MEDIA_DOWN, 0));
                                }
                                else
                                {
                                    // The message is sent as its ToString text to the collector
                                    // for that node.
                                    mEnterpriseServer.CollectorServer.SendToCollector(msg.Node, msg.ToString());
                                }
                            }
                        }
                        else if (msg.MsgType == CollectorServerMsgType.DeviceCtrl)
                        {
                            var localMsg = (jaltaRen.Interfaces.DeviceControlMsg)msg;

                            // Device-control messages for a collector that is not logged in are
                            // dropped, with no failure notification.
                            if (mEnterpriseServer.CollectorServer.IsCollectorLoggedIn(msg.Node))
                            {
                                mEnterpriseServer.CollectorServer.SendToCollector(msg.Node, msg.ToString());
                            }
                        }
                    }
                }
            }
            // The stopwatch covers the whole call, including the one-second gate and the time
            // spent waiting for m_lock.
            timer.Stop();
            if (timer.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
            {
                Logger.Log( Level.Info, "QueueControlHandler:ProcessQueuedMessages() took {0}", timer.Elapsed);
            }
        }
    }
}
