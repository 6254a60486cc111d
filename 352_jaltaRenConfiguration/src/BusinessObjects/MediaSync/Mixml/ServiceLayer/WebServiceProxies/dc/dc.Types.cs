#pragma warning disable 1591

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.dc {
    using System;
    using System.Xml.Serialization;
    
    /// <summary>
    /// The device-control service's answers and arguments. Nothing in the program calls this
    /// service yet, so they carry no more than the result of a command.
    /// </summary>
    [Serializable]
    [SoapType(Namespace="https://www.elderix.com/MiXML/dc")]
    public class CmdResponse {
        
        public Result result { get; set; }
    }
    
    [Serializable]
    [SoapType(Namespace="https://www.elderix.com/MiXML/dc")]
    public class KeyPressedInfo {
    }
    
    [Serializable]
    [SoapType(Namespace="https://www.elderix.com/MiXML/dc")]
    public class ResourceAvailableInfo {
    }
    
    [Serializable]
    [SoapType(Namespace="https://www.elderix.com/MiXML/dc")]
    public class ResourceInfo {
    }
    
    [Serializable]
    [SoapType(Namespace="https://www.elderix.com/MiXML/dc")]
    public class DeviceInfo {
    }
    
    [Serializable]
    [SoapType(Namespace="https://www.elderix.com/MiXML/dc")]
    public class SoftKeyLabel {
    }
    
    [Serializable]
    [SoapType(Namespace="https://www.elderix.com/MiXML/dc")]
    public class AppKeyFeature {
    }
    
    public class RegisterCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal RegisterCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class RegisterAppNameCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal RegisterAppNameCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class UnregisterCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal UnregisterCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class AddDCApplicationNameCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal AddDCApplicationNameCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class GetResourceCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal GetResourceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class GetOptionalResourceCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal GetOptionalResourceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class FreeResourceCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal FreeResourceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class FreeOptionalResourceCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal FreeOptionalResourceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class SetDisplayLineCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal SetDisplayLineCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class ClearAllDisplayCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal ClearAllDisplayCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class ClearDisplayLineCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal ClearDisplayLineCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class SetSoftKeyLabelsCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal SetSoftKeyLabelsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class SetMessageLampCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal SetMessageLampCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class SetLineKeyStateCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal SetLineKeyStateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class SetFeatureIndicatorStateCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal SetFeatureIndicatorStateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class WaitForKeyEventCompletedEventArgs : SoapCompletedEventArgs<KeyPressedInfo> {
        internal WaitForKeyEventCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class QueryResourceAvailableCompletedEventArgs : SoapCompletedEventArgs<ResourceAvailableInfo> {
        internal QueryResourceAvailableCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class WaitForLostResourceCompletedEventArgs : SoapCompletedEventArgs<ResourceInfo> {
        internal WaitForLostResourceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class GetDeviceInfoCompletedEventArgs : SoapCompletedEventArgs<DeviceInfo> {
        internal GetDeviceInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class GoToURLCompletedEventArgs : SoapCompletedEventArgs<CmdResponse> {
        internal GoToURLCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}

#pragma warning restore 1591
