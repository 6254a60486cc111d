using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
	[XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
	[XmlRoot("VoiceEvents")]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[GeneratedCode("System.Xml", "4.0.30319.33440")]
	[Serializable]
	public class VoiceEvents : EntityBase<VoiceEvents>
	{
		[XmlElement("bookmarkReached")]
		public bool BookmarkReached { get; set; }

		[XmlIgnore]
		[XmlElement("bookmarkReachedSpecified")]
		public bool BookmarkReachedSpecified { get; set; }

		[XmlElement("completed")]
		public bool Completed { get; set; }

		[XmlIgnore]
		[XmlElement("completedSpecified")]
		public bool CompletedSpecified { get; set; }

		[XmlElement("dtmfDetected")]
		public bool DtmfDetected { get; set; }

		[XmlIgnore]
		[XmlElement("dtmfDetectedSpecified")]
		public bool DtmfDetectedSpecified { get; set; }

		[XmlElement("emptied")]
		public bool Emptied { get; set; }

		[XmlIgnore]
		[XmlElement("emptiedSpecified")]
		public bool EmptiedSpecified { get; set; }

		[XmlElement("interruptionDetected")]
		public bool InterruptionDetected { get; set; }

		[XmlIgnore]
		[XmlElement("interruptionDetectedSpecified")]
		public bool InterruptionDetectedSpecified { get; set; }

		[XmlElement("notRecognized")]
		public bool NotRecognized { get; set; }

		[XmlIgnore]
		[XmlElement("notRecognizedSpecified")]
		public bool NotRecognizedSpecified { get; set; }

		[XmlElement("play")]
		public bool Play { get; set; }

		[XmlIgnore]
		[XmlElement("playSpecified")]
		public bool PlaySpecified { get; set; }

		[XmlElement("recognized")]
		public bool Recognized { get; set; }

		[XmlIgnore]
		[XmlElement("recognizedSpecified")]
		public bool RecognizedSpecified { get; set; }

		[XmlElement("record")]
		public bool Record { get; set; }

		[XmlIgnore]
		[XmlElement("recordSpecified")]
		public bool RecordSpecified { get; set; }

		[XmlElement("review")]
		public bool Review { get; set; }

		[XmlIgnore]
		[XmlElement("reviewSpecified")]
		public bool ReviewSpecified { get; set; }

		[XmlElement("started")]
		public bool Started { get; set; }

		[XmlIgnore]
		[XmlElement("startedSpecified")]
		public bool StartedSpecified { get; set; }

		[XmlElement("silenceTimeoutExpired")]
		public bool SilenceTimeoutExpired { get; set; }

		[XmlIgnore]
		[XmlElement("silenceTimeoutExpiredSpecified")]
		public bool SilenceTimeoutExpiredSpecified { get; set; }

		[XmlElement("speechDetected")]
		public bool SpeechDetected { get; set; }

		[XmlIgnore]
		[XmlElement("speechDetectedSpecified")]
		public bool SpeechDetectedSpecified { get; set; }

		[XmlElement("stop")]
		public bool Stop { get; set; }

		[XmlIgnore]
		[XmlElement("stopSpecified")]
		public bool StopSpecified { get; set; }

		[XmlElement("suspendPlay")]
		public bool SuspendPlay { get; set; }

		[XmlIgnore]
		[XmlElement("suspendPlaySpecified")]
		public bool SuspendPlaySpecified { get; set; }

		[XmlElement("suspendRecord")]
		public bool SuspendRecord { get; set; }

		[XmlIgnore]
		[XmlElement("suspendRecordSpecified")]
		public bool SuspendRecordSpecified { get; set; }

		[XmlElement("voiceAttributesChanged")]
		public bool VoiceAttributesChanged { get; set; }

		[XmlIgnore]
		[XmlElement("voiceAttributesChangedSpecified")]
		public bool VoiceAttributesChangedSpecified { get; set; }

		[XmlElement("voiceErrorOccurred")]
		public bool VoiceErrorOccurred { get; set; }

		[XmlIgnore]
		[XmlElement("voiceErrorOccurredSpecified")]
		public bool VoiceErrorOccurredSpecified { get; set; }
	}
}
