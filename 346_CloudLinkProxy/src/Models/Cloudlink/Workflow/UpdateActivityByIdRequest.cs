namespace CloudLinkProxy.Models.Cloudlink.Workflow
{
    /// <summary>
    /// CloudLink workflow request of CloudlinkWorkflowWrapper, written from its callers: only the members they use.
    /// </summary>
    public class UpdateActivityByIdRequest
    {
        public string activityId { get; set; }

        public ActivityPutRequest body { get; set; }

        public bool? debug { get; set; }
    }
}
