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
    public class setDeviceDND : object, INotifyPropertyChanged {
        
        private long sessionIdField;
        
        private long objectIdField;
        
        private bool dndStateField;
        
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
        public bool dndState {
            get {
                return this.dndStateField;
            }
            set {
                this.dndStateField = value;
                this.RaisePropertyChanged("dndState");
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
