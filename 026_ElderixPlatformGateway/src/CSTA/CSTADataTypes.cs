namespace Elderix.PlatformGateway.CSTA {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DoNotDisturbCaps")]
    public class DoNotDisturbCaps : EntityBase<DoNotDisturbCaps> {
        [System.Xml.Serialization.XmlElementAttribute("callOriginationParameter")]
        public bool CallOriginationParameter {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callOriginationParameterSpecified")]
        public bool CallOriginationParameterSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callOriginationInternal")]
        public bool CallOriginationInternal {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callOriginationInternalSpecified")]
        public bool CallOriginationInternalSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callOriginationExternal")]
        public bool CallOriginationExternal {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callOriginationExternalSpecified")]
        public bool CallOriginationExternalSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callingDeviceList")]
        public bool CallingDeviceList {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("callingDeviceListSpecified")]
        public bool CallingDeviceListSpecified {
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
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("ForwardingCaps")]
    public class ForwardingCaps : EntityBase<ForwardingCaps> {
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeBusy")]
        public bool ForwardingTypeBusy {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeBusySpecified")]
        public bool ForwardingTypeBusySpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeBusyInt")]
        public bool ForwardingTypeBusyInt {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeBusyIntSpecified")]
        public bool ForwardingTypeBusyIntSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeBusyExt")]
        public bool ForwardingTypeBusyExt {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeBusyExtSpecified")]
        public bool ForwardingTypeBusyExtSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeDND")]
        public bool ForwardingTypeDND {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeDNDSpecified")]
        public bool ForwardingTypeDNDSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeDNDInt")]
        public bool ForwardingTypeDNDInt {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeDNDIntSpecified")]
        public bool ForwardingTypeDNDIntSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeDNDExt")]
        public bool ForwardingTypeDNDExt {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeDNDExtSpecified")]
        public bool ForwardingTypeDNDExtSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeNoAns")]
        public bool ForwardingTypeNoAns {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeNoAnsSpecified")]
        public bool ForwardingTypeNoAnsSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeNoAnsInt")]
        public bool ForwardingTypeNoAnsInt {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeNoAnsIntSpecified")]
        public bool ForwardingTypeNoAnsIntSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeNoAnsExt")]
        public bool ForwardingTypeNoAnsExt {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeNoAnsExtSpecified")]
        public bool ForwardingTypeNoAnsExtSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeImmediate")]
        public bool ForwardingTypeImmediate {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeImmediateSpecified")]
        public bool ForwardingTypeImmediateSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeImmInt")]
        public bool ForwardingTypeImmInt {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeImmIntSpecified")]
        public bool ForwardingTypeImmIntSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeImmExt")]
        public bool ForwardingTypeImmExt {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardingTypeImmExtSpecified")]
        public bool ForwardingTypeImmExtSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forwardTo")]
        public bool ForwardTo {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardToSpecified")]
        public bool ForwardToSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forwardDefaultTypeAndDN")]
        public bool ForwardDefaultTypeAndDN {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardDefaultTypeAndDNSpecified")]
        public bool ForwardDefaultTypeAndDNSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forwardDefaultType")]
        public bool ForwardDefaultType {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardDefaultTypeSpecified")]
        public bool ForwardDefaultTypeSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forwardDefaultDN")]
        public bool ForwardDefaultDN {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("forwardDefaultDNSpecified")]
        public bool ForwardDefaultDNSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ringCount")]
        public bool RingCount {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ringCountSpecified")]
        public bool RingCountSpecified {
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
        
        [System.Xml.Serialization.XmlElementAttribute("ringDuration")]
        public bool RingDuration {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ringDurationSpecified")]
        public bool RingDurationSpecified {
            get;
            set;
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("PresenceStateEventCaps")]
    public class PresenceStateEventCaps : EntityBase<PresenceStateEventCaps> {
        [System.Xml.Serialization.XmlElementAttribute("fromTime")]
        public bool FromTime {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("fromTimeSpecified")]
        public bool FromTimeSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("untilTime")]
        public bool UntilTime {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("untilTimeSpecified")]
        public bool UntilTimeSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("place")]
        public bool Place {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("placeSpecified")]
        public bool PlaceSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("mood")]
        public bool Mood {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("moodSpecified")]
        public bool MoodSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("namedPresenceState")]
        public bool NamedPresenceState {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("namedPresenceStateSpecified")]
        public bool NamedPresenceStateSpecified {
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
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("RouteingModeCaps")]
    public class RouteingModeCaps : EntityBase<RouteingModeCaps> {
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
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DeviceMaintEvtsList")]
    public class DeviceMaintEvtsList : EntityBase<DeviceMaintEvtsList> {
        public DeviceMaintEvtsList() {
            this.BackInService = new BackInServiceCaps();
            this.DeviceCapsChanged = new DeviceCapsChangedCaps();
            this.OutOfService = new OutOfServiceCaps();
            this.PartiallyInService = new PartiallyInServiceCaps();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("backInService")]
        public BackInServiceCaps BackInService {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceCapsChanged")]
        public DeviceCapsChangedCaps DeviceCapsChanged {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("outOfService")]
        public OutOfServiceCaps OutOfService {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("partiallyInService")]
        public PartiallyInServiceCaps PartiallyInService {
            get;
            set;
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("BackInServiceCaps")]
    public class BackInServiceCaps : EntityBase<BackInServiceCaps> {
        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public bool Cause {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("causeSpecified")]
        public bool CauseSpecified {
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
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DeviceCapsChangedCaps")]
    public class DeviceCapsChangedCaps : EntityBase<DeviceCapsChangedCaps> {
        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public bool Cause {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("causeSpecified")]
        public bool CauseSpecified {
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
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("OutOfServiceCaps")]
    public class OutOfServiceCaps : EntityBase<OutOfServiceCaps> {
        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public bool Cause {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("causeSpecified")]
        public bool CauseSpecified {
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
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("PartiallyInServiceCaps")]
    public class PartiallyInServiceCaps : EntityBase<PartiallyInServiceCaps> {
        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public bool Cause {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("causeSpecified")]
        public bool CauseSpecified {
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
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("VoiceEvtsList")]
    public class VoiceEvtsList : EntityBase<VoiceEvtsList> {
        public VoiceEvtsList() {
            this.BookmarkReached = new BookmarkReachedCaps();
            this.Completed = new CompletedCaps();
            this.DtmfDetected = new DtmfDetectedCaps();
            this.Emptied = new EmptiedCaps();
            this.InterruptionDetected = new InterruptionDetectedCaps();
            this.NotRecognized = new NotRecognizedCaps();
            this.Play = new PlayCaps();
            this.Recognized = new RecognizedCaps();
            this.Record = new RecordCaps();
            this.ReviewEvent = new ReviewEventCaps();
            this.Started = new StartedCaps();
            this.SilenceTimeoutExpired = new SilenceTimeoutExpiredCaps();
            this.SpeechDetected = new SpeechDetectedCaps();
            this.StopEvent = new StopEventCaps();
            this.SuspendPlay = new SuspendPlayCaps();
            this.SuspendRecord = new SuspendRecordCaps();
            this.VoiceAttribChanged = new VoiceAttribChangedCaps();
            this.VoiceErrorOccurred = new VoiceErrorOccurredCaps();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bookmarkReached")]
        public BookmarkReachedCaps BookmarkReached {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("completed")]
        public CompletedCaps Completed {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dtmfDetected")]
        public DtmfDetectedCaps DtmfDetected {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("emptied")]
        public EmptiedCaps Emptied {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("interruptionDetected")]
        public InterruptionDetectedCaps InterruptionDetected {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("notRecognized")]
        public NotRecognizedCaps NotRecognized {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("play")]
        public PlayCaps Play {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("recognized")]
        public RecognizedCaps Recognized {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("record")]
        public RecordCaps Record {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("reviewEvent")]
        public ReviewEventCaps ReviewEvent {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("started")]
        public StartedCaps Started {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("silenceTimeoutExpired")]
        public SilenceTimeoutExpiredCaps SilenceTimeoutExpired {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("speechDetected")]
        public SpeechDetectedCaps SpeechDetected {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stopEvent")]
        public StopEventCaps StopEvent {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("suspendPlay")]
        public SuspendPlayCaps SuspendPlay {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("suspendRecord")]
        public SuspendRecordCaps SuspendRecord {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("voiceAttribChanged")]
        public VoiceAttribChangedCaps VoiceAttribChanged {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("voiceErrorOccurred")]
        public VoiceErrorOccurredCaps VoiceErrorOccurred {
            get;
            set;
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("BookmarkReachedCaps")]
    public class BookmarkReachedCaps : EntityBase<BookmarkReachedCaps> {
        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public bool Resource {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("resourceSpecified")]
        public bool ResourceSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public bool Cause {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("causeSpecified")]
        public bool CauseSpecified {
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
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CompletedCaps")]
    public class CompletedCaps : EntityBase<CompletedCaps> {
        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public bool Resource {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("resourceSpecified")]
        public bool ResourceSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public bool Cause {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("causeSpecified")]
        public bool CauseSpecified {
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
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DtmfDetectedCaps")]
    public class DtmfDetectedCaps : EntityBase<DtmfDetectedCaps> {
        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public bool Resource {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("resourceSpecified")]
        public bool ResourceSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public bool Cause {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("causeSpecified")]
        public bool CauseSpecified {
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
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("EmptiedCaps")]
    public class EmptiedCaps : EntityBase<EmptiedCaps> {
        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public bool Resource {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("resourceSpecified")]
        public bool ResourceSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public bool Cause {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("causeSpecified")]
        public bool CauseSpecified {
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
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("InterruptionDetectedCaps")]
    public class InterruptionDetectedCaps : EntityBase<InterruptionDetectedCaps> {
        [System.Xml.Serialization.XmlElementAttribute("resource")]
        public bool Resource {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("resourceSpecified")]
        public bool ResourceSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("cause")]
        public bool Cause {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("causeSpecified")]
        public bool CauseSpecified {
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
    }
}
