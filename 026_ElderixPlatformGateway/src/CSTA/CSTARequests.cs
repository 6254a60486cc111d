using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
using System;
using System.Collections.Generic;

namespace Elderix.PlatformGateway.CSTA
{
    #region MakeCallResponse

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class MakeCallResponse : EntityBase<MakeCallResponse>
    {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callingDevice")]
        public ConnectionID CallingDevice { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("initiatedCallInfo")]
        public ConnectionInformation InitiatedCallInfo { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        #region ctor
        public MakeCallResponse()
        {
            this.Extensions = new CSTACommonArguments();
            this.CallLinkageData = new CallLinkageData();
            this.InitiatedCallInfo = new ConnectionInformation();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.CallingDevice = new ConnectionID();
        }
        #endregion
    }

    #endregion

    #region MakeConnection

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class MakeConnection : EntityBase<MakeConnection>
    {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("initiatingDevice")]
        public DeviceID InitiatingDevice { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", ElementName="accountCode")]
        public byte[] AccountCode { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", ElementName="authCode")]
        public byte[] AuthCode { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("autoOriginate")]
        [System.ComponentModel.DefaultValueAttribute(AutoOriginate.prompt)]
        public AutoOriginate AutoOriginate { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("connectionInfo")]
        public ConnectionInformation ConnectionInfo { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public string SubjectOfCall { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", ElementName="maxDevices")]
        public string MaxDevices { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("startTime")]
        public string StartTime { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", ElementName="duration")]
        public string Duration { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        private Nullable<EventCause> _reason;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("reason")]
        public EventCause Reason
        {
            get
            {
                return (this._reason.HasValue ? this._reason.Value : EventCause.aCDBusy);
            }
            set
            {
                this._reason = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("reasonSpecified")]
        public bool ReasonSpecified
        {
            get
            {
                return this._reason.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._reason = default(Nullable<EventCause>);
                }
            }
        }
        
        #region ctor
        public MakeConnection()
        {
            this.Extensions = new CSTACommonArguments();
            this.ConnectionInfo = new ConnectionInformation();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.CallCharacteristics = new CallCharacteristics();
            this.CorrelatorData = new CorrelatorData();
            this.InitiatingDevice = new DeviceID();
            this.AutoOriginate = AutoOriginate.prompt;
        }
        #endregion
    }

    #endregion

    #region MakeConnectionResponse
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class MakeConnectionResponse : EntityBase<MakeConnectionResponse>
    {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("initiatingDevice")]
        public ConnectionID InitiatingDevice { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("initiatedCallInfo")]
        public ConnectionInformation InitiatedCallInfo { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

         #region ctor
        public MakeConnectionResponse()
        {
            this.Extensions = new CSTACommonArguments();
            this.CallLinkageData = new CallLinkageData();
            this.InitiatedCallInfo = new ConnectionInformation();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.InitiatingDevice = new ConnectionID();
        }
        #endregion
    }
    #endregion


    #region MakePredictiveCall

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class MakePredictiveCall : EntityBase<MakePredictiveCall>
    {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callingDevice")]
        public DeviceID CallingDevice { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("calledDirectoryNumber")]
        public DeviceID CalledDirectoryNumber { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("signallingDetection")]
        public SignallingDetection SignallingDetection { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("destinationDetection")]
        [System.Xml.Serialization.XmlArrayItemAttribute("detectionItem", IsNullable=false)]
        public System.Collections.Generic.List<DetectionItem> DestinationDetection { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", ElementName="accountCode")]
        public byte[] AccountCode { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", ElementName="authCode")]
        public byte[] AuthCode { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("autoOriginate")]
        [System.ComponentModel.DefaultValueAttribute(AutoOriginate.prompt)]
        public AutoOriginate AutoOriginate { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alertTime")]
        public long AlertTime { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("alertTimeSpecified")]
        public bool AlertTimeSpecified { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public UserData UserData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public string SubjectOfCall { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        private Nullable<DetectionAction> _defaultAction;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("defaultAction")]
        public DetectionAction DefaultAction
        {
            get
            {
                return (this._defaultAction.HasValue ? this._defaultAction.Value : DetectionAction.clearCalledConnection);
            }
            set
            {
                this._defaultAction = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("defaultActionSpecified")]
        public bool DefaultActionSpecified
        {
            get
            {
                return this._defaultAction.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._defaultAction = default(Nullable<DetectionAction>);
                }
            }
        }

        #region ctor
        public MakePredictiveCall()
        {
            this.Extensions = new CSTACommonArguments();
            this.UserData = new UserData();
            this.CallCharacteristics = new CallCharacteristics();
            this.CorrelatorData = new CorrelatorData();
            this.DestinationDetection = new System.Collections.Generic.List<DetectionItem>();
            this.SignallingDetection = new SignallingDetection();
            this.CalledDirectoryNumber = new DeviceID();
            this.CallingDevice = new DeviceID();
            this.AutoOriginate = Elderix.PlatformGateway.CSTA.AutoOriginate.prompt;
        }
        #endregion

    }

    #endregion

    #region SignallingDetection,DetectionItem

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SignallingDetection")]
    public class SignallingDetection : EntityBase<SignallingDetection>
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("signallingCondition")]
        public SignallingCondition SignallingCondition { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("signallingConditionsAction")]
        public SignallingConditionsAction SignallingConditionsAction { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DetectionItem")]
    public class DetectionItem : EntityBase<DetectionItem>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("destinationCondition")]
        public DestinationCondition DestinationCondition { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("detectionAction")]
        public DetectionAction DetectionAction { get; set; }
    }

    #endregion

    #region MakePredictiveCallResponse

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class MakePredictiveCallResponse : EntityBase<MakePredictiveCallResponse>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("initiatedCall")]
        public ConnectionID InitiatedCall { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("initiatedCallInfo")]
        public ConnectionInformation InitiatedCallInfo { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        #region ctor
        public MakePredictiveCallResponse()
        {
            this.Extensions = new CSTACommonArguments();
            this.CallLinkageData = new CallLinkageData();
            this.InitiatedCallInfo = new ConnectionInformation();
            this.InitiatedCall = new ConnectionID();
        }
        #endregion
    }
    #endregion

    #region ParkCall

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class ParkCall : EntityBase<ParkCall>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("parking")]
        public ConnectionID Parking { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("parkTo")]
        public DeviceID ParkTo { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public string SubjectOfCall { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        #region ctor
        public ParkCall()
        {
            this.Extensions = new CSTACommonArguments();
            this.CorrelatorData = new CorrelatorData();
            this.ParkTo = new DeviceID();
            this.Parking = new ConnectionID();
        }
        #endregion
    }

    #endregion

    #region ParkCallResponse
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class ParkCallResponse : EntityBase<ParkCallResponse>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("parkedTo")]
        public ConnectionID ParkedTo { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callLinkageData")]
        public CallLinkageData CallLinkageData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        #region ctor
        public ParkCallResponse()
        {
            this.Extensions = new CSTACommonArguments();
            this.CallLinkageData = new CallLinkageData();
            this.ParkedTo = new ConnectionID();
        }
        #endregion
    }
    #endregion

    #region ReconnectCall

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class ReconnectCall : EntityBase<ReconnectCall>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("activeCall")]
        public ConnectionID ActiveCall { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("heldCall")]
        public ConnectionID HeldCall { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        #region ctor
        public ReconnectCall()
        {
            this.Extensions = new CSTACommonArguments();
            this.HeldCall = new ConnectionID();
            this.ActiveCall = new ConnectionID();
        }
        #endregion
    }

    #endregion

    #region ReconnectCallResponse

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class ReconnectCallResponse : EntityBase<ReconnectCallResponse>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        #region ctor
        public ReconnectCallResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }
        #endregion
    }
    #endregion

    #region RetrieveCall

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class RetrieveCall : EntityBase<RetrieveCall>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callToBeRetrieved")]
        public ConnectionID CallToBeRetrieved { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        #region ctor
        public RetrieveCall()
        {
            this.Extensions = new CSTACommonArguments();
            this.CallToBeRetrieved = new ConnectionID();
        }
        #endregion
    }

    #endregion

    #region RetrieveCallResponse

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class RetrieveCallResponse : EntityBase<RetrieveCallResponse>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        #region ctor
        public RetrieveCallResponse()
        {
            this.Extensions = new CSTACommonArguments();
        }
        #endregion
    }

    #endregion

    #region SendMessage

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class SendMessage : EntityBase<SendMessage>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callingDevice")]
        public DeviceID CallingDevice { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("destinationDevices")]
        [System.Xml.Serialization.XmlArrayItemAttribute("device", IsNullable=false)]
        public System.Collections.Generic.List<DeviceID> DestinationDevices { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("messageInfo")]
        [System.Xml.Serialization.XmlArrayItemAttribute("messageInfoItem", IsNullable=false)]
        public System.Collections.Generic.List<MessageInfoItem> MessageInfo { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", ElementName="accountCode")]
        public byte[] AccountCode { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", ElementName="authCode")]
        public byte[] AuthCode { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callCharacteristics")]
        public CallCharacteristics CallCharacteristics { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public string SubjectOfCall { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        #region ctor
        public SendMessage()
        {
            this.Extensions = new CSTACommonArguments();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.CallCharacteristics = new CallCharacteristics();
            this.CorrelatorData = new CorrelatorData();
            this.MessageInfo = new System.Collections.Generic.List<MessageInfoItem>();
            this.DestinationDevices = new System.Collections.Generic.List<DeviceID>();
            this.CallingDevice = new DeviceID();
        }
        #endregion
    }

    #endregion

    #region SendMessageResponse

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class SendMessageResponse : EntityBase<SendMessageResponse>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("connectionList")]
        [System.Xml.Serialization.XmlArrayItemAttribute("connection", IsNullable=false)]
        public System.Collections.Generic.List<ConnectionID> ConnectionList { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("mediaCallCharacteristics")]
        public MediaCallCharacteristics MediaCallCharacteristics { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("listOfCallLinkageData")]
        [System.Xml.Serialization.XmlArrayItemAttribute("callLinkageData", IsNullable=false)]
        public System.Collections.Generic.List<CallLinkageData> ListOfCallLinkageData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        #region ctor
        public SendMessageResponse()
        {
            this.Extensions = new CSTACommonArguments();
            this.ListOfCallLinkageData = new System.Collections.Generic.List<CallLinkageData>();
            this.MediaCallCharacteristics = new MediaCallCharacteristics();
            this.ConnectionList = new System.Collections.Generic.List<ConnectionID>();
        }
        #endregion
    }

    #endregion

    #region SingleStepConferenceCall

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class SingleStepConferenceCall : EntityBase<SingleStepConferenceCall>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("activeCall")]
        public ConnectionID ActiveCall { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("deviceToJoin")]
        public DeviceID DeviceToJoin { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("participationType")]
        public ParticipationType ParticipationType { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", ElementName="accountCode")]
        public byte[] AccountCode { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", ElementName="authCode")]
        public byte[] AuthCode { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("correlatorData")]
        public CorrelatorData CorrelatorData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("userData")]
        public UserData UserData { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("subjectOfCall")]
        public string SubjectOfCall { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("languagePreferences")]
        public string LanguagePreferences { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        #region ctor
        public SingleStepConferenceCall()
        {
            this.Extensions = new CSTACommonArguments();
            this.UserData = new UserData();
            this.CorrelatorData = new CorrelatorData();
            this.DeviceToJoin = new DeviceID();
            this.ActiveCall = new ConnectionID();
            this.ParticipationType = ParticipationType.active;
        }
        #endregion
    }

    #endregion

    #region SingleStepConferenceCallResponse

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable=false)]
    public class SingleStepConferenceCallResponse : EntityBase<SingleStepConferenceCallResponse>
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("conferencedCall")]
        public ConnectionID ConferencedCall { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("conferencedCallInfo")]
        public ConnectionInformation ConferencedCallInfo { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("callLinkageDataList")]
        public CallLinkageDataList CallLinkageDataList { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions { get; set; }

        #region ctor
        public SingleStepConferenceCallResponse()
        {
            this.Extensions = new CSTACommonArguments();
            this.CallLinkageDataList = new CallLinkageDataList();
            this.ConferencedCallInfo = new ConnectionInformation();
            this.ConferencedCall = new ConnectionID();
        }
        #endregion
    }

    #endregion
}
