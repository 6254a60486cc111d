namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Gives the snapshot of the call in response to the snapshotCall service
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    public class SnapshotCallResponse : EntityBase<SnapshotCallResponse>
    {
        [XmlElement("crossRefIDorSnapshotData")]
        public SnapshotCallResponseCrossRefIDorSnapshotData CrossRefIDorSnapshotData { get; set; }

        [XmlElement("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics { get; set; }

        [XmlElement("callCharacteristics")]
        public CallCharacteristics CallCharacteristics { get; set; }

        [XmlElement("callingDevice")]
        public CallingDeviceID CallingDevice { get; set; }

        [XmlElement("calledDevice")]
        public CalledDeviceID CalledDevice { get; set; }

        [XmlElement("associatedCallingDevice")]
        public AssociatedCallingDeviceID AssociatedCallingDevice { get; set; }

        [XmlElement("associatedCalledDevice")]
        public AssociatedCalledDeviceID AssociatedCalledDevice { get; set; }

        [XmlElement("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }

        [XmlElement("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }

        [XmlElement("subjectOfCall")]
        public string SubjectOfCall { get; set; }


        [XmlArrayItem("messageInfoItem", IsNullable = false)]
        [XmlArray("messageInfo")]
        public List<MessageInfoItem> MessageInfo { get; set; }


        [XmlElement("languagePreferences")]
        public string LanguagePreferences { get; set; }


        [XmlArrayItem(IsNullable = false)]
        [XmlArray("deviceHistory")]
        public List<DeviceHistoryListItem> DeviceHistory { get; set; }

        [XmlElement("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        public SnapshotCallResponse() :
                base()
        {
            this.Extensions = new CSTACommonArguments();
            this.DeviceHistory = new List<DeviceHistoryListItem>();
            this.MessageInfo = new List<MessageInfoItem>();
            this.CallLinkageData = new CallLinkageData();
            this.CorrelatorData = new CorrelatorData();
            this.AssociatedCalledDevice = new AssociatedCalledDeviceID();
            this.AssociatedCallingDevice = new AssociatedCallingDeviceID();
            this.CalledDevice = new CalledDeviceID();
            this.CallingDevice = new CallingDeviceID();
            this.CallCharacteristics = new CallCharacteristics();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.CrossRefIDorSnapshotData = new SnapshotCallResponseCrossRefIDorSnapshotData();
        }
    }
}
