/*
 * Failure reasons; Security is zero. All later values are numbered by position, so inserting a
 * member shifts every value after it.
 */
namespace Elderix.DralelioConfig.Models
{
    public enum ErrorReason
    {
        Security = 0, Dnd, AgentGroup, FailedRouteHandled, Offline,
        // the reasons that 091 (Elderix.RenvoVik) gives besides
        ChatLogoutFailed, LogoutTimeout, NoMultimediaAgentLicense, NoVoiceAgentLicense, NoVoiceAndMultimediaAgentLicense,
        SilentMonitorAgentNotLoggedIn, SilentMonitorFeatureAccessCodeNotConfigured, SipSilentMonitorAgentNotIdle,
        SipSilentMonitorEscalationWhileOnHold, VoiceLogoutFailed
    }
}
