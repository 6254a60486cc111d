namespace Elderix.PlatformGateway.Freeswitch.FSSocket
{
    /// <summary>
    /// Written for this build (not in the tree): what FSSocketPlatformConnection's speech detection answers, one
    /// value for each handle it waits on.
    /// </summary>
    public static class ResultCode
    {
        public const int UnknownError = -1;
        public const int SUCCESS = 0;
        public const int RecognitionStopped = 1;
        public const int CallHangupHandle = 2;
        public const int RecognitionFailure = 3;
        public const int RecognitionResponseGeneralTimeoutHandle = 4;
    }
}
