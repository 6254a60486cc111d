namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CallControlServices")]
    public class CallControlServices : EntityBase<CallControlServices> {
        
        [System.Xml.Serialization.XmlElementAttribute("acceptCall")]
        public bool AcceptCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("acceptCallSpecified")]
        [XmlIgnore]
        public bool AcceptCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("alternateCall")]
        public bool AlternateCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("alternateCallSpecified")]
        [XmlIgnore]
        public bool AlternateCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("answerCall")]
        public bool AnswerCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("answerCallSpecified")]
        [XmlIgnore]
        public bool AnswerCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callBack")]
        public bool CallBack { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callBackSpecified")]
        [XmlIgnore]
        public bool CallBackSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callBackMessage")]
        public bool CallBackMessage { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("callBackMessageSpecified")]
        [XmlIgnore]
        public bool CallBackMessageSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("campOnCall")]
        public bool CampOnCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("campOnCallSpecified")]
        [XmlIgnore]
        public bool CampOnCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("clearCall")]
        public bool ClearCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("clearCallSpecified")]
        [XmlIgnore]
        public bool ClearCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("clearConnection")]
        public bool ClearConnection { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("clearConnectionSpecified")]
        [XmlIgnore]
        public bool ClearConnectionSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("conferenceCall")]
        public bool ConferenceCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("conferenceCallSpecified")]
        [XmlIgnore]
        public bool ConferenceCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("consultationCall")]
        public bool ConsultationCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("consultationCallSpecified")]
        [XmlIgnore]
        public bool ConsultationCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deflectCall")]
        public bool DeflectCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deflectCallSpecified")]
        [XmlIgnore]
        public bool DeflectCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("dialDigits")]
        public bool DialDigits { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("dialDigitsSpecified")]
        [XmlIgnore]
        public bool DialDigitsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("directedPickupCall")]
        public bool DirectedPickupCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("directedPickupCallSpecified")]
        [XmlIgnore]
        public bool DirectedPickupCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("groupPickupCall")]
        public bool GroupPickupCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("groupPickupCallSpecified")]
        [XmlIgnore]
        public bool GroupPickupCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("holdCall")]
        public bool HoldCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("holdCallSpecified")]
        [XmlIgnore]
        public bool HoldCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("intrudeCall")]
        public bool IntrudeCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("intrudeCallSpecified")]
        [XmlIgnore]
        public bool IntrudeCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("joinCall")]
        public bool JoinCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("joinCallSpecified")]
        [XmlIgnore]
        public bool JoinCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("makeCall")]
        public bool MakeCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("makeCallSpecified")]
        [XmlIgnore]
        public bool MakeCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("makePredictiveCall")]
        public bool MakePredictiveCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("makePredictiveCallSpecified")]
        [XmlIgnore]
        public bool MakePredictiveCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("parkCall")]
        public bool ParkCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("parkCallSpecified")]
        [XmlIgnore]
        public bool ParkCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("reconnectCall")]
        public bool ReconnectCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("reconnectCallSpecified")]
        [XmlIgnore]
        public bool ReconnectCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("retrieveCall")]
        public bool RetrieveCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("retrieveCallSpecified")]
        [XmlIgnore]
        public bool RetrieveCallSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("sendMessage")]
        public bool SendMessage { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("sendMessageSpecified")]
        [XmlIgnore]
        public bool SendMessageSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("singleStepConference")]
        public bool SingleStepConference { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("singleStepConferenceSpecified")]
        [XmlIgnore]
        public bool SingleStepConferenceSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("singleStepTransfer")]
        public bool SingleStepTransfer { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("singleStepTransferSpecified")]
        [XmlIgnore]
        public bool SingleStepTransferSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("transferCall")]
        public bool TransferCall { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("transferCallSpecified")]
        [XmlIgnore]
        public bool TransferCallSpecified { get; set; }
    }
}
