using System;
using System.Configuration;

namespace Ccmwa.Services
{
    /// <summary>
    /// The site's settings, each read from the appSettings entry of the same name (a missing entry
    /// reads as null, false, 0 or a zero TimeSpan).
    /// </summary>
    public class ApplicationSettings : IApplicationSettings
    {
        public string AuthApiKey { get { return Text("AuthApiKey"); } }
        public string AuthAppId { get { return Text("AuthAppId"); } }
        public bool RequireHttps { get { return Flag("RequireHttps"); } }
        public string DatabaseConnectionString { get { return Text("DatabaseConnectionString"); } }
        public string EnterpriseIPAddress { get { return Text("EnterpriseIPAddress"); } }
        public string ChatHTMLScrubberBlackListTags { get { return Text("ChatHTMLScrubberBlackListTags"); } }
        public string ChatHTMLScrubberWhiteListTags { get { return Text("ChatHTMLScrubberWhiteListTags"); } }
        public string ChatHTMLScrubberWhiteListAttributes { get { return Text("ChatHTMLScrubberWhiteListAttributes"); } }
        public bool ChatHTMLScrubberRemoveOnEventHandlers { get { return Flag("ChatHTMLScrubberRemoveOnEventHandlers"); } }
        public bool ChatHTMLScrubberRemoveStyleExpression { get { return Flag("ChatHTMLScrubberRemoveStyleExpression"); } }
        public bool ChatHTMLScrubberRemoveScriptExpression { get { return Flag("ChatHTMLScrubberRemoveScriptExpression"); } }
        public bool ChatHTMLScrubberRemoveUnsupportedSrcAndHrefModifiers { get { return Flag("ChatHTMLScrubberRemoveUnsupportedSrcAndHrefModifiers"); } }
        public string ChatHTMLScrubberScrubbedNotificationMessage { get { return Text("ChatHTMLScrubberScrubbedNotificationMessage"); } }
        public string SmsHTMLScrubberBlackListTags { get { return Text("SmsHTMLScrubberBlackListTags"); } }
        public string SmsHTMLScrubberWhiteListTags { get { return Text("SmsHTMLScrubberWhiteListTags"); } }
        public string SmsHTMLScrubberWhiteListAttributes { get { return Text("SmsHTMLScrubberWhiteListAttributes"); } }
        public bool SmsHTMLScrubberRemoveOnEventHandlers { get { return Flag("SmsHTMLScrubberRemoveOnEventHandlers"); } }
        public bool SmsHTMLScrubberRemoveStyleExpression { get { return Flag("SmsHTMLScrubberRemoveStyleExpression"); } }
        public bool SmsHTMLScrubberRemoveScriptExpression { get { return Flag("SmsHTMLScrubberRemoveScriptExpression"); } }
        public bool SmsHTMLScrubberRemoveUnsupportedSrcAndHrefModifiers { get { return Flag("SmsHTMLScrubberRemoveUnsupportedSrcAndHrefModifiers"); } }
        public string SmsHTMLScrubberScrubbedNotificationMessage { get { return Text("SmsHTMLScrubberScrubbedNotificationMessage"); } }
        public string EmailHTMLScrubberBlackListTags { get { return Text("EmailHTMLScrubberBlackListTags"); } }
        public string EmailHTMLScrubberWhiteListTags { get { return Text("EmailHTMLScrubberWhiteListTags"); } }
        public string EmailHTMLScrubberWhiteListAttributes { get { return Text("EmailHTMLScrubberWhiteListAttributes"); } }
        public bool EmailHTMLScrubberRemoveOnEventHandlers { get { return Flag("EmailHTMLScrubberRemoveOnEventHandlers"); } }
        public bool EmailHTMLScrubberRemoveStyleExpression { get { return Flag("EmailHTMLScrubberRemoveStyleExpression"); } }
        public bool EmailHTMLScrubberRemoveScriptExpression { get { return Flag("EmailHTMLScrubberRemoveScriptExpression"); } }
        public bool EmailHTMLScrubberRemoveUnsupportedSrcAndHrefModifiers { get { return Flag("EmailHTMLScrubberRemoveUnsupportedSrcAndHrefModifiers"); } }
        public string EmailHTMLScrubberScrubbedNotificationMessage { get { return Text("EmailHTMLScrubberScrubbedNotificationMessage"); } }
        public string WebCallbackHTMLScrubberBlackListTags { get { return Text("WebCallbackHTMLScrubberBlackListTags"); } }
        public string WebCallbackHTMLScrubberWhiteListTags { get { return Text("WebCallbackHTMLScrubberWhiteListTags"); } }
        public string WebCallbackHTMLScrubberWhiteListAttributes { get { return Text("WebCallbackHTMLScrubberWhiteListAttributes"); } }
        public bool WebCallbackHTMLScrubberRemoveOnEventHandlers { get { return Flag("WebCallbackHTMLScrubberRemoveOnEventHandlers"); } }
        public bool WebCallbackHTMLScrubberRemoveStyleExpression { get { return Flag("WebCallbackHTMLScrubberRemoveStyleExpression"); } }
        public bool WebCallbackHTMLScrubberRemoveScriptExpression { get { return Flag("WebCallbackHTMLScrubberRemoveScriptExpression"); } }
        public bool WebCallbackHTMLScrubberRemoveUnsupportedSrcAndHrefModifiers { get { return Flag("WebCallbackHTMLScrubberRemoveUnsupportedSrcAndHrefModifiers"); } }
        public string WebCallbackHTMLScrubberScrubbedNotificationMessage { get { return Text("WebCallbackHTMLScrubberScrubbedNotificationMessage"); } }
        public string EmbededContentURLs { get { return Text("EmbededContentURLs"); } }
        public string UrlRegexPattern { get { return Text("UrlRegexPattern"); } }
        public string TelRegexPattern { get { return Text("TelRegexPattern"); } }
        public string EmlRegexPattern { get { return Text("EmlRegexPattern"); } }
        public string HashTagPattern { get { return Text("HashTagPattern"); } }
        public string ProtocolRegexPattern { get { return Text("ProtocolRegexPattern"); } }
        public string OldDefaultChatPublicClientConfig { get { return Text("OldDefaultChatPublicClientConfig"); } }
        public string DefaultChatPublicClientConfig { get { return Text("DefaultChatPublicClientConfig"); } }
        public string CustomerChatPublicClientConfig { get { return Text("CustomerChatPublicClientConfig"); } }
        public string DefaultChatAgentClientConfig { get { return Text("DefaultChatAgentClientConfig"); } }
        public string CustomerChatAgentClientConfig { get { return Text("CustomerChatAgentClientConfig"); } }
        public string DefaultChatSupervisorClientConfig { get { return Text("DefaultChatSupervisorClientConfig"); } }
        public string CustomerChatSupervisorClientConfig { get { return Text("CustomerChatSupervisorClientConfig"); } }
        public string DefaultContactUsClientConfig { get { return Text("DefaultContactUsClientConfig"); } }
        public string CustomerContactUsClientConfig { get { return Text("CustomerContactUsClientConfig"); } }
        public bool UseInternalChatPublicClientConfig { get { return Flag("UseInternalChatPublicClientConfig"); } }
        public bool UseInternalContactUsClientConfig { get { return Flag("UseInternalContactUsClientConfig"); } }
        public bool UseRelativeUrls { get { return Flag("UseRelativeUrls"); } }
        public bool IsReady { get; set; }
        public TimeSpan ActiveChatAuditFrequency { get { return Span("ActiveChatAuditFrequency"); } }
        public int NumberActiveChatsAllowed { get { return Number("NumberActiveChatsAllowed"); } }
        public int MaxSmsCharacters { get { return Number("MaxSmsCharacters"); } }

        /// <summary>
        /// The avatar hosts that may be requested, "|"-separated absolute URLs.
        /// </summary>
        public string GravatarWhitelist { get { return Text("GravatarWhitelist"); } }

        private static string Text(string name)
        {
            return ConfigurationManager.AppSettings[name];
        }

        private static bool Flag(string name)
        {
            bool value;
            return bool.TryParse(Text(name), out value) && value;
        }

        private static int Number(string name)
        {
            int value;
            return int.TryParse(Text(name), out value) ? value : 0;
        }

        private static TimeSpan Span(string name)
        {
            TimeSpan value;
            return TimeSpan.TryParse(Text(name), out value) ? value : TimeSpan.Zero;
        }
    }
}
