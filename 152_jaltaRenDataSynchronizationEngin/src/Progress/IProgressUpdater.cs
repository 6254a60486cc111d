using System;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync;

namespace jaltaRen.DataSynchronizationEngine.Progress
{
    /// <summary>
    /// Shared across phases, so ResetCancels must run between phases, or a cancel left over from
    /// one phase stops the next.
    /// </summary>
    public interface IProgressUpdater
    {
        /// <summary>
        /// Phases should be able to use the same updater without it knowing about the earlier cancels.
        /// </summary>
        void ResetCancels();

        /// <summary>
        /// Cancels all the running media jobs.
        /// </summary>
        void CancelJob(bool cancelAllJobs);

        /// <summary>
        /// Returns whether the service was successfully canceled.
        /// </summary>
        bool WasCanceled();

        /// <summary>
        /// A Guid.Empty server id reports a step that is not tied to any media server.
        /// </summary>
        void SendProgressUpdate(Guid mediaServerId, SubPhase.SubPhaseStep step);

        /// <summary>
        /// The exception says whether the job ended with an error; how a null value is treated is
        /// left to the implementer.
        /// </summary>
        void SendFinishedJob(DSYourSite yourSite, Exception exception);

        /// <summary>
        /// Allows percentage based progression through the system.
        /// </summary>
        void SendProgressUpdate(Phase.PhaseStep step);

        /// <summary>
        /// Allows the ability to determine time remaining
        /// </summary>
        void SendProgressUpdate(Phase.PhaseStep step, List<Guid> mediaServerIds, TimeSpan estimatedDuration);
    }
}
