namespace Elderix.DralelioConfig.Models.OpenMedia
{
    using Elderix.DralelioConfig.Areas.HelpPage.ModelDescriptions;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    ///  <summary>
    ///  The request to create an interaction in the Contact Center system.
    ///  Most attributes are optional to the caller based on tenant routing configuration.
    ///  </summary>
    [ModelName("OpenMediaRequest")]
    public class OpenMediaRequestModel
    {
        ///  <summary>
        ///  TargetUri is the URL of an optional HTTP endpoint where Contact Center will redirect the customer's web browser when the interaction has assigned to an Agent. If null or not specified the TenantNotificationHandlingSite's TargetUri will be used.
        ///  If the TargetUri of the TenantNotificationHandlingSite is empty, the interaction will not be supported by customer end web preview and history.  
        ///  Varying types of urls can be served based on routing requirements of WAC.
        ///  This parameter behaves opposite to targetUriEmbedded
        ///  </summary>
        [Info("Optional")]
        public string TargetUri { get; set; }
        ///  <summary>
        ///  when set to true, contact center target url is loaded in an iframe by the previewUrl configured in TenantNotificationHandlingSite.
        ///  By default this value is false unless specified explicitly in the request.
        ///  This parameter behaves opposite to targetUri
        ///  </summary>
        [Info("Optional")]
        public bool TargetUriEmbedded { get; set; }
        ///  <summary>
        ///  The URL of an optional HTTP endpoint that the customer user preview page of the interaction will use to obtain a WebMediaAccessToken.  If not specified, the ticketURL designated in the customer's website will be used.
        ///  </summary>
        [Url]
        [Info("Optional")]
        public string PreviewUrl { get; set; }
        ///  <summary>
        ///  The interaction Id external application would prefer.  If not specified the Contact Center system will create one.
        ///  Example: 212121212cf11e4b6fb000c29d39818
        ///  </summary>
        [Info("Optional")]
        public string Id { get; set; }
        ///  <summary>
        ///  A URL to the Agent's Panel that will provide a website visitor access to the interaction.  It can contain optional substitution macros.. In opposition to targetUri, this url can be the exact URL used to load in the visitors' browser. Varying types of urls can be served based on routing requirements of WAC.
        ///  </summary>
        [Url]
        [Info("Optional")]
        public string HistoryUrl { get; set; }
        ///  <summary>
        ///  The site that manages this interaction
        ///  </summary>
        [Info("Optional")]
        public string Tenant { get; set; }
        ///  <summary>
        ///  The starting queue that this interaction will be routed to.  Although the 'Accept' declares caller can specifiy a target 
        ///  MIAU or Queue, only the Queue property is supported.  Specifying a MediaServer or MediaAppServer/MediaAppUnit will result in 
        ///  a 415 HTTP Exception.
        ///  External Example: my_call_queue
        ///  Internal Example: 00000000-0000-0000-0000-000000000001
        ///  </summary>
        [Info("Optional")]
        public string Queue { get; set; }
        ///  <summary>
        ///  Email Only
        ///  The email address of the originator of the email interaction.
        ///  </summary>
        [Info("Optional")]
        public string From { get; set; }
        ///  <summary>
        ///  Email Only
        ///  The email address of the recipient of the email interaction. The application should populate this value with the email address of the TenantNotificationHandlingSite when authoring an AssignEmailRequest to Contact Center.
        ///  </summary>
        [Info("Optional")]
        public string To { get; set; }
        ///  <summary>
        ///  Email Only
        ///  The subject of the email interaction
        ///  </summary>
        [Info("Optional")]
        public string Subject { get; set; }
        ///  <summary>
        ///  This is an communication channel to share data between Contact Center and external applications that can be leveraged by agent scripting.  
        ///  This data is stored as a tuple of key value pairs beignning with the optional prefix "VariableData.".
        ///  The legnth of variableData must be less than 256 Bytes (2048 Bits).
        /// 
        ///  Example: VariableData.CampaignBilling=2017 Dec
        ///  </summary>
        [Info("Optional")]
        public IDictionary<string, string> VariableData { get; set; }
    }
}
