namespace CloudLinkProxy.Models.Cloudlink.Workflow
{
    /// <summary>
    /// CloudLink workflow model, written from its callers: only the members they use.
    /// </summary>
    public class ActivityPartial
    {
        public string Id { get; set; }

        public string DisplayName { get; set; }

        public System.DateTime? CreatedOn { get; set; }

        public System.DateTime? LastModifiedOn { get; set; }

        public string LastModifiedBy { get; set; }
    }
}
