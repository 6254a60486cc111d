namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [Serializable()]
    [XmlRoot("CallControlEvtsList")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public class CallControlEvtsList : EntityBase<CallControlEvtsList>
    {
        [XmlElement("bridged")]
        public BridgedCaps Bridged { get; set; }

        [XmlElement("callCleared")]
        public CallClearedCaps CallCleared { get; set; }

        [XmlElement("conferenced")]
        public ConferencedCaps Conferenced { get; set; }

        [XmlElement("connectionCleared")]
        public ConnectionClearedCaps ConnectionCleared { get; set; }

        [XmlElement("delivered")]
        public DeliveredCaps Delivered { get; set; }

        [XmlElement("digitsDialed")]
        public DigitsDialedCaps DigitsDialed { get; set; }

        [XmlElement("diverted")]
        public DivertedCaps Diverted { get; set; }

        [XmlElement("established")]
        public EstablishedCaps Established { get; set; }

        [XmlElement("failed")]
        public FailedCaps Failed { get; set; }

        [XmlElement("held")]
        public HeldCaps Held { get; set; }

        [XmlElement("netwCapsChanged")]
        public NetwCapsChangedCaps NetwCapsChanged { get; set; }

        [XmlElement("netwReached")]
        public NetwReachedCaps NetwReached { get; set; }

        [XmlElement("offered")]
        public OfferedCaps Offered { get; set; }

        [XmlElement("originated")]
        public OriginatedCaps Originated { get; set; }

        [XmlElement("queued")]
        public QueuedCaps Queued { get; set; }

        [XmlElement("retrieved")]
        public RetrievedCaps Retrieved { get; set; }

        [XmlElement("serviceInitiated")]
        public ServiceInitiatedCaps ServiceInitiated { get; set; }

        [XmlElement("transferred")]
        public TransferredCaps Transferred { get; set; }

        public CallControlEvtsList()
        {
            this.Transferred = new TransferredCaps();
            this.ServiceInitiated = new ServiceInitiatedCaps();
            this.Retrieved = new RetrievedCaps();
            this.Queued = new QueuedCaps();
            this.Originated = new OriginatedCaps();
            this.Offered = new OfferedCaps();
            this.NetwReached = new NetwReachedCaps();
            this.NetwCapsChanged = new NetwCapsChangedCaps();
            this.Held = new HeldCaps();
            this.Failed = new FailedCaps();
            this.Established = new EstablishedCaps();
            this.Diverted = new DivertedCaps();
            this.DigitsDialed = new DigitsDialedCaps();
            this.Delivered = new DeliveredCaps();
            this.ConnectionCleared = new ConnectionClearedCaps();
            this.Conferenced = new ConferencedCaps();
            this.CallCleared = new CallClearedCaps();
            this.Bridged = new BridgedCaps();
        }
    }

    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [Serializable()]
    [XmlRoot("BridgedCaps")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public class BridgedCaps : EntityBase<BridgedCaps>
    {
        [XmlElement("correlatorData")]
        public bool CorrelatorData { get; set; }

        [XmlIgnore()]
        [XmlElement("correlatorDataSpecified")]
        public bool CorrelatorDataSpecified { get; set; }

        [XmlElement("userData")]
        public bool UserData { get; set; }

        [XmlIgnore()]
        [XmlElement("userDataSpecified")]
        public bool UserDataSpecified { get; set; }

        [XmlElement("servicesPermitted")]
        public bool ServicesPermitted { get; set; }

        [XmlIgnore()]
        [XmlElement("servicesPermittedSpecified")]
        public bool ServicesPermittedSpecified { get; set; }

        [XmlElement("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics { get; set; }

        [XmlIgnore()]
        [XmlElement("mediaCallCharacteristicsSpecified")]
        public bool MediaCallCharacteristicsSpecified { get; set; }

        [XmlElement("callCharacteristics")]
        public bool CallCharacteristics { get; set; }

        [XmlIgnore()]
        [XmlElement("callCharacteristicsSpecified")]
        public bool CallCharacteristicsSpecified { get; set; }

        [XmlElement("bridgedConnectionInfo")]
        public bool BridgedConnectionInfo { get; set; }

        [XmlIgnore()]
        [XmlElement("bridgedConnectionInfoSpecified")]
        public bool BridgedConnectionInfoSpecified { get; set; }

        [XmlElement("callLinkageData")]
        public bool CallLinkageData { get; set; }

        [XmlIgnore()]
        [XmlElement("callLinkageDataSpecified")]
        public bool CallLinkageDataSpecified { get; set; }

        [XmlElement("languagePreferences")]
        public bool LanguagePreferences { get; set; }

        [XmlIgnore()]
        [XmlElement("languagePreferencesSpecified")]
        public bool LanguagePreferencesSpecified { get; set; }

        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("locationInfoList")]
        public bool LocationInfoList { get; set; }

        [XmlIgnore()]
        [XmlElement("locationInfoListSpecified")]
        public bool LocationInfoListSpecified { get; set; }
    }

    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [Serializable()]
    [XmlRoot("CallClearedCaps")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public class CallClearedCaps : EntityBase<CallClearedCaps>
    {
        [XmlElement("correlatorData")]
        public bool CorrelatorData { get; set; }

        [XmlIgnore()]
        [XmlElement("correlatorDataSpecified")]
        public bool CorrelatorDataSpecified { get; set; }

        [XmlElement("userData")]
        public bool UserData { get; set; }

        [XmlIgnore()]
        [XmlElement("userDataSpecified")]
        public bool UserDataSpecified { get; set; }

        [XmlElement("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics { get; set; }

        [XmlIgnore()]
        [XmlElement("mediaCallCharacteristicsSpecified")]
        public bool MediaCallCharacteristicsSpecified { get; set; }

        [XmlElement("callCharacteristics")]
        public bool CallCharacteristics { get; set; }

        [XmlIgnore()]
        [XmlElement("callCharacteristicsSpecified")]
        public bool CallCharacteristicsSpecified { get; set; }

        [XmlElement("callLinkageData")]
        public bool CallLinkageData { get; set; }

        [XmlIgnore()]
        [XmlElement("callLinkageDataSpecified")]
        public bool CallLinkageDataSpecified { get; set; }

        [XmlElement("languagePreferences")]
        public bool LanguagePreferences { get; set; }

        [XmlIgnore()]
        [XmlElement("languagePreferencesSpecified")]
        public bool LanguagePreferencesSpecified { get; set; }

        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("callIDOnly")]
        public bool CallIDOnly { get; set; }

        [XmlIgnore()]
        [XmlElement("callIDOnlySpecified")]
        public bool CallIDOnlySpecified { get; set; }

        [XmlElement("locationInfoList")]
        public bool LocationInfoList { get; set; }

        [XmlIgnore()]
        [XmlElement("locationInfoListSpecified")]
        public bool LocationInfoListSpecified { get; set; }
    }

    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [Serializable()]
    [XmlRoot("ConferencedCaps")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public class ConferencedCaps : EntityBase<ConferencedCaps>
    {
        [XmlElement("conferenceConnectionsEndpointDeviceID")]
        public bool ConferenceConnectionsEndpointDeviceID { get; set; }

        [XmlIgnore()]
        [XmlElement("conferenceConnectionsEndpointDeviceIDSpecified")]
        public bool ConferenceConnectionsEndpointDeviceIDSpecified { get; set; }

        [XmlElement("conferenceConnectionsresultingConnectionInfo")]
        public bool ConferenceConnectionsresultingConnectionInfo { get; set; }

        [XmlIgnore()]
        [XmlElement("conferenceConnectionsresultingConnectionInfoSpecified")]
        public bool ConferenceConnectionsresultingConnectionInfoSpecified { get; set; }

        [XmlElement("userData")]
        public bool UserData { get; set; }

        [XmlIgnore()]
        [XmlElement("userDataSpecified")]
        public bool UserDataSpecified { get; set; }

        [XmlElement("servicesPermitted")]
        public bool ServicesPermitted { get; set; }

        [XmlIgnore()]
        [XmlElement("servicesPermittedSpecified")]
        public bool ServicesPermittedSpecified { get; set; }

        [XmlElement("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics { get; set; }

        [XmlIgnore()]
        [XmlElement("mediaCallCharacteristicsSpecified")]
        public bool MediaCallCharacteristicsSpecified { get; set; }

        [XmlElement("callCharacteristics")]
        public bool CallCharacteristics { get; set; }

        [XmlIgnore()]
        [XmlElement("callCharacteristicsSpecified")]
        public bool CallCharacteristicsSpecified { get; set; }

        [XmlElement("bridgedConnectionInfo")]
        public bool BridgedConnectionInfo { get; set; }

        [XmlIgnore()]
        [XmlElement("bridgedConnectionInfoSpecified")]
        public bool BridgedConnectionInfoSpecified { get; set; }

        [XmlElement("languagePreferences")]
        public bool LanguagePreferences { get; set; }

        [XmlIgnore()]
        [XmlElement("languagePreferencesSpecified")]
        public bool LanguagePreferencesSpecified { get; set; }

        [XmlElement("deviceHistory")]
        public bool DeviceHistory { get; set; }

        [XmlIgnore()]
        [XmlElement("deviceHistorySpecified")]
        public bool DeviceHistorySpecified { get; set; }

        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("locationInfoList")]
        public bool LocationInfoList { get; set; }

        [XmlIgnore()]
        [XmlElement("locationInfoListSpecified")]
        public bool LocationInfoListSpecified { get; set; }
    }

    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [Serializable()]
    [XmlRoot("ConnectionClearedCaps")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public class ConnectionClearedCaps : EntityBase<ConnectionClearedCaps>
    {
        [XmlElement("correlatorData")]
        public bool CorrelatorData { get; set; }

        [XmlIgnore()]
        [XmlElement("correlatorDataSpecified")]
        public bool CorrelatorDataSpecified { get; set; }

        [XmlElement("userData")]
        public bool UserData { get; set; }

        [XmlIgnore()]
        [XmlElement("userDataSpecified")]
        public bool UserDataSpecified { get; set; }

        [XmlElement("chargingInfo")]
        public bool ChargingInfo { get; set; }

        [XmlIgnore()]
        [XmlElement("chargingInfoSpecified")]
        public bool ChargingInfoSpecified { get; set; }

        [XmlElement("numberUnitsNumberOfChargingUnits")]
        public bool NumberUnitsNumberOfChargingUnits { get; set; }

        [XmlIgnore()]
        [XmlElement("numberUnitsNumberOfChargingUnitsSpecified")]
        public bool NumberUnitsNumberOfChargingUnitsSpecified { get; set; }

        [XmlElement("numberUnitsTypeOfUnits")]
        public bool NumberUnitsTypeOfUnits { get; set; }

        [XmlIgnore()]
        [XmlElement("numberUnitsTypeOfUnitsSpecified")]
        public bool NumberUnitsTypeOfUnitsSpecified { get; set; }

        [XmlElement("numberUnitsNumberOfCurrencyUnits")]
        public bool NumberUnitsNumberOfCurrencyUnits { get; set; }

        [XmlIgnore()]
        [XmlElement("numberUnitsNumberOfCurrencyUnitsSpecified")]
        public bool NumberUnitsNumberOfCurrencyUnitsSpecified { get; set; }

        [XmlElement("typeOfChargingInfoSubTotal")]
        public bool TypeOfChargingInfoSubTotal { get; set; }

        [XmlIgnore()]
        [XmlElement("typeOfChargingInfoSubTotalSpecified")]
        public bool TypeOfChargingInfoSubTotalSpecified { get; set; }

        [XmlElement("typeOfChargingInfoTotal")]
        public bool TypeOfChargingInfoTotal { get; set; }

        [XmlIgnore()]
        [XmlElement("typeOfChargingInfoTotalSpecified")]
        public bool TypeOfChargingInfoTotalSpecified { get; set; }

        [XmlElement("chargingMultiplierAThousandth")]
        public bool ChargingMultiplierAThousandth { get; set; }

        [XmlIgnore()]
        [XmlElement("chargingMultiplierAThousandthSpecified")]
        public bool ChargingMultiplierAThousandthSpecified { get; set; }

        [XmlElement("chargingMultiplierAHundredth")]
        public bool ChargingMultiplierAHundredth { get; set; }

        [XmlIgnore()]
        [XmlElement("chargingMultiplierAHundredthSpecified")]
        public bool ChargingMultiplierAHundredthSpecified { get; set; }

        [XmlElement("chargingMultiplierATenth")]
        public bool ChargingMultiplierATenth { get; set; }

        [XmlIgnore()]
        [XmlElement("chargingMultiplierATenthSpecified")]
        public bool ChargingMultiplierATenthSpecified { get; set; }

        [XmlElement("chargingMultiplierOne")]
        public bool ChargingMultiplierOne { get; set; }

        [XmlIgnore()]
        [XmlElement("chargingMultiplierOneSpecified")]
        public bool ChargingMultiplierOneSpecified { get; set; }

        [XmlElement("chargingMultiplierTen")]
        public bool ChargingMultiplierTen { get; set; }

        [XmlIgnore()]
        [XmlElement("chargingMultiplierTenSpecified")]
        public bool ChargingMultiplierTenSpecified { get; set; }

        [XmlElement("chargingMultiplierHundred")]
        public bool ChargingMultiplierHundred { get; set; }

        [XmlIgnore()]
        [XmlElement("chargingMultiplierHundredSpecified")]
        public bool ChargingMultiplierHundredSpecified { get; set; }

        [XmlElement("chargingMultiplierThousand")]
        public bool ChargingMultiplierThousand { get; set; }

        [XmlIgnore()]
        [XmlElement("chargingMultiplierThousandSpecified")]
        public bool ChargingMultiplierThousandSpecified { get; set; }

        [XmlElement("servicesPermitted")]
        public bool ServicesPermitted { get; set; }

        [XmlIgnore()]
        [XmlElement("servicesPermittedSpecified")]
        public bool ServicesPermittedSpecified { get; set; }

        [XmlElement("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics { get; set; }

        [XmlIgnore()]
        [XmlElement("mediaCallCharacteristicsSpecified")]
        public bool MediaCallCharacteristicsSpecified { get; set; }

        [XmlElement("callCharacteristics")]
        public bool CallCharacteristics { get; set; }

        [XmlIgnore()]
        [XmlElement("callCharacteristicsSpecified")]
        public bool CallCharacteristicsSpecified { get; set; }

        [XmlElement("droppedConnectionInfo")]
        public bool DroppedConnectionInfo { get; set; }

        [XmlIgnore()]
        [XmlElement("droppedConnectionInfoSpecified")]
        public bool DroppedConnectionInfoSpecified { get; set; }

        [XmlElement("callLinkageData")]
        public bool CallLinkageData { get; set; }

        [XmlIgnore()]
        [XmlElement("callLinkageDataSpecified")]
        public bool CallLinkageDataSpecified { get; set; }

        [XmlElement("languagePreferences")]
        public bool LanguagePreferences { get; set; }

        [XmlIgnore()]
        [XmlElement("languagePreferencesSpecified")]
        public bool LanguagePreferencesSpecified { get; set; }

        [XmlElement("deviceHistory")]
        public bool DeviceHistory { get; set; }

        [XmlIgnore()]
        [XmlElement("deviceHistorySpecified")]
        public bool DeviceHistorySpecified { get; set; }

        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("locationInfoList")]
        public bool LocationInfoList { get; set; }

        [XmlIgnore()]
        [XmlElement("locationInfoListSpecified")]
        public bool LocationInfoListSpecified { get; set; }
    }

    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [Serializable()]
    [XmlRoot("DeliveredCaps")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public class DeliveredCaps : EntityBase<DeliveredCaps>
    {
        [XmlElement("originatingNIDConnection")]
        public bool OriginatingNIDConnection { get; set; }

        [XmlIgnore()]
        [XmlElement("originatingNIDConnectionSpecified")]
        public bool OriginatingNIDConnectionSpecified { get; set; }

        [XmlElement("userData")]
        public bool UserData { get; set; }

        [XmlIgnore()]
        [XmlElement("userDataSpecified")]
        public bool UserDataSpecified { get; set; }

        [XmlElement("servicesPermitted")]
        public bool ServicesPermitted { get; set; }

        [XmlIgnore()]
        [XmlElement("servicesPermittedSpecified")]
        public bool ServicesPermittedSpecified { get; set; }

        [XmlElement("netwCallingDevice")]
        public bool NetwCallingDevice { get; set; }

        [XmlIgnore()]
        [XmlElement("netwCallingDeviceSpecified")]
        public bool NetwCallingDeviceSpecified { get; set; }

        [XmlElement("netwCalledDevice")]
        public bool NetwCalledDevice { get; set; }

        [XmlIgnore()]
        [XmlElement("netwCalledDeviceSpecified")]
        public bool NetwCalledDeviceSpecified { get; set; }

        [XmlElement("mediaCallCharacteristics")]
        public bool MediaCallCharacteristics { get; set; }

        [XmlIgnore()]
        [XmlElement("mediaCallCharacteristicsSpecified")]
        public bool MediaCallCharacteristicsSpecified { get; set; }

        [XmlElement("callCharacteristics")]
        public bool CallCharacteristics { get; set; }

        [XmlIgnore()]
        [XmlElement("callCharacteristicsSpecified")]
        public bool CallCharacteristicsSpecified { get; set; }

        [XmlElement("connectionInfo")]
        public bool ConnectionInfo { get; set; }

        [XmlIgnore()]
        [XmlElement("connectionInfoSpecified")]
        public bool ConnectionInfoSpecified { get; set; }

        [XmlElement("subjectOfCall")]
        public bool SubjectOfCall { get; set; }

        [XmlIgnore()]
        [XmlElement("subjectOfCallSpecified")]
        public bool SubjectOfCallSpecified { get; set; }

        [XmlElement("messageInfo")]
        public bool MessageInfo { get; set; }

        [XmlIgnore()]
        [XmlElement("messageInfoSpecified")]
        public bool MessageInfoSpecified { get; set; }

        [XmlElement("languagePreferences")]
        public bool LanguagePreferences { get; set; }

        [XmlIgnore()]
        [XmlElement("languagePreferencesSpecified")]
        public bool LanguagePreferencesSpecified { get; set; }

        [XmlElement("deviceHistory")]
        public bool DeviceHistory { get; set; }

        [XmlIgnore()]
        [XmlElement("deviceHistorySpecified")]
        public bool DeviceHistorySpecified { get; set; }

        [XmlElement("privateData")]
        public bool PrivateData { get; set; }

        [XmlIgnore()]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [XmlElement("locationInfoList")]
        public bool LocationInfoList { get; set; }

        [XmlIgnore()]
        [XmlElement("locationInfoListSpecified")]
        public bool LocationInfoListSpecified { get; set; }
    }
}
