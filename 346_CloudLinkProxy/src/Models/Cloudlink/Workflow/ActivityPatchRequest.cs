namespace CloudLinkProxy.Models.Cloudlink.Workflow
{
    /// <summary>
    /// CloudLink workflow model, written from its callers: only the members they use.
    /// </summary>
    public class ActivityPatchRequest
    {
        public System.Collections.Generic.List<ActivityPatchOperation> Operations { get; set; }
    }
}
