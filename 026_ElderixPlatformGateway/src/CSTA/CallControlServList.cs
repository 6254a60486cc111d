using System;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CallControlServList")]
    public class CallControlServList : EntityBase<CallControlServList> {

        [System.Xml.Serialization.XmlElementAttribute("acceptCall")]
        public AcceptCallCaps AcceptCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("alternateCall")]
        public AlternateCallCaps AlternateCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("answerCall")]
        public AnswerCallCaps AnswerCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("callBack")]
        public CallBackCaps CallBack {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("callBackMessage")]
        public CallBackMessageCaps CallBackMessage {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("campOnCall")]
        public CampOnCallCaps CampOnCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("clearCall")]
        public ClearCallCaps ClearCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("clearConnection")]
        public ClearConnectionCaps ClearConnection {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("conferenceCall")]
        public ConferenceCallCaps ConferenceCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("consultationCall")]
        public ConsultationCallCaps ConsultationCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("deflectCall")]
        public DeflectCallCaps DeflectCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("dialDigits")]
        public DialDigitsCaps DialDigits {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("directedPickupCall")]
        public DirectedPickupCallCaps DirectedPickupCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("groupPickupCall")]
        public GroupPickupCallCaps GroupPickupCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("holdCall")]
        public HoldCallCaps HoldCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("intrudeCall")]
        public IntrudeCallCaps IntrudeCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("joinCall")]
        public JoinCallCaps JoinCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("makeCall")]
        public MakeCallCaps MakeCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("makeConnection")]
        public MakeConnectionCaps MakeConnection {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("makePredictiveCall")]
        public MakePredictiveCallCaps MakePredictiveCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("parkCall")]
        public ParkCallCaps ParkCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("reconnectCall")]
        public ReconnectCallCaps ReconnectCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("retrieveCall")]
        public RetrieveCallCaps RetrieveCall {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("sendMessage")]
        public SendMessageCaps SendMessage {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("singleStepConference")]
        public SingleStepConferenceCaps SingleStepConference {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("singleStepTransfer")]
        public SingleStepTransferCaps SingleStepTransfer {get;set;}

        [System.Xml.Serialization.XmlElementAttribute("transferCall")]
        public TransferCallCaps TransferCall {get;set;}

        public CallControlServList() {
            TransferCall = new TransferCallCaps();
            SingleStepTransfer = new SingleStepTransferCaps();
            SingleStepConference = new SingleStepConferenceCaps();
            SendMessage = new SendMessageCaps();
            RetrieveCall = new RetrieveCallCaps();
            ReconnectCall = new ReconnectCallCaps();
            ParkCall = new ParkCallCaps();
            MakePredictiveCall = new MakePredictiveCallCaps();
            MakeConnection = new MakeConnectionCaps();
            MakeCall = new MakeCallCaps();
            JoinCall = new JoinCallCaps();
            IntrudeCall = new IntrudeCallCaps();
            HoldCall = new HoldCallCaps();
            GroupPickupCall = new GroupPickupCallCaps();
            DirectedPickupCall = new DirectedPickupCallCaps();
            DialDigits = new DialDigitsCaps();
            DeflectCall = new DeflectCallCaps();
            ConsultationCall = new ConsultationCallCaps();
            ConferenceCall = new ConferenceCallCaps();
            ClearConnection = new ClearConnectionCaps();
            ClearCall = new ClearCallCaps();
            CampOnCall = new CampOnCallCaps();
            CallBackMessage = new CallBackMessageCaps();
            CallBack = new CallBackCaps();
            AnswerCall = new AnswerCallCaps();
            AlternateCall = new AlternateCallCaps();
            AcceptCall = new AcceptCallCaps();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("AcceptCallCaps")]
    public class AcceptCallCaps : EntityBase<AcceptCallCaps> {

        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public bool CorrelatorData {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("correlatorDataSpecified")]
        public bool CorrelatorDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public bool UserData {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("userDataSpecified")]
        public bool UserDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnly")]
        public bool DeviceIDOnly {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("deviceIDOnlySpecified")]
        public bool DeviceIDOnlySpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStep")]
        public bool AckModelMultiStep {get;set;}

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ackModelMultiStepSpecified")]
        public bool AckModelMultiStepSpecified { get; set; }
    }
}
