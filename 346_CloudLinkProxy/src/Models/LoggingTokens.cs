using jaltaRen.Framework.Common.Logging;

namespace CloudLinkProxy.Models
{
    /// <summary>
    /// The proxy's logging tokens, one per area its services and middlewares log under.
    /// </summary>
    public static class LoggingTokens
    {
        public static Token Api { get; } = new Token("Api");

        public static Token Debug { get; } = new Token("Debug");

        public static Token Authentication { get; } = new Token("Authentication");

        public static Token Websocket { get; } = new Token("Websocket");

        public static Token WebsocketPublications { get; } = new Token("WebsocketPublications");

        public static Token SyncRead { get; } = new Token("SyncRead");

        public static Token SyncWrite { get; } = new Token("SyncWrite");

        public static Token PresenceServices { get; } = new Token("PresenceServices");
    }
}
