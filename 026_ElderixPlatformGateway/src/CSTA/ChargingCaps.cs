namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ChargingCaps")]
    public class ChargingCaps : EntityBase<ChargingCaps> {
        [System.Xml.Serialization.XmlElementAttribute("numberUnitsNumberOfChargingUnits")]
        public bool NumberUnitsNumberOfChargingUnits {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("numberUnitsNumberOfChargingUnitsSpecified")]
        public bool NumberUnitsNumberOfChargingUnitsSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("numberUnitsTypeOfUnits")]
        public bool NumberUnitsTypeOfUnits {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("numberUnitsTypeOfUnitsSpecified")]
        public bool NumberUnitsTypeOfUnitsSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("numberUnitsNumberOfCurrencyUnits")]
        public bool NumberUnitsNumberOfCurrencyUnits {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("numberUnitsNumberOfCurrencyUnitsSpecified")]
        public bool NumberUnitsNumberOfCurrencyUnitsSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("typeOfChargingInfoSubTotal")]
        public bool TypeOfChargingInfoSubTotal {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("typeOfChargingInfoSubTotalSpecified")]
        public bool TypeOfChargingInfoSubTotalSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("typeOfChargingInfoTotal")]
        public bool TypeOfChargingInfoTotal {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("typeOfChargingInfoTotalSpecified")]
        public bool TypeOfChargingInfoTotalSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("chargingMultiplierAThousandth")]
        public bool ChargingMultiplierAThousandth {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("chargingMultiplierAThousandthSpecified")]
        public bool ChargingMultiplierAThousandthSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("chargingMultiplierAHundredth")]
        public bool ChargingMultiplierAHundredth {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("chargingMultiplierAHundredthSpecified")]
        public bool ChargingMultiplierAHundredthSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("chargingMultiplierATenth")]
        public bool ChargingMultiplierATenth {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("chargingMultiplierATenthSpecified")]
        public bool ChargingMultiplierATenthSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("chargingMultiplierOne")]
        public bool ChargingMultiplierOne {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("chargingMultiplierOneSpecified")]
        public bool ChargingMultiplierOneSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("chargingMultiplierTen")]
        public bool ChargingMultiplierTen {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("chargingMultiplierTenSpecified")]
        public bool ChargingMultiplierTenSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("chargingMultiplierHundred")]
        public bool ChargingMultiplierHundred {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("chargingMultiplierHundredSpecified")]
        public bool ChargingMultiplierHundredSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("chargingMultiplierThousand")]
        public bool ChargingMultiplierThousand {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("chargingMultiplierThousandSpecified")]
        public bool ChargingMultiplierThousandSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified {
            get;
            set;
        }
    }
}
