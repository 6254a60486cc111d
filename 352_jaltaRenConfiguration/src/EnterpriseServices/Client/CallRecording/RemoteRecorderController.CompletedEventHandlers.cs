#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Client.CallRecording {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void SupportsManualControlCompletedEventHandler(object aSender, SupportsManualControlCompletedEventArgs aArgs);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void StartRecordingCompletedEventHandler(object aSender, StartRecordingCompletedEventArgs aArgs);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void StopRecordingCompletedEventHandler(object aSender, StopRecordingCompletedEventArgs aArgs);
}

#pragma warning restore 1591
