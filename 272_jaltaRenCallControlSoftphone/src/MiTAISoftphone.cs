using System.Threading;
using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Common;

namespace jaltaRen.CallControl.Softphone
{
    /// <summary>
    /// When a callback is raised on the completion of an asynchronous call, this provides the type for the callback
    /// </summary>
    public delegate void MitaiCompletionCallBack(IMiTAIReturn arg);

    /// <summary>
    /// General delegate signatures for methods to specify for return
    /// </summary>
    internal delegate void ReconnectCallback();
}
