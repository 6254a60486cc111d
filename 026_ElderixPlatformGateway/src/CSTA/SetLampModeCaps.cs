#pragma warning disable 1591

namespace Elderix.PlatformGateway.CSTA
{
    using System.Xml.Serialization;
    using System;
    using System.Xml;
    using Csla;
    using Csla.Data;
    using System.ComponentModel;
    using Csla.Serialization;
    
    /// <summary>
    /// An object that represents exposure of the setLampMode and setLampModeCapsEvent features.
    /// </summary>
    [XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRootAttribute("SetLampModeCaps")]
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SetLampModeCaps : EntityBase<SetLampModeCaps>
    {
        
        [XmlElementAttribute(ElementName="lampModeBrokenFlutter")]
        public bool LampModeBrokenFlutter { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeBrokenFlutterSpecified")]
        public bool LampModeBrokenFlutterSpecified { get; set; }

        [XmlElementAttribute(ElementName="lampModeFlutter")]
        public bool LampModeFlutter { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeFlutterSpecified")]
        public bool LampModeFlutterSpecified { get; set; }

        [XmlElementAttribute(ElementName="lampModeOff")]
        public bool LampModeOff { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeOffSpecified")]
        public bool LampModeOffSpecified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSteady")]
        public bool LampModeSteady { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSteadySpecified")]
        public bool LampModeSteadySpecified { get; set; }

        [XmlElementAttribute(ElementName="lampModeWink")]
        public bool LampModeWink { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeWinkSpecified")]
        public bool LampModeWinkSpecified { get; set; }

        [XmlElementAttribute(ElementName="lampModeReserved")]
        public bool LampModeReserved { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeReservedSpecified")]
        public bool LampModeReservedSpecified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf0")]
        public bool LampModeSf0 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf0Specified")]
        public bool LampModeSf0Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf1")]
        public bool LampModeSf1 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf1Specified")]
        public bool LampModeSf1Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf2")]
        public bool LampModeSf2 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf2Specified")]
        public bool LampModeSf2Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf3")]
        public bool LampModeSf3 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf3Specified")]
        public bool LampModeSf3Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf4")]
        public bool LampModeSf4 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf4Specified")]
        public bool LampModeSf4Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf5")]
        public bool LampModeSf5 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf5Specified")]
        public bool LampModeSf5Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf6")]
        public bool LampModeSf6 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf6Specified")]
        public bool LampModeSf6Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf7")]
        public bool LampModeSf7 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf7Specified")]
        public bool LampModeSf7Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf8")]
        public bool LampModeSf8 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf8Specified")]
        public bool LampModeSf8Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf9")]
        public bool LampModeSf9 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf9Specified")]
        public bool LampModeSf9Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf10")]
        public bool LampModeSf10 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf10Specified")]
        public bool LampModeSf10Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf11")]
        public bool LampModeSf11 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf11Specified")]
        public bool LampModeSf11Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf12")]
        public bool LampModeSf12 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf12Specified")]
        public bool LampModeSf12Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf13")]
        public bool LampModeSf13 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf13Specified")]
        public bool LampModeSf13Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf14")]
        public bool LampModeSf14 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf14Specified")]
        public bool LampModeSf14Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf15")]
        public bool LampModeSf15 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf15Specified")]
        public bool LampModeSf15Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf16")]
        public bool LampModeSf16 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf16Specified")]
        public bool LampModeSf16Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf17")]
        public bool LampModeSf17 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf17Specified")]
        public bool LampModeSf17Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf18")]
        public bool LampModeSf18 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf18Specified")]
        public bool LampModeSf18Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf19")]
        public bool LampModeSf19 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf19Specified")]
        public bool LampModeSf19Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf20")]
        public bool LampModeSf20 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf20Specified")]
        public bool LampModeSf20Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf21")]
        public bool LampModeSf21 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf21Specified")]
        public bool LampModeSf21Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf22")]
        public bool LampModeSf22 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf22Specified")]
        public bool LampModeSf22Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf23")]
        public bool LampModeSf23 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf23Specified")]
        public bool LampModeSf23Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf24")]
        public bool LampModeSf24 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf24Specified")]
        public bool LampModeSf24Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf25")]
        public bool LampModeSf25 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf25Specified")]
        public bool LampModeSf25Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf26")]
        public bool LampModeSf26 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf26Specified")]
        public bool LampModeSf26Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf27")]
        public bool LampModeSf27 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf27Specified")]
        public bool LampModeSf27Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf28")]
        public bool LampModeSf28 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf28Specified")]
        public bool LampModeSf28Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf29")]
        public bool LampModeSf29 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf29Specified")]
        public bool LampModeSf29Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf30")]
        public bool LampModeSf30 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf30Specified")]
        public bool LampModeSf30Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf31")]
        public bool LampModeSf31 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf31Specified")]
        public bool LampModeSf31Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf32")]
        public bool LampModeSf32 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf32Specified")]
        public bool LampModeSf32Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf33")]
        public bool LampModeSf33 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf33Specified")]
        public bool LampModeSf33Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf34")]
        public bool LampModeSf34 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf34Specified")]
        public bool LampModeSf34Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf35")]
        public bool LampModeSf35 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf35Specified")]
        public bool LampModeSf35Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf36")]
        public bool LampModeSf36 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf36Specified")]
        public bool LampModeSf36Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf37")]
        public bool LampModeSf37 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf37Specified")]
        public bool LampModeSf37Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf38")]
        public bool LampModeSf38 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf38Specified")]
        public bool LampModeSf38Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf39")]
        public bool LampModeSf39 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf39Specified")]
        public bool LampModeSf39Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf40")]
        public bool LampModeSf40 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf40Specified")]
        public bool LampModeSf40Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf41")]
        public bool LampModeSf41 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf41Specified")]
        public bool LampModeSf41Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf42")]
        public bool LampModeSf42 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf42Specified")]
        public bool LampModeSf42Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf43")]
        public bool LampModeSf43 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf43Specified")]
        public bool LampModeSf43Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf44")]
        public bool LampModeSf44 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf44Specified")]
        public bool LampModeSf44Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf45")]
        public bool LampModeSf45 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf45Specified")]
        public bool LampModeSf45Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf46")]
        public bool LampModeSf46 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf46Specified")]
        public bool LampModeSf46Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf47")]
        public bool LampModeSf47 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf47Specified")]
        public bool LampModeSf47Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf48")]
        public bool LampModeSf48 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf48Specified")]
        public bool LampModeSf48Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf49")]
        public bool LampModeSf49 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf49Specified")]
        public bool LampModeSf49Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf50")]
        public bool LampModeSf50 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf50Specified")]
        public bool LampModeSf50Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf51")]
        public bool LampModeSf51 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf51Specified")]
        public bool LampModeSf51Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf52")]
        public bool LampModeSf52 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf52Specified")]
        public bool LampModeSf52Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf53")]
        public bool LampModeSf53 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf53Specified")]
        public bool LampModeSf53Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf54")]
        public bool LampModeSf54 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf54Specified")]
        public bool LampModeSf54Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf55")]
        public bool LampModeSf55 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf55Specified")]
        public bool LampModeSf55Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf56")]
        public bool LampModeSf56 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf56Specified")]
        public bool LampModeSf56Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf57")]
        public bool LampModeSf57 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf57Specified")]
        public bool LampModeSf57Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf58")]
        public bool LampModeSf58 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf58Specified")]
        public bool LampModeSf58Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf59")]
        public bool LampModeSf59 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf59Specified")]
        public bool LampModeSf59Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf60")]
        public bool LampModeSf60 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf60Specified")]
        public bool LampModeSf60Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf61")]
        public bool LampModeSf61 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf61Specified")]
        public bool LampModeSf61Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf62")]
        public bool LampModeSf62 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf62Specified")]
        public bool LampModeSf62Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf63")]
        public bool LampModeSf63 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf63Specified")]
        public bool LampModeSf63Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf64")]
        public bool LampModeSf64 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf64Specified")]
        public bool LampModeSf64Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf65")]
        public bool LampModeSf65 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf65Specified")]
        public bool LampModeSf65Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf66")]
        public bool LampModeSf66 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf66Specified")]
        public bool LampModeSf66Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf67")]
        public bool LampModeSf67 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf67Specified")]
        public bool LampModeSf67Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf68")]
        public bool LampModeSf68 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf68Specified")]
        public bool LampModeSf68Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf69")]
        public bool LampModeSf69 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf69Specified")]
        public bool LampModeSf69Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf70")]
        public bool LampModeSf70 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf70Specified")]
        public bool LampModeSf70Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf71")]
        public bool LampModeSf71 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf71Specified")]
        public bool LampModeSf71Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf72")]
        public bool LampModeSf72 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf72Specified")]
        public bool LampModeSf72Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf73")]
        public bool LampModeSf73 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf73Specified")]
        public bool LampModeSf73Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf74")]
        public bool LampModeSf74 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf74Specified")]
        public bool LampModeSf74Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf75")]
        public bool LampModeSf75 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf75Specified")]
        public bool LampModeSf75Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf76")]
        public bool LampModeSf76 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf76Specified")]
        public bool LampModeSf76Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf77")]
        public bool LampModeSf77 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf77Specified")]
        public bool LampModeSf77Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf78")]
        public bool LampModeSf78 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf78Specified")]
        public bool LampModeSf78Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf79")]
        public bool LampModeSf79 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf79Specified")]
        public bool LampModeSf79Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf80")]
        public bool LampModeSf80 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf80Specified")]
        public bool LampModeSf80Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf81")]
        public bool LampModeSf81 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf81Specified")]
        public bool LampModeSf81Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf82")]
        public bool LampModeSf82 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf82Specified")]
        public bool LampModeSf82Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf83")]
        public bool LampModeSf83 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf83Specified")]
        public bool LampModeSf83Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf84")]
        public bool LampModeSf84 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf84Specified")]
        public bool LampModeSf84Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf85")]
        public bool LampModeSf85 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf85Specified")]
        public bool LampModeSf85Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf86")]
        public bool LampModeSf86 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf86Specified")]
        public bool LampModeSf86Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf87")]
        public bool LampModeSf87 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf87Specified")]
        public bool LampModeSf87Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf88")]
        public bool LampModeSf88 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf88Specified")]
        public bool LampModeSf88Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf89")]
        public bool LampModeSf89 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf89Specified")]
        public bool LampModeSf89Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf90")]
        public bool LampModeSf90 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf90Specified")]
        public bool LampModeSf90Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf91")]
        public bool LampModeSf91 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf91Specified")]
        public bool LampModeSf91Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf92")]
        public bool LampModeSf92 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf92Specified")]
        public bool LampModeSf92Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf93")]
        public bool LampModeSf93 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf93Specified")]
        public bool LampModeSf93Specified { get; set; }

        [XmlElementAttribute(ElementName="lampModeSf94")]
        public bool LampModeSf94 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampModeSf94Specified")]
        public bool LampModeSf94Specified { get; set; }

        [XmlElementAttribute(ElementName="lampBrightnessNormal")]
        public bool LampBrightnessNormal { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampBrightnessNormalSpecified")]
        public bool LampBrightnessNormalSpecified { get; set; }

        [XmlElementAttribute(ElementName="lampBrightnessDim")]
        public bool LampBrightnessDim { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampBrightnessDimSpecified")]
        public bool LampBrightnessDimSpecified { get; set; }

        [XmlElementAttribute(ElementName="lampBrightnessBright")]
        public bool LampBrightnessBright { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampBrightnessBrightSpecified")]
        public bool LampBrightnessBrightSpecified { get; set; }

        [XmlElementAttribute(ElementName="lampColorNoColor")]
        public bool LampColorNoColor { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorNoColorSpecified")]
        public bool LampColorNoColorSpecified { get; set; }

        [XmlElementAttribute(ElementName="lampColorRed")]
        public bool LampColorRed { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorRedSpecified")]
        public bool LampColorRedSpecified { get; set; }

        [XmlElementAttribute(ElementName="lampColorYellow")]
        public bool LampColorYellow { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorYellowSpecified")]
        public bool LampColorYellowSpecified { get; set; }

        [XmlElementAttribute(ElementName="lampColorGreen")]
        public bool LampColorGreen { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorGreenSpecified")]
        public bool LampColorGreenSpecified { get; set; }

        [XmlElementAttribute(ElementName="lampColorBlue")]
        public bool LampColorBlue { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorBlueSpecified")]
        public bool LampColorBlueSpecified { get; set; }

        [XmlElementAttribute(ElementName="lampColorReserved")]
        public bool LampColorReserved { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorReservedSpecified")]
        public bool LampColorReservedSpecified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf0")]
        public bool LampColorSf0 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf0Specified")]
        public bool LampColorSf0Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf1")]
        public bool LampColorSf1 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf1Specified")]
        public bool LampColorSf1Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf2")]
        public bool LampColorSf2 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf2Specified")]
        public bool LampColorSf2Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf3")]
        public bool LampColorSf3 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf3Specified")]
        public bool LampColorSf3Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf4")]
        public bool LampColorSf4 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf4Specified")]
        public bool LampColorSf4Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf5")]
        public bool LampColorSf5 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf5Specified")]
        public bool LampColorSf5Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf6")]
        public bool LampColorSf6 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf6Specified")]
        public bool LampColorSf6Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf7")]
        public bool LampColorSf7 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf7Specified")]
        public bool LampColorSf7Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf8")]
        public bool LampColorSf8 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf8Specified")]
        public bool LampColorSf8Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf9")]
        public bool LampColorSf9 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf9Specified")]
        public bool LampColorSf9Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf10")]
        public bool LampColorSf10 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf10Specified")]
        public bool LampColorSf10Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf11")]
        public bool LampColorSf11 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf11Specified")]
        public bool LampColorSf11Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf12")]
        public bool LampColorSf12 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf12Specified")]
        public bool LampColorSf12Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf13")]
        public bool LampColorSf13 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf13Specified")]
        public bool LampColorSf13Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf14")]
        public bool LampColorSf14 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf14Specified")]
        public bool LampColorSf14Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf15")]
        public bool LampColorSf15 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf15Specified")]
        public bool LampColorSf15Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf16")]
        public bool LampColorSf16 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf16Specified")]
        public bool LampColorSf16Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf17")]
        public bool LampColorSf17 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf17Specified")]
        public bool LampColorSf17Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf18")]
        public bool LampColorSf18 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf18Specified")]
        public bool LampColorSf18Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf19")]
        public bool LampColorSf19 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf19Specified")]
        public bool LampColorSf19Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf20")]
        public bool LampColorSf20 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf20Specified")]
        public bool LampColorSf20Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf21")]
        public bool LampColorSf21 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf21Specified")]
        public bool LampColorSf21Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf22")]
        public bool LampColorSf22 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf22Specified")]
        public bool LampColorSf22Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf23")]
        public bool LampColorSf23 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf23Specified")]
        public bool LampColorSf23Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf24")]
        public bool LampColorSf24 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf24Specified")]
        public bool LampColorSf24Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf25")]
        public bool LampColorSf25 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf25Specified")]
        public bool LampColorSf25Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf26")]
        public bool LampColorSf26 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf26Specified")]
        public bool LampColorSf26Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf27")]
        public bool LampColorSf27 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf27Specified")]
        public bool LampColorSf27Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf28")]
        public bool LampColorSf28 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf28Specified")]
        public bool LampColorSf28Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf29")]
        public bool LampColorSf29 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf29Specified")]
        public bool LampColorSf29Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf30")]
        public bool LampColorSf30 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf30Specified")]
        public bool LampColorSf30Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf31")]
        public bool LampColorSf31 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf31Specified")]
        public bool LampColorSf31Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf32")]
        public bool LampColorSf32 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf32Specified")]
        public bool LampColorSf32Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf33")]
        public bool LampColorSf33 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf33Specified")]
        public bool LampColorSf33Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf34")]
        public bool LampColorSf34 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf34Specified")]
        public bool LampColorSf34Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf35")]
        public bool LampColorSf35 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf35Specified")]
        public bool LampColorSf35Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf36")]
        public bool LampColorSf36 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf36Specified")]
        public bool LampColorSf36Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf37")]
        public bool LampColorSf37 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf37Specified")]
        public bool LampColorSf37Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf38")]
        public bool LampColorSf38 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf38Specified")]
        public bool LampColorSf38Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf39")]
        public bool LampColorSf39 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf39Specified")]
        public bool LampColorSf39Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf40")]
        public bool LampColorSf40 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf40Specified")]
        public bool LampColorSf40Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf41")]
        public bool LampColorSf41 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf41Specified")]
        public bool LampColorSf41Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf42")]
        public bool LampColorSf42 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf42Specified")]
        public bool LampColorSf42Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf43")]
        public bool LampColorSf43 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf43Specified")]
        public bool LampColorSf43Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf44")]
        public bool LampColorSf44 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf44Specified")]
        public bool LampColorSf44Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf45")]
        public bool LampColorSf45 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf45Specified")]
        public bool LampColorSf45Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf46")]
        public bool LampColorSf46 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf46Specified")]
        public bool LampColorSf46Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf47")]
        public bool LampColorSf47 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf47Specified")]
        public bool LampColorSf47Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf48")]
        public bool LampColorSf48 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf48Specified")]
        public bool LampColorSf48Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf49")]
        public bool LampColorSf49 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf49Specified")]
        public bool LampColorSf49Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf50")]
        public bool LampColorSf50 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf50Specified")]
        public bool LampColorSf50Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf51")]
        public bool LampColorSf51 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf51Specified")]
        public bool LampColorSf51Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf52")]
        public bool LampColorSf52 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf52Specified")]
        public bool LampColorSf52Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf53")]
        public bool LampColorSf53 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf53Specified")]
        public bool LampColorSf53Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf54")]
        public bool LampColorSf54 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf54Specified")]
        public bool LampColorSf54Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf55")]
        public bool LampColorSf55 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf55Specified")]
        public bool LampColorSf55Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf56")]
        public bool LampColorSf56 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf56Specified")]
        public bool LampColorSf56Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf57")]
        public bool LampColorSf57 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf57Specified")]
        public bool LampColorSf57Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf58")]
        public bool LampColorSf58 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf58Specified")]
        public bool LampColorSf58Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf59")]
        public bool LampColorSf59 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf59Specified")]
        public bool LampColorSf59Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf60")]
        public bool LampColorSf60 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf60Specified")]
        public bool LampColorSf60Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf61")]
        public bool LampColorSf61 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf61Specified")]
        public bool LampColorSf61Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf62")]
        public bool LampColorSf62 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf62Specified")]
        public bool LampColorSf62Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf63")]
        public bool LampColorSf63 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf63Specified")]
        public bool LampColorSf63Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf64")]
        public bool LampColorSf64 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf64Specified")]
        public bool LampColorSf64Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf65")]
        public bool LampColorSf65 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf65Specified")]
        public bool LampColorSf65Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf66")]
        public bool LampColorSf66 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf66Specified")]
        public bool LampColorSf66Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf67")]
        public bool LampColorSf67 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf67Specified")]
        public bool LampColorSf67Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf68")]
        public bool LampColorSf68 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf68Specified")]
        public bool LampColorSf68Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf69")]
        public bool LampColorSf69 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf69Specified")]
        public bool LampColorSf69Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf70")]
        public bool LampColorSf70 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf70Specified")]
        public bool LampColorSf70Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf71")]
        public bool LampColorSf71 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf71Specified")]
        public bool LampColorSf71Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf72")]
        public bool LampColorSf72 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf72Specified")]
        public bool LampColorSf72Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf73")]
        public bool LampColorSf73 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf73Specified")]
        public bool LampColorSf73Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf74")]
        public bool LampColorSf74 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf74Specified")]
        public bool LampColorSf74Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf75")]
        public bool LampColorSf75 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf75Specified")]
        public bool LampColorSf75Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf76")]
        public bool LampColorSf76 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf76Specified")]
        public bool LampColorSf76Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf77")]
        public bool LampColorSf77 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf77Specified")]
        public bool LampColorSf77Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf78")]
        public bool LampColorSf78 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf78Specified")]
        public bool LampColorSf78Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf79")]
        public bool LampColorSf79 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf79Specified")]
        public bool LampColorSf79Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf80")]
        public bool LampColorSf80 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf80Specified")]
        public bool LampColorSf80Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf81")]
        public bool LampColorSf81 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf81Specified")]
        public bool LampColorSf81Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf82")]
        public bool LampColorSf82 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf82Specified")]
        public bool LampColorSf82Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf83")]
        public bool LampColorSf83 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf83Specified")]
        public bool LampColorSf83Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf84")]
        public bool LampColorSf84 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf84Specified")]
        public bool LampColorSf84Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf85")]
        public bool LampColorSf85 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf85Specified")]
        public bool LampColorSf85Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf86")]
        public bool LampColorSf86 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf86Specified")]
        public bool LampColorSf86Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf87")]
        public bool LampColorSf87 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf87Specified")]
        public bool LampColorSf87Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf88")]
        public bool LampColorSf88 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf88Specified")]
        public bool LampColorSf88Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf89")]
        public bool LampColorSf89 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf89Specified")]
        public bool LampColorSf89Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf90")]
        public bool LampColorSf90 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf90Specified")]
        public bool LampColorSf90Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf91")]
        public bool LampColorSf91 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf91Specified")]
        public bool LampColorSf91Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf92")]
        public bool LampColorSf92 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf92Specified")]
        public bool LampColorSf92Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf93")]
        public bool LampColorSf93 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf93Specified")]
        public bool LampColorSf93Specified { get; set; }

        [XmlElementAttribute(ElementName="lampColorSf94")]
        public bool LampColorSf94 { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="lampColorSf94Specified")]
        public bool LampColorSf94Specified { get; set; }

        [XmlElementAttribute(ElementName="privateData")]
        public bool PrivateData { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [XmlElementAttribute(ElementName="privateDataInAck")]
        public bool PrivateDataInAck { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        [XmlElementAttribute(ElementName="ackModelMultiStep")]
        public bool AckModelMultiStep { get; set; }

        [XmlIgnoreAttribute()]
        [XmlElementAttribute(ElementName="ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }
    }
}

#pragma warning restore 1591
