using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
	[XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("PhysicalDeviceFeatureEvents")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[Serializable]
	public class PhysicalDeviceFeatureEvents : EntityBase<PhysicalDeviceFeatureEvents>
	{
		[XmlElement("buttonInformation")]
		public bool ButtonInformation { get; set; }

		[XmlIgnore]
		[XmlElement("buttonInformationSpecified")]
		public bool ButtonInformationSpecified { get; set; }

		[XmlElement("buttonPress")]
		public bool ButtonPress { get; set; }

		[XmlIgnore]
		[XmlElement("buttonPressSpecified")]
		public bool ButtonPressSpecified { get; set; }

		[XmlElement("displayUpdated")]
		public bool DisplayUpdated { get; set; }

		[XmlIgnore]
		[XmlElement("displayUpdatedSpecified")]
		public bool DisplayUpdatedSpecified { get; set; }

		[XmlElement("hookswitch")]
		public bool Hookswitch { get; set; }

		[XmlIgnore]
		[XmlElement("hookswitchSpecified")]
		public bool HookswitchSpecified { get; set; }

		[XmlElement("lampMode")]
		public bool LampMode { get; set; }

		[XmlIgnore]
		[XmlElement("lampModeSpecified")]
		public bool LampModeSpecified { get; set; }

		[XmlElement("messageWaiting")]
		public bool MessageWaiting { get; set; }

		[XmlIgnore]
		[XmlElement("messageWaitingSpecified")]
		public bool MessageWaitingSpecified { get; set; }

		[XmlElement("microphoneGain")]
		public bool MicrophoneGain { get; set; }

		[XmlIgnore]
		[XmlElement("microphoneGainSpecified")]
		public bool MicrophoneGainSpecified { get; set; }

		[XmlElement("microphoneMute")]
		public bool MicrophoneMute { get; set; }

		[XmlIgnore]
		[XmlElement("microphoneMuteSpecified")]
		public bool MicrophoneMuteSpecified { get; set; }

		[XmlElement("ringerStatus")]
		public bool RingerStatus { get; set; }

		[XmlIgnore]
		[XmlElement("ringerStatusSpecified")]
		public bool RingerStatusSpecified { get; set; }

		[XmlElement("speakerMute")]
		public bool SpeakerMute { get; set; }

		[XmlIgnore]
		[XmlElement("speakerMuteSpecified")]
		public bool SpeakerMuteSpecified { get; set; }

		[XmlElement("speakerVolume")]
		public bool SpeakerVolume { get; set; }

		[XmlIgnore]
		[XmlElement("speakerVolumeSpecified")]
		public bool SpeakerVolumeSpecified { get; set; }
	}
}
