namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    using global::System;
    using jaltaRen.Server.Messaging;

    /// <summary>
    /// Provides an interface to a participant that receives
    /// records from the router for tracking.
    /// </summary>
    public interface ITrackingParticipant
    {
        /// <summary>
        /// Gets or sets the record stream.
        /// </summary>
        /// <value>
        /// The record stream.
        /// </value>
        IObservable<EventTrackingRecord> RecordStream { get; }

        /// <summary>
        /// Posts the tracking record.
        /// </summary>
        /// <param name="record">The record.</param>
        void PostTrackingRecord(EventTrackingRecord record);

        /// <summary>
        /// Consume the message of duplicate email received.
        /// </summary>
        /// <param name="message">The duplicate email message</param>
        void Consume(DuplicateEmailMessageRequest message);
    }
}
