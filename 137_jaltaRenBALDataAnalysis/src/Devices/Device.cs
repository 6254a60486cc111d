using System;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Framework.Common.Logging;
using Elderix.PlatformGateway.Messaging;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.CallControl.Events;
using DeviceType = Elderix.PlatformGateway.Messaging.DeviceType;
using EventType = Elderix.PlatformGateway.Messaging.EventType;

namespace jaltaRen.BAL.DataAnalysis.Devices;

/// <summary>
/// Base class for all analysed devices. It holds identity, a cached lookup key and virtual
/// crediting hooks that do nothing until a subclass overrides them.
/// </summary>
public class Device {
    public const string GHOST_ID = "????";

    /// <summary>
    /// Type of device.
    /// </summary>
    public DeviceTypes Type { get; set; }

    /// <summary>
    /// Collection of potential transfers
    /// </summary>
    protected List<PotentialTransferInfo> PotentialTransfers {
        get {
            // The list is created lazily. CheckCallIsTransferred reads the backing field so that
            // it does not create a list just to scan it.
            if (mPotentialTransfers == null) {
                mPotentialTransfers = new List<PotentialTransferInfo>();
            }
            return mPotentialTransfers;
        }
        set {
            mPotentialTransfers = value;
        }
    }
    private List<PotentialTransferInfo> mPotentialTransfers = null;

    /// <summary>
    /// Determines if current device as the default (isInvalid=true) devices or was fetch from the BD.
    /// </summary>
    public bool IsValid {
        get {
            return m_IsValid;
        }
        set {
            m_IsValid = value;
            // The key is rebuilt here, but changing ID or MediaServer afterwards does not rebuild
            // it.
            UpdateKey();
        }
    }

    /// <summary>
    /// Determines if the current instance was created from a stream definition record.
    /// </summary>
    public bool IsCreatedFromStream { get; set; }

    public MediaServer MediaServer { get; set; }

    public virtual bool IsFakeDevice => false;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="type">Type of device.</param>
    /// <param name="pKey">Primary key.</param>
    /// <param name="mediaServer">Media server of the device.</param>
    /// <param name="iD">Device identifier.</param>
    /// <param name="name">Device name.</param>
    /// <param name="deviceMgr">Statistic manager.</param>
    public Device(DeviceTypes type, Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr) {
        Type = type;
        m_IsValid = true;
        MediaServer = mediaServer;

        ID = iD;
        Name = name;
        PKey = pKey;

        DeviceManager = deviceMgr;

        // The key is built once from the constructor values. MakeKey returns this cached value.
        UpdateKey();
    }

    #region ToString
    public override string ToString() {
        return string.Format("{0} {1}", base.ToString(), ID);
    }
    #endregion

    private bool m_IsValid;
    private Guid m_LastRecordUniqueID;
    private string m_deviceKey;

    #region Helper Functions
    public string MakeKey() {
        return m_deviceKey;
    } // MakeKey

    /// <summary>
    /// Obtains the device's media id.
    /// </summary>
    public string GetMediaID() {
        // A device without a media server uses media id "0".
        string id = "0";

        if (MediaServer != null)
            id = MediaServer.ID;
        return id;
    }
    #endregion

    #region Properties
    public string ID { get; set; }
    public string Name { get; set; }
    public Guid PKey { get; set; }
    /// <summary>
    /// The physical (MAC) address of the device's endpoint, e.g. "00:22:33:44:55:66".
    /// </summary>
    public string PhysAddress { get; set; }
    public bool IsHistorical { get; protected set; }

    public StatisticMgr DeviceManager { get; protected set; }
    public StatisticMgr StatisticManager {
        get {
            return DeviceManager;
        }
        protected set {
            DeviceManager = value;
        }
    }
    #endregion

    public virtual bool IsCredittingEventBased {
        get {
            return false;
        }
    }

    /// <summary>
    /// Rebuilds the device key from the media id and the device id.
    /// </summary>
    private void UpdateKey() {
        m_deviceKey = DeviceHelper.MakeKey(GetMediaID(), ID);
    } // UpdateKey

    #region Interface
    /// <summary>
    /// Called when device is to load itself with information. Needs to be overridden.
    /// </summary>
    /// <returns>True if new devices were added.</returns>
    public virtual bool Load() {
        return true;
    } // Load

    /// <summary>
    /// Called when device is to flush its associated data and reset itself for the next flush.
    /// </summary>
    /// <returns>True if all records were (up to date). False if some where un-processed.</returns>
    public virtual bool Flush() {
        // An agent created without a primary key on an agent node adopts the key and media server
        // of a configured agent with the same ID on another media. The first match found is
        // kept.
        if ((MediaServer != null) && (DeviceManager != null) && (MediaServer.NodeType == NodeTypes.Agent) && (PKey == Guid.Empty)) {
            foreach (MediaServer media in DeviceManager.Media.Values)
                if (media.ID != MediaServer.ID && PKey == Guid.Empty)
                    foreach (Agent agent in media.Agents.Values)
                        if (agent.ID == ID &&
                            agent.MediaServer != MediaServer &&
                            agent.PKey != Guid.Empty) {
                            PKey = agent.PKey;
                            MediaServer = agent.MediaServer;
                            IsCreatedFromStream = false;
                            break;
                        }
        }
        // This returns false for stream-created devices, devices without a primary key, and
        // devices without a manager.
        return (IsCreatedFromStream || PKey == Guid.Empty || DeviceManager == null) ? false : true;
    } // Flush

    /// <summary>
    /// Called when device is to credit itself given a record.
    /// </summary>
    public virtual bool CreditDevice(IRecord record) {
        // The same record instance credited twice in a row is rejected; only the most recent
        // instance id is remembered.
        if (m_LastRecordUniqueID == record.InstanceID) {
            return false;
        } else {
            m_LastRecordUniqueID = record.InstanceID;
            return true;
        }
    } // CreditDevice

    /// <summary>
    /// Credits a call summary
    /// </summary>
    public virtual bool CreditDevice(Call call) {
        return false;
    }

    /// <summary>
    /// Called when a device is credited by call records.
    /// </summary>
    public virtual void CreditConversation(ConvMetadata convMetadata) {

    }

    public virtual void OnConversationsMerged(ConvMetadata newCall, ConvMetadata deadCall) {

    }

    /// <summary>
    /// Determines wether the given event has an effect on the device. (for devices that are not yet assigned)
    /// </summary>
    public virtual bool EventAffectsMe(ConvEvent cEvent, ref bool joinConv, ref bool leaveConv) {
        return false;
    }

    /// <summary>
    /// Called when a device is to be credited with a convEvent.
    /// </summary>
    public virtual void CreditConvEvent(ConvEvent cEvent) {
    }

    /// <summary>
    /// Add a potential transfer
    /// </summary>
    protected internal void AddPotentialTransfer(ConvEvent cEvent) {
        // The customer id prefers the DN object and falls back to the extension; an empty id
        // counts as absent.
        DeviceId customer = null;
        if (cEvent.GetDeviceIdByType(DeviceType.DNObject) != null && !string.IsNullOrEmpty(cEvent.GetDeviceIdByType(DeviceType.DNObject).Id)) {
            customer = cEvent.GetDeviceIdByType(DeviceType.DNObject);
        } else if (cEvent.GetDeviceIdByType(DeviceType.Extension) != null && !string.IsNullOrEmpty(cEvent.GetDeviceIdByType(DeviceType.Extension).Id)) {
            customer = cEvent.GetDeviceIdByType(DeviceType.Extension);
        }
        if (customer != null && cEvent.ConversationMetadata != null) {
            lock (PotentialTransfers) {
                // Only one pending entry is kept per original global call id; later events for
                // that call are ignored.
                for (int i = 0; i < PotentialTransfers.Count; i++) {
                    if (PotentialTransfers[i].callId.Equals(cEvent.ConversationMetadata.OriginalGlobalCallId)) {
                        return;
                    }
                }
                PotentialTransferInfo potentialtransferinfo = new PotentialTransferInfo
                {
                    date = cEvent.EventTime,
                    customer = customer.Id,
                    callId = cEvent.ConversationMetadata.OriginalGlobalCallId,
                    source = cEvent.PrimaryDevice
                };
                PotentialTransfers.Add(potentialtransferinfo);
            }
        } else {
            Logger.Log(Level.WARNING, "Received a potential transfer event but the event was not adequate: " + cEvent.ToStringVerbose());
        }
        return;
    }

    /// <summary>
    /// Check if the call is part of a potential transfer, used by the device who sent the potential transfer event
    /// </summary>
    public virtual bool CheckCallIsTransferred(ConvEvent cEvent, out string callid, out Device source) {
        callid = null;
        source = null;
        bool transferred = false;
        // Expired entries are only pruned when a delivered, established or route request event
        // arrives.
        if (mPotentialTransfers != null) {
            if (cEvent.EventType == EventType.DeliveredEvent ||
                cEvent.EventType == EventType.EstablishedEvent ||
                cEvent.EventType == EventType.RouteRequestEvent) {
                lock (PotentialTransfers) {
                    int i = 0;
                    while (!transferred && i < PotentialTransfers.Count) {
                        PotentialTransferInfo pt = PotentialTransfers[i];
                        // Entries older than EXPIRY_TIME_SECONDS relative to the event time are
                        // dropped. For example, an entry at 10:00:00 is discarded for an event at
                        // 10:00:06. The index is not advanced after removal.
                        if ((cEvent.EventTime - pt.date).TotalSeconds > PotentialTransferInfo.EXPIRY_TIME_SECONDS) {
                            PotentialTransfers.RemoveAt(i);
                            continue;
                        }
                        // A route request on a node of type PhankingDN matches the first pending
                        // entry regardless of the customer.
                        if ((pt.customer.Equals(cEvent.ConnectionID.DeviceId) && (cEvent.EventType == EventType.DeliveredEvent)) ||
                            (cEvent.GetDeviceIdByType(DeviceType.DNObject) != null && pt.customer.Equals(cEvent.GetDeviceIdByType(DeviceType.DNObject).Id) && (cEvent.EventType == EventType.EstablishedEvent)) ||
                            ((cEvent.EventType == EventType.RouteRequestEvent) && (cEvent.Media != null) && (cEvent.Media.NodeType == NodeTypes.PhankingDN))) {
                            //transfer to customers are split (the ANI follows the original call)
                            callid = pt.callId;
                            source = pt.source;
                            // A match is consumed, so each potential transfer can be claimed by at
                            // most one event.
                            PotentialTransfers.RemoveAt(i);
                            transferred = true;
                        } else {
                            i++;
                        }
                    }
                }
            }
        }
        return transferred;
    }

    public virtual bool CreditDevice(BaseCallControlEvent evt) {
        return false;
    }

    /// <summary>
    /// Called when device is to perform an audit.
    /// </summary>
    public virtual void AuditDevice() {
    }

    /// <summary>
    /// Called when ACD records get to new records.
    /// </summary>
    public virtual void ACDDateChanged() {
    }

    /// <summary>
    /// Called when SMDR records get to new records.
    /// </summary>
    public virtual void SMDRDateChanged() {
    }

    /// <summary>
    /// Called when the Data Analyzer receives a reset stat task. (subsclasses must override) 
    /// </summary>
    public virtual void ResetStats() {

    }

    protected static bool CreditAsAccountCode(ISMDRRecord smdr) {
        if (smdr.AccountCode == null) {
            return false;
        }
        else {
            AccCode code = smdr.AccountCode;
            // Classification codes are excluded; only plain account codes are credited.
            if (code != null && !code.IsClassificationCode) {
                return true;
            }
        }
        return false;
    }

    internal ConvMetadata GetLinkedCall(CallEvent evt) {
        if (evt != null) {
            if (evt.GlobalCallId != null) {
                return GetLinkedCall(evt.GlobalCallId.GetFirstCallID());
            } else if (evt.CallID != null) {
                return GetLinkedCall(evt.CallID.ID);
            }
        }
        return null;
    }

    internal ConvMetadata GetLinkedCall(String id) {
        if (string.IsNullOrEmpty(id)) {
            return null;
        }
        return StatisticManager.CallTracking?.GetCallInfo(id);
    }

    internal ConvMetadata GetLinkedParkedCall(String id) {
        if (String.IsNullOrEmpty(id)) {
            return null;
        }
        return StatisticManager.CallTracking?.GetParkedCallById(id);
    }

    #region Class
    public struct PotentialTransferInfo {
        internal DateTime date;
        internal string customer;
        internal string callId;
        internal Device source;

        public const double EXPIRY_TIME_SECONDS = 5;

        public override string ToString() {
            return String.Format("Potential Transfer Info: date:{0} customer:{1} callId:{2}", date, customer, callId);
        }
    }
    #endregion

    public bool isCallerIVR(string dialable) {

        foreach (KeyValuePair<string, MediaServer> entry in StatisticManager.Media) {
            // The first media server that knows the dialable decides the result, and later media
            // servers are not checked.
            if (entry.Value.Extns.ContainsKey(dialable)) {
                Extn extn = entry.Value.Extns[dialable];
                if (extn.ExtensionType == Configuration.BusinessObjects.ExtensionType.ivr ||
                    extn.ExtensionType == Configuration.BusinessObjects.ExtensionType.phankingivr) {
                    return true;
                } else {
                    return false;
                }
            }
        }
        return false; // return false by default
    }
    #endregion
}
