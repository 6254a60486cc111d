/*
 * Tracking participant that discards everything: Track and PostTrackingRecord ignore their
 * records, and Consume ignores its message. RecordStream is null, so nothing can subscribe to
 * tracked events.
 */
using System;
using System.Activities.Tracking;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Server.Messaging;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    public class NullTrackingParticipant : TrackingParticipant, ITrackingParticipant
    {
        public IObservable<EventTrackingRecord> RecordStream => null;

        public void PostTrackingRecord( EventTrackingRecord record)
        {
        }

        protected override void Track( TrackingRecord record, TimeSpan aTimeout )
        {
        }

        public void Consume(DuplicateEmailMessageRequest message )
        {
            
        }
    }
}
