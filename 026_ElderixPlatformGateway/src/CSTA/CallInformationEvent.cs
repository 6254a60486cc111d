using System;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
	public class CallInformationEvent : EntityBase<CallInformationEvent>
	{
		public CallInformationEvent()
		{
			Extensions = new CSTACommonArguments();
			DeviceInfo = new DeviceID();
			this.CallCharacteristics = new CallCharacteristics();
			this.CallLinkageDataList = new CallLinkageDataList();
			ConnectionInfo = new ConnectionInformation();
			this.UserData = new UserData();
			this.ServicesPermitted = new ServicesPermitted();
			this.CorrelatorData = new CorrelatorData();
			CallingDevice = new CallingDeviceID();
			Device = new SubjectDeviceID();
			Connection = new ConnectionID();
		}

		[System.Xml.Serialization.XmlElementAttribute("monitorCrossRefID")]
		public string MonitorCrossRefID { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("connection")]
		public ConnectionID Connection { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("device")]
		public SubjectDeviceID Device { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("callingDevice")]
		public CallingDeviceID CallingDevice { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("accountInfo", DataType="hexBinary")]
		public byte[] AccountInfo { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("authCode", DataType="hexBinary")]
		public byte[] AuthCode { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("correlatorData")]
		public CorrelatorData CorrelatorData { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("servicesPermitted")]
		public ServicesPermitted ServicesPermitted { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("userData")]
		public UserData UserData { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("callQualifyingData", DataType="hexBinary")]
		public byte[] CallQualifyingData { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("connectionInfo")]
		public ConnectionInformation ConnectionInfo { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("callLinkageDataList")]
		public CallLinkageDataList CallLinkageDataList { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
		public CallCharacteristics CallCharacteristics { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
		public string SubjectOfCall { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
		public string LanguagePreferences { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("deviceInfo")]
		public DeviceID DeviceInfo { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("extensions")]
		public CSTACommonArguments Extensions { get; set; }
	}
}
