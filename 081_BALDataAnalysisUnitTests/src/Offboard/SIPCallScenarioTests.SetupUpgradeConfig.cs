/*
 * Sets up an upgrade scenario by filling the shared agent and queue fields, creating two agent
 * groups each tied to one queue with fsAgent1 as sole member, then calling mStats.Load.
 */
namespace BAL.DataAnalysis.UnitTests.Offboard
{
    using System;
    using NUnit.Framework;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.UnitTests.Common;
    using jaltaRen.Framework.Common;

    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        private void SetupUpgradeConfig()
        {
            UseNodeAs(2, "10.47.48.21");
            // Passing the fields by ref fills fsAgent1 and fsAgent2; fsAgent2 is put in no queue
            // below.
            SetCurrentAgentAs(ref fsAgent1, "2005", "2005@10.47.48.21", "First", "Last");
            SetCurrentAgentAs(ref fsAgent2, "2001", "2001@10.47.48.219", "Dana", "Whitfield");

            SetCurrentQueueAs(ref fsQueue2, "3105", "3105");
            SetCurrentQueueAs(ref fsQueue1, "3101", "3101");

            Guid lcAGKey = new Guid("B34394E3-26BA-4316-92D0-EB84E92A2E5E");
            CreateAgentGroup(lcAGKey, 105, "AG-Harper");
            // This reads fsQueue2.PKey, so the queue fields must be set first.
            SetupQueueAs(fsQueue2.PKey, lcAGKey, new Guid[] { fsAgent1.PKey }, 1);

            Guid lcSplitSkillAGKey = new Guid("D8F1F8BE-CD93-4E8F-8FF3-0D96ECBB80AC");
            CreateAgentGroup(lcSplitSkillAGKey, 101, "AG-Quinn");
            SetupQueueAs(fsQueue1.PKey, lcSplitSkillAGKey, new Guid[] { fsAgent1.PKey }, 1);

            // This runs last, after every agent, queue and group call.
            mStats.Load();
        }

    }
}
