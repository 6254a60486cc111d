namespace Elderix.Routing.Common.WorkflowExtensions
{
    using System;

    /// <summary>
    /// Bounce Protection Extension
    /// </summary>
    public interface IBounceProtectionExtension
    {
        /// <summary>
        /// Determines whether [should send email] [the specified activity id].
        /// </summary>
        /// <param name="activityId">The activity id.</param>
        /// <param name="toAddresses">To addresses.</param>
        /// <param name="fromAddress">From address.</param>
        /// <returns></returns>
        bool ShouldSendEmail(Guid activityId, string toAddresses, string fromAddress);
    }
}
