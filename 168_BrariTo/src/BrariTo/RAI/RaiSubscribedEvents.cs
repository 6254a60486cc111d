/*
 * Holds subscriptions to five RAI call events and keeps a RaiEventMask in step with them. Each
 * event's flag turns on when its first handler is added and off when its last handler is removed.
 * The delegate fields and the mask are internal, so other code in the assembly can read which
 * events have listeners and invoke the handlers directly. Each event has its own custom add/remove
 * pair, all following the same pattern.
 */
using System;

namespace BrariTo.RAI
{
    public class RaiSubscribedEvents : IRaiSubscribedEvents
    {
        /// <summary>
        /// Each field stays null while its event has no subscribers; internal code raises the event
        /// by invoking the field.
        /// </summary>
        internal EventHandler<RaiCallStartRecordingEventArgs> callStartRecording;
        internal EventHandler<RaiCallStopRecordingEventArgs> callStopRecording;
        internal EventHandler<RaiChannelNameChangeEventArgs> channelNameChange;
        internal EventHandler<RaiCallSuppressionEventArgs> callSuppressionStarted;
        internal EventHandler<RaiCallSuppressionEventArgs> callSuppressionStopped;

        public RaiSubscribedEvents()
        {
            // Built before any accessor runs, so every flag change afterwards comes from the
            // add/remove accessors below.
            EventMask = new RaiEventMask(false);
        }

        /// <summary>
        /// The setter is private and only the constructor assigns it; the accessors change flags on
        /// this same instance.
        /// </summary>
        internal RaiEventMask EventMask { get; private set; }

        #region IRaiSubscribedEvents

        public event EventHandler<RaiCallStartRecordingEventArgs> CallStartRecording
        {
            add
            {
                // The null test runs before the add, so only the first handler sets the flag; a
                // second handler leaves it true.
                if (callStartRecording == null) EventMask.CallStartRecording = true;
                callStartRecording += value;
            }
            remove
            {
                callStartRecording -= value;
                // Delegate removal leaves null only when no handlers remain, so the flag clears on
                // the last removal; removing a handler that was never added changes neither the
                // delegate nor the flag.
                if (callStartRecording == null) EventMask.CallStartRecording = false;
            }
        }

        public event EventHandler<RaiCallStopRecordingEventArgs> CallStopRecording
        {
            add
            {
                if (callStopRecording == null) EventMask.CallStopRecording = true;
                callStopRecording += value;
            }
            remove
            {
                callStopRecording -= value;
                if (callStopRecording == null) EventMask.CallStopRecording = false;
            }
        }

        public event EventHandler<RaiChannelNameChangeEventArgs> ChannelNameChange
        {
            add
            {
                // Same first-in, last-out pattern as CallStartRecording, applied to the channel
                // name flag.
                if (channelNameChange == null) EventMask.ChannelNameChanage = true;
                channelNameChange += value;
            }
            remove
            {
                channelNameChange -= value;
                if (channelNameChange == null) EventMask.ChannelNameChanage = false;
            }
        }

        public event EventHandler<RaiCallSuppressionEventArgs> CallSuppressionStarted
        {
            add
            {
                // Start and stop suppression share one args type but have separate fields and
                // flags, so each can be subscribed alone.
                if (callSuppressionStarted == null) EventMask.CallSuppressionStart = true;
                callSuppressionStarted += value;
            }
            remove
            {
                callSuppressionStarted -= value;
                if (callSuppressionStarted == null) EventMask.CallSuppressionStart = false;
            }
        }

        public event EventHandler<RaiCallSuppressionEventArgs> CallSuppressionStopped
        {
            add
            {

                if (callSuppressionStopped == null) EventMask.CallSuppressionStop = true;
                callSuppressionStopped += value;
            }
            remove
            {
                callSuppressionStopped -= value;
                if (callSuppressionStopped == null) EventMask.CallSuppressionStop = false;
            }
        }

        #endregion
    }
}
