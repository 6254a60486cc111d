/*
 * Read-only application configuration: authentication keys, HTTPS requirement, database
 * connection, HTML scrubber options for each channel, link and contact pattern strings, client
 * configuration keys, and chat limits. Only IsReady is writable, so it is the one setting that can
 * change at runtime through this interface. An AuthenticationMode enum sits alongside it, naming
 * the supported login methods.
 */
using System;
using jaltaRen.Framework.Common;

namespace Ccmwa.Services {
    /// <summary>
    /// Login methods: username and password, Windows, or social sign-in.
    /// </summary>
    public enum AuthenticationMode {
        UsernamePassword,
        Windows,
        Social
    }

    public interface IApplicationSettings {
        string AuthApiKey { get; }
        string AuthAppId { get; }
        bool RequireHttps { get; }
        string DatabaseConnectionString { get; }
        string EnterpriseIPAddress { get; }

        #region chat scrubber specific properties

        /// <summary>
        /// Chat channel scrubber settings; the SMS, email and web callback groups below repeat the
        /// same eight members under their own prefix, so the four groups stay parallel.
        /// </summary>
        string ChatHTMLScrubberBlackListTags { get; }
        string ChatHTMLScrubberWhiteListTags { get; }
        string ChatHTMLScrubberWhiteListAttributes { get; }
        bool   ChatHTMLScrubberRemoveOnEventHandlers { get; }
        bool   ChatHTMLScrubberRemoveStyleExpression { get; }
        bool   ChatHTMLScrubberRemoveScriptExpression { get; }
        bool   ChatHTMLScrubberRemoveUnsupportedSrcAndHrefModifiers { get; }
        string ChatHTMLScrubberScrubbedNotificationMessage { get; }

        #endregion chat scrubber specific properties

        #region sms scrubber specific properties    

        string SmsHTMLScrubberBlackListTags { get; }
        string SmsHTMLScrubberWhiteListTags { get; }
        string SmsHTMLScrubberWhiteListAttributes { get; }
        bool   SmsHTMLScrubberRemoveOnEventHandlers { get; }
        bool   SmsHTMLScrubberRemoveStyleExpression { get; }
        bool   SmsHTMLScrubberRemoveScriptExpression { get; }
        bool   SmsHTMLScrubberRemoveUnsupportedSrcAndHrefModifiers { get; }
        string SmsHTMLScrubberScrubbedNotificationMessage { get; }

        #endregion sms scrubber specific properties

        #region email scrubber specific properties

        string EmailHTMLScrubberBlackListTags { get; }
        string EmailHTMLScrubberWhiteListTags { get; }
        string EmailHTMLScrubberWhiteListAttributes { get; }
        bool   EmailHTMLScrubberRemoveOnEventHandlers { get; }
        bool   EmailHTMLScrubberRemoveStyleExpression { get; }
        bool   EmailHTMLScrubberRemoveScriptExpression { get; }
        bool   EmailHTMLScrubberRemoveUnsupportedSrcAndHrefModifiers { get; }
        string EmailHTMLScrubberScrubbedNotificationMessage { get; }

        #endregion email scrubber specific properties

        #region web callback scrubber specific properties

        string WebCallbackHTMLScrubberBlackListTags { get; }
        string WebCallbackHTMLScrubberWhiteListTags { get; }
        string WebCallbackHTMLScrubberWhiteListAttributes { get; }
        bool   WebCallbackHTMLScrubberRemoveOnEventHandlers { get; }
        bool   WebCallbackHTMLScrubberRemoveStyleExpression { get; }
        bool   WebCallbackHTMLScrubberRemoveScriptExpression { get; }
        bool   WebCallbackHTMLScrubberRemoveUnsupportedSrcAndHrefModifiers { get; }
        string WebCallbackHTMLScrubberScrubbedNotificationMessage { get; }

        #endregion web callback scrubber specific properties

        /// <summary>
        /// Pattern strings named Url, Tel, Eml, HashTag and Protocol, plus the embedded content URL
        /// setting; all are plain strings.
        /// </summary>
        string EmbededContentURLs { get; }
        string UrlRegexPattern { get; } 
        string TelRegexPattern { get; }
        string EmlRegexPattern { get; }
        string HashTagPattern { get; }
        string ProtocolRegexPattern { get; }

        #region public client configuration keywords

        /// <summary>
        /// Keys come in default and customer pairs for public chat, agent, supervisor and
        /// contact-us clients, plus one old default for public chat.
        /// </summary>
        string OldDefaultChatPublicClientConfig { get; }
        string DefaultChatPublicClientConfig { get; }
        string CustomerChatPublicClientConfig { get; }
        string DefaultChatAgentClientConfig { get; }
        string CustomerChatAgentClientConfig { get; }
        string DefaultChatSupervisorClientConfig { get; }
        string CustomerChatSupervisorClientConfig { get; }
        string DefaultContactUsClientConfig { get; }
        string CustomerContactUsClientConfig { get; }

        #endregion public client configuration keywords

        /// <summary>
        /// Flags choosing the internal configuration exist only for public chat and contact-us, not
        /// for agent or supervisor clients.
        /// </summary>
        bool UseInternalChatPublicClientConfig { get; }
        bool UseInternalContactUsClientConfig { get; }
        bool UseRelativeUrls { get; }

        bool IsReady { get; set; }

        /// <summary>
        /// Limits: an audit interval as a TimeSpan, the allowed active chat count and the SMS
        /// character maximum.
        /// </summary>
        TimeSpan ActiveChatAuditFrequency { get; }
        int NumberActiveChatsAllowed { get; }
        int MaxSmsCharacters { get; }
    }
}
