namespace JalreNo.Admin.Generated.Model
{
    /// <summary>
    /// CloudLink admin model, written from its callers: only the members they use.
    /// </summary>
    public class CloudlinkIdentity
    {
        public string Id { get; set; }

        public CloudLinkProxy.Models.Cloudlink.Workflow.CloudlinkIdentityType? Type { get; set; }
    }
}
