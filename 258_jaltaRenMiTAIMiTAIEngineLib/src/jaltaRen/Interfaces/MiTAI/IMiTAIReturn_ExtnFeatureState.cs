/*
 * Extends the device feature result with extension state: the logged-in agent, make busy, auto
 * answer and message waiting flags, and hot desk user and registration DNs.
 */
using System;
namespace jaltaRen.Interfaces.MiTAI
{
    public interface IMiTAIReturn_ExtnFeatureState : IMiTAIReturn_DeviceFeatureState
    {
        String AgentLoggedIn { get; }
        Boolean IsMakeBusy { get; }
        Boolean IsAutoAnswer { get; }
        Boolean IsMessageWaiting { get; }
        String HotDeskUserDN { get; }
        String RegistrationDN { get; }

    }
}
