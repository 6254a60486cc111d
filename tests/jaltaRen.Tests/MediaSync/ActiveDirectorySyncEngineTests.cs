using System;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync;
using jaltaRen.DataSynchronizationEngine;
using jaltaRen.DataSynchronizationEngine.ActiveDirectory;
using jaltaRen.DataSynchronizationEngine.Progress;
using Xunit;

namespace jaltaRen.Tests.MediaSync
{
    /// <summary>
    /// The Active Directory sync (ActiveDirectorySyncEngine): users and groups that are no longer under any
    /// sync path are removed from the PbxConfig.
    /// </summary>
    public class ActiveDirectorySyncEngineTests
    {
        private class SilentProgress : IProgressUpdater
        {
            public void ResetCancels() { }
            public void CancelJob(bool cancelAllJobs) { }
            public bool WasCanceled() { return false; }
            public void SendProgressUpdate(Guid mediaServerId, SubPhase.SubPhaseStep step) { }
            public void SendFinishedJob(DSYourSite yourSite, Exception exception) { }
            public void SendProgressUpdate(Phase.PhaseStep step) { }
            public void SendProgressUpdate(Phase.PhaseStep step, List<Guid> mediaServerIds, TimeSpan estimatedDuration) { }
        }

        [Fact]
        public void Added_users_and_groups_no_longer_in_the_directory_are_removed()
        {
            var config = new PbxConfig();
            config.ActiveDirectoryUser.FindCreateRow("S-1-5-21-1001");
            config.ActiveDirectoryUser.FindCreateRow("S-1-5-21-1002");
            config.ActiveDirectoryGroup.FindCreateRow("S-1-5-21-2001");
            config.ActiveDirectoryGroup.FindCreateRow("S-1-5-21-2002");
            var engine = new ActiveDirectorySyncEngine();
            engine.CreateMedia(new MediaConnectionInfo { SyncPaths = new List<string>(), SynchronizationOptions = new SynchronizationOptions() });
            engine.SetProgressUpdater(new SilentProgress());

            engine.PopulatePbxConfig(config);

            Assert.Empty(config.ActiveDirectoryUser.Rows);
            Assert.Empty(config.ActiveDirectoryGroup.Rows);
        }
    }
}
