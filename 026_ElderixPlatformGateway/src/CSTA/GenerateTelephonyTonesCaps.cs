using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;


namespace Elderix.PlatformGateway.CSTA
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("GenerateTelephonyTonesCaps")]
    public class GenerateTelephonyTonesCaps : EntityBase<GenerateTelephonyTonesCaps>
    {
        [XmlElement("toneToSendBeep")]
        public bool ToneToSendBeep { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendBeepSpecified")]
        public bool ToneToSendBeepSpecified { get; set; }
        [XmlElement("toneToSendBilling")]
        public bool ToneToSendBilling { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendBillingSpecified")]
        public bool ToneToSendBillingSpecified { get; set; }
        [XmlElement("toneToSendBusy")]
        public bool ToneToSendBusy { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendBusySpecified")]
        public bool ToneToSendBusySpecified { get; set; }
        [XmlElement("toneToSendCarrier")]
        public bool ToneToSendCarrier { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendCarrierSpecified")]
        public bool ToneToSendCarrierSpecified { get; set; }
        [XmlElement("toneToSendConfirmation")]
        public bool ToneToSendConfirmation { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendConfirmationSpecified")]
        public bool ToneToSendConfirmationSpecified { get; set; }
        [XmlElement("toneToSendDial")]
        public bool ToneToSendDial { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendDialSpecified")]
        public bool ToneToSendDialSpecified { get; set; }
        [XmlElement("toneToSendFaxCNG")]
        public bool ToneToSendFaxCNG { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendFaxCNGSpecified")]
        public bool ToneToSendFaxCNGSpecified { get; set; }
        [XmlElement("toneToSendHold")]
        public bool ToneToSendHold { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendHoldSpecified")]
        public bool ToneToSendHoldSpecified { get; set; }
        [XmlElement("toneToSendHowler")]
        public bool ToneToSendHowler { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendHowlerSpecified")]
        public bool ToneToSendHowlerSpecified { get; set; }
        [XmlElement("toneToSendIntrusion")]
        public bool ToneToSendIntrusion { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendIntrusionSpecified")]
        public bool ToneToSendIntrusionSpecified { get; set; }
        [XmlElement("toneToSendModemCNG")]
        public bool ToneToSendModemCNG { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendModemCNGSpecified")]
        public bool ToneToSendModemCNGSpecified { get; set; }
        [XmlElement("toneToSendPark")]
        public bool ToneToSendPark { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendParkSpecified")]
        public bool ToneToSendParkSpecified { get; set; }
        [XmlElement("toneToSendRecordWarning")]
        public bool ToneToSendRecordWarning { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendRecordWarningSpecified")]
        public bool ToneToSendRecordWarningSpecified { get; set; }
        [XmlElement("toneToSendReorder")]
        public bool ToneToSendReorder { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendReorderSpecified")]
        public bool ToneToSendReorderSpecified { get; set; }
        [XmlElement("toneToSendRingback")]
        public bool ToneToSendRingback { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendRingbackSpecified")]
        public bool ToneToSendRingbackSpecified { get; set; }
        [XmlElement("toneToSendSilence")]
        public bool ToneToSendSilence { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSilenceSpecified")]
        public bool ToneToSendSilenceSpecified { get; set; }
        [XmlElement("toneToSendSitVC")]
        public bool ToneToSendSitVC { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSitVCSpecified")]
        public bool ToneToSendSitVCSpecified { get; set; }
        [XmlElement("toneToSendSitIC")]
        public bool ToneToSendSitIC { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSitICSpecified")]
        public bool ToneToSendSitICSpecified { get; set; }
        [XmlElement("toneToSendSitRO")]
        public bool ToneToSendSitRO { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSitROSpecified")]
        public bool ToneToSendSitROSpecified { get; set; }
        [XmlElement("toneToSendSitNC")]
        public bool ToneToSendSitNC { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSitNCSpecified")]
        public bool ToneToSendSitNCSpecified { get; set; }
        [XmlElement("toneToSendSf0")]
        public bool ToneToSendSf0 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf0Specified")]
        public bool ToneToSendSf0Specified { get; set; }
        [XmlElement("toneToSendSf1")]
        public bool ToneToSendSf1 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf1Specified")]
        public bool ToneToSendSf1Specified { get; set; }
        [XmlElement("toneToSendSf2")]
        public bool ToneToSendSf2 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf2Specified")]
        public bool ToneToSendSf2Specified { get; set; }
        [XmlElement("toneToSendSf3")]
        public bool ToneToSendSf3 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf3Specified")]
        public bool ToneToSendSf3Specified { get; set; }
        [XmlElement("toneToSendSf4")]
        public bool ToneToSendSf4 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf4Specified")]
        public bool ToneToSendSf4Specified { get; set; }
        [XmlElement("toneToSendSf5")]
        public bool ToneToSendSf5 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf5Specified")]
        public bool ToneToSendSf5Specified { get; set; }
        [XmlElement("toneToSendSf6")]
        public bool ToneToSendSf6 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf6Specified")]
        public bool ToneToSendSf6Specified { get; set; }
        [XmlElement("toneToSendSf7")]
        public bool ToneToSendSf7 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf7Specified")]
        public bool ToneToSendSf7Specified { get; set; }
        [XmlElement("toneToSendSf8")]
        public bool ToneToSendSf8 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf8Specified")]
        public bool ToneToSendSf8Specified { get; set; }
        [XmlElement("toneToSendSf9")]
        public bool ToneToSendSf9 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf9Specified")]
        public bool ToneToSendSf9Specified { get; set; }
        [XmlElement("toneToSendSf10")]
        public bool ToneToSendSf10 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf10Specified")]
        public bool ToneToSendSf10Specified { get; set; }
        [XmlElement("toneToSendSf11")]
        public bool ToneToSendSf11 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf11Specified")]
        public bool ToneToSendSf11Specified { get; set; }
        [XmlElement("toneToSendSf12")]
        public bool ToneToSendSf12 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf12Specified")]
        public bool ToneToSendSf12Specified { get; set; }
        [XmlElement("toneToSendSf13")]
        public bool ToneToSendSf13 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf13Specified")]
        public bool ToneToSendSf13Specified { get; set; }
        [XmlElement("toneToSendSf14")]
        public bool ToneToSendSf14 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf14Specified")]
        public bool ToneToSendSf14Specified { get; set; }
        [XmlElement("toneToSendSf15")]
        public bool ToneToSendSf15 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf15Specified")]
        public bool ToneToSendSf15Specified { get; set; }
        [XmlElement("toneToSendSf16")]
        public bool ToneToSendSf16 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf16Specified")]
        public bool ToneToSendSf16Specified { get; set; }
        [XmlElement("toneToSendSf17")]
        public bool ToneToSendSf17 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf17Specified")]
        public bool ToneToSendSf17Specified { get; set; }
        [XmlElement("toneToSendSf18")]
        public bool ToneToSendSf18 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf18Specified")]
        public bool ToneToSendSf18Specified { get; set; }
        [XmlElement("toneToSendSf19")]
        public bool ToneToSendSf19 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf19Specified")]
        public bool ToneToSendSf19Specified { get; set; }
        [XmlElement("toneToSendSf20")]
        public bool ToneToSendSf20 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf20Specified")]
        public bool ToneToSendSf20Specified { get; set; }
        [XmlElement("toneToSendSf21")]
        public bool ToneToSendSf21 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf21Specified")]
        public bool ToneToSendSf21Specified { get; set; }
        [XmlElement("toneToSendSf22")]
        public bool ToneToSendSf22 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf22Specified")]
        public bool ToneToSendSf22Specified { get; set; }
        [XmlElement("toneToSendSf23")]
        public bool ToneToSendSf23 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf23Specified")]
        public bool ToneToSendSf23Specified { get; set; }
        [XmlElement("toneToSendSf24")]
        public bool ToneToSendSf24 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf24Specified")]
        public bool ToneToSendSf24Specified { get; set; }
        [XmlElement("toneToSendSf25")]
        public bool ToneToSendSf25 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf25Specified")]
        public bool ToneToSendSf25Specified { get; set; }
        [XmlElement("toneToSendSf26")]
        public bool ToneToSendSf26 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf26Specified")]
        public bool ToneToSendSf26Specified { get; set; }
        [XmlElement("toneToSendSf27")]
        public bool ToneToSendSf27 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf27Specified")]
        public bool ToneToSendSf27Specified { get; set; }
        [XmlElement("toneToSendSf28")]
        public bool ToneToSendSf28 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf28Specified")]
        public bool ToneToSendSf28Specified { get; set; }
        [XmlElement("toneToSendSf29")]
        public bool ToneToSendSf29 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf29Specified")]
        public bool ToneToSendSf29Specified { get; set; }
        [XmlElement("toneToSendSf30")]
        public bool ToneToSendSf30 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf30Specified")]
        public bool ToneToSendSf30Specified { get; set; }
        [XmlElement("toneToSendSf31")]
        public bool ToneToSendSf31 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf31Specified")]
        public bool ToneToSendSf31Specified { get; set; }
        [XmlElement("toneToSendSf32")]
        public bool ToneToSendSf32 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf32Specified")]
        public bool ToneToSendSf32Specified { get; set; }
        [XmlElement("toneToSendSf33")]
        public bool ToneToSendSf33 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf33Specified")]
        public bool ToneToSendSf33Specified { get; set; }
        [XmlElement("toneToSendSf34")]
        public bool ToneToSendSf34 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf34Specified")]
        public bool ToneToSendSf34Specified { get; set; }
        [XmlElement("toneToSendSf35")]
        public bool ToneToSendSf35 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf35Specified")]
        public bool ToneToSendSf35Specified { get; set; }
        [XmlElement("toneToSendSf36")]
        public bool ToneToSendSf36 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf36Specified")]
        public bool ToneToSendSf36Specified { get; set; }
        [XmlElement("toneToSendSf37")]
        public bool ToneToSendSf37 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf37Specified")]
        public bool ToneToSendSf37Specified { get; set; }
        [XmlElement("toneToSendSf38")]
        public bool ToneToSendSf38 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf38Specified")]
        public bool ToneToSendSf38Specified { get; set; }
        [XmlElement("toneToSendSf39")]
        public bool ToneToSendSf39 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf39Specified")]
        public bool ToneToSendSf39Specified { get; set; }
        [XmlElement("toneToSendSf40")]
        public bool ToneToSendSf40 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf40Specified")]
        public bool ToneToSendSf40Specified { get; set; }
        [XmlElement("toneToSendSf41")]
        public bool ToneToSendSf41 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf41Specified")]
        public bool ToneToSendSf41Specified { get; set; }
        [XmlElement("toneToSendSf42")]
        public bool ToneToSendSf42 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf42Specified")]
        public bool ToneToSendSf42Specified { get; set; }
        [XmlElement("toneToSendSf43")]
        public bool ToneToSendSf43 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf43Specified")]
        public bool ToneToSendSf43Specified { get; set; }
        [XmlElement("toneToSendSf44")]
        public bool ToneToSendSf44 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf44Specified")]
        public bool ToneToSendSf44Specified { get; set; }
        [XmlElement("toneToSendSf45")]
        public bool ToneToSendSf45 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf45Specified")]
        public bool ToneToSendSf45Specified { get; set; }
        [XmlElement("toneToSendSf46")]
        public bool ToneToSendSf46 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf46Specified")]
        public bool ToneToSendSf46Specified { get; set; }
        [XmlElement("toneToSendSf47")]
        public bool ToneToSendSf47 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf47Specified")]
        public bool ToneToSendSf47Specified { get; set; }
        [XmlElement("toneToSendSf48")]
        public bool ToneToSendSf48 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf48Specified")]
        public bool ToneToSendSf48Specified { get; set; }
        [XmlElement("toneToSendSf49")]
        public bool ToneToSendSf49 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf49Specified")]
        public bool ToneToSendSf49Specified { get; set; }
        [XmlElement("toneToSendSf50")]
        public bool ToneToSendSf50 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf50Specified")]
        public bool ToneToSendSf50Specified { get; set; }
        [XmlElement("toneToSendSf51")]
        public bool ToneToSendSf51 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf51Specified")]
        public bool ToneToSendSf51Specified { get; set; }
        [XmlElement("toneToSendSf52")]
        public bool ToneToSendSf52 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf52Specified")]
        public bool ToneToSendSf52Specified { get; set; }
        [XmlElement("toneToSendSf53")]
        public bool ToneToSendSf53 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf53Specified")]
        public bool ToneToSendSf53Specified { get; set; }
        [XmlElement("toneToSendSf54")]
        public bool ToneToSendSf54 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf54Specified")]
        public bool ToneToSendSf54Specified { get; set; }
        [XmlElement("toneToSendSf55")]
        public bool ToneToSendSf55 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf55Specified")]
        public bool ToneToSendSf55Specified { get; set; }
        [XmlElement("toneToSendSf56")]
        public bool ToneToSendSf56 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf56Specified")]
        public bool ToneToSendSf56Specified { get; set; }
        [XmlElement("toneToSendSf57")]
        public bool ToneToSendSf57 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf57Specified")]
        public bool ToneToSendSf57Specified { get; set; }
        [XmlElement("toneToSendSf58")]
        public bool ToneToSendSf58 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf58Specified")]
        public bool ToneToSendSf58Specified { get; set; }
        [XmlElement("toneToSendSf59")]
        public bool ToneToSendSf59 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf59Specified")]
        public bool ToneToSendSf59Specified { get; set; }
        [XmlElement("toneToSendSf60")]
        public bool ToneToSendSf60 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf60Specified")]
        public bool ToneToSendSf60Specified { get; set; }
        [XmlElement("toneToSendSf61")]
        public bool ToneToSendSf61 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf61Specified")]
        public bool ToneToSendSf61Specified { get; set; }
        [XmlElement("toneToSendSf62")]
        public bool ToneToSendSf62 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf62Specified")]
        public bool ToneToSendSf62Specified { get; set; }
        [XmlElement("toneToSendSf63")]
        public bool ToneToSendSf63 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf63Specified")]
        public bool ToneToSendSf63Specified { get; set; }
        [XmlElement("toneToSendSf64")]
        public bool ToneToSendSf64 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf64Specified")]
        public bool ToneToSendSf64Specified { get; set; }
        [XmlElement("toneToSendSf65")]
        public bool ToneToSendSf65 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf65Specified")]
        public bool ToneToSendSf65Specified { get; set; }
        [XmlElement("toneToSendSf66")]
        public bool ToneToSendSf66 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf66Specified")]
        public bool ToneToSendSf66Specified { get; set; }
        [XmlElement("toneToSendSf67")]
        public bool ToneToSendSf67 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf67Specified")]
        public bool ToneToSendSf67Specified { get; set; }
        [XmlElement("toneToSendSf68")]
        public bool ToneToSendSf68 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf68Specified")]
        public bool ToneToSendSf68Specified { get; set; }
        [XmlElement("toneToSendSf69")]
        public bool ToneToSendSf69 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf69Specified")]
        public bool ToneToSendSf69Specified { get; set; }
        [XmlElement("toneToSendSf70")]
        public bool ToneToSendSf70 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf70Specified")]
        public bool ToneToSendSf70Specified { get; set; }
        [XmlElement("toneToSendSf71")]
        public bool ToneToSendSf71 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf71Specified")]
        public bool ToneToSendSf71Specified { get; set; }
        [XmlElement("toneToSendSf72")]
        public bool ToneToSendSf72 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf72Specified")]
        public bool ToneToSendSf72Specified { get; set; }
        [XmlElement("toneToSendSf73")]
        public bool ToneToSendSf73 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf73Specified")]
        public bool ToneToSendSf73Specified { get; set; }
        [XmlElement("toneToSendSf74")]
        public bool ToneToSendSf74 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf74Specified")]
        public bool ToneToSendSf74Specified { get; set; }
        [XmlElement("toneToSendSf75")]
        public bool ToneToSendSf75 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf75Specified")]
        public bool ToneToSendSf75Specified { get; set; }
        [XmlElement("toneToSendSf76")]
        public bool ToneToSendSf76 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf76Specified")]
        public bool ToneToSendSf76Specified { get; set; }
        [XmlElement("toneToSendSf77")]
        public bool ToneToSendSf77 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf77Specified")]
        public bool ToneToSendSf77Specified { get; set; }
        [XmlElement("toneToSendSf78")]
        public bool ToneToSendSf78 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf78Specified")]
        public bool ToneToSendSf78Specified { get; set; }
        [XmlElement("toneToSendSf79")]
        public bool ToneToSendSf79 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf79Specified")]
        public bool ToneToSendSf79Specified { get; set; }
        [XmlElement("toneToSendSf80")]
        public bool ToneToSendSf80 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf80Specified")]
        public bool ToneToSendSf80Specified { get; set; }
        [XmlElement("toneToSendSf81")]
        public bool ToneToSendSf81 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf81Specified")]
        public bool ToneToSendSf81Specified { get; set; }
        [XmlElement("toneToSendSf82")]
        public bool ToneToSendSf82 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf82Specified")]
        public bool ToneToSendSf82Specified { get; set; }
        [XmlElement("toneToSendSf83")]
        public bool ToneToSendSf83 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf83Specified")]
        public bool ToneToSendSf83Specified { get; set; }
        [XmlElement("toneToSendSf84")]
        public bool ToneToSendSf84 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf84Specified")]
        public bool ToneToSendSf84Specified { get; set; }
        [XmlElement("toneToSendSf85")]
        public bool ToneToSendSf85 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf85Specified")]
        public bool ToneToSendSf85Specified { get; set; }
        [XmlElement("toneToSendSf86")]
        public bool ToneToSendSf86 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf86Specified")]
        public bool ToneToSendSf86Specified { get; set; }
        [XmlElement("toneToSendSf87")]
        public bool ToneToSendSf87 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf87Specified")]
        public bool ToneToSendSf87Specified { get; set; }
        [XmlElement("toneToSendSf88")]
        public bool ToneToSendSf88 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf88Specified")]
        public bool ToneToSendSf88Specified { get; set; }
        [XmlElement("toneToSendSf89")]
        public bool ToneToSendSf89 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf89Specified")]
        public bool ToneToSendSf89Specified { get; set; }
        [XmlElement("toneToSendSf90")]
        public bool ToneToSendSf90 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf90Specified")]
        public bool ToneToSendSf90Specified { get; set; }
        [XmlElement("toneToSendSf91")]
        public bool ToneToSendSf91 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf91Specified")]
        public bool ToneToSendSf91Specified { get; set; }
        [XmlElement("toneToSendSf92")]
        public bool ToneToSendSf92 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf92Specified")]
        public bool ToneToSendSf92Specified { get; set; }
        [XmlElement("toneToSendSf93")]
        public bool ToneToSendSf93 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf93Specified")]
        public bool ToneToSendSf93Specified { get; set; }
        [XmlElement("toneToSendSf94")]
        public bool ToneToSendSf94 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf94Specified")]
        public bool ToneToSendSf94Specified { get; set; }
        [XmlElement("toneToSendSf95")]
        public bool ToneToSendSf95 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf95Specified")]
        public bool ToneToSendSf95Specified { get; set; }
        [XmlElement("toneToSendSf96")]
        public bool ToneToSendSf96 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf96Specified")]
        public bool ToneToSendSf96Specified { get; set; }
        [XmlElement("toneToSendSf97")]
        public bool ToneToSendSf97 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf97Specified")]
        public bool ToneToSendSf97Specified { get; set; }
        [XmlElement("toneToSendSf98")]
        public bool ToneToSendSf98 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf98Specified")]
        public bool ToneToSendSf98Specified { get; set; }
        [XmlElement("toneToSendSf99")]
        public bool ToneToSendSf99 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf99Specified")]
        public bool ToneToSendSf99Specified { get; set; }
        [XmlElement("toneToSendSf100")]
        public bool ToneToSendSf100 { get; set; }
        [XmlIgnore]
        [XmlElement("toneToSendSf100Specified")]
        public bool ToneToSendSf100Specified { get; set; }
        [XmlElement("toneDuration")]
        public bool ToneDuration { get; set; }
        [XmlIgnore]
        [XmlElement("toneDurationSpecified")]
        public bool ToneDurationSpecified { get; set; }
        [XmlElement("privateData")]
        public bool PrivateData { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
        [XmlElement("privateDataInAck")]
        public bool PrivateDataInAck { get; set; }
        [XmlIgnore]
        [XmlElement("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }
        [XmlElement("deviceIDOnly")]
        public bool DeviceIDOnly { get; set; }
        [XmlIgnore]
        [XmlElement("deviceIDOnlySpecified")]
        public bool DeviceIDOnlySpecified { get; set; }
        [XmlElement("ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }
        [XmlIgnore]
        [XmlElement("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }
    }
}
