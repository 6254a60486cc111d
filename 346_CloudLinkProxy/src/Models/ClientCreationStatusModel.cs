namespace CloudLinkProxy.Models
{
    /// <summary>
    /// The client creation steps done so far, as ClientCreationService.GetCurrentStatus copies them.
    /// </summary>
    public class ClientCreationStatusModel
    {
        public bool IsCloudlinkAuthenticated { get; set; }

        public bool IsAccountConfigured { get; set; }

        public bool IsCloudlinkClientCreated { get; set; }

        public bool IsCloudlinkClientValidated { get; set; }

        public bool IsCloudlinkClientRegistered { get; set; }

        public bool ProcessFailed { get; set; }

        public string CloudLinkCloud { get; set; }
    }
}
