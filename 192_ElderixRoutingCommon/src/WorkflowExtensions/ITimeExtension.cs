namespace Elderix.Routing.Common.WorkflowExtensions
{
    using global::System;

    /// <summary>
    /// Provides methods exposed to the workflow from
    /// the time extension
    /// </summary>
    public interface ITimeExtension
    {
        /// <summary>
        /// Gets the current date time this defaults to UTC date time.
        /// </summary>
        /// <value>
        /// The current time.
        /// </value>
        DateTime CurrentTime { get; }
    }
}
