namespace jaltaRen.Configuration.EnterpriseServices.Messages
{
    /// <summary>
    /// The XML namespaces of the enterprise services' messages and types, by service area; the
    /// values are the ones the services' other messages spell out.
    /// </summary>
    public static class Namespaces
    {
        public static class Communications
        {
            public const string Messages = "http://www.jaltaren.com/es/2005/07/communications/messages/";
            public const string Types = "http://www.jaltaren.com/es/2005/07/communications/types/";
        }
    }
}

namespace jaltaRen.Configuration.EnterpriseServices
{
    /// <summary>
    /// The XML namespace of the configuration service's messages.
    /// </summary>
    public static class NamespaceConstants
    {
        public const string Messages = "http://www.jaltaren.com/es/2005/07/configuration/messages/";
    }

    /// <summary>
    /// The XML namespaces of the configuration service and its messages.
    /// </summary>
    public static class ES_XmlNamespaces
    {
        public const string ConfigurationMessagesNS = "http://www.jaltaren.com/es/2005/07/configuration/messages/";
        public const string ConfigurationWebServiceNS = "http://www.jaltaren.com/es/2005/07/configuration/";
    }
}
