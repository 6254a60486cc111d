/*
 * Abstract base for voice extensions on a media server. Load links an extension to at most one
 * employee or one subscriber, never both, from the global configuration dataset. It also sets the
 * costing, real-time and resilience flags and the extension type. When the extension is costed,
 * CreditConversation passes each conversation to the live state, the interval data and the
 * device-by-device data, and raises OnExtnByPeriodChanged when the interval manager returns new
 * interval data. Derived classes supply the ExtensionNow and IntervalData objects, plus the agent
 * login and overriding-state logic. BALExtensions adds extension methods that forward to
 * Extension's static type checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public abstract class Extn : Device
    {
        #region Publics

        #region Props

        public ExtensionType ExtensionType { get; set; }

        public MediaServer SecondaryMediaServer { get; set; }

        /// <summary>
        /// Set by derived classes. InService and ResetStats check it for null. RecoverState,
        /// CreditConversation and ClearCallForwardingInfo use it directly, so it must be assigned
        /// before those are called.
        /// </summary>
        public ExtnNow ExtensionNow { get; protected set; }

        /// <summary>
        /// Set by derived classes and used by CreditConversation without a null check.
        /// </summary>
        public ExtnIntervalDataMgr IntervalData { get; protected set; }

        /// <summary>
        /// Created in the constructor, and credited with each conversation while the extension is
        /// costed.
        /// </summary>
        public DeviceByDeviceDataMgr DeviceByDeviceData { get; set; }

        public AgentStates ExtnStateBeforeLogIn { get; set; }

        /// <summary>
        /// Source of the first call ID that GetLinkedCall looks up. While it is null, there is no
        /// linked call or current queue.
        /// </summary>
        public MiTAIGlobalCallId LastGlobalCallId { get; set; }

        public virtual string EmployeeID { get; internal set; }

        public virtual Guid? EmployeePKey { get; internal set; }

        public bool IsEmployee { get; set; }

        public string SubscriberID { get; private set; }

        public bool IsSubscriber { get; set; }

        public bool IsCosted { get; set; }

        public bool IsRealTime { get; set; }

        private bool m_IsResilient = false;
        /// <summary>
        /// Setting this to false removes this extension from the secondary media server's Extns and
        /// from DeviceManager.Extns. The DeviceManager key combines the secondary server ID with
        /// this extension ID. Load assigns it before it looks up a new SecondaryMediaServer, so on
        /// a reload the removal acts on the server found by an earlier load.
        /// </summary>
        public bool IsResilient
        {
            get { return m_IsResilient; }
            set
            {
                m_IsResilient = value;

                if (!value)
                {
                    var secondaryMedia = SecondaryMediaServer;
                    if (secondaryMedia != null)
                    {
                        if (secondaryMedia.Extns.ContainsKey(this.ID))
                        {
                            secondaryMedia.Extns.Remove(this.ID);
                        }

                        DeviceManager.Extns.Remove(DeviceHelper.MakeKey(secondaryMedia.ID, this.ID));
                    }
                }
            }
        }

        public virtual DateTime WorktimerStartTime { get { return DateTime.MinValue; } }

        public bool IsCallForwardingEnabled { get; protected internal set; }

        public string CallForwardingDestination { get; protected internal set; }

        public virtual bool IsDND { get; set; }

        /// <summary>
        /// Stored on ExtensionNow. Reads return false and writes are dropped while ExtensionNow is
        /// null.
        /// </summary>
        public bool InService
        {
            get { return ExtensionNow != null ? ExtensionNow.InService : false; }
            set
            {
                if (ExtensionNow != null)
                    ExtensionNow.InService = value;
            }
        }

        public bool DNDCodeChanging { get; protected set; }

        public virtual DateTime DNDStart { get; protected set; }

        public DateTime DNDCodeRequestStart { get; protected set; }

        public virtual DNDCode DNDCode { get; set; }

        public DNDCode DNDCodeRequest { get; protected set; }

        public virtual bool IsMKB { get; set; }

        public virtual DateTime MKBStart { get; protected set; }

        public DateTime MKBCodeRequestStart { get; protected set; }

        public MKBCode MKBCodeRequest { get; protected set; }

        public virtual MKBCode MKBCode { get; set; }

        public virtual bool isMKBInRinging { get; set; }

        public string UserNotes { get; protected set; }

        public bool ClearMKBSent { get; set; }


        #endregion

        #region Events


        public event ExtnByPeriodChanged OnExtnByPeriodChanged;

        #endregion

        #region Functions

        /// <summary>
        /// IsDND is true only when the recovered event state equals AgentStates.DND as an integer,
        /// and false for every other state.
        /// </summary>
        public void RecoverState(IDeviceNowData data)
        {
            ExtensionNow.RecoverState(data);

            IsDND = (data.EventState == (int)AgentStates.DND);
            InService = data.InService;
        }

        #endregion

        #endregion

        /// <summary>
        /// Returns null when there is no linked conversation. Otherwise the conversation decides
        /// which queue applies to this device.
        /// </summary>
        internal Queue GetCurrentQueue()
        {
            Queue queue = null;

            CallRecordLinking.ConvMetadata conv = GetLinkedCall();

            if (conv != null )
                queue = conv.GetQueueForDevice( this );

            return queue;
        }

        /// <summary>
        /// Calls the lookup overload with only the first call ID of LastGlobalCallId.
        /// </summary>
        internal ConvMetadata GetLinkedCall()
        {
            ConvMetadata conv = null;

            if (LastGlobalCallId != null)
                conv = GetLinkedCall(LastGlobalCallId.GetFirstCallID());

            return conv;
        }

        public abstract bool HasConfiguredAgentLoggedIn { get; }

        public abstract AgentStates GetOverridingState();

        /// <summary>
        /// Starts with no employee or subscriber link, empty notes and AgentStates.DNDCodeCleared
        /// as the state before login. Load fills in the links afterwards.
        /// </summary>
        protected Extn(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(DeviceTypes.VoiceExtension, pKey, mediaServer, iD, name, deviceMgr)
        {
            IsSubscriber = false;
            IsEmployee = false;
            UserNotes = string.Empty;
            DeviceByDeviceData = new DeviceByDeviceDataMgr(this);
            DNDCodeChanging = false;
            ExtnStateBeforeLogIn = AgentStates.DNDCodeCleared;

            EmployeePKey = null;
        }

        /// <summary>
        /// Returns true when every lookup completes. Any exception is logged as a warning and
        /// returns false, leaving the flags set as far as the load got.
        /// </summary>
        public override bool Load()
        {
            bool result = false;

            try
            {
                // Clears the links from any earlier load so that a reload reflects only the
                // current configuration.
                IsEmployee = false;
                EmployeePKey = null;
                EmployeeID = null;
                IsSubscriber = false;
                SubscriberID = null;

                DataRow[] linkedEmployeeRows = Global.YoursiteDS.tblConfig_EmployeeExtensionMembers.Select(string.Format("FKExtension = '{0}'", PKey));

                if (linkedEmployeeRows != null )
                {
                    // Exactly one membership row links an employee. Zero rows leave the extension
                    // unlinked without logging, and two or more are logged and also leave it
                    // unlinked.
                    if ( linkedEmployeeRows.Length == 1 )
                    {
                        tblConfig_EmployeeExtensionMembersRow employeeRow = linkedEmployeeRows[0] as tblConfig_EmployeeExtensionMembersRow;

                        if ( employeeRow != null )
                        {
                            // The employee row must exist too. EmployeeID comes from that row's
                            // Reporting column, not from its key.
                            tblConfig_EmployeeRow emp = Global.YoursiteDS.tblConfig_Employee.FindByPkey(employeeRow.FKEmployee);

                            if (emp != null)
                            {
                                EmployeePKey = employeeRow.FKEmployee;
                                EmployeeID = emp.Reporting;
                                IsEmployee = true;
                            }
                        }
                    }
                    else if (linkedEmployeeRows.Length > 1)
                    {
                        Logger.Log(Level.Exception, "Mutiple employees assigned to {0} - Extension won't be costed", ID);
                    }
                }

                tblConfig_ExtensionRow extn = Global.YoursiteDS.tblConfig_Extension.FindByPkey(PKey);

                if (extn != null)
                {
                    // Test mode makes every extension costed, whatever its row says.
                    IsCosted = extn.IsCosted || Global.IsTestMode;
                    IsRealTime = extn.IsRealTime;

                    // All three conditions are needed. For example, costed and licensed but with a
                    // null FKFailOver gives false, which also fires the removal logic in the
                    // setter.
                    IsResilient = IsCosted && Global.License.IsLicensedForResiliency && !extn.IsFKFailOverNull();

                    if (IsResilient && !extn.IsFKFailOverNull())
                    {
                        // Yields null when the failover key resolves to a device that is not a
                        // MediaServer.
                        SecondaryMediaServer = DeviceManager.GetDeviceByPkey(extn.FKFailOver) as MediaServer;
                    }

                    // Casts the raw column value straight to the enum.
                    ExtensionType = (ExtensionType)extn["FKExtensionType"];
                }

                // Uses the extension row's key, or the literal text [null] when no extension row
                // was found.
                string filter = string.Format("FKExtension = '{0}'", extn == null ? "[null]" : extn.Pkey.ToString());
                DataRow[] linkedSubscriberRows = Global.YoursiteDS.tblConfig_CA_SubscriberExtensionMembers.Select(filter);

                if (linkedSubscriberRows != null)
                {
                    // With at most one row, the loop takes the first row that has a parent
                    // subscriber and reads that subscriber's Reporting value.
                    if (linkedSubscriberRows.Length <= 1)
                    {
                        foreach (tblConfig_CA_SubscriberExtensionMembersRow subscriberRow in linkedSubscriberRows.OfType<tblConfig_CA_SubscriberExtensionMembersRow>())
                        {
                            if (subscriberRow != null && subscriberRow.tblConfig_CA_SubscriberRow != null)
                            {
                                SubscriberID = subscriberRow.tblConfig_CA_SubscriberRow.Reporting;
                                IsSubscriber = true;
                                break;
                            }
                        }
                    }
                    else if (linkedSubscriberRows.Length > 1)
                    {
                        Logger.Log(Level.Exception, "Extension {0} has more than one subscriber assigned to it, Extension won't be costed", ID);
                    }
                }

                // An extension linked to both loses both links, which leaves it with neither an
                // employee nor a subscriber.
                if ( IsSubscriber && IsEmployee )
                {
                    IsSubscriber = false;
                    IsEmployee = false;
                    Logger.Log(Level.Exception, "Extension {0} has both a subscriber and an employee assigned to it, Extension won't be costed", ID);
                }

                result = true;
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Warning, "{0} {1}", exception.Message, exception.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// Conversations on an extension that is not costed are only noted at debug level.
        /// </summary>
        public override void CreditConversation(ConvMetadata convMetadata)
        {
            if (IsCosted)
            {
                ExtensionNow.CreditConversation(convMetadata);

                ExtnInterval newIntervalData = IntervalData.CreditConversation(convMetadata);
                // The event fires only when the interval manager returns an interval object for
                // this conversation.
                if (newIntervalData != null)
                {
                    FireByPeriodChangedEvent(newIntervalData);
                }
                DeviceByDeviceData.CreditConversation(convMetadata);
            }
            else
            {
                if ( Logger.ShouldLog( Level.Debug ) )
                    Logger.Log(Level.Debug, "Extn {0} is not costed so will not be creditted.", this);
            }
        }

        /// <summary>
        /// Clears MKB and DND request state, flags and start times, then resets the live state if
        /// it exists. IsDND, DNDStart and IsMKB are virtual, so derived classes may add to these
        /// resets.
        /// </summary>
        public override void ResetStats()
        {
            MKBStart = DateTime.MinValue;
            MKBCodeRequestStart = DateTime.MinValue;
            MKBCodeRequest = null;

            DNDCodeRequestStart = DateTime.MinValue;
            DNDCodeRequest = null;

            IsDND = false;
            DNDStart = DateTime.MinValue;

            IsMKB = false;
            isMKBInRinging = false;
            ClearMKBSent = false;

            if (ExtensionNow != null)
            {
                ExtensionNow.ResetStats();
            }
        }

        /// <summary>
        /// Does nothing while a configured agent is logged in. Otherwise it clears forwarding and
        /// marks the live state dirty.
        /// </summary>
        public void ClearCallForwardingInfo()
        {
            if (!this.HasConfiguredAgentLoggedIn)
            {
                this.IsCallForwardingEnabled = false;
                this.CallForwardingDestination = null;
                this.ExtensionNow.Dirty = true;
            }
        }

        /// <summary>
        /// Raises the event only when there are subscribers and a StatisticManager. The event time
        /// is the SMDR time for this extension's media server.
        /// </summary>
        protected void FireByPeriodChangedEvent(ExtnInterval data)
        {
            if (OnExtnByPeriodChanged != null && StatisticManager != null )
            {
                OnExtnByPeriodChanged(this, new ExtnByPeriodChangedEventArgs(StatisticManager.GetSMDRTimeByMedia(this.MediaServer.ID), this, data));
            }
        }

    }

    /// <summary>
    /// Extension methods on ExtensionType, each forwarding to the matching static check on
    /// Configuration.BusinessObjects.Extension.
    /// </summary>
    public static class BALExtensions
    {
        public static bool IsVWM(this Configuration.BusinessObjects.ExtensionType extensionType)
        {
            return Configuration.BusinessObjects.Extension.IsVWMExtensionType(extensionType);
        }

        public static bool IsPort(this Configuration.BusinessObjects.ExtensionType extensionType)
        {
            return Configuration.BusinessObjects.Extension.IsPort(extensionType);
        }

        public static bool IsVWMFixedCallflow(this Configuration.BusinessObjects.ExtensionType extensionType)
        {
            return Configuration.BusinessObjects.Extension.IsVWMFixedCallflowExtensionType(extensionType);
        }
    }
}
