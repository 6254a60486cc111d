using System.CodeDom.Compiler;

namespace jaltaRen.EnterpriseServices.Client.CallRecording
{
    [GeneratedCode("System.Web.Services", "2.0.50727.3053")]
    public delegate void StartRecordingCompletedEventHandler(
        object aSender,
        StartRecordingCompletedEventArgs aArgs);
}
