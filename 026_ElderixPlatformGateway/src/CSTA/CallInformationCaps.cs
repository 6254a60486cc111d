namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;
    using System;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CallInformationCaps")]
    public class CallInformationCaps : EntityBase<CallInformationCaps> {
		[System.Xml.Serialization.XmlElementAttribute("callingDevice")]
		public bool CallingDevice {
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.Xml.Serialization.XmlElementAttribute("callingDeviceSpecified")]
		public bool CallingDeviceSpecified {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElementAttribute("accountInfo")]
		public bool AccountInfo {
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.Xml.Serialization.XmlElementAttribute("accountInfoSpecified")]
		public bool AccountInfoSpecified {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElementAttribute("authorisatinonCode")]
		public bool AuthorisatinonCode {
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.Xml.Serialization.XmlElementAttribute("authorisatinonCodeSpecified")]
		public bool AuthorisatinonCodeSpecified {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElementAttribute("correlatorData")]
		public bool CorrelatorData {
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.Xml.Serialization.XmlElementAttribute("correlatorDataSpecified")]
		public bool CorrelatorDataSpecified {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
		public bool ServicesPermitted {
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.Xml.Serialization.XmlElementAttribute("servicesPermittedSpecified")]
		public bool ServicesPermittedSpecified {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElementAttribute("userData")]
		public bool UserData {
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.Xml.Serialization.XmlElementAttribute("userDataSpecified")]
		public bool UserDataSpecified {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElementAttribute("callQualifyingData")]
		public bool CallQualifyingData {
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.Xml.Serialization.XmlElementAttribute("callQualifyingDataSpecified")]
		public bool CallQualifyingDataSpecified {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElementAttribute("connectionInfo")]
		public bool ConnectionInfo {
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.Xml.Serialization.XmlElementAttribute("connectionInfoSpecified")]
		public bool ConnectionInfoSpecified {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
		public bool CallLinkageData {
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.Xml.Serialization.XmlElementAttribute("callLinkageDataSpecified")]
		public bool CallLinkageDataSpecified {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
		public bool CallCharacteristics {
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.Xml.Serialization.XmlElementAttribute("callCharacteristicsSpecified")]
		public bool CallCharacteristicsSpecified {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
		public bool SubjectOfCall {
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.Xml.Serialization.XmlElementAttribute("subjectOfCallSpecified")]
		public bool SubjectOfCallSpecified {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
		public bool LanguagePreferences {
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.Xml.Serialization.XmlElementAttribute("languagePreferencesSpecified")]
		public bool LanguagePreferencesSpecified {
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

		[System.Xml.Serialization.XmlElementAttribute("genCallInfoForOutdatedConnID")]
		public bool GenCallInfoForOutdatedConnID {
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.Xml.Serialization.XmlElementAttribute("genCallInfoForOutdatedConnIDSpecified")]
		public bool GenCallInfoForOutdatedConnIDSpecified {
			get;
			set;
		}

		[System.Xml.Serialization.XmlElementAttribute("deviceInfo")]
		public bool DeviceInfo {
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.Xml.Serialization.XmlElementAttribute("deviceInfoSpecified")]
		public bool DeviceInfoSpecified {
			get;
			set;
		}
    }
}
