namespace Elderix.PlatformGateway.CSTA
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("DeviceIDFormat")]
    public class DeviceIDFormat : EntityBase<DeviceIDFormat>
    {
        [System.Xml.Serialization.XmlElement("dialableDigitsAsterix")]
        public bool DialableDigitsAsterix { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("dialableDigitsAsterixSpecified")]
        public bool DialableDigitsAsterixSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("dialableDigitsHash")]
        public bool DialableDigitsHash { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("dialableDigitsHashSpecified")]
        public bool DialableDigitsHashSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("dialableDigitsABCD")]
        public bool DialableDigitsABCD { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("dialableDigitsABCDSpecified")]
        public bool DialableDigitsABCDSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("dialableDigitsExclamation")]
        public bool DialableDigitsExclamation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("dialableDigitsExclamationSpecified")]
        public bool DialableDigitsExclamationSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("dialableDigitsP")]
        public bool DialableDigitsP { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("dialableDigitsPSpecified")]
        public bool DialableDigitsPSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("dialableDigitsT")]
        public bool DialableDigitsT { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("dialableDigitsTSpecified")]
        public bool DialableDigitsTSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("dialableDigitsComma")]
        public bool DialableDigitsComma { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("dialableDigitsCommaSpecified")]
        public bool DialableDigitsCommaSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("dialableDigitsW")]
        public bool DialableDigitsW { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("dialableDigitsWSpecified")]
        public bool DialableDigitsWSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("dialableDigitsAt")]
        public bool DialableDigitsAt { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("dialableDigitsAtSpecified")]
        public bool DialableDigitsAtSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("dialableDigitsDollar")]
        public bool DialableDigitsDollar { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("dialableDigitsDollarSpecified")]
        public bool DialableDigitsDollarSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("dialableDigitsSemicolon")]
        public bool DialableDigitsSemicolon { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("dialableDigitsSemicolonSpecified")]
        public bool DialableDigitsSemicolonSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprExclamation")]
        public bool SFReprExclamation { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprExclamationSpecified")]
        public bool SFReprExclamationSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprEt")]
        public bool SFReprEt { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprEtSpecified")]
        public bool SFReprEtSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprSlash")]
        public bool SFReprSlash { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprSlashSpecified")]
        public bool SFReprSlashSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprPercent")]
        public bool SFReprPercent { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprPercentSpecified")]
        public bool SFReprPercentSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprNM")]
        public bool SFReprNM { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprNMSpecified")]
        public bool SFReprNMSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprGeneric")]
        public bool SFReprGeneric { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprGenericSpecified")]
        public bool SFReprGenericSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprImplicitTON")]
        public bool SFReprImplicitTON { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprImplicitTONSpecified")]
        public bool SFReprImplicitTONSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprPubTONUnkown")]
        public bool SFReprPubTONUnkown { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprPubTONUnkownSpecified")]
        public bool SFReprPubTONUnkownSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprPubTONInternal")]
        public bool SFReprPubTONInternal { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprPubTONInternalSpecified")]
        public bool SFReprPubTONInternalSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprPubTONNational")]
        public bool SFReprPubTONNational { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprPubTONNationalSpecified")]
        public bool SFReprPubTONNationalSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprPubTONSubscriber")]
        public bool SFReprPubTONSubscriber { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprPubTONSubscriberSpecified")]
        public bool SFReprPubTONSubscriberSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprPubTONAbbreviated")]
        public bool SFReprPubTONAbbreviated { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprPubTONAbbreviatedSpecified")]
        public bool SFReprPubTONAbbreviatedSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprPriTONUnknown")]
        public bool SFReprPriTONUnknown { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprPriTONUnknownSpecified")]
        public bool SFReprPriTONUnknownSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprPriTONLevel3")]
        public bool SFReprPriTONLevel3 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprPriTONLevel3Specified")]
        public bool SFReprPriTONLevel3Specified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprPriTONLevel2")]
        public bool SFReprPriTONLevel2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprPriTONLevel2Specified")]
        public bool SFReprPriTONLevel2Specified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprPriTONLevel1")]
        public bool SFReprPriTONLevel1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprPriTONLevel1Specified")]
        public bool SFReprPriTONLevel1Specified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprPriTONLocal")]
        public bool SFReprPriTONLocal { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprPriTONLocalSpecified")]
        public bool SFReprPriTONLocalSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprPriTONAbbreviated")]
        public bool SFReprPriTONAbbreviated { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprPriTONAbbreviatedSpecified")]
        public bool SFReprPriTONAbbreviatedSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("sFReprOther")]
        public bool SFReprOther { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("sFReprOtherSpecified")]
        public bool SFReprOtherSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("deviceNumber")]
        public bool DeviceNumber { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("deviceNumberSpecified")]
        public bool DeviceNumberSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("deviceIDTagPrivateNumber")]
        public bool DeviceIDTagPrivateNumber { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("deviceIDTagPrivateNumberSpecified")]
        public bool DeviceIDTagPrivateNumberSpecified { get; set; }

        [System.Xml.Serialization.XmlElement("deviceIDTagPrivateName")]
        public bool DeviceIDTagPrivateName { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElement("deviceIDTagPrivateNameSpecified")]
        public bool DeviceIDTagPrivateNameSpecified { get; set; }
    }
}
