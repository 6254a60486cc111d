namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("TelephonyTonesGeneratedCaps")]
    public class TelephonyTonesGeneratedCaps : CSTA.EntityBase<TelephonyTonesGeneratedCaps>
    {
        [System.Xml.Serialization.XmlElementAttribute("toneToSendBeep", typeof(bool))]
        public bool ToneToSendBeep
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendBeepSpecified", typeof(bool))]
        public bool ToneToSendBeepSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendBilling", typeof(bool))]
        public bool ToneToSendBilling
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendBillingSpecified", typeof(bool))]
        public bool ToneToSendBillingSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendBusy", typeof(bool))]
        public bool ToneToSendBusy
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendBusySpecified", typeof(bool))]
        public bool ToneToSendBusySpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendCarrier", typeof(bool))]
        public bool ToneToSendCarrier
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendCarrierSpecified", typeof(bool))]
        public bool ToneToSendCarrierSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendConfirmation", typeof(bool))]
        public bool ToneToSendConfirmation
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendConfirmationSpecified", typeof(bool))]
        public bool ToneToSendConfirmationSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendDial", typeof(bool))]
        public bool ToneToSendDial
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendDialSpecified", typeof(bool))]
        public bool ToneToSendDialSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendFaxCNG", typeof(bool))]
        public bool ToneToSendFaxCNG
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendFaxCNGSpecified", typeof(bool))]
        public bool ToneToSendFaxCNGSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendHold", typeof(bool))]
        public bool ToneToSendHold
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendHoldSpecified", typeof(bool))]
        public bool ToneToSendHoldSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendHowler", typeof(bool))]
        public bool ToneToSendHowler
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendHowlerSpecified", typeof(bool))]
        public bool ToneToSendHowlerSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendIntrusion", typeof(bool))]
        public bool ToneToSendIntrusion
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendIntrusionSpecified", typeof(bool))]
        public bool ToneToSendIntrusionSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendModemCNG", typeof(bool))]
        public bool ToneToSendModemCNG
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendModemCNGSpecified", typeof(bool))]
        public bool ToneToSendModemCNGSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendPark", typeof(bool))]
        public bool ToneToSendPark
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendParkSpecified", typeof(bool))]
        public bool ToneToSendParkSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendRecordWarning", typeof(bool))]
        public bool ToneToSendRecordWarning
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendRecordWarningSpecified", typeof(bool))]
        public bool ToneToSendRecordWarningSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendReorder", typeof(bool))]
        public bool ToneToSendReorder
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendReorderSpecified", typeof(bool))]
        public bool ToneToSendReorderSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendRingback", typeof(bool))]
        public bool ToneToSendRingback
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendRingbackSpecified", typeof(bool))]
        public bool ToneToSendRingbackSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSilence", typeof(bool))]
        public bool ToneToSendSilence
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSilenceSpecified", typeof(bool))]
        public bool ToneToSendSilenceSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSitVC", typeof(bool))]
        public bool ToneToSendSitVC
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSitVCSpecified", typeof(bool))]
        public bool ToneToSendSitVCSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSitIC", typeof(bool))]
        public bool ToneToSendSitIC
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSitICSpecified", typeof(bool))]
        public bool ToneToSendSitICSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSitRO", typeof(bool))]
        public bool ToneToSendSitRO
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSitROSpecified", typeof(bool))]
        public bool ToneToSendSitROSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSitNC", typeof(bool))]
        public bool ToneToSendSitNC
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSitNCSpecified", typeof(bool))]
        public bool ToneToSendSitNCSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf0", typeof(bool))]
        public bool ToneToSendSf0
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf0Specified", typeof(bool))]
        public bool ToneToSendSf0Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf1", typeof(bool))]
        public bool ToneToSendSf1
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf1Specified", typeof(bool))]
        public bool ToneToSendSf1Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf2", typeof(bool))]
        public bool ToneToSendSf2
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf2Specified", typeof(bool))]
        public bool ToneToSendSf2Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf3", typeof(bool))]
        public bool ToneToSendSf3
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf3Specified", typeof(bool))]
        public bool ToneToSendSf3Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf4", typeof(bool))]
        public bool ToneToSendSf4
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf4Specified", typeof(bool))]
        public bool ToneToSendSf4Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf5", typeof(bool))]
        public bool ToneToSendSf5
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf5Specified", typeof(bool))]
        public bool ToneToSendSf5Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf6", typeof(bool))]
        public bool ToneToSendSf6
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf6Specified", typeof(bool))]
        public bool ToneToSendSf6Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf7", typeof(bool))]
        public bool ToneToSendSf7
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf7Specified", typeof(bool))]
        public bool ToneToSendSf7Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf8", typeof(bool))]
        public bool ToneToSendSf8
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf8Specified", typeof(bool))]
        public bool ToneToSendSf8Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf9", typeof(bool))]
        public bool ToneToSendSf9
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf9Specified", typeof(bool))]
        public bool ToneToSendSf9Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf10", typeof(bool))]
        public bool ToneToSendSf10
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf10Specified", typeof(bool))]
        public bool ToneToSendSf10Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf11", typeof(bool))]
        public bool ToneToSendSf11
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf11Specified", typeof(bool))]
        public bool ToneToSendSf11Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf12", typeof(bool))]
        public bool ToneToSendSf12
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf12Specified", typeof(bool))]
        public bool ToneToSendSf12Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf13", typeof(bool))]
        public bool ToneToSendSf13
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf13Specified", typeof(bool))]
        public bool ToneToSendSf13Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf14", typeof(bool))]
        public bool ToneToSendSf14
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf14Specified", typeof(bool))]
        public bool ToneToSendSf14Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf15", typeof(bool))]
        public bool ToneToSendSf15
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf15Specified", typeof(bool))]
        public bool ToneToSendSf15Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf16", typeof(bool))]
        public bool ToneToSendSf16
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf16Specified", typeof(bool))]
        public bool ToneToSendSf16Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf17", typeof(bool))]
        public bool ToneToSendSf17
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf17Specified", typeof(bool))]
        public bool ToneToSendSf17Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf18", typeof(bool))]
        public bool ToneToSendSf18
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf18Specified", typeof(bool))]
        public bool ToneToSendSf18Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf19", typeof(bool))]
        public bool ToneToSendSf19
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf19Specified", typeof(bool))]
        public bool ToneToSendSf19Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf20", typeof(bool))]
        public bool ToneToSendSf20
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf20Specified", typeof(bool))]
        public bool ToneToSendSf20Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf21", typeof(bool))]
        public bool ToneToSendSf21
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf21Specified", typeof(bool))]
        public bool ToneToSendSf21Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf22", typeof(bool))]
        public bool ToneToSendSf22
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf22Specified", typeof(bool))]
        public bool ToneToSendSf22Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf23", typeof(bool))]
        public bool ToneToSendSf23
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf23Specified", typeof(bool))]
        public bool ToneToSendSf23Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf24", typeof(bool))]
        public bool ToneToSendSf24
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf24Specified", typeof(bool))]
        public bool ToneToSendSf24Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf25", typeof(bool))]
        public bool ToneToSendSf25
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf25Specified", typeof(bool))]
        public bool ToneToSendSf25Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf26", typeof(bool))]
        public bool ToneToSendSf26
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf26Specified", typeof(bool))]
        public bool ToneToSendSf26Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf27", typeof(bool))]
        public bool ToneToSendSf27
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf27Specified", typeof(bool))]
        public bool ToneToSendSf27Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf28", typeof(bool))]
        public bool ToneToSendSf28
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf28Specified", typeof(bool))]
        public bool ToneToSendSf28Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf29", typeof(bool))]
        public bool ToneToSendSf29
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf29Specified", typeof(bool))]
        public bool ToneToSendSf29Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf30", typeof(bool))]
        public bool ToneToSendSf30
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf30Specified", typeof(bool))]
        public bool ToneToSendSf30Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf31", typeof(bool))]
        public bool ToneToSendSf31
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf31Specified", typeof(bool))]
        public bool ToneToSendSf31Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf32", typeof(bool))]
        public bool ToneToSendSf32
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf32Specified", typeof(bool))]
        public bool ToneToSendSf32Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf33", typeof(bool))]
        public bool ToneToSendSf33
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf33Specified", typeof(bool))]
        public bool ToneToSendSf33Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf34", typeof(bool))]
        public bool ToneToSendSf34
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf34Specified", typeof(bool))]
        public bool ToneToSendSf34Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf35", typeof(bool))]
        public bool ToneToSendSf35
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf35Specified", typeof(bool))]
        public bool ToneToSendSf35Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf36", typeof(bool))]
        public bool ToneToSendSf36
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf36Specified", typeof(bool))]
        public bool ToneToSendSf36Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf37", typeof(bool))]
        public bool ToneToSendSf37
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf37Specified", typeof(bool))]
        public bool ToneToSendSf37Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf38", typeof(bool))]
        public bool ToneToSendSf38
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf38Specified", typeof(bool))]
        public bool ToneToSendSf38Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf39", typeof(bool))]
        public bool ToneToSendSf39
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf39Specified", typeof(bool))]
        public bool ToneToSendSf39Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf40", typeof(bool))]
        public bool ToneToSendSf40
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf40Specified", typeof(bool))]
        public bool ToneToSendSf40Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf41", typeof(bool))]
        public bool ToneToSendSf41
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf41Specified", typeof(bool))]
        public bool ToneToSendSf41Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf42", typeof(bool))]
        public bool ToneToSendSf42
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf42Specified", typeof(bool))]
        public bool ToneToSendSf42Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf43", typeof(bool))]
        public bool ToneToSendSf43
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf43Specified", typeof(bool))]
        public bool ToneToSendSf43Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf44", typeof(bool))]
        public bool ToneToSendSf44
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf44Specified", typeof(bool))]
        public bool ToneToSendSf44Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf45", typeof(bool))]
        public bool ToneToSendSf45
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf45Specified", typeof(bool))]
        public bool ToneToSendSf45Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf46", typeof(bool))]
        public bool ToneToSendSf46
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf46Specified", typeof(bool))]
        public bool ToneToSendSf46Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf47", typeof(bool))]
        public bool ToneToSendSf47
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf47Specified", typeof(bool))]
        public bool ToneToSendSf47Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf48", typeof(bool))]
        public bool ToneToSendSf48
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf48Specified", typeof(bool))]
        public bool ToneToSendSf48Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf49", typeof(bool))]
        public bool ToneToSendSf49
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf49Specified", typeof(bool))]
        public bool ToneToSendSf49Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf50", typeof(bool))]
        public bool ToneToSendSf50
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf50Specified", typeof(bool))]
        public bool ToneToSendSf50Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf51", typeof(bool))]
        public bool ToneToSendSf51
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf51Specified", typeof(bool))]
        public bool ToneToSendSf51Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf52", typeof(bool))]
        public bool ToneToSendSf52
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf52Specified", typeof(bool))]
        public bool ToneToSendSf52Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf53", typeof(bool))]
        public bool ToneToSendSf53
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf53Specified", typeof(bool))]
        public bool ToneToSendSf53Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf54", typeof(bool))]
        public bool ToneToSendSf54
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf54Specified", typeof(bool))]
        public bool ToneToSendSf54Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf55", typeof(bool))]
        public bool ToneToSendSf55
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf55Specified", typeof(bool))]
        public bool ToneToSendSf55Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf56", typeof(bool))]
        public bool ToneToSendSf56
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf56Specified", typeof(bool))]
        public bool ToneToSendSf56Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf57", typeof(bool))]
        public bool ToneToSendSf57
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf57Specified", typeof(bool))]
        public bool ToneToSendSf57Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf58", typeof(bool))]
        public bool ToneToSendSf58
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf58Specified", typeof(bool))]
        public bool ToneToSendSf58Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf59", typeof(bool))]
        public bool ToneToSendSf59
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf59Specified", typeof(bool))]
        public bool ToneToSendSf59Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf60", typeof(bool))]
        public bool ToneToSendSf60
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf60Specified", typeof(bool))]
        public bool ToneToSendSf60Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf61", typeof(bool))]
        public bool ToneToSendSf61
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf61Specified", typeof(bool))]
        public bool ToneToSendSf61Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf62", typeof(bool))]
        public bool ToneToSendSf62
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf62Specified", typeof(bool))]
        public bool ToneToSendSf62Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf63", typeof(bool))]
        public bool ToneToSendSf63
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf63Specified", typeof(bool))]
        public bool ToneToSendSf63Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf64", typeof(bool))]
        public bool ToneToSendSf64
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf64Specified", typeof(bool))]
        public bool ToneToSendSf64Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf65", typeof(bool))]
        public bool ToneToSendSf65
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf65Specified", typeof(bool))]
        public bool ToneToSendSf65Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf66", typeof(bool))]
        public bool ToneToSendSf66
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf66Specified", typeof(bool))]
        public bool ToneToSendSf66Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf67", typeof(bool))]
        public bool ToneToSendSf67
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf67Specified", typeof(bool))]
        public bool ToneToSendSf67Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf68", typeof(bool))]
        public bool ToneToSendSf68
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf68Specified", typeof(bool))]
        public bool ToneToSendSf68Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf69", typeof(bool))]
        public bool ToneToSendSf69
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf69Specified", typeof(bool))]
        public bool ToneToSendSf69Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf70", typeof(bool))]
        public bool ToneToSendSf70
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf70Specified", typeof(bool))]
        public bool ToneToSendSf70Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf71", typeof(bool))]
        public bool ToneToSendSf71
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf71Specified", typeof(bool))]
        public bool ToneToSendSf71Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf72", typeof(bool))]
        public bool ToneToSendSf72
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf72Specified", typeof(bool))]
        public bool ToneToSendSf72Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf73", typeof(bool))]
        public bool ToneToSendSf73
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf73Specified", typeof(bool))]
        public bool ToneToSendSf73Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf74", typeof(bool))]
        public bool ToneToSendSf74
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf74Specified", typeof(bool))]
        public bool ToneToSendSf74Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf75", typeof(bool))]
        public bool ToneToSendSf75
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf75Specified", typeof(bool))]
        public bool ToneToSendSf75Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf76", typeof(bool))]
        public bool ToneToSendSf76
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf76Specified", typeof(bool))]
        public bool ToneToSendSf76Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf77", typeof(bool))]
        public bool ToneToSendSf77
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf77Specified", typeof(bool))]
        public bool ToneToSendSf77Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf78", typeof(bool))]
        public bool ToneToSendSf78
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf78Specified", typeof(bool))]
        public bool ToneToSendSf78Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf79", typeof(bool))]
        public bool ToneToSendSf79
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf79Specified", typeof(bool))]
        public bool ToneToSendSf79Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf80", typeof(bool))]
        public bool ToneToSendSf80
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf80Specified", typeof(bool))]
        public bool ToneToSendSf80Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf81", typeof(bool))]
        public bool ToneToSendSf81
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf81Specified", typeof(bool))]
        public bool ToneToSendSf81Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf82", typeof(bool))]
        public bool ToneToSendSf82
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf82Specified", typeof(bool))]
        public bool ToneToSendSf82Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf83", typeof(bool))]
        public bool ToneToSendSf83
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf83Specified", typeof(bool))]
        public bool ToneToSendSf83Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf84", typeof(bool))]
        public bool ToneToSendSf84
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf84Specified", typeof(bool))]
        public bool ToneToSendSf84Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf85", typeof(bool))]
        public bool ToneToSendSf85
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf85Specified", typeof(bool))]
        public bool ToneToSendSf85Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf86", typeof(bool))]
        public bool ToneToSendSf86
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf86Specified", typeof(bool))]
        public bool ToneToSendSf86Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf87", typeof(bool))]
        public bool ToneToSendSf87
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf87Specified", typeof(bool))]
        public bool ToneToSendSf87Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf88", typeof(bool))]
        public bool ToneToSendSf88
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf88Specified", typeof(bool))]
        public bool ToneToSendSf88Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf89", typeof(bool))]
        public bool ToneToSendSf89
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf89Specified", typeof(bool))]
        public bool ToneToSendSf89Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf90", typeof(bool))]
        public bool ToneToSendSf90
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf90Specified", typeof(bool))]
        public bool ToneToSendSf90Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf91", typeof(bool))]
        public bool ToneToSendSf91
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf91Specified", typeof(bool))]
        public bool ToneToSendSf91Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf92", typeof(bool))]
        public bool ToneToSendSf92
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf92Specified", typeof(bool))]
        public bool ToneToSendSf92Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf93", typeof(bool))]
        public bool ToneToSendSf93
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf93Specified", typeof(bool))]
        public bool ToneToSendSf93Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf94", typeof(bool))]
        public bool ToneToSendSf94
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf94Specified", typeof(bool))]
        public bool ToneToSendSf94Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf95", typeof(bool))]
        public bool ToneToSendSf95
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf95Specified", typeof(bool))]
        public bool ToneToSendSf95Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf96", typeof(bool))]
        public bool ToneToSendSf96
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf96Specified", typeof(bool))]
        public bool ToneToSendSf96Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf97", typeof(bool))]
        public bool ToneToSendSf97
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf97Specified", typeof(bool))]
        public bool ToneToSendSf97Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf98", typeof(bool))]
        public bool ToneToSendSf98
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf98Specified", typeof(bool))]
        public bool ToneToSendSf98Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf99", typeof(bool))]
        public bool ToneToSendSf99
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf99Specified", typeof(bool))]
        public bool ToneToSendSf99Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf100", typeof(bool))]
        public bool ToneToSendSf100
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneToSendSf100Specified", typeof(bool))]
        public bool ToneToSendSf100Specified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneFrequency", typeof(bool))]
        public bool ToneFrequency
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneFrequencySpecified", typeof(bool))]
        public bool ToneFrequencySpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("toneDuration", typeof(bool))]
        public bool ToneDuration
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("toneDurationSpecified", typeof(bool))]
        public bool ToneDurationSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("pauseDurationList", typeof(bool))]
        public bool PauseDurationList
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("pauseDurationListSpecified", typeof(bool))]
        public bool PauseDurationListSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("connectionInfo", typeof(bool))]
        public bool ConnectionInfo
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("connectionInfoSpecified", typeof(bool))]
        public bool ConnectionInfoSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("privateData", typeof(bool))]
        public bool PrivateData
        {
            get;
            set;
        }

        [XmlIgnore]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified", typeof(bool))]
        public bool PrivateDataSpecified
        {
            get;
            set;
        }
    }
}
