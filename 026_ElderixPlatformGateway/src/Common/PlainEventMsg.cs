// Written for this build (Elderix.PlatformGateway.Common is not in the tree): one message read from a
// switch socket, as the socket data parsers fill it piece by piece and hand it on.
namespace Elderix.PlatformGateway.Common
{
    public class PlainEventMsg
    {
        public PlainEventMsg()
        {
            Reset();
        }

        /// <summary>The content type line that opened the message.</summary>
        public string Type { get; set; }

        /// <summary>Declared body length; -2 while no length header has been read, -1 while its value is read.</summary>
        public int ContentLength { get; set; }

        public bool IsContentLengthSet { get; set; }

        public string Body { get; set; }

        /// <summary>Empties the message for the next one.</summary>
        public void Reset()
        {
            Type = string.Empty;
            ContentLength = -2;
            IsContentLengthSet = false;
            Body = string.Empty;
        }
    }
}
