// Written for this build (Elderix.PlatformGateway.Common is not in the tree): the reply to a CmdBase,
// as the sockets and FSSocketPlatformConnection read it.
namespace Elderix.PlatformGateway.Common
{
    public class CommandReply
    {
        public CommandReply(bool success, string replyMessage)
        {
            ReturnCode = success ? RETURN_CODE.SUCCESS : RETURN_CODE.FAILURE;
            ReplyMessage = replyMessage;
        }

        public RETURN_CODE ReturnCode { get; private set; }
        public string ReplyMessage { get; private set; }
    }

    /// <summary>
    /// Outcome of a switch command. FSHelper.GetReturnCode answers OK where its callers test for
    /// SUCCESS: the two are one outcome. The default value is FAILURE.
    /// </summary>
    public enum RETURN_CODE
    {
        FAILURE,
        SUCCESS,
    }

    /// <summary>Result of a command run through the platform connection: its outcome and reply text.</summary>
    public class JobResponse
    {
        public RETURN_CODE ReturnCode { get; set; }
        public string SerializedData { get; set; }
    }
}
