using System;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CdrReportCaps")]
	[Serializable()]
	[System.ComponentModel.DesignerCategory("code")]
	[System.Diagnostics.DebuggerStepThrough()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public class CdrReportCaps : EntityBase<CdrReportCaps>
    {
        [XmlElement("cdrReasonTimeout")]
        public System.Boolean CdrReasonTimeout { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("cdrReasonTimeoutSpecified")]
        public System.Boolean CdrReasonTimeoutSpecified { get; set; }
        [XmlElement("cdrReasonThresholdReached")]
        public System.Boolean CdrReasonThresholdReached { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("cdrReasonThresholdReachedSpecified")]
        public System.Boolean CdrReasonThresholdReachedSpecified { get; set; }
        [XmlElement("cdrReasonOther")]
        public System.Boolean CdrReasonOther { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("cdrReasonOtherSpecified")]
        public System.Boolean CdrReasonOtherSpecified { get; set; }
        [XmlElement("recordNumber")]
        public System.Boolean RecordNumber { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("recordNumberSpecified")]
        public System.Boolean RecordNumberSpecified { get; set; }
        [XmlElement("recordCreationTime")]
        public System.Boolean RecordCreationTime { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("recordCreationTimeSpecified")]
        public System.Boolean RecordCreationTimeSpecified { get; set; }
        [XmlElement("callingDevice")]
        public System.Boolean CallingDevice { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("callingDeviceSpecified")]
        public System.Boolean CallingDeviceSpecified { get; set; }
        [XmlElement("calledDevice")]
        public System.Boolean CalledDevice { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("calledDeviceSpecified")]
        public System.Boolean CalledDeviceSpecified { get; set; }
        [XmlElement("assocCallingDevice")]
        public System.Boolean AssocCallingDevice { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("assocCallingDeviceSpecified")]
        public System.Boolean AssocCallingDeviceSpecified { get; set; }
        [XmlElement("assocCalledDevice")]
        public System.Boolean AssocCalledDevice { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("assocCalledDeviceSpecified")]
        public System.Boolean AssocCalledDeviceSpecified { get; set; }
        [XmlElement("netwCallingDevice")]
        public System.Boolean NetwCallingDevice { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("netwCallingDeviceSpecified")]
        public System.Boolean NetwCallingDeviceSpecified { get; set; }
        [XmlElement("netwCalledDevice")]
        public System.Boolean NetwCalledDevice { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("netwCalledDeviceSpecified")]
        public System.Boolean NetwCalledDeviceSpecified { get; set; }
        [XmlElement("callCharacteristics")]
        public System.Boolean CallCharacteristics { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("callCharacteristicsSpecified")]
        public System.Boolean CallCharacteristicsSpecified { get; set; }
        [XmlElement("mediaCallCharacteristics")]
        public System.Boolean MediaCallCharacteristics { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("mediaCallCharacteristicsSpecified")]
        public System.Boolean MediaCallCharacteristicsSpecified { get; set; }
        [XmlElement("chargedDeviceOperator")]
        public System.Boolean ChargedDeviceOperator { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("chargedDeviceOperatorSpecified")]
        public System.Boolean ChargedDeviceOperatorSpecified { get; set; }
        [XmlElement("chargedDeviceNonOperator")]
        public System.Boolean ChargedDeviceNonOperator { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("chargedDeviceNonOperatorSpecified")]
        public System.Boolean ChargedDeviceNonOperatorSpecified { get; set; }
        [XmlElement("recordedCall")]
        public System.Boolean RecordedCall { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("recordedCallSpecified")]
        public System.Boolean RecordedCallSpecified { get; set; }
        [XmlElement("nodeNumberArea0")]
        public System.Boolean NodeNumberArea0 { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("nodeNumberArea0Specified")]
        public System.Boolean NodeNumberArea0Specified { get; set; }
        [XmlElement("nodeNumberArea1")]
        public System.Boolean NodeNumberArea1 { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("nodeNumberArea1Specified")]
        public System.Boolean NodeNumberArea1Specified { get; set; }
        [XmlElement("nodeNumberArea2")]
        public System.Boolean NodeNumberArea2 { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("nodeNumberArea2Specified")]
        public System.Boolean NodeNumberArea2Specified { get; set; }
        [XmlElement("tarifTable")]
        public System.Boolean TarifTable { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("tarifTableSpecified")]
        public System.Boolean TarifTableSpecified { get; set; }
        [XmlElement("connectionStart")]
        public System.Boolean ConnectionStart { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("connectionStartSpecified")]
        public System.Boolean ConnectionStartSpecified { get; set; }
        [XmlElement("connectionEnd")]
        public System.Boolean ConnectionEnd { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("connectionEndSpecified")]
        public System.Boolean ConnectionEndSpecified { get; set; }
        [XmlElement("connectionDuration")]
        public System.Boolean ConnectionDuration { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("connectionDurationSpecified")]
        public System.Boolean ConnectionDurationSpecified { get; set; }
        [XmlElement("accessCode")]
        public System.Boolean AccessCode { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("accessCodeSpecified")]
        public System.Boolean AccessCodeSpecified { get; set; }
        [XmlElement("carrier")]
        public System.Boolean Carrier { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("carrierSpecified")]
        public System.Boolean CarrierSpecified { get; set; }
        [XmlElement("selectedRoute")]
        public System.Boolean SelectedRoute { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("selectedRouteSpecified")]
        public System.Boolean SelectedRouteSpecified { get; set; }
        [XmlElement("billingIndicatorNormalCharging")]
        public System.Boolean BillingIndicatorNormalCharging { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("billingIndicatorNormalChargingSpecified")]
        public System.Boolean BillingIndicatorNormalChargingSpecified { get; set; }
        [XmlElement("billingIndicatorReverseCharging")]
        public System.Boolean BillingIndicatorReverseCharging { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("billingIndicatorReverseChargingSpecified")]
        public System.Boolean BillingIndicatorReverseChargingSpecified { get; set; }
        [XmlElement("billingIndicatorCreditCardCharging")]
        public System.Boolean BillingIndicatorCreditCardCharging { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("billingIndicatorCreditCardChargingSpecified")]
        public System.Boolean BillingIndicatorCreditCardChargingSpecified { get; set; }
        [XmlElement("billingIndicatorCallForwarding")]
        public System.Boolean BillingIndicatorCallForwarding { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("billingIndicatorCallForwardingSpecified")]
        public System.Boolean BillingIndicatorCallForwardingSpecified { get; set; }
        [XmlElement("billingIndicatorCallDeflection")]
        public System.Boolean BillingIndicatorCallDeflection { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("billingIndicatorCallDeflectionSpecified")]
        public System.Boolean BillingIndicatorCallDeflectionSpecified { get; set; }
        [XmlElement("billingIndicatorCallTransfer")]
        public System.Boolean BillingIndicatorCallTransfer { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("billingIndicatorCallTransferSpecified")]
        public System.Boolean BillingIndicatorCallTransferSpecified { get; set; }
        [XmlElement("billingIndicatorOther")]
        public System.Boolean BillingIndicatorOther { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("billingIndicatorOtherSpecified")]
        public System.Boolean BillingIndicatorOtherSpecified { get; set; }
        [XmlElement("chargingInfo")]
        public System.Boolean ChargingInfo { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("chargingInfoSpecified")]
        public System.Boolean ChargingInfoSpecified { get; set; }
        [XmlElement("suppServiceInfoNormalCall")]
        public System.Boolean SuppServiceInfoNormalCall { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("suppServiceInfoNormalCallSpecified")]
        public System.Boolean SuppServiceInfoNormalCallSpecified { get; set; }
        [XmlElement("suppServiceInfoConsultationCall")]
        public System.Boolean SuppServiceInfoConsultationCall { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("suppServiceInfoConsultationCallSpecified")]
        public System.Boolean SuppServiceInfoConsultationCallSpecified { get; set; }
        [XmlElement("suppServiceInfoTransferCall")]
        public System.Boolean SuppServiceInfoTransferCall { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("suppServiceInfoTransferCallSpecified")]
        public System.Boolean SuppServiceInfoTransferCallSpecified { get; set; }
        [XmlElement("suppServiceInfoCallCompletion")]
        public System.Boolean SuppServiceInfoCallCompletion { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("suppServiceInfoCallCompletionSpecified")]
        public System.Boolean SuppServiceInfoCallCompletionSpecified { get; set; }
        [XmlElement("suppServiceInfoCallForwarding")]
        public System.Boolean SuppServiceInfoCallForwarding { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("suppServiceInfoCallForwardingSpecified")]
        public System.Boolean SuppServiceInfoCallForwardingSpecified { get; set; }
        [XmlElement("suppServiceInfoCallDiversion")]
        public System.Boolean SuppServiceInfoCallDiversion { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("suppServiceInfoCallDiversionSpecified")]
        public System.Boolean SuppServiceInfoCallDiversionSpecified { get; set; }
        [XmlElement("suppServiceInfoConferencing")]
        public System.Boolean SuppServiceInfoConferencing { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("suppServiceInfoConferencingSpecified")]
        public System.Boolean SuppServiceInfoConferencingSpecified { get; set; }
        [XmlElement("suppServiceInfoIntrusion")]
        public System.Boolean SuppServiceInfoIntrusion { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("suppServiceInfoIntrusionSpecified")]
        public System.Boolean SuppServiceInfoIntrusionSpecified { get; set; }
        [XmlElement("suppServiceInfoUserUserInfo")]
        public System.Boolean SuppServiceInfoUserUserInfo { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("suppServiceInfoUserUserInfoSpecified")]
        public System.Boolean SuppServiceInfoUserUserInfoSpecified { get; set; }
        [XmlElement("suppServiceInfoOther")]
        public System.Boolean SuppServiceInfoOther { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("suppServiceInfoOtherSpecified")]
        public System.Boolean SuppServiceInfoOtherSpecified { get; set; }
        [XmlElement("reasonForTermNormalClearing")]
        public System.Boolean ReasonForTermNormalClearing { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("reasonForTermNormalClearingSpecified")]
        public System.Boolean ReasonForTermNormalClearingSpecified { get; set; }
        [XmlElement("reasonForTermUnsuccessfulCallAttempt")]
        public System.Boolean ReasonForTermUnsuccessfulCallAttempt { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("reasonForTermUnsuccessfulCallAttemptSpecified")]
        public System.Boolean ReasonForTermUnsuccessfulCallAttemptSpecified { get; set; }
        [XmlElement("reasonForTermAbnormalTermination")]
        public System.Boolean ReasonForTermAbnormalTermination { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("reasonForTermAbnormalTerminationSpecified")]
        public System.Boolean ReasonForTermAbnormalTerminationSpecified { get; set; }
        [XmlElement("reasonForTermCallTransferred")]
        public System.Boolean ReasonForTermCallTransferred { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("reasonForTermCallTransferredSpecified")]
        public System.Boolean ReasonForTermCallTransferredSpecified { get; set; }
        [XmlElement("reasonForTermOther")]
        public System.Boolean ReasonForTermOther { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("reasonForTermOtherSpecified")]
        public System.Boolean ReasonForTermOtherSpecified { get; set; }
        [XmlElement("authCode")]
        public System.Boolean AuthCode { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("authCodeSpecified")]
        public System.Boolean AuthCodeSpecified { get; set; }
        [XmlElement("accountInfo")]
        public System.Boolean AccountInfo { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("accountInfoSpecified")]
        public System.Boolean AccountInfoSpecified { get; set; }
        [XmlElement("deviceCategory")]
        public System.Boolean DeviceCategory { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("deviceCategorySpecified")]
        public System.Boolean DeviceCategorySpecified { get; set; }
        [XmlElement("namedDeviceTypes")]
        public System.Boolean NamedDeviceTypes { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("namedDeviceTypesSpecified")]
        public System.Boolean NamedDeviceTypesSpecified { get; set; }
        [XmlElement("operatorDevice")]
        public System.Boolean OperatorDevice { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("operatorDeviceSpecified")]
        public System.Boolean OperatorDeviceSpecified { get; set; }
        [XmlElement("lastStoredCDRReportSent")]
        public System.Boolean LastStoredCDRReportSent { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("lastStoredCDRReportSentSpecified")]
        public System.Boolean LastStoredCDRReportSentSpecified { get; set; }
        [XmlElement("privateData")]
        public System.Boolean PrivateData { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("privateDataSpecified")]
        public System.Boolean PrivateDataSpecified { get; set; }
        [XmlElement("privateDataInAck")]
        public System.Boolean PrivateDataInAck { get; set; }

        [XmlIgnoreAttribute]
        [XmlElement("privateDataInAckSpecified")]
        public System.Boolean PrivateDataInAckSpecified { get; set; }
    }
}
