using jaltaRen.Common;
using jaltaRen.Framework.Common;
using System;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using jaltaRen.Client.CallControl.Mitai;
using jaltaRen.Client.CallControl.Realtime;
using jaltaRen.RTStream.Softphone;
using jaltaRen.Framework;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.CallControl.Events;

namespace jaltaRen.Client.CallControl.Mitai {
    /// <summary>
    /// Delegate for calls to MiTAI.
    /// (Note: there is no actual C/MiTAI involved; this just maintains the same interface as
    /// in the old code.)
    /// </summary>
    /// <param name="arg">Single argument object holding any information to be passed back.</param>
    delegate void MitaiCompletionCallBack(jaltaRen.Interfaces.MiTAI.IMiTAIReturn arg);

    /// <summary>
    /// Delegate for calls to a reconnect method triggered by the connector.
    /// </summary>
    delegate void ReconnectCallback();
}

namespace jaltaRen.Client.CallControl.Realtime {
    /// <summary>
    /// Delegate for calls to MiTAI.
    /// (Note: there is no actual C/MiTAI involved; this just maintains the same interface as
    /// in the old code.)
    /// </summary>
    /// <param name="arg">Single argument object holding any information to be passed back.</param>
    internal delegate void MitaiCompletionCallBack(jaltaRen.Interfaces.MiTAI.IMiTAIReturn arg);

    /// <summary>
    /// Delegate for calls to a reconnect method triggered by the connector.
    /// </summary>
    internal delegate void ReconnectCallback();
}
