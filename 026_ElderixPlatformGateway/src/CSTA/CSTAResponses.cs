using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [Serializable]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DeliveredEvent : EntityBase<DeliveredEvent>
    {
        
        private string monitorCrossRefIDField;
        
        private ConnectionID connectionField;
        
        private SubjectDeviceID alertingDeviceField;
        
        private CallingDeviceID callingDeviceField;

        private CalledDeviceID calledDeviceField;

        private RedirectionDeviceID lastRedirectionDeviceField;
        
        private ConnectionID originatingNIDConnectionField;
        
        private CorrelatorData correlatorDataField;
        
        private UserData userDataField;
        
        private EventCause causeField;
        
        private ServicesPermitted servicesPermittedField;

        private NetworkCallingDeviceID networkCallingDeviceField;

        private NetworkCalledDeviceID networkCalledDeviceField;

        private AssociatedCallingDeviceID associatedCallingDeviceField;

        private AssociatedCalledDeviceID associatedCalledDeviceField;
        
        private MediaCallCharacteristics mediaCallCharacteristicsField;
        
        private CallCharacteristics callCharacteristicsField;
        
        private ConnectionInformation connectionInfoField;
        
        private CallLinkageData callLinkageDataField;
        
        private string subjectOfCallField;
        
        private List<MessageInfoItem> messageInfoField;
        
        private string languagePreferencesField;
        
        private List<DeviceHistoryListItem> deviceHistoryField;
        
        private List<LocationInfo> locationInfoListField;
        
        private CSTACommonArguments extensionsField;
        
        [System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
        public string MonitorCrossRefID
        {
            get
            {
                return this.monitorCrossRefIDField;
            }
            set
            {
                this.monitorCrossRefIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("connection")]
        public ConnectionID Connection
        {
            get
            {
                return this.connectionField;
            }
            set
            {
                this.connectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("alertingDevice")]
        public SubjectDeviceID AlertingDevice
        {
            get
            {
                return this.alertingDeviceField;
            }
            set
            {
                this.alertingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callingDevice")]
        public CallingDeviceID CallingDevice
        {
            get
            {
                return this.callingDeviceField;
            }
            set
            {
                this.callingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("calledDevice")]
        public CalledDeviceID CalledDevice
        {
            get
            {
                return this.calledDeviceField;
            }
            set
            {
                this.calledDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lastRedirectionDevice")]
        public RedirectionDeviceID LastRedirectionDevice
        {
            get
            {
                return this.lastRedirectionDeviceField;
            }
            set
            {
                this.lastRedirectionDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("originatingNIDConnection")]
        public ConnectionID OriginatingNIDConnection
        {
            get
            {
                return this.originatingNIDConnectionField;
            }
            set
            {
                this.originatingNIDConnectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData
        {
            get
            {
                return this.correlatorDataField;
            }
            set
            {
                this.correlatorDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public UserData UserData
        {
            get
            {
                return this.userDataField;
            }
            set
            {
                this.userDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public EventCause Cause
        {
            get
            {
                return this.causeField;
            }
            set
            {
                this.causeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public ServicesPermitted ServicesPermitted
        {
            get
            {
                return this.servicesPermittedField;
            }
            set
            {
                this.servicesPermittedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("networkCallingDevice")]
        public NetworkCallingDeviceID NetworkCallingDevice
        {
            get
            {
                return this.networkCallingDeviceField;
            }
            set
            {
                this.networkCallingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("networkCalledDevice")]
        public NetworkCalledDeviceID NetworkCalledDevice
        {
            get
            {
                return this.networkCalledDeviceField;
            }
            set
            {
                this.networkCalledDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("associatedCallingDevice")]
        public AssociatedCallingDeviceID AssociatedCallingDevice
        {
            get
            {
                return this.associatedCallingDeviceField;
            }
            set
            {
                this.associatedCallingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("associatedCalledDevice")]
        public AssociatedCalledDeviceID AssociatedCalledDevice
        {
            get
            {
                return this.associatedCalledDeviceField;
            }
            set
            {
                this.associatedCalledDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics
        {
            get
            {
                return this.mediaCallCharacteristicsField;
            }
            set
            {
                this.mediaCallCharacteristicsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics
        {
            get
            {
                return this.callCharacteristicsField;
            }
            set
            {
                this.callCharacteristicsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("connectionInfo")]
        public ConnectionInformation ConnectionInfo
        {
            get
            {
                return this.connectionInfoField;
            }
            set
            {
                this.connectionInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
        public CallLinkageData CallLinkageData
        {
            get
            {
                return this.callLinkageDataField;
            }
            set
            {
                this.callLinkageDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public string SubjectOfCall
        {
            get
            {
                return this.subjectOfCallField;
            }
            set
            {
                this.subjectOfCallField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("messageInfo")]
        [System.Xml.Serialization.XmlArrayItemAttribute("messageInfoItem", IsNullable=false)]
        public List<MessageInfoItem> MessageInfo
        {
            get
            {
                return this.messageInfoField;
            }
            set
            {
                this.messageInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences
        {
            get
            {
                return this.languagePreferencesField;
            }
            set
            {
                this.languagePreferencesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("deviceHistory")]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public List<DeviceHistoryListItem> DeviceHistory
        {
            get
            {
                return this.deviceHistoryField;
            }
            set
            {
                this.deviceHistoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("locationInfoList")]
        [System.Xml.Serialization.XmlArrayItemAttribute("locationInfoEntry", IsNullable=false)]
        public List<LocationInfo> LocationInfoList
        {
            get
            {
                return this.locationInfoListField;
            }
            set
            {
                this.locationInfoListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }

        public DeliveredEvent()
        {
            this.Extensions = new CSTACommonArguments();
            this.LocationInfoList = new List<LocationInfo>();
            this.DeviceHistory = new List<DeviceHistoryListItem>();
            this.MessageInfo = new List<MessageInfoItem>();
            this.CallLinkageData = new CallLinkageData();
            this.ConnectionInfo = new ConnectionInformation();
            this.CallCharacteristics = new CallCharacteristics();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.AssociatedCalledDevice = new AssociatedCalledDeviceID();
            this.AssociatedCallingDevice = new AssociatedCallingDeviceID();
            this.NetworkCalledDevice = new NetworkCalledDeviceID();
            this.NetworkCallingDevice = new NetworkCallingDeviceID();
            this.ServicesPermitted = new ServicesPermitted();
            this.UserData = new UserData();
            this.CorrelatorData = new CorrelatorData();
            this.OriginatingNIDConnection = new ConnectionID();
            this.LastRedirectionDevice = new RedirectionDeviceID();
            this.CalledDevice = new CalledDeviceID();
            this.CallingDevice = new CallingDeviceID();
            this.AlertingDevice = new SubjectDeviceID();
            this.Connection = new ConnectionID();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("localConnectionInfo")]
        public LocalConnectionState LocalConnectionInfo
        {
            get
            {
                if (this._localConnectionInfo.HasValue)
                {
                    return this._localConnectionInfo.Value;
                }
                else
                {
                    return LocalConnectionState.@null;
                }
            }
            set
            {
                this._localConnectionInfo = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("localConnectionInfoSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalConnectionInfoSpecified
        {
            get
            {
                return this._localConnectionInfo.HasValue;
            }
            set
            {
                if (!value)
                {
                    this._localConnectionInfo = null;
                }
            }
        }

        private LocalConnectionState? _localConnectionInfo;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [Serializable]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DigitsDialedEvent : EntityBase<DigitsDialedEvent>
    {
        
        private string monitorCrossRefIDField;
        
        private ConnectionID dialingConnectionField;
        
        private SubjectDeviceID dialingDeviceField;
        
        private DeviceID dialingSequenceField;
        
        private CorrelatorData correlatorDataField;
        
        private EventCause causeField;
        
        private ServicesPermitted servicesPermittedField;
        
        private NetworkCallingDeviceID networkCallingDeviceField;
        
        private NetworkCalledDeviceID networkCalledDeviceField;
        
        private AssociatedCallingDeviceID associatedCallingDeviceField;
        
        private AssociatedCalledDeviceID associatedCalledDeviceField;
        
        private ConnectionInformation dialingConnectionInfoField;
        
        private CallCharacteristics callCharacteristicsField;
        
        private CallLinkageData callLinkageDataField;
        
        private string languagePreferencesField;
        
        private List<LocationInfo> locationInfoListField;
        
        private CSTACommonArguments extensionsField;
        
        [System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
        public string MonitorCrossRefID
        {
            get
            {
                return this.monitorCrossRefIDField;
            }
            set
            {
                this.monitorCrossRefIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dialingConnection")]
        public ConnectionID DialingConnection
        {
            get
            {
                return this.dialingConnectionField;
            }
            set
            {
                this.dialingConnectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dialingDevice")]
        public SubjectDeviceID DialingDevice
        {
            get
            {
                return this.dialingDeviceField;
            }
            set
            {
                this.dialingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dialingSequence")]
        public DeviceID DialingSequence
        {
            get
            {
                return this.dialingSequenceField;
            }
            set
            {
                this.dialingSequenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData
        {
            get
            {
                return this.correlatorDataField;
            }
            set
            {
                this.correlatorDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public EventCause Cause
        {
            get
            {
                return this.causeField;
            }
            set
            {
                this.causeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public ServicesPermitted ServicesPermitted
        {
            get
            {
                return this.servicesPermittedField;
            }
            set
            {
                this.servicesPermittedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("networkCallingDevice")]
        public NetworkCallingDeviceID NetworkCallingDevice
        {
            get
            {
                return this.networkCallingDeviceField;
            }
            set
            {
                this.networkCallingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("networkCalledDevice")]
        public NetworkCalledDeviceID NetworkCalledDevice
        {
            get
            {
                return this.networkCalledDeviceField;
            }
            set
            {
                this.networkCalledDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("associatedCallingDevice")]
        public AssociatedCallingDeviceID AssociatedCallingDevice
        {
            get
            {
                return this.associatedCallingDeviceField;
            }
            set
            {
                this.associatedCallingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("associatedCalledDevice")]
        public AssociatedCalledDeviceID AssociatedCalledDevice
        {
            get
            {
                return this.associatedCalledDeviceField;
            }
            set
            {
                this.associatedCalledDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dialingConnectionInfo")]
        public ConnectionInformation DialingConnectionInfo
        {
            get
            {
                return this.dialingConnectionInfoField;
            }
            set
            {
                this.dialingConnectionInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics
        {
            get
            {
                return this.callCharacteristicsField;
            }
            set
            {
                this.callCharacteristicsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
        public CallLinkageData CallLinkageData
        {
            get
            {
                return this.callLinkageDataField;
            }
            set
            {
                this.callLinkageDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences
        {
            get
            {
                return this.languagePreferencesField;
            }
            set
            {
                this.languagePreferencesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("locationInfoList")]
        [System.Xml.Serialization.XmlArrayItemAttribute("locationInfoEntry", IsNullable=false)]
        public List<LocationInfo> LocationInfoList
        {
            get
            {
                return this.locationInfoListField;
            }
            set
            {
                this.locationInfoListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }

        public DigitsDialedEvent()
        {
            this.Extensions = new CSTACommonArguments();
            this.LocationInfoList = new List<LocationInfo>();
            this.CallLinkageData = new CallLinkageData();
            this.CallCharacteristics = new CallCharacteristics();
            this.DialingConnectionInfo = new ConnectionInformation();
            this.AssociatedCalledDevice = new AssociatedCalledDeviceID();
            this.AssociatedCallingDevice = new AssociatedCallingDeviceID();
            this.NetworkCalledDevice = new NetworkCalledDeviceID();
            this.NetworkCallingDevice = new NetworkCallingDeviceID();
            this.ServicesPermitted = new ServicesPermitted();
            this.CorrelatorData = new CorrelatorData();
            this.DialingSequence = new DeviceID();
            this.DialingDevice = new SubjectDeviceID();
            this.DialingConnection = new ConnectionID();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("localConnectionInfo")]
        public LocalConnectionState LocalConnectionInfo
        {
            get
            {
                if (this._localConnectionInfo.HasValue)
                {
                    return this._localConnectionInfo.Value;
                }
                else
                {
                    return LocalConnectionState.@null;
                }
            }
            set
            {
                this._localConnectionInfo = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("localConnectionInfoSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalConnectionInfoSpecified
        {
            get
            {
                return this._localConnectionInfo.HasValue;
            }
            set
            {
                if (!value)
                {
                    this._localConnectionInfo = null;
                }
            }
        }

        private LocalConnectionState? _localConnectionInfo;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [Serializable]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DivertedEvent : EntityBase<DivertedEvent>
    {
        
        private string monitorCrossRefIDField;
        
        private ConnectionID connectionField;
        
        private SubjectDeviceID divertingDeviceField;
        
        private SubjectDeviceID newDestinationField;
        
        private CallingDeviceID callingDeviceField;
        
        private CalledDeviceID calledDeviceField;
        
        private RedirectionDeviceID lastRedirectionDeviceField;
        
        private CorrelatorData correlatorDataField;
        
        private UserData userDataField;
        
        private EventCause causeField;
        
        private ServicesPermitted servicesPermittedField;
        
        private MediaCallCharacteristics mediaCallCharacteristicsField;
        
        private CallCharacteristics callCharacteristicsField;
        
        private ConnectionInformation connectionInfoField;
        
        private NetworkCallingDeviceID networkCallingDeviceField;
        
        private NetworkCalledDeviceID networkCalledDeviceField;
        
        private AssociatedCallingDeviceID associatedCallingDeviceField;
        
        private AssociatedCalledDeviceID associatedCalledDeviceField;
        
        private CallLinkageData callLinkageDataField;
        
        private string subjectOfCallField;
        
        private List<MessageInfoItem> messageInfoField;
        
        private string languagePreferencesField;
        
        private List<DeviceHistoryListItem> deviceHistoryField;
        
        private List<LocationInfo> locationInfoListField;
        
        private CSTACommonArguments extensionsField;
        
        [System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
        public string MonitorCrossRefID
        {
            get
            {
                return this.monitorCrossRefIDField;
            }
            set
            {
                this.monitorCrossRefIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("connection")]
        public ConnectionID Connection
        {
            get
            {
                return this.connectionField;
            }
            set
            {
                this.connectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("divertingDevice")]
        public SubjectDeviceID DivertingDevice
        {
            get
            {
                return this.divertingDeviceField;
            }
            set
            {
                this.divertingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("newDestination")]
        public SubjectDeviceID NewDestination
        {
            get
            {
                return this.newDestinationField;
            }
            set
            {
                this.newDestinationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callingDevice")]
        public CallingDeviceID CallingDevice
        {
            get
            {
                return this.callingDeviceField;
            }
            set
            {
                this.callingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("calledDevice")]
        public CalledDeviceID CalledDevice
        {
            get
            {
                return this.calledDeviceField;
            }
            set
            {
                this.calledDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lastRedirectionDevice")]
        public RedirectionDeviceID LastRedirectionDevice
        {
            get
            {
                return this.lastRedirectionDeviceField;
            }
            set
            {
                this.lastRedirectionDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData
        {
            get
            {
                return this.correlatorDataField;
            }
            set
            {
                this.correlatorDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public UserData UserData
        {
            get
            {
                return this.userDataField;
            }
            set
            {
                this.userDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public EventCause Cause
        {
            get
            {
                return this.causeField;
            }
            set
            {
                this.causeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public ServicesPermitted ServicesPermitted
        {
            get
            {
                return this.servicesPermittedField;
            }
            set
            {
                this.servicesPermittedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics
        {
            get
            {
                return this.mediaCallCharacteristicsField;
            }
            set
            {
                this.mediaCallCharacteristicsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics
        {
            get
            {
                return this.callCharacteristicsField;
            }
            set
            {
                this.callCharacteristicsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("connectionInfo")]
        public ConnectionInformation ConnectionInfo
        {
            get
            {
                return this.connectionInfoField;
            }
            set
            {
                this.connectionInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("networkCallingDevice")]
        public NetworkCallingDeviceID NetworkCallingDevice
        {
            get
            {
                return this.networkCallingDeviceField;
            }
            set
            {
                this.networkCallingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("networkCalledDevice")]
        public NetworkCalledDeviceID NetworkCalledDevice
        {
            get
            {
                return this.networkCalledDeviceField;
            }
            set
            {
                this.networkCalledDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("associatedCallingDevice")]
        public AssociatedCallingDeviceID AssociatedCallingDevice
        {
            get
            {
                return this.associatedCallingDeviceField;
            }
            set
            {
                this.associatedCallingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("associatedCalledDevice")]
        public AssociatedCalledDeviceID AssociatedCalledDevice
        {
            get
            {
                return this.associatedCalledDeviceField;
            }
            set
            {
                this.associatedCalledDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
        public CallLinkageData CallLinkageData
        {
            get
            {
                return this.callLinkageDataField;
            }
            set
            {
                this.callLinkageDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public string SubjectOfCall
        {
            get
            {
                return this.subjectOfCallField;
            }
            set
            {
                this.subjectOfCallField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("messageInfo")]
        [System.Xml.Serialization.XmlArrayItemAttribute("messageInfoItem", IsNullable=false)]
        public List<MessageInfoItem> MessageInfo
        {
            get
            {
                return this.messageInfoField;
            }
            set
            {
                this.messageInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences
        {
            get
            {
                return this.languagePreferencesField;
            }
            set
            {
                this.languagePreferencesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("deviceHistory")]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public List<DeviceHistoryListItem> DeviceHistory
        {
            get
            {
                return this.deviceHistoryField;
            }
            set
            {
                this.deviceHistoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("locationInfoList")]
        [System.Xml.Serialization.XmlArrayItemAttribute("locationInfoEntry", IsNullable=false)]
        public List<LocationInfo> LocationInfoList
        {
            get
            {
                return this.locationInfoListField;
            }
            set
            {
                this.locationInfoListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }

        public DivertedEvent()
        {
            this.Extensions = new CSTACommonArguments();
            this.LocationInfoList = new List<LocationInfo>();
            this.DeviceHistory = new List<DeviceHistoryListItem>();
            this.MessageInfo = new List<MessageInfoItem>();
            this.CallLinkageData = new CallLinkageData();
            this.AssociatedCalledDevice = new AssociatedCalledDeviceID();
            this.AssociatedCallingDevice = new AssociatedCallingDeviceID();
            this.NetworkCalledDevice = new NetworkCalledDeviceID();
            this.NetworkCallingDevice = new NetworkCallingDeviceID();
            this.ConnectionInfo = new ConnectionInformation();
            this.CallCharacteristics = new CallCharacteristics();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.ServicesPermitted = new ServicesPermitted();
            this.UserData = new UserData();
            this.CorrelatorData = new CorrelatorData();
            this.LastRedirectionDevice = new RedirectionDeviceID();
            this.CalledDevice = new CalledDeviceID();
            this.CallingDevice = new CallingDeviceID();
            this.NewDestination = new SubjectDeviceID();
            this.DivertingDevice = new SubjectDeviceID();
            this.Connection = new ConnectionID();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("localConnectionInfo")]
        public LocalConnectionState LocalConnectionInfo
        {
            get
            {
                if (this._localConnectionInfo.HasValue)
                {
                    return this._localConnectionInfo.Value;
                }
                else
                {
                    return LocalConnectionState.@null;
                }
            }
            set
            {
                this._localConnectionInfo = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("localConnectionInfoSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalConnectionInfoSpecified
        {
            get
            {
                return this._localConnectionInfo.HasValue;
            }
            set
            {
                if (!value)
                {
                    this._localConnectionInfo = null;
                }
            }
        }

        private LocalConnectionState? _localConnectionInfo;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [Serializable]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FailedEvent : EntityBase<FailedEvent>
    {
        
        private string monitorCrossRefIDField;
        
        private ConnectionID failedConnectionField;
        
        private SubjectDeviceID failingDeviceField;
        
        private CallingDeviceID callingDeviceField;
        
        private CalledDeviceID calledDeviceField;
        
        private RedirectionDeviceID lastRedirectionDeviceField;
        
        private ConnectionID originatingNIDConnectionField;
        
        private CorrelatorData correlatorDataField;
        
        private UserData userDataField;
        
        private EventCause causeField;
        
        private ServicesPermitted servicesPermittedField;
        
        private NetworkCallingDeviceID networkCallingDeviceField;
        
        private NetworkCalledDeviceID networkCalledDeviceField;
        
        private AssociatedCallingDeviceID associatedCallingDeviceField;
        
        private AssociatedCalledDeviceID associatedCalledDeviceField;
        
        private MediaCallCharacteristics mediaCallCharacteristicsField;
        
        private CallCharacteristics callCharacteristicsField;
        
        private ConnectionInformation failedConnectionInfoField;
        
        private CallLinkageData callLinkageDataField;
        
        private string subjectOfCallField;
        
        private List<MessageInfoItem> messageInfoField;
        
        private string languagePreferencesField;
        
        private List<DeviceHistoryListItem> deviceHistoryField;
        
        private List<LocationInfo> locationInfoListField;
        
        private CSTACommonArguments extensionsField;
        
        [System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
        public string MonitorCrossRefID
        {
            get
            {
                return this.monitorCrossRefIDField;
            }
            set
            {
                this.monitorCrossRefIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("failedConnection")]
        public ConnectionID FailedConnection
        {
            get
            {
                return this.failedConnectionField;
            }
            set
            {
                this.failedConnectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("failingDevice")]
        public SubjectDeviceID FailingDevice
        {
            get
            {
                return this.failingDeviceField;
            }
            set
            {
                this.failingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callingDevice")]
        public CallingDeviceID CallingDevice
        {
            get
            {
                return this.callingDeviceField;
            }
            set
            {
                this.callingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("calledDevice")]
        public CalledDeviceID CalledDevice
        {
            get
            {
                return this.calledDeviceField;
            }
            set
            {
                this.calledDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lastRedirectionDevice")]
        public RedirectionDeviceID LastRedirectionDevice
        {
            get
            {
                return this.lastRedirectionDeviceField;
            }
            set
            {
                this.lastRedirectionDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("originatingNIDConnection")]
        public ConnectionID OriginatingNIDConnection
        {
            get
            {
                return this.originatingNIDConnectionField;
            }
            set
            {
                this.originatingNIDConnectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData
        {
            get
            {
                return this.correlatorDataField;
            }
            set
            {
                this.correlatorDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public UserData UserData
        {
            get
            {
                return this.userDataField;
            }
            set
            {
                this.userDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public EventCause Cause
        {
            get
            {
                return this.causeField;
            }
            set
            {
                this.causeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public ServicesPermitted ServicesPermitted
        {
            get
            {
                return this.servicesPermittedField;
            }
            set
            {
                this.servicesPermittedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("networkCallingDevice")]
        public NetworkCallingDeviceID NetworkCallingDevice
        {
            get
            {
                return this.networkCallingDeviceField;
            }
            set
            {
                this.networkCallingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("networkCalledDevice")]
        public NetworkCalledDeviceID NetworkCalledDevice
        {
            get
            {
                return this.networkCalledDeviceField;
            }
            set
            {
                this.networkCalledDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("associatedCallingDevice")]
        public AssociatedCallingDeviceID AssociatedCallingDevice
        {
            get
            {
                return this.associatedCallingDeviceField;
            }
            set
            {
                this.associatedCallingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("associatedCalledDevice")]
        public AssociatedCalledDeviceID AssociatedCalledDevice
        {
            get
            {
                return this.associatedCalledDeviceField;
            }
            set
            {
                this.associatedCalledDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics
        {
            get
            {
                return this.mediaCallCharacteristicsField;
            }
            set
            {
                this.mediaCallCharacteristicsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics
        {
            get
            {
                return this.callCharacteristicsField;
            }
            set
            {
                this.callCharacteristicsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("failedConnectionInfo")]
        public ConnectionInformation FailedConnectionInfo
        {
            get
            {
                return this.failedConnectionInfoField;
            }
            set
            {
                this.failedConnectionInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
        public CallLinkageData CallLinkageData
        {
            get
            {
                return this.callLinkageDataField;
            }
            set
            {
                this.callLinkageDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public string SubjectOfCall
        {
            get
            {
                return this.subjectOfCallField;
            }
            set
            {
                this.subjectOfCallField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("messageInfo")]
        [System.Xml.Serialization.XmlArrayItemAttribute("messageInfoItem", IsNullable=false)]
        public List<MessageInfoItem> MessageInfo
        {
            get
            {
                return this.messageInfoField;
            }
            set
            {
                this.messageInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences
        {
            get
            {
                return this.languagePreferencesField;
            }
            set
            {
                this.languagePreferencesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("deviceHistory")]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public List<DeviceHistoryListItem> DeviceHistory
        {
            get
            {
                return this.deviceHistoryField;
            }
            set
            {
                this.deviceHistoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("locationInfoList")]
        [System.Xml.Serialization.XmlArrayItemAttribute("locationInfoEntry", IsNullable=false)]
        public List<LocationInfo> LocationInfoList
        {
            get
            {
                return this.locationInfoListField;
            }
            set
            {
                this.locationInfoListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }

        public FailedEvent()
        {
            this.Extensions = new CSTACommonArguments();
            this.LocationInfoList = new List<LocationInfo>();
            this.DeviceHistory = new List<DeviceHistoryListItem>();
            this.MessageInfo = new List<MessageInfoItem>();
            this.CallLinkageData = new CallLinkageData();
            this.FailedConnectionInfo = new ConnectionInformation();
            this.CallCharacteristics = new CallCharacteristics();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.AssociatedCalledDevice = new AssociatedCalledDeviceID();
            this.AssociatedCallingDevice = new AssociatedCallingDeviceID();
            this.NetworkCalledDevice = new NetworkCalledDeviceID();
            this.NetworkCallingDevice = new NetworkCallingDeviceID();
            this.ServicesPermitted = new ServicesPermitted();
            this.UserData = new UserData();
            this.CorrelatorData = new CorrelatorData();
            this.OriginatingNIDConnection = new ConnectionID();
            this.LastRedirectionDevice = new RedirectionDeviceID();
            this.CalledDevice = new CalledDeviceID();
            this.CallingDevice = new CallingDeviceID();
            this.FailingDevice = new SubjectDeviceID();
            this.FailedConnection = new ConnectionID();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("localConnectionInfo")]
        public LocalConnectionState LocalConnectionInfo
        {
            get
            {
                if (this._localConnectionInfo.HasValue)
                {
                    return this._localConnectionInfo.Value;
                }
                else
                {
                    return LocalConnectionState.@null;
                }
            }
            set
            {
                this._localConnectionInfo = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("localConnectionInfoSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalConnectionInfoSpecified
        {
            get
            {
                return this._localConnectionInfo.HasValue;
            }
            set
            {
                if (!value)
                {
                    this._localConnectionInfo = null;
                }
            }
        }

        private LocalConnectionState? _localConnectionInfo;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [Serializable]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EstablishedEvent : EntityBase<EstablishedEvent>
    {
        
        private string monitorCrossRefIDField;
        
        private ConnectionID establishedConnectionField;
        
        private SubjectDeviceID answeringDeviceField;
        
        private CallingDeviceID callingDeviceField;
        
        private CalledDeviceID calledDeviceField;
        
        private RedirectionDeviceID lastRedirectionDeviceField;
        
        private ConnectionID originatinNIDConnectionField;
        
        private CorrelatorData correlatorDataField;
        
        private UserData userDataField;
        
        private EventCause causeField;
        
        private ServicesPermitted servicesPermittedField;
        
        private NetworkCallingDeviceID networkCallingDeviceField;
        
        private NetworkCalledDeviceID networkCalledDeviceField;
        
        private AssociatedCallingDeviceID associatedCallingDeviceField;
        
        private AssociatedCalledDeviceID associatedCalledDeviceField;
        
        private MediaCallCharacteristics mediaCallCharacteristicsField;
        
        private CallCharacteristics callCharacteristicsField;
        
        private ConnectionInformation establishedConnectionInfoField;
        
        private CallLinkageData callLinkageDataField;
        
        private string subjectOfCallField;
        
        private List<MessageInfoItem> messageInfoField;
        
        private string languagePreferencesField;
        
        private List<DeviceHistoryListItem> deviceHistoryField;
        
        private List<LocationInfo> locationInfoListField;
        
        private CSTACommonArguments extensionsField;
        
        [System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
        public string MonitorCrossRefID
        {
            get
            {
                return this.monitorCrossRefIDField;
            }
            set
            {
                this.monitorCrossRefIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("establishedConnection")]
        public ConnectionID EstablishedConnection
        {
            get
            {
                return this.establishedConnectionField;
            }
            set
            {
                this.establishedConnectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("answeringDevice")]
        public SubjectDeviceID AnsweringDevice
        {
            get
            {
                return this.answeringDeviceField;
            }
            set
            {
                this.answeringDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callingDevice")]
        public CallingDeviceID CallingDevice
        {
            get
            {
                return this.callingDeviceField;
            }
            set
            {
                this.callingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("calledDevice")]
        public CalledDeviceID CalledDevice
        {
            get
            {
                return this.calledDeviceField;
            }
            set
            {
                this.calledDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lastRedirectionDevice")]
        public RedirectionDeviceID LastRedirectionDevice
        {
            get
            {
                return this.lastRedirectionDeviceField;
            }
            set
            {
                this.lastRedirectionDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("originatingNIDConnection")]
        public ConnectionID OriginatinNIDConnection
        {
            get
            {
                return this.originatinNIDConnectionField;
            }
            set
            {
                this.originatinNIDConnectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData
        {
            get
            {
                return this.correlatorDataField;
            }
            set
            {
                this.correlatorDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public UserData UserData
        {
            get
            {
                return this.userDataField;
            }
            set
            {
                this.userDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public EventCause Cause
        {
            get
            {
                return this.causeField;
            }
            set
            {
                this.causeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
        public ServicesPermitted ServicesPermitted
        {
            get
            {
                return this.servicesPermittedField;
            }
            set
            {
                this.servicesPermittedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("networkCallingDevice")]
        public NetworkCallingDeviceID NetworkCallingDevice
        {
            get
            {
                return this.networkCallingDeviceField;
            }
            set
            {
                this.networkCallingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("networkCalledDevice")]
        public NetworkCalledDeviceID NetworkCalledDevice
        {
            get
            {
                return this.networkCalledDeviceField;
            }
            set
            {
                this.networkCalledDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("associatedCallingDevice")]
        public AssociatedCallingDeviceID AssociatedCallingDevice
        {
            get
            {
                return this.associatedCallingDeviceField;
            }
            set
            {
                this.associatedCallingDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("associatedCalledDevice")]
        public AssociatedCalledDeviceID AssociatedCalledDevice
        {
            get
            {
                return this.associatedCalledDeviceField;
            }
            set
            {
                this.associatedCalledDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics
        {
            get
            {
                return this.mediaCallCharacteristicsField;
            }
            set
            {
                this.mediaCallCharacteristicsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics
        {
            get
            {
                return this.callCharacteristicsField;
            }
            set
            {
                this.callCharacteristicsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("establishedConnectionInfo")]
        public ConnectionInformation EstablishedConnectionInfo
        {
            get
            {
                return this.establishedConnectionInfoField;
            }
            set
            {
                this.establishedConnectionInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
        public CallLinkageData CallLinkageData
        {
            get
            {
                return this.callLinkageDataField;
            }
            set
            {
                this.callLinkageDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public string SubjectOfCall
        {
            get
            {
                return this.subjectOfCallField;
            }
            set
            {
                this.subjectOfCallField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("messageInfo")]
        [System.Xml.Serialization.XmlArrayItemAttribute("messageInfoItem", IsNullable=false)]
        public List<MessageInfoItem> MessageInfo
        {
            get
            {
                return this.messageInfoField;
            }
            set
            {
                this.messageInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences
        {
            get
            {
                return this.languagePreferencesField;
            }
            set
            {
                this.languagePreferencesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("deviceHistory")]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public List<DeviceHistoryListItem> DeviceHistory
        {
            get
            {
                return this.deviceHistoryField;
            }
            set
            {
                this.deviceHistoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("locationInfoList")]
        [System.Xml.Serialization.XmlArrayItemAttribute("locationInfoEntry", IsNullable=false)]
        public List<LocationInfo> LocationInfoList
        {
            get
            {
                return this.locationInfoListField;
            }
            set
            {
                this.locationInfoListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }

        public EstablishedEvent()
        {
            this.Extensions = new CSTACommonArguments();
            this.LocationInfoList = new List<LocationInfo>();
            this.DeviceHistory = new List<DeviceHistoryListItem>();
            this.MessageInfo = new List<MessageInfoItem>();
            this.CallLinkageData = new CallLinkageData();
            this.EstablishedConnectionInfo = new ConnectionInformation();
            this.CallCharacteristics = new CallCharacteristics();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.AssociatedCalledDevice = new AssociatedCalledDeviceID();
            this.AssociatedCallingDevice = new AssociatedCallingDeviceID();
            this.NetworkCalledDevice = new NetworkCalledDeviceID();
            this.NetworkCallingDevice = new NetworkCallingDeviceID();
            this.ServicesPermitted = new ServicesPermitted();
            this.UserData = new UserData();
            this.CorrelatorData = new CorrelatorData();
            this.OriginatinNIDConnection = new ConnectionID();
            this.LastRedirectionDevice = new RedirectionDeviceID();
            this.CalledDevice = new CalledDeviceID();
            this.CallingDevice = new CallingDeviceID();
            this.AnsweringDevice = new SubjectDeviceID();
            this.EstablishedConnection = new ConnectionID();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("localConnectionInfo")]
        public LocalConnectionState LocalConnectionInfo
        {
            get
            {
                if (this._localConnectionInfo.HasValue)
                {
                    return this._localConnectionInfo.Value;
                }
                else
                {
                    return LocalConnectionState.@null;
                }
            }
            set
            {
                this._localConnectionInfo = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("localConnectionInfoSpecified")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalConnectionInfoSpecified
        {
            get
            {
                return this._localConnectionInfo.HasValue;
            }
            set
            {
                if (!value)
                {
                    this._localConnectionInfo = null;
                }
            }
        }

        private LocalConnectionState? _localConnectionInfo;
    }
}
