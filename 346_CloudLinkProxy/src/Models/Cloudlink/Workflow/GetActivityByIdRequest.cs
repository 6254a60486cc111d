namespace CloudLinkProxy.Models.Cloudlink.Workflow
{
    /// <summary>
    /// CloudLink workflow request of CloudlinkWorkflowWrapper, written from its callers: only the members they use.
    /// </summary>
    public class GetActivityByIdRequest
    {
        public string activityId { get; set; }

        public bool? designer { get; set; }

        public string version { get; set; }
    }
}
