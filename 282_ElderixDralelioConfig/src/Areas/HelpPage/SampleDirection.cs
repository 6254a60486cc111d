namespace Elderix.DralelioConfig.Areas.HelpPage
{
    /// <summary>
    /// Indicates whether the sample is used for request or response
    /// </summary>
    public enum SampleDirection
    {
        /// <summary>
        /// Request is fixed at 0, so a default value means Request.
        /// </summary>
        Request = 0,
        Response
    }
}
