namespace CloudLinkProxy.Areas.HelpPage
{
    /// <summary>
    /// Indicates whether the sample is used for request or response
    /// </summary>
    public enum SampleDirection
    {
        /// <summary>
        /// Request is explicitly zero, so default(SampleDirection) is Request.
        /// </summary>
        Request = 0,
        Response
    }
}
