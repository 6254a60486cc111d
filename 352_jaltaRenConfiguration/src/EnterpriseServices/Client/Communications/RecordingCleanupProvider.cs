namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{
    using System;

    /// <summary>
    /// Carries the recording cleanup request between the maintenance task that selects the old
    /// callback recordings (171) and the routing services that delete them from their media folder
    /// (192 RecordingCleanupHelper), as the remote event RecordingCleanupEventArgs names.
    /// </summary>
    public class RecordingCleanupProvider : IDisposable
    {
        private RemoteEventGeneric<RecordingCleanupEventArgs> mSubscription;

        /// <summary>Subscribes to the remote event; removing the handler ends the subscription.</summary>
        public event EventHandler<RecordingCleanupEventArgs> RecordingCleanupEvent
        {
            add { mSubscription = RemoteEventGeneric<RecordingCleanupEventArgs>.SubscribeTo(RecordingCleanupEventArgs.RecordingCleanupEventName, value); }
            remove { Dispose(); }
        }

        public void RaiseRecordingCleanupEvent(RecordingCleanupEventArgs e)
        {
            RemoteEvent.Fire(RecordingCleanupEventArgs.RecordingCleanupEventName, e);
        }

        public void Dispose()
        {
            mSubscription?.Dispose();
            mSubscription = null;
        }
    }
}
