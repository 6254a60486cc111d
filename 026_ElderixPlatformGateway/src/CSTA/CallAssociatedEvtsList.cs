namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CallAssociatedEvtsList")]
    public class CallAssociatedEvtsList : EntityBase<CallAssociatedEvtsList> {
		public CallAssociatedEvtsList() {
			this.ServiceCompletionFailure = new ServiceCompletionFailureCaps();
			this.TelephonyTonesGenerated = new TelephonyTonesGeneratedCaps();
			this.DigitsGenerated = new DigitsGeneratedCaps();
			this.Charging = new ChargingCaps();
			this.CallInformation = new CallInformationCaps();
		}
		[System.Xml.Serialization.XmlElementAttribute("callInformation")]
		public CallInformationCaps CallInformation {
			get;
			set;
		}
		[System.Xml.Serialization.XmlElementAttribute("charging")]
		public ChargingCaps Charging {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElementAttribute("digitsGenerated")]
		public DigitsGeneratedCaps DigitsGenerated {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElementAttribute("telephonyTonesGenerated")]
		public TelephonyTonesGeneratedCaps TelephonyTonesGenerated {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElementAttribute("serviceCompletionFailure")]
		public ServiceCompletionFailureCaps ServiceCompletionFailure {
			get;
			set;
		}
    }
}
