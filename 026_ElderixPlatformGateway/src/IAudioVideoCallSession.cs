namespace Elderix.PlatformGateway
{
    /// <summary>
    /// One audio/video call on a platform (a FreeSWITCH call session among others), as the ACD
    /// conversations hold it. Its members come with the callers that use them (the FreeSWITCH
    /// platform, the ACD conversation manager); the code built so far names only the type.
    /// </summary>
    public interface IAudioVideoCallSession
    {
    }
}
