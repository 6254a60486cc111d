namespace Elderix.PlatformGateway.CSTA {
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ChargingInfo")]
    public class ChargingInfo : EntityBase<ChargingInfo> {
        [System.Xml.Serialization.XmlElementAttribute("numberUnits")]
        public NumberUnits NumberUnits { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("typeOfChargingInfo")]
        public ChargingInfoTypeOfChargingInfo TypeOfChargingInfo { get; set; }

        public ChargingInfo() {
            this.NumberUnits = new NumberUnits();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("NumberUnits")]
    public class NumberUnits : EntityBase<NumberUnits> {

        [System.Xml.Serialization.XmlElementAttribute("numberOfChargeUnits", typeof(NumberOfChargingUnits))]
        [System.Xml.Serialization.XmlElementAttribute("numberOfCurrencyUnits", typeof(NumberOfCurrencyUnits))]
        public object Item { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("NumberOfChargingUnits")]
    public class NumberOfChargingUnits : EntityBase<NumberOfChargingUnits> {
        
        [System.Xml.Serialization.XmlElementAttribute("chargingUnitsRecord", ElementName="chargingUnitsRecord")]
        public List<ChargingUnitsRecord> ChargingUnitsRecord { get; set; }

        public NumberOfChargingUnits() {
            this.ChargingUnitsRecord = new List<ChargingUnitsRecord>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ChargingUnitsRecord")]
    public class ChargingUnitsRecord : EntityBase<ChargingUnitsRecord> {
        [System.Xml.Serialization.XmlElementAttribute("chargingUnits")]
        public long ChargingUnits { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("typeOfUnits")]
        public string TypeOfUnits { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("NumberOfCurrencyUnits")]
    public class NumberOfCurrencyUnits : EntityBase<NumberOfCurrencyUnits> {
        [System.Xml.Serialization.XmlElementAttribute("currencyType")]
        public string CurrencyType { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("currencyAmount")]
        public long CurrencyAmount { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("currencyMultiplier")]
        public NumberOfCurrencyUnitsCurrencyMultiplier CurrencyMultiplier { get; set; }
    }
}
