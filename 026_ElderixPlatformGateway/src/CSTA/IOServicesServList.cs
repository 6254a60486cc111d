using System.Xml.Serialization;
using Csla.Serialization;
using Csla.Data;
using Csla.Properties;
using System;
using System.ComponentModel;
using Csla;

namespace Elderix.PlatformGateway.CSTA
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("IOServicesServList")]
    public class IOServicesServList: EntityBase<IOServicesServList>
  {
        
        private IoRegisterCaps ioRegisterField;
        
        private IoRegisterAbortCaps ioRegisterAbortField;
        
        private IoRegisterCancelCaps ioRegisterCancelField;
        
        private DataPathResumedCaps dataPathResumedField;
        
        private DataPathSuspendedCaps dataPathSuspendedField;
        
        private FastDataCaps fastDataField;
        
        private ResumeDataPathCaps resumeDataPathField;
        
        private SendBroadcastDataCaps sendBroadcastDataField;
        
        private SendDataCaps sendDataField;
        
        private SendMulticastDataCaps sendMulticastDataField;
        
        private StartDataPathCaps startDataPathField;
        
        private StopDataPathCaps stopDataPathField;
        
        private SuspendDataPathCaps suspendDataPathField;
        
        public IOServicesServList() {
            this.IoRegister = new IoRegisterCaps();
            this.IoRegisterAbort = new IoRegisterAbortCaps();
            this.IoRegisterCancel = new IoRegisterCancelCaps();
            this.DataPathResumed = new DataPathResumedCaps();
            this.DataPathSuspended = new DataPathSuspendedCaps();
            this.FastData = new FastDataCaps();
            this.ResumeDataPath = new ResumeDataPathCaps();
            this.SendBroadcastData = new SendBroadcastDataCaps();
            this.SendData = new SendDataCaps();
            this.SendMulticastData = new SendMulticastDataCaps();
            this.StartDataPath = new StartDataPathCaps();
            this.StopDataPath = new StopDataPathCaps();
            this.SuspendDataPath = new SuspendDataPathCaps();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ioRegister")]
        public IoRegisterCaps IoRegister {
            get {
                return this.ioRegisterField;
            }
            set {
                this.ioRegisterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ioRegisterAbort")]
        public IoRegisterAbortCaps IoRegisterAbort {
            get {
                return this.ioRegisterAbortField;
            }
            set {
                this.ioRegisterAbortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ioRegisterCancel")]
        public IoRegisterCancelCaps IoRegisterCancel {
            get {
                return this.ioRegisterCancelField;
            }
            set {
                this.ioRegisterCancelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dataPathResumed")]
        public DataPathResumedCaps DataPathResumed {
            get {
                return this.dataPathResumedField;
            }
            set {
                this.dataPathResumedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dataPathSuspended")]
        public DataPathSuspendedCaps DataPathSuspended {
            get {
                return this.dataPathSuspendedField;
            }
            set {
                this.dataPathSuspendedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("fastData")]
        public FastDataCaps FastData {
            get {
                return this.fastDataField;
            }
            set {
                this.fastDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("resumeDataPath")]
        public ResumeDataPathCaps ResumeDataPath {
            get {
                return this.resumeDataPathField;
            }
            set {
                this.resumeDataPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sendBroadcastData")]
        public SendBroadcastDataCaps SendBroadcastData {
            get {
                return this.sendBroadcastDataField;
            }
            set {
                this.sendBroadcastDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sendData")]
        public SendDataCaps SendData {
            get {
                return this.sendDataField;
            }
            set {
                this.sendDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sendMulticastData")]
        public SendMulticastDataCaps SendMulticastData {
            get {
                return this.sendMulticastDataField;
            }
            set {
                this.sendMulticastDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("startDataPath")]
        public StartDataPathCaps StartDataPath {
            get {
                return this.startDataPathField;
            }
            set {
                this.startDataPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stopDataPath")]
        public StopDataPathCaps StopDataPath {
            get {
                return this.stopDataPathField;
            }
            set {
                this.stopDataPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("suspendDataPath")]
        public SuspendDataPathCaps SuspendDataPath {
            get {
                return this.suspendDataPathField;
            }
            set {
                this.suspendDataPathField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("IoRegisterCaps")]
    public class IoRegisterCaps: EntityBase<IoRegisterCaps>
  {
        
        private bool ioDeviceField;
        
        private bool ioDeviceSpecifiedField;
        
        private bool privateDataField;
        
        private bool privateDataSpecifiedField;
        
        private bool privateDataInAckField;
        
        private bool privateDataInAckSpecifiedField;
        
        private bool allIODevicesField;
        
        private bool allIODevicesSpecifiedField;
        
        [System.Xml.Serialization.XmlElementAttribute("ioDevice")]
        public bool IoDevice {
            get {
                return this.ioDeviceField;
            }
            set {
                this.ioDeviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ioDeviceSpecified")]
        public bool IoDeviceSpecified {
            get {
                return this.ioDeviceSpecifiedField;
            }
            set {
                this.ioDeviceSpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData {
            get {
                return this.privateDataField;
            }
            set {
                this.privateDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified {
            get {
                return this.privateDataSpecifiedField;
            }
            set {
                this.privateDataSpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck {
            get {
                return this.privateDataInAckField;
            }
            set {
                this.privateDataInAckField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified {
            get {
                return this.privateDataInAckSpecifiedField;
            }
            set {
                this.privateDataInAckSpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("allIODevices")]
        public bool AllIODevices {
            get {
                return this.allIODevicesField;
            }
            set {
                this.allIODevicesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("allIODevicesSpecified")]
        public bool AllIODevicesSpecified {
            get {
                return this.allIODevicesSpecifiedField;
            }
            set {
                this.allIODevicesSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("IoRegisterAbortCaps")]
    public class IoRegisterAbortCaps: EntityBase<IoRegisterAbortCaps>
  {
        
        private bool privateDataField;
        
        private bool privateDataSpecifiedField;
        
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData {
            get {
                return this.privateDataField;
            }
            set {
                this.privateDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified {
            get {
                return this.privateDataSpecifiedField;
            }
            set {
                this.privateDataSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("IoRegisterCancelCaps")]
    public class IoRegisterCancelCaps: EntityBase<IoRegisterCancelCaps>
  {
        
        private bool privateDataField;
        
        private bool privateDataSpecifiedField;
        
        private bool privateDataInAckField;
        
        private bool privateDataInAckSpecifiedField;
        
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData {
            get {
                return this.privateDataField;
            }
            set {
                this.privateDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified {
            get {
                return this.privateDataSpecifiedField;
            }
            set {
                this.privateDataSpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck {
            get {
                return this.privateDataInAckField;
            }
            set {
                this.privateDataInAckField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified {
            get {
                return this.privateDataInAckSpecifiedField;
            }
            set {
                this.privateDataInAckSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DataPathResumedCaps")]
    public class DataPathResumedCaps: EntityBase<DataPathResumedCaps>
  {
        
        private bool privateDataField;
        
        private bool privateDataSpecifiedField;
        
        private bool privateDataInAckField;
        
        private bool privateDataInAckSpecifiedField;
        
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData {
            get {
                return this.privateDataField;
            }
            set {
                this.privateDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified {
            get {
                return this.privateDataSpecifiedField;
            }
            set {
                this.privateDataSpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck {
            get {
                return this.privateDataInAckField;
            }
            set {
                this.privateDataInAckField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified {
            get {
                return this.privateDataInAckSpecifiedField;
            }
            set {
                this.privateDataInAckSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DataPathSuspendedCaps")]
    public class DataPathSuspendedCaps: EntityBase<DataPathSuspendedCaps>
  {
        
        private bool privateDataField;
        
        private bool privateDataSpecifiedField;
        
        private bool privateDataInAckField;
        
        private bool privateDataInAckSpecifiedField;
        
        [System.Xml.Serialization.XmlElementAttribute("privateData")]
        public bool PrivateData {
            get {
                return this.privateDataField;
            }
            set {
                this.privateDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataSpecified")]
        public bool PrivateDataSpecified {
            get {
                return this.privateDataSpecifiedField;
            }
            set {
                this.privateDataSpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAck")]
        public bool PrivateDataInAck {
            get {
                return this.privateDataInAckField;
            }
            set {
                this.privateDataInAckField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("privateDataInAckSpecified")]
        public bool PrivateDataInAckSpecified {
            get {
                return this.privateDataInAckSpecifiedField;
            }
            set {
                this.privateDataInAckSpecifiedField = value;
            }
        }
    }
}
