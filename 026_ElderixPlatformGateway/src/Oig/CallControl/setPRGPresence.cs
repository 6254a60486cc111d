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
    public class setPRGPresence : object, INotifyPropertyChanged {
        
        private long sessionIdField;
        
        private long objectIdField;
        
        private bool presenceValueField;
        
        private string pRGDnField;
        
        private string invokerDnField;
        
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
        public bool presenceValue {
            get {
                return this.presenceValueField;
            }
            set {
                this.presenceValueField = value;
                this.RaisePropertyChanged("presenceValue");
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public string PRGDn {
            get {
                return this.pRGDnField;
            }
            set {
                this.pRGDnField = value;
                this.RaisePropertyChanged("PRGDn");
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public string invokerDn {
            get {
                return this.invokerDnField;
            }
            set {
                this.invokerDnField = value;
                this.RaisePropertyChanged("invokerDn");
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
