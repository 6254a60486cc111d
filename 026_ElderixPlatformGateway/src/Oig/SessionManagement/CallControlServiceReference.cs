namespace Elderix.PlatformGateway.Oig.SessionManagement {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SessionServicePortTypeClient : System.ServiceModel.ClientBase<Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType>, Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType {
        
        public SessionServicePortTypeClient() {
        }
        
        public SessionServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SessionServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SessionServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SessionServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.PlatformGateway.Oig.SessionManagement.loginResponse2 Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType.login(Elderix.PlatformGateway.Oig.SessionManagement.loginRequest1 request) {
            return base.Channel.login(request);
        }
        
        public Elderix.PlatformGateway.Oig.SessionManagement.loginResponse login(
                    Elderix.PlatformGateway.Oig.SessionManagement.login login1) {
            Elderix.PlatformGateway.Oig.SessionManagement.loginRequest1 inValue = new Elderix.PlatformGateway.Oig.SessionManagement.loginRequest1();
            inValue.login = login1;
            Elderix.PlatformGateway.Oig.SessionManagement.loginResponse2 retVal = ((Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType)(this)).login(inValue);
            return retVal.loginResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Elderix.PlatformGateway.Oig.SessionManagement.loginResponse2> Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType.loginAsync(Elderix.PlatformGateway.Oig.SessionManagement.loginRequest1 request) {
            return base.Channel.loginAsync(request);
        }
        
        public System.Threading.Tasks.Task<Elderix.PlatformGateway.Oig.SessionManagement.loginResponse2> loginAsync(Elderix.PlatformGateway.Oig.SessionManagement.login login) {
            Elderix.PlatformGateway.Oig.SessionManagement.loginRequest1 inValue = new Elderix.PlatformGateway.Oig.SessionManagement.loginRequest1();
            inValue.login = login;
            return ((Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType)(this)).loginAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.PlatformGateway.Oig.SessionManagement.loginExResponse2 Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType.loginEx(Elderix.PlatformGateway.Oig.SessionManagement.loginExRequest1 request) {
            return base.Channel.loginEx(request);
        }
        
        public Elderix.PlatformGateway.Oig.SessionManagement.loginExResponse loginEx(
                    Elderix.PlatformGateway.Oig.SessionManagement.loginEx loginEx1) {
            Elderix.PlatformGateway.Oig.SessionManagement.loginExRequest1 inValue = new Elderix.PlatformGateway.Oig.SessionManagement.loginExRequest1();
            inValue.loginEx = loginEx1;
            Elderix.PlatformGateway.Oig.SessionManagement.loginExResponse2 retVal = ((Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType)(this)).loginEx(inValue);
            return retVal.loginExResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Elderix.PlatformGateway.Oig.SessionManagement.loginExResponse2> Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType.loginExAsync(Elderix.PlatformGateway.Oig.SessionManagement.loginExRequest1 request) {
            return base.Channel.loginExAsync(request);
        }
        
        public System.Threading.Tasks.Task<Elderix.PlatformGateway.Oig.SessionManagement.loginExResponse2> loginExAsync(Elderix.PlatformGateway.Oig.SessionManagement.loginEx loginEx) {
            Elderix.PlatformGateway.Oig.SessionManagement.loginExRequest1 inValue = new Elderix.PlatformGateway.Oig.SessionManagement.loginExRequest1();
            inValue.loginEx = loginEx;
            return ((Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType)(this)).loginExAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.PlatformGateway.Oig.SessionManagement.authenticateResponse1 Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType.authenticate(Elderix.PlatformGateway.Oig.SessionManagement.authenticateRequest request) {
            return base.Channel.authenticate(request);
        }
        
        public Elderix.PlatformGateway.Oig.SessionManagement.authenticateResponse authenticate(
                    Elderix.PlatformGateway.Oig.SessionManagement.authenticate authenticate1) {
            Elderix.PlatformGateway.Oig.SessionManagement.authenticateRequest inValue = new Elderix.PlatformGateway.Oig.SessionManagement.authenticateRequest();
            inValue.authenticate = authenticate1;
            Elderix.PlatformGateway.Oig.SessionManagement.authenticateResponse1 retVal = ((Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType)(this)).authenticate(inValue);
            return retVal.authenticateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Elderix.PlatformGateway.Oig.SessionManagement.authenticateResponse1> Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType.authenticateAsync(Elderix.PlatformGateway.Oig.SessionManagement.authenticateRequest request) {
            return base.Channel.authenticateAsync(request);
        }
        
        public System.Threading.Tasks.Task<Elderix.PlatformGateway.Oig.SessionManagement.authenticateResponse1> authenticateAsync(Elderix.PlatformGateway.Oig.SessionManagement.authenticate authenticate) {
            Elderix.PlatformGateway.Oig.SessionManagement.authenticateRequest inValue = new Elderix.PlatformGateway.Oig.SessionManagement.authenticateRequest();
            inValue.authenticate = authenticate;
            return ((Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType)(this)).authenticateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.PlatformGateway.Oig.SessionManagement.serviceVersionsResponse1 Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType.serviceVersions(Elderix.PlatformGateway.Oig.SessionManagement.serviceVersionsRequest request) {
            return base.Channel.serviceVersions(request);
        }
        
        public Elderix.PlatformGateway.Oig.SessionManagement.serviceVersionsResponse serviceVersions(
                    Elderix.PlatformGateway.Oig.SessionManagement.serviceVersions serviceVersions1) {
            Elderix.PlatformGateway.Oig.SessionManagement.serviceVersionsRequest inValue = new Elderix.PlatformGateway.Oig.SessionManagement.serviceVersionsRequest();
            inValue.serviceVersions = serviceVersions1;
            Elderix.PlatformGateway.Oig.SessionManagement.serviceVersionsResponse1 retVal = ((Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType)(this)).serviceVersions(inValue);
            return retVal.serviceVersionsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Elderix.PlatformGateway.Oig.SessionManagement.serviceVersionsResponse1> Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType.serviceVersionsAsync(Elderix.PlatformGateway.Oig.SessionManagement.serviceVersionsRequest request) {
            return base.Channel.serviceVersionsAsync(request);
        }
        
        public System.Threading.Tasks.Task<Elderix.PlatformGateway.Oig.SessionManagement.serviceVersionsResponse1> serviceVersionsAsync(Elderix.PlatformGateway.Oig.SessionManagement.serviceVersions serviceVersions) {
            Elderix.PlatformGateway.Oig.SessionManagement.serviceVersionsRequest inValue = new Elderix.PlatformGateway.Oig.SessionManagement.serviceVersionsRequest();
            inValue.serviceVersions = serviceVersions;
            return ((Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType)(this)).serviceVersionsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.PlatformGateway.Oig.SessionManagement.resetSessionTimerResponse2 Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType.resetSessionTimer(Elderix.PlatformGateway.Oig.SessionManagement.resetSessionTimerRequest request) {
            return base.Channel.resetSessionTimer(request);
        }
        
        public Elderix.PlatformGateway.Oig.SessionManagement.resetSessionTimerResponse resetSessionTimer(
                    Elderix.PlatformGateway.Oig.SessionManagement.resetSessionTimer resetSessionTimer1) {
            Elderix.PlatformGateway.Oig.SessionManagement.resetSessionTimerRequest inValue = new Elderix.PlatformGateway.Oig.SessionManagement.resetSessionTimerRequest();
            inValue.resetSessionTimer = resetSessionTimer1;
            Elderix.PlatformGateway.Oig.SessionManagement.resetSessionTimerResponse2 retVal = ((Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType)(this)).resetSessionTimer(inValue);
            return retVal.resetSessionTimerResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Elderix.PlatformGateway.Oig.SessionManagement.resetSessionTimerResponse2> Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType.resetSessionTimerAsync(Elderix.PlatformGateway.Oig.SessionManagement.resetSessionTimerRequest request) {
            return base.Channel.resetSessionTimerAsync(request);
        }
        
        public System.Threading.Tasks.Task<Elderix.PlatformGateway.Oig.SessionManagement.resetSessionTimerResponse2> resetSessionTimerAsync(Elderix.PlatformGateway.Oig.SessionManagement.resetSessionTimer resetSessionTimer) {
            Elderix.PlatformGateway.Oig.SessionManagement.resetSessionTimerRequest inValue = new Elderix.PlatformGateway.Oig.SessionManagement.resetSessionTimerRequest();
            inValue.resetSessionTimer = resetSessionTimer;
            return ((Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType)(this)).resetSessionTimerAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Elderix.PlatformGateway.Oig.SessionManagement.logoutResponse2 Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType.logout(Elderix.PlatformGateway.Oig.SessionManagement.logoutRequest request) {
            return base.Channel.logout(request);
        }
        
        public Elderix.PlatformGateway.Oig.SessionManagement.logoutResponse logout(Elderix.PlatformGateway.Oig.SessionManagement.logout logout1) {
            Elderix.PlatformGateway.Oig.SessionManagement.logoutRequest inValue = new Elderix.PlatformGateway.Oig.SessionManagement.logoutRequest();
            inValue.logout = logout1;
            Elderix.PlatformGateway.Oig.SessionManagement.logoutResponse2 retVal = ((Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType)(this)).logout(inValue);
            return retVal.logoutResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Elderix.PlatformGateway.Oig.SessionManagement.logoutResponse2> Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType.logoutAsync(Elderix.PlatformGateway.Oig.SessionManagement.logoutRequest request) {
            return base.Channel.logoutAsync(request);
        }
        
        public System.Threading.Tasks.Task<Elderix.PlatformGateway.Oig.SessionManagement.logoutResponse2> logoutAsync(Elderix.PlatformGateway.Oig.SessionManagement.logout logout) {
            Elderix.PlatformGateway.Oig.SessionManagement.logoutRequest inValue = new Elderix.PlatformGateway.Oig.SessionManagement.logoutRequest();
            inValue.logout = logout;
            return ((Elderix.PlatformGateway.Oig.SessionManagement.SessionServicePortType)(this)).logoutAsync(inValue);
        }
    }
}

namespace Elderix.PlatformGateway.Oig.CallControl {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://elderix.com/oig/cc/standard/StandardCCService")]
    public class advGetTdmTrunkId : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long sessionIdField;
        
        private long icpIdField;
        
        private int trunkNumField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
                this.RaisePropertyChanged("sessionId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long icpId {
            get {
                return this.icpIdField;
            }
            set {
                this.icpIdField = value;
                this.RaisePropertyChanged("icpId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int trunkNum {
            get {
                return this.trunkNumField;
            }
            set {
                this.trunkNumField = value;
                this.RaisePropertyChanged("trunkNum");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elderix.com/oig/cc")]
    public class restEventMsg : object, System.ComponentModel.INotifyPropertyChanged {
        
        private numberedEventMsg eventMsgField;
        
        private string errorDescriptionField;
        
        private long sessionIdField;
        
        private bool resultField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public numberedEventMsg eventMsg {
            get {
                return this.eventMsgField;
            }
            set {
                this.eventMsgField = value;
                this.RaisePropertyChanged("eventMsg");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string errorDescription {
            get {
                return this.errorDescriptionField;
            }
            set {
                this.errorDescriptionField = value;
                this.RaisePropertyChanged("errorDescription");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
                this.RaisePropertyChanged("sessionId");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
                this.RaisePropertyChanged("result");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elderix.com/oig/cc")]
    public class numberedEventMsg : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string errorDescriptionField;
        
        private eventType eventTypeField;
        
        private bool eventTypeFieldSpecified;
        
        private callEventMsg callEventField;
        
        private featureEventMsg featureEventField;
        
        private systemEventMsg systemEventField;
        
        private bool resultField;
        
        private int eventNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string errorDescription {
            get {
                return this.errorDescriptionField;
            }
            set {
                this.errorDescriptionField = value;
                this.RaisePropertyChanged("errorDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public eventType eventType {
            get {
                return this.eventTypeField;
            }
            set {
                this.eventTypeField = value;
                this.RaisePropertyChanged("eventType");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eventTypeSpecified {
            get {
                return this.eventTypeFieldSpecified;
            }
            set {
                this.eventTypeFieldSpecified = value;
                this.RaisePropertyChanged("eventTypeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public callEventMsg callEvent {
            get {
                return this.callEventField;
            }
            set {
                this.callEventField = value;
                this.RaisePropertyChanged("callEvent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public featureEventMsg featureEvent {
            get {
                return this.featureEventField;
            }
            set {
                this.featureEventField = value;
                this.RaisePropertyChanged("featureEvent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public systemEventMsg systemEvent {
            get {
                return this.systemEventField;
            }
            set {
                this.systemEventField = value;
                this.RaisePropertyChanged("systemEvent");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
                this.RaisePropertyChanged("result");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int eventNumber {
            get {
                return this.eventNumberField;
            }
            set {
                this.eventNumberField = value;
                this.RaisePropertyChanged("eventNumber");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elderix.com/oig/cc")]
    public class callEventMsg : object, System.ComponentModel.INotifyPropertyChanged {
        
        private callEventType typeField;
        
        private bool typeFieldSpecified;
        
        private eventCauseType causeField;
        
        private bool causeFieldSpecified;
        
        private callState callStateField;
        
        private bool callStateFieldSpecified;
        
        private callEventAttributeValue[] callEventAttributeField;
        
        private featuresAllowed[] featuresAllowedField;
        
        private device[] deviceField;
        
        private partyMember[] partyField;
        
        private string accountCodeField;
        
        private accountCodeType accountCodeTypeField;
        
        private bool accountCodeTypeFieldSpecified;
        
        private long localCallIdField;
        
        private long callEventTimeField;
        
        private long objectIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public callEventType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
                this.RaisePropertyChanged("type");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
                this.RaisePropertyChanged("typeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public eventCauseType cause {
            get {
                return this.causeField;
            }
            set {
                this.causeField = value;
                this.RaisePropertyChanged("cause");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool causeSpecified {
            get {
                return this.causeFieldSpecified;
            }
            set {
                this.causeFieldSpecified = value;
                this.RaisePropertyChanged("causeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public callState callState {
            get {
                return this.callStateField;
            }
            set {
                this.callStateField = value;
                this.RaisePropertyChanged("callState");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool callStateSpecified {
            get {
                return this.callStateFieldSpecified;
            }
            set {
                this.callStateFieldSpecified = value;
                this.RaisePropertyChanged("callStateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("callEventAttribute", Order=3)]
        public callEventAttributeValue[] callEventAttribute {
            get {
                return this.callEventAttributeField;
            }
            set {
                this.callEventAttributeField = value;
                this.RaisePropertyChanged("callEventAttribute");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("featuresAllowed", Order=4)]
        public featuresAllowed[] featuresAllowed {
            get {
                return this.featuresAllowedField;
            }
            set {
                this.featuresAllowedField = value;
                this.RaisePropertyChanged("featuresAllowed");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("device", Order=5)]
        public device[] device {
            get {
                return this.deviceField;
            }
            set {
                this.deviceField = value;
                this.RaisePropertyChanged("device");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("party", Order=6)]
        public partyMember[] party {
            get {
                return this.partyField;
            }
            set {
                this.partyField = value;
                this.RaisePropertyChanged("party");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string accountCode {
            get {
                return this.accountCodeField;
            }
            set {
                this.accountCodeField = value;
                this.RaisePropertyChanged("accountCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public accountCodeType accountCodeType {
            get {
                return this.accountCodeTypeField;
            }
            set {
                this.accountCodeTypeField = value;
                this.RaisePropertyChanged("accountCodeType");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accountCodeTypeSpecified {
            get {
                return this.accountCodeTypeFieldSpecified;
            }
            set {
                this.accountCodeTypeFieldSpecified = value;
                this.RaisePropertyChanged("accountCodeTypeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long localCallId {
            get {
                return this.localCallIdField;
            }
            set {
                this.localCallIdField = value;
                this.RaisePropertyChanged("localCallId");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long callEventTime {
            get {
                return this.callEventTimeField;
            }
            set {
                this.callEventTimeField = value;
                this.RaisePropertyChanged("callEventTime");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long objectId {
            get {
                return this.objectIdField;
            }
            set {
                this.objectIdField = value;
                this.RaisePropertyChanged("objectId");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elderix.com/oig/cc")]
    public class callEventAttributeValue : object, System.ComponentModel.INotifyPropertyChanged {
        
        private callEventAttributeNames attributeNameField;
        
        private bool attributeNameFieldSpecified;
        
        private string attributeValueField;
        
        private attributeType attributeTypeField;
        
        private bool attributeTypeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public callEventAttributeNames attributeName {
            get {
                return this.attributeNameField;
            }
            set {
                this.attributeNameField = value;
                this.RaisePropertyChanged("attributeName");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attributeNameSpecified {
            get {
                return this.attributeNameFieldSpecified;
            }
            set {
                this.attributeNameFieldSpecified = value;
                this.RaisePropertyChanged("attributeNameSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string attributeValue {
            get {
                return this.attributeValueField;
            }
            set {
                this.attributeValueField = value;
                this.RaisePropertyChanged("attributeValue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public attributeType attributeType {
            get {
                return this.attributeTypeField;
            }
            set {
                this.attributeTypeField = value;
                this.RaisePropertyChanged("attributeType");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attributeTypeSpecified {
            get {
                return this.attributeTypeFieldSpecified;
            }
            set {
                this.attributeTypeFieldSpecified = value;
                this.RaisePropertyChanged("attributeTypeSpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elderix.com/oig/cc")]
    public class device : object, System.ComponentModel.INotifyPropertyChanged {
        
        private deviceName deviceNameField;
        
        private bool deviceNameFieldSpecified;
        
        private deviceAttributeValue[] deviceAttributeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public deviceName deviceName {
            get {
                return this.deviceNameField;
            }
            set {
                this.deviceNameField = value;
                this.RaisePropertyChanged("deviceName");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deviceNameSpecified {
            get {
                return this.deviceNameFieldSpecified;
            }
            set {
                this.deviceNameFieldSpecified = value;
                this.RaisePropertyChanged("deviceNameSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceAttribute", Order=1)]
        public deviceAttributeValue[] deviceAttribute {
            get {
                return this.deviceAttributeField;
            }
            set {
                this.deviceAttributeField = value;
                this.RaisePropertyChanged("deviceAttribute");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://elderix.com/oig/cc")]
    public class deviceAttributeValue : object, System.ComponentModel.INotifyPropertyChanged {
        
        private deviceAttributeNames attributeNameField;
        
        private bool attributeNameFieldSpecified;
        
        private string attributeValueField;
        
        private attributeType attributeTypeField;
        
        private bool attributeTypeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public deviceAttributeNames attributeName {
            get {
                return this.attributeNameField;
            }
            set {
                this.attributeNameField = value;
                this.RaisePropertyChanged("attributeName");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attributeNameSpecified {
            get {
                return this.attributeNameFieldSpecified;
            }
            set {
                this.attributeNameFieldSpecified = value;
                this.RaisePropertyChanged("attributeNameSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string attributeValue {
            get {
                return this.attributeValueField;
            }
            set {
                this.attributeValueField = value;
                this.RaisePropertyChanged("attributeValue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public attributeType attributeType {
            get {
                return this.attributeTypeField;
            }
            set {
                this.attributeTypeField = value;
                this.RaisePropertyChanged("attributeType");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attributeTypeSpecified {
            get {
                return this.attributeTypeFieldSpecified;
            }
            set {
                this.attributeTypeFieldSpecified = value;
                this.RaisePropertyChanged("attributeTypeSpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
