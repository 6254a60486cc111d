namespace Elderix.PlatformGateway.CSTA
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("SystemStatusServList")]
    public class SystemStatusServList : EntityBase<SystemStatusServList> {
        
        [System.Xml.Serialization.XmlElementAttribute("changeSystemStatusFilter")]
        public ChangeSystemStatusFilterCaps ChangeSystemStatusFilter { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("systemRegister")]
        public SystemRegisterCaps SystemRegister { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("systemStatusRegisterAbort")]
        public SystemStatusRegisterAbortCaps SystemStatusRegisterAbort { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("systemStatusRegisterCancel")]
        public SystemStatusRegisterCancelCaps SystemStatusRegisterCancel { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("requestSystemStatus")]
        public RequestSystemStatusCaps RequestSystemStatus { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("systemStatus")]
        public SystemStatusCaps SystemStatus { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("swFunctionCapsChanged")]
        public SwFunctionCapsChangedCaps SwFunctionCapsChanged { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("swFunctionDevicesChanged")]
        public SwFunctionDevicesChangedCaps SwFunctionDevicesChanged { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("getRegistrations")]
        public GetRegistrationsCaps GetRegistrations { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("registrationInfo")]
        public RegistrationInfoCaps RegistrationInfo { get; set; }
        
        public SystemStatusServList() {
            RegistrationInfo = new RegistrationInfoCaps();
            GetRegistrations = new GetRegistrationsCaps();
            SwFunctionDevicesChanged = new SwFunctionDevicesChangedCaps();
            SwFunctionCapsChanged = new SwFunctionCapsChangedCaps();
            SystemStatus = new SystemStatusCaps();
            RequestSystemStatus = new RequestSystemStatusCaps();
            SystemStatusRegisterCancel = new SystemStatusRegisterCancelCaps();
            SystemStatusRegisterAbort = new SystemStatusRegisterAbortCaps();
            SystemRegister = new SystemRegisterCaps();
            ChangeSystemStatusFilter = new ChangeSystemStatusFilterCaps();
        }
    }
}
