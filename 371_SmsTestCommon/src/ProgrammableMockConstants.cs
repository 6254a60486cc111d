/*
 * Groups fixed string names: five delay settings, a message list, a message, and four message
 * fields (id, body, sender number and send time).
 */
namespace Sms.TestCommon
{
    /// <summary>
    /// Const values are compiled into the code that uses them, so changing one means rebuilding
    /// every assembly that reads it.
    /// </summary>
    public static class ProgrammableMockConstants
    {
        public const string SendDelayName = "SendDelay";
        public const string ConnectDelayName = "ConnectDelay";
        public const string DisconnectDelayName = "DisconnectDelay";
        public const string DownloadMessageListDelayName = "DownloadMessageListDelay";
        public const string RingMessageDelayName = "RingMessageDelay";
        public const string MessageListName = "MessageList";
        public const string MessageName = "Message";
        public const string IdName = "Id";
        public const string BodyName = "Body";
        public const string FromNumberName = "FromNumber";
        public const string TimeToSendName = "TimeToSend";
    }
}
