/*
 * Relays messages from a MisyncQueue to subscribers. Each received message raises
 * JobStatusChanged. When the queue then reports empty, FinishedAllJobs is raised too. Start
 * subscribes the handler and begins listening, while Stop only unsubscribes it.
 */
using System;
using System.Diagnostics;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.SyncMessages;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.DataSynchronizationEngine
{
    internal class SynchronizationJobManager
    {
        private readonly MisyncQueue mMisyncQueue;

        public SynchronizationJobManager()
        {
            mMisyncQueue = new MisyncQueue();
        }

        public void Start()
        {
            mMisyncQueue.ReceiveMessage += OnReceiveMessage;
            mMisyncQueue.ListenForMessages();
            Logger.Log(this, Level.Debug, "Job manager listening for events.");
        }

        public void Stop()
        {
            mMisyncQueue.ReceiveMessage -= OnReceiveMessage;
        }

        public event Action<MisyncMessage> JobStatusChanged;
        public event Action FinishedAllJobs;

        private void RaiseFinishedAllJobs()
        {
            if (FinishedAllJobs != null)
                FinishedAllJobs();
        }

        private void OnReceiveMessage(MisyncMessage aMisyncMessage)
        {
            if (JobStatusChanged != null)
                JobStatusChanged(aMisyncMessage);

            // Checked after JobStatusChanged, so subscribers see the last message before the
            // finished event.
            if (mMisyncQueue.IsEmpty())
                RaiseFinishedAllJobs();
        }
    }
}
