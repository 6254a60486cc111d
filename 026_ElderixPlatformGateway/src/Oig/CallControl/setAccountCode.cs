using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.Oig.CallControl
{
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://elderix.com/oig/cc/standard/StandardCCService")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [SerializableAttribute()]
    public class setAccountCode : object, INotifyPropertyChanged {
        
        private long sessionIdField;
        
        private long objectIdField;
        
        private long localCallIdField;
        
        private string accCodeField;
        
        [XmlElementAttribute(Order=0)]
        public long sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
                this.RaisePropertyChanged("sessionId");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public long objectId {
            get {
                return this.objectIdField;
            }
            set {
                this.objectIdField = value;
                this.RaisePropertyChanged("objectId");
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public long localCallId {
            get {
                return this.localCallIdField;
            }
            set {
                this.localCallIdField = value;
                this.RaisePropertyChanged("localCallId");
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public string accCode {
            get {
                return this.accCodeField;
            }
            set {
                this.accCodeField = value;
                this.RaisePropertyChanged("accCode");
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
