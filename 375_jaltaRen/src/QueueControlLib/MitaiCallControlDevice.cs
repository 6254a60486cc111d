/*
 * Represents one queue control target on a media server, identified by media key, dialable number,
 * name and reporting number. Every DND request and every incoming notification goes to the
 * device's own PendingCommandManager. That manager owns the sequencing: one command in flight and
 * at most one blocked behind it, with replies, user force actions and queue state reports routed
 * in through the Notify methods. Periodic callers drive resends and timeouts through
 * CheckPendingOperations or SendPendingRequest. The device also resolves the numeric media ID used
 * in outgoing requests, first from statistics data and otherwise from the enterprise node table.
 */
using System;
using System.Timers;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Interfaces;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.RTStream;

namespace jaltaRen.QueueControlLib
{
    /// <summary>
    /// This class is the root class generically used by all other call control devices.
    /// It is part of the RT server framework.  The purpose of this class is to facilitate common functions
    /// across all types of call control devices
    /// </summary>
    public class MitaiCallControlDevice : ICallControlDevice
    {
        protected static TimeSpan m_OperationTimeoutTime = TimeSpan.FromMinutes(5);
        protected static int m_nMaxRetries = 3;

        // Interfaces
        protected IQueueControlHandler m_RTS;
        protected ObjectLinkerMgr m_ObjectLinker;
        protected MediaServer m_mediaServer;

        // Internal Variables:
        protected bool m_bIsValid;
        protected Guid m_nMedia;
        protected string m_strName;
        protected string m_strReporting;
        protected string m_strDN;

        /// <summary>
        /// Created in the public constructor with this device as its target; every member that
        /// forwards commands or notifications depends on it.
        /// </summary>
        PendingCommandManager commandManager;
        protected int m_nRetryCounter = 0;

        public bool IsValid { get { return m_bIsValid; } }
        public Guid Media { get { return m_nMedia; } }
        public string Name { get { return m_strName; } }
        public string Reporting { get { return m_strReporting; } }
        public string DN { get { return m_strDN; } }

        /// <summary>
        /// Setting this also updates the manager's current pending and blocked commands, so the
        /// change applies to commands already queued.
        /// </summary>
        public bool ConfirmationRequired
        {
            get { return commandManager.ConfirmationRequired; }
            set
            {
                commandManager.ConfirmationRequired = value;
            }
        }

        /// <summary>
        /// True from the moment the manager creates a command until it clears the pending slot.
        /// </summary>
        public bool IsCommandPending
        {
            get { return commandManager.PendingCommand != null; }
        }

        public PendingCommandManager CmdMgr { get { return commandManager; } }

        public MediaServer MediaServer
        {
            get;
            set;
        }

        protected MitaiCallControlDevice() { }
        public MitaiCallControlDevice(ObjectLinkerMgr objectLinker, IQueueControlHandler realTimeInterface, Guid media, string dialable, string name, string reporting)
        {
            // Validity is cleared at the start of setup and set again at the end, so a device
            // built by this constructor reports IsValid true.
            Invalidate();

            m_nMedia = media;
            m_strDN = dialable;
            m_strName = name;
            m_strReporting = reporting;
            m_nRetryCounter = 0;

            m_RTS = realTimeInterface;
            m_ObjectLinker = objectLinker;
            commandManager = new PendingCommandManager(this, realTimeInterface);

            Validate();
        }

        public void Validate()
        {
            m_bIsValid = true;
        }
        public void Invalidate()
        {
            m_bIsValid = false;
        }

        public void Reload()
        {
            
        }

        /// <summary>
        /// This and SendPendingRequest run the same manager step. It retries or times out the
        /// pending command, then promotes a blocked one if the pending one is done or no longer
        /// waiting.
        /// </summary>
        public void CheckPendingOperations()
        {
            commandManager.Execute();
        }

        public void SendPendingRequest()
        {
            commandManager.Execute();
        }

        public void NotifyUserCommand(DeviceCtrlMsg msg)
        {
            commandManager.NotifyUserCommand(msg);
        }

        public void NotifyQueueStateReceived(QueueControlAction action, DateTime acdTime)
        {
            commandManager.NotifyQueueStateReceived(action, acdTime);
        }

        public void NotifyMessage(OperationReturnMessage message)
        {
            commandManager.NotifyMessage(message);
        }

        public void PurgePendingOperations()
        {
            commandManager.PurgeCommands();
        }

        /// <summary>
        /// The sender only changes the Comment-level log line. The request itself is queued the
        /// same way either way, and the manager ignores it if a SetDnd is already pending.
        /// </summary>
        public void SetDND(object sender, string reason)
        {
            if (sender != null)
            {
                LoggingGateway.LogComment(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("SET DND - TARGET: {0} - SOURCE: {1}", this, sender));
            }
            else
            {
                LoggingGateway.LogComment(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("SET DND - TARGET: {0} - SOURCE: [UNKNOWN]", this));
            }
            commandManager.SetDnd(reason);
        }


        /// <summary>
        /// False when no MediaServer is assigned. Pending commands check this before sending, so
        /// nothing goes out until a server is set and online.
        /// </summary>
        public bool IsMediaOnline
        {
            get { return (this.MediaServer != null && this.MediaServer.IsOnline); }
        }

        public void RemDND(object sender, string reason)
        {
            if (sender != null)
            {
                LoggingGateway.LogComment(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("REMOVE DND - TARGET: {0} - SOURCE: {1}", this, sender));
            }
            else
            {
                LoggingGateway.LogComment(System.Reflection.MethodBase.GetCurrentMethod(), string.Format("REMOVE DND - TARGET: {0} - SOURCE: [UNKNOWN]", this));
            }

            commandManager.RemoveDnd(reason);
        }

        public override string ToString()
        {
            return string.Format("DN:[{0}] Name:[{1}] Reporting:[{2}] Media:[{3}]", m_strDN, m_strName, m_strReporting, m_nMedia);
        }

        /// <summary>
        /// Prefers the statistics device for this media key and parses its string ID, so "12" gives
        /// 12. When no device is found, the enterprise node row with the same key supplies NodeID.
        /// Pending commands call this on every send and log line.
        /// </summary>
        public int GetMediaID()
        {
            jaltaRen.BAL.DataAnalysis.Devices.Device device = m_ObjectLinker.StatisticManager.GetDeviceByPkey(m_nMedia);
            if (device != null)
            {
                return Int32.Parse(device.ID);
            }
            else
            {
                return m_ObjectLinker.Yoursite.tblEnterpriseConfig_Node.FindByPkey(this.m_nMedia).NodeID;
            }
        }
    }
}
