namespace Elderix.PlatformGateway.CSTA {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("LampModeCaps")]
    public class LampModeCaps : EntityBase<LampModeCaps> {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeBrokenFlutter")]
        public bool LampModeBrokenFlutter { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeBrokenFlutterSpecified")]
        public bool LampModeBrokenFlutterSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeFlutter")]
        public bool LampModeFlutter { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeFlutterSpecified")]
        public bool LampModeFlutterSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeOff")]
        public bool LampModeOff { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeOffSpecified")]
        public bool LampModeOffSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSteady")]
        public bool LampModeSteady { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSteadySpecified")]
        public bool LampModeSteadySpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeWink")]
        public bool LampModeWink { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeWinkSpecified")]
        public bool LampModeWinkSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeReserved")]
        public bool LampModeReserved { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeReservedSpecified")]
        public bool LampModeReservedSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf0")]
        public bool LampModeSf0 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf0Specified")]
        public bool LampModeSf0Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf1")]
        public bool LampModeSf1 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf1Specified")]
        public bool LampModeSf1Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf2")]
        public bool LampModeSf2 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf2Specified")]
        public bool LampModeSf2Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf3")]
        public bool LampModeSf3 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf3Specified")]
        public bool LampModeSf3Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf4")]
        public bool LampModeSf4 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf4Specified")]
        public bool LampModeSf4Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf5")]
        public bool LampModeSf5 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf5Specified")]
        public bool LampModeSf5Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf6")]
        public bool LampModeSf6 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf6Specified")]
        public bool LampModeSf6Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf7")]
        public bool LampModeSf7 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf7Specified")]
        public bool LampModeSf7Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf8")]
        public bool LampModeSf8 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf8Specified")]
        public bool LampModeSf8Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf9")]
        public bool LampModeSf9 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf9Specified")]
        public bool LampModeSf9Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf10")]
        public bool LampModeSf10 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf10Specified")]
        public bool LampModeSf10Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf11")]
        public bool LampModeSf11 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf11Specified")]
        public bool LampModeSf11Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf12")]
        public bool LampModeSf12 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf12Specified")]
        public bool LampModeSf12Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf13")]
        public bool LampModeSf13 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf13Specified")]
        public bool LampModeSf13Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf14")]
        public bool LampModeSf14 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf14Specified")]
        public bool LampModeSf14Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf15")]
        public bool LampModeSf15 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf15Specified")]
        public bool LampModeSf15Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf16")]
        public bool LampModeSf16 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf16Specified")]
        public bool LampModeSf16Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf17")]
        public bool LampModeSf17 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf17Specified")]
        public bool LampModeSf17Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf18")]
        public bool LampModeSf18 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf18Specified")]
        public bool LampModeSf18Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf19")]
        public bool LampModeSf19 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf19Specified")]
        public bool LampModeSf19Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf20")]
        public bool LampModeSf20 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf20Specified")]
        public bool LampModeSf20Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf21")]
        public bool LampModeSf21 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf21Specified")]
        public bool LampModeSf21Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf22")]
        public bool LampModeSf22 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf22Specified")]
        public bool LampModeSf22Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf23")]
        public bool LampModeSf23 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf23Specified")]
        public bool LampModeSf23Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf24")]
        public bool LampModeSf24 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf24Specified")]
        public bool LampModeSf24Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf25")]
        public bool LampModeSf25 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf25Specified")]
        public bool LampModeSf25Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf26")]
        public bool LampModeSf26 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf26Specified")]
        public bool LampModeSf26Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf27")]
        public bool LampModeSf27 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf27Specified")]
        public bool LampModeSf27Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf28")]
        public bool LampModeSf28 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf28Specified")]
        public bool LampModeSf28Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf29")]
        public bool LampModeSf29 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf29Specified")]
        public bool LampModeSf29Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf30")]
        public bool LampModeSf30 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf30Specified")]
        public bool LampModeSf30Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf31")]
        public bool LampModeSf31 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf31Specified")]
        public bool LampModeSf31Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf32")]
        public bool LampModeSf32 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf32Specified")]
        public bool LampModeSf32Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf33")]
        public bool LampModeSf33 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf33Specified")]
        public bool LampModeSf33Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf34")]
        public bool LampModeSf34 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf34Specified")]
        public bool LampModeSf34Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf35")]
        public bool LampModeSf35 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf35Specified")]
        public bool LampModeSf35Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf36")]
        public bool LampModeSf36 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf36Specified")]
        public bool LampModeSf36Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf37")]
        public bool LampModeSf37 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf37Specified")]
        public bool LampModeSf37Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf38")]
        public bool LampModeSf38 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf38Specified")]
        public bool LampModeSf38Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf39")]
        public bool LampModeSf39 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf39Specified")]
        public bool LampModeSf39Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf40")]
        public bool LampModeSf40 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf40Specified")]
        public bool LampModeSf40Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf41")]
        public bool LampModeSf41 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf41Specified")]
        public bool LampModeSf41Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf42")]
        public bool LampModeSf42 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf42Specified")]
        public bool LampModeSf42Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf43")]
        public bool LampModeSf43 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf43Specified")]
        public bool LampModeSf43Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf44")]
        public bool LampModeSf44 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf44Specified")]
        public bool LampModeSf44Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf45")]
        public bool LampModeSf45 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf45Specified")]
        public bool LampModeSf45Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf46")]
        public bool LampModeSf46 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf46Specified")]
        public bool LampModeSf46Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf47")]
        public bool LampModeSf47 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf47Specified")]
        public bool LampModeSf47Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf48")]
        public bool LampModeSf48 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf48Specified")]
        public bool LampModeSf48Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf49")]
        public bool LampModeSf49 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf49Specified")]
        public bool LampModeSf49Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf50")]
        public bool LampModeSf50 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf50Specified")]
        public bool LampModeSf50Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf51")]
        public bool LampModeSf51 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf51Specified")]
        public bool LampModeSf51Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf52")]
        public bool LampModeSf52 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf52Specified")]
        public bool LampModeSf52Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf53")]
        public bool LampModeSf53 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf53Specified")]
        public bool LampModeSf53Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf54")]
        public bool LampModeSf54 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf54Specified")]
        public bool LampModeSf54Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf55")]
        public bool LampModeSf55 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf55Specified")]
        public bool LampModeSf55Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf56")]
        public bool LampModeSf56 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf56Specified")]
        public bool LampModeSf56Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf57")]
        public bool LampModeSf57 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf57Specified")]
        public bool LampModeSf57Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf58")]
        public bool LampModeSf58 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf58Specified")]
        public bool LampModeSf58Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf59")]
        public bool LampModeSf59 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf59Specified")]
        public bool LampModeSf59Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf60")]
        public bool LampModeSf60 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf60Specified")]
        public bool LampModeSf60Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf61")]
        public bool LampModeSf61 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf61Specified")]
        public bool LampModeSf61Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf62")]
        public bool LampModeSf62 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf62Specified")]
        public bool LampModeSf62Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf63")]
        public bool LampModeSf63 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf63Specified")]
        public bool LampModeSf63Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf64")]
        public bool LampModeSf64 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf64Specified")]
        public bool LampModeSf64Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf65")]
        public bool LampModeSf65 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf65Specified")]
        public bool LampModeSf65Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf66")]
        public bool LampModeSf66 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf66Specified")]
        public bool LampModeSf66Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf67")]
        public bool LampModeSf67 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf67Specified")]
        public bool LampModeSf67Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf68")]
        public bool LampModeSf68 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf68Specified")]
        public bool LampModeSf68Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf69")]
        public bool LampModeSf69 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf69Specified")]
        public bool LampModeSf69Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf70")]
        public bool LampModeSf70 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf70Specified")]
        public bool LampModeSf70Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf71")]
        public bool LampModeSf71 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf71Specified")]
        public bool LampModeSf71Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf72")]
        public bool LampModeSf72 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf72Specified")]
        public bool LampModeSf72Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf73")]
        public bool LampModeSf73 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf73Specified")]
        public bool LampModeSf73Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf74")]
        public bool LampModeSf74 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf74Specified")]
        public bool LampModeSf74Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf75")]
        public bool LampModeSf75 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf75Specified")]
        public bool LampModeSf75Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf76")]
        public bool LampModeSf76 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf76Specified")]
        public bool LampModeSf76Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf77")]
        public bool LampModeSf77 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf77Specified")]
        public bool LampModeSf77Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf78")]
        public bool LampModeSf78 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf78Specified")]
        public bool LampModeSf78Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf79")]
        public bool LampModeSf79 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf79Specified")]
        public bool LampModeSf79Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf80")]
        public bool LampModeSf80 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf80Specified")]
        public bool LampModeSf80Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf81")]
        public bool LampModeSf81 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf81Specified")]
        public bool LampModeSf81Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf82")]
        public bool LampModeSf82 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf82Specified")]
        public bool LampModeSf82Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf83")]
        public bool LampModeSf83 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf83Specified")]
        public bool LampModeSf83Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf84")]
        public bool LampModeSf84 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf84Specified")]
        public bool LampModeSf84Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf85")]
        public bool LampModeSf85 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf85Specified")]
        public bool LampModeSf85Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf86")]
        public bool LampModeSf86 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf86Specified")]
        public bool LampModeSf86Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf87")]
        public bool LampModeSf87 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf87Specified")]
        public bool LampModeSf87Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf88")]
        public bool LampModeSf88 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf88Specified")]
        public bool LampModeSf88Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf89")]
        public bool LampModeSf89 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf89Specified")]
        public bool LampModeSf89Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf90")]
        public bool LampModeSf90 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf90Specified")]
        public bool LampModeSf90Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf91")]
        public bool LampModeSf91 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf91Specified")]
        public bool LampModeSf91Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf92")]
        public bool LampModeSf92 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf92Specified")]
        public bool LampModeSf92Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf93")]
        public bool LampModeSf93 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf93Specified")]
        public bool LampModeSf93Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf94")]
        public bool LampModeSf94 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampModeSf94Specified")]
        public bool LampModeSf94Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampBrightnessNormal")]
        public bool LampBrightnessNormal { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampBrightnessNormalSpecified")]
        public bool LampBrightnessNormalSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampBrightnessDim")]
        public bool LampBrightnessDim { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampBrightnessDimSpecified")]
        public bool LampBrightnessDimSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampBrightnessBright")]
        public bool LampBrightnessBright { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampBrightnessBrightSpecified")]
        public bool LampBrightnessBrightSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorNoColor")]
        public bool LampColorNoColor { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorNoColorSpecified")]
        public bool LampColorNoColorSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorRed")]
        public bool LampColorRed { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorRedSpecified")]
        public bool LampColorRedSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorYellow")]
        public bool LampColorYellow { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorYellowSpecified")]
        public bool LampColorYellowSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorGreen")]
        public bool LampColorGreen { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorGreenSpecified")]
        public bool LampColorGreenSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorBlue")]
        public bool LampColorBlue { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorBlueSpecified")]
        public bool LampColorBlueSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorReserved")]
        public bool LampColorReserved { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorReservedSpecified")]
        public bool LampColorReservedSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf0")]
        public bool LampColorSf0 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf0Specified")]
        public bool LampColorSf0Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf1")]
        public bool LampColorSf1 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf1Specified")]
        public bool LampColorSf1Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf2")]
        public bool LampColorSf2 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf2Specified")]
        public bool LampColorSf2Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf3")]
        public bool LampColorSf3 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf3Specified")]
        public bool LampColorSf3Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf4")]
        public bool LampColorSf4 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf4Specified")]
        public bool LampColorSf4Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf5")]
        public bool LampColorSf5 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf5Specified")]
        public bool LampColorSf5Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf6")]
        public bool LampColorSf6 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf6Specified")]
        public bool LampColorSf6Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf7")]
        public bool LampColorSf7 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf7Specified")]
        public bool LampColorSf7Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf8")]
        public bool LampColorSf8 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf8Specified")]
        public bool LampColorSf8Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf9")]
        public bool LampColorSf9 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf9Specified")]
        public bool LampColorSf9Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf10")]
        public bool LampColorSf10 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf10Specified")]
        public bool LampColorSf10Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf11")]
        public bool LampColorSf11 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf11Specified")]
        public bool LampColorSf11Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf12")]
        public bool LampColorSf12 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf12Specified")]
        public bool LampColorSf12Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf13")]
        public bool LampColorSf13 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf13Specified")]
        public bool LampColorSf13Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf14")]
        public bool LampColorSf14 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf14Specified")]
        public bool LampColorSf14Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf15")]
        public bool LampColorSf15 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf15Specified")]
        public bool LampColorSf15Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf16")]
        public bool LampColorSf16 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf16Specified")]
        public bool LampColorSf16Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf17")]
        public bool LampColorSf17 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf17Specified")]
        public bool LampColorSf17Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf18")]
        public bool LampColorSf18 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf18Specified")]
        public bool LampColorSf18Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf19")]
        public bool LampColorSf19 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf19Specified")]
        public bool LampColorSf19Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf20")]
        public bool LampColorSf20 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf20Specified")]
        public bool LampColorSf20Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf21")]
        public bool LampColorSf21 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf21Specified")]
        public bool LampColorSf21Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf22")]
        public bool LampColorSf22 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf22Specified")]
        public bool LampColorSf22Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf23")]
        public bool LampColorSf23 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf23Specified")]
        public bool LampColorSf23Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf24")]
        public bool LampColorSf24 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf24Specified")]
        public bool LampColorSf24Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf25")]
        public bool LampColorSf25 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf25Specified")]
        public bool LampColorSf25Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf26")]
        public bool LampColorSf26 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf26Specified")]
        public bool LampColorSf26Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf27")]
        public bool LampColorSf27 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf27Specified")]
        public bool LampColorSf27Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf28")]
        public bool LampColorSf28 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf28Specified")]
        public bool LampColorSf28Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf29")]
        public bool LampColorSf29 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf29Specified")]
        public bool LampColorSf29Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf30")]
        public bool LampColorSf30 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf30Specified")]
        public bool LampColorSf30Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf31")]
        public bool LampColorSf31 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf31Specified")]
        public bool LampColorSf31Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf32")]
        public bool LampColorSf32 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf32Specified")]
        public bool LampColorSf32Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf33")]
        public bool LampColorSf33 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf33Specified")]
        public bool LampColorSf33Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf34")]
        public bool LampColorSf34 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf34Specified")]
        public bool LampColorSf34Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf35")]
        public bool LampColorSf35 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf35Specified")]
        public bool LampColorSf35Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf36")]
        public bool LampColorSf36 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf36Specified")]
        public bool LampColorSf36Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf37")]
        public bool LampColorSf37 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf37Specified")]
        public bool LampColorSf37Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf38")]
        public bool LampColorSf38 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf38Specified")]
        public bool LampColorSf38Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf39")]
        public bool LampColorSf39 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf39Specified")]
        public bool LampColorSf39Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf40")]
        public bool LampColorSf40 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf40Specified")]
        public bool LampColorSf40Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf41")]
        public bool LampColorSf41 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf41Specified")]
        public bool LampColorSf41Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf42")]
        public bool LampColorSf42 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf42Specified")]
        public bool LampColorSf42Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf43")]
        public bool LampColorSf43 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf43Specified")]
        public bool LampColorSf43Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf44")]
        public bool LampColorSf44 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf44Specified")]
        public bool LampColorSf44Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf45")]
        public bool LampColorSf45 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf45Specified")]
        public bool LampColorSf45Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf46")]
        public bool LampColorSf46 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf46Specified")]
        public bool LampColorSf46Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf47")]
        public bool LampColorSf47 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf47Specified")]
        public bool LampColorSf47Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf48")]
        public bool LampColorSf48 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf48Specified")]
        public bool LampColorSf48Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf49")]
        public bool LampColorSf49 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf49Specified")]
        public bool LampColorSf49Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf50")]
        public bool LampColorSf50 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf50Specified")]
        public bool LampColorSf50Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf51")]
        public bool LampColorSf51 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf51Specified")]
        public bool LampColorSf51Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf52")]
        public bool LampColorSf52 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf52Specified")]
        public bool LampColorSf52Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf53")]
        public bool LampColorSf53 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf53Specified")]
        public bool LampColorSf53Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf54")]
        public bool LampColorSf54 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf54Specified")]
        public bool LampColorSf54Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf55")]
        public bool LampColorSf55 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf55Specified")]
        public bool LampColorSf55Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf56")]
        public bool LampColorSf56 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf56Specified")]
        public bool LampColorSf56Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf57")]
        public bool LampColorSf57 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf57Specified")]
        public bool LampColorSf57Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf58")]
        public bool LampColorSf58 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf58Specified")]
        public bool LampColorSf58Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf59")]
        public bool LampColorSf59 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf59Specified")]
        public bool LampColorSf59Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf60")]
        public bool LampColorSf60 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf60Specified")]
        public bool LampColorSf60Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf61")]
        public bool LampColorSf61 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf61Specified")]
        public bool LampColorSf61Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf62")]
        public bool LampColorSf62 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf62Specified")]
        public bool LampColorSf62Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf63")]
        public bool LampColorSf63 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf63Specified")]
        public bool LampColorSf63Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf64")]
        public bool LampColorSf64 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf64Specified")]
        public bool LampColorSf64Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf65")]
        public bool LampColorSf65 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf65Specified")]
        public bool LampColorSf65Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf66")]
        public bool LampColorSf66 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf66Specified")]
        public bool LampColorSf66Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf67")]
        public bool LampColorSf67 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf67Specified")]
        public bool LampColorSf67Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf68")]
        public bool LampColorSf68 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf68Specified")]
        public bool LampColorSf68Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf69")]
        public bool LampColorSf69 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf69Specified")]
        public bool LampColorSf69Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf70")]
        public bool LampColorSf70 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf70Specified")]
        public bool LampColorSf70Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf71")]
        public bool LampColorSf71 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf71Specified")]
        public bool LampColorSf71Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf72")]
        public bool LampColorSf72 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf72Specified")]
        public bool LampColorSf72Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf73")]
        public bool LampColorSf73 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf73Specified")]
        public bool LampColorSf73Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf74")]
        public bool LampColorSf74 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf74Specified")]
        public bool LampColorSf74Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf75")]
        public bool LampColorSf75 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf75Specified")]
        public bool LampColorSf75Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf76")]
        public bool LampColorSf76 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf76Specified")]
        public bool LampColorSf76Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf77")]
        public bool LampColorSf77 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf77Specified")]
        public bool LampColorSf77Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf78")]
        public bool LampColorSf78 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf78Specified")]
        public bool LampColorSf78Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf79")]
        public bool LampColorSf79 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf79Specified")]
        public bool LampColorSf79Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf80")]
        public bool LampColorSf80 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf80Specified")]
        public bool LampColorSf80Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf81")]
        public bool LampColorSf81 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf81Specified")]
        public bool LampColorSf81Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf82")]
        public bool LampColorSf82 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf82Specified")]
        public bool LampColorSf82Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf83")]
        public bool LampColorSf83 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf83Specified")]
        public bool LampColorSf83Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf84")]
        public bool LampColorSf84 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf84Specified")]
        public bool LampColorSf84Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf85")]
        public bool LampColorSf85 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf85Specified")]
        public bool LampColorSf85Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf86")]
        public bool LampColorSf86 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf86Specified")]
        public bool LampColorSf86Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf87")]
        public bool LampColorSf87 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf87Specified")]
        public bool LampColorSf87Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf88")]
        public bool LampColorSf88 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf88Specified")]
        public bool LampColorSf88Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf89")]
        public bool LampColorSf89 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf89Specified")]
        public bool LampColorSf89Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf90")]
        public bool LampColorSf90 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf90Specified")]
        public bool LampColorSf90Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf91")]
        public bool LampColorSf91 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf91Specified")]
        public bool LampColorSf91Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf92")]
        public bool LampColorSf92 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf92Specified")]
        public bool LampColorSf92Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf93")]
        public bool LampColorSf93 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf93Specified")]
        public bool LampColorSf93Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf94")]
        public bool LampColorSf94 { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("lampColorSf94Specified")]
        public bool LampColorSf94Specified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }
    }
}
