/*
 * Recorder notifications for managed subscriptions; IRaiConnection exposes an instance through its
 * SubscribedEvents property.
 */
namespace BrariTo.RAI
{
    using System;

    public interface IRaiSubscribedEvents
    {
         event EventHandler<RaiCallStartRecordingEventArgs> CallStartRecording;

         event EventHandler<RaiCallStopRecordingEventArgs> CallStopRecording;

         event EventHandler<RaiChannelNameChangeEventArgs> ChannelNameChange;

         /// <summary>
         /// Start and stop share one event-args type, so the event raised tells them apart.
         /// </summary>
         event EventHandler<RaiCallSuppressionEventArgs> CallSuppressionStarted;

         event EventHandler<RaiCallSuppressionEventArgs> CallSuppressionStopped;
    }
}
