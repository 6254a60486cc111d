/*
 * Builds a test fixture of one node, three agents and one queue, with an agent group linking the
 * queue to two of the agents, then loads the statistics.
 */
using System;
using jaltaRen.UnitTests.Common;


namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class SIPCallScenarioTests : OffboardTesterBase
    {
        #region Setup: Create Nodes / Sites / Classes / Skills / Agents / Queues

        private void Setup_463947()
        {
            UseNodeAs( 2, "10.47.12.61", "", 0, 0 );
            SetCurrentAgentAs( ref fsAgent1,  "1401", "1401@10.47.12.61", "Alpha", "Alpha" );
            SetCurrentAgentAs( ref fsAgent2,  "1413", "1413@10.47.12.61", "Bravo", "Bravo" );
            SetCurrentAgentAs( ref fsAgent3,  "1422", "1422@10.47.12.61", "Delta", "Delta" );

            SetCurrentQueueAs( ref fsQueue1, "3113", "3113", true, 30 );

            Guid agGroupId1 = new Guid( "883fd6d9-86e8-4fc3-8f36-6909f31c3bd2" );

            CreateAgentGroup( agGroupId1, 1, "Agent Group 1" );

            // Only the second and third agents are attached to the queue through the group, so the
            // first agent exists but belongs to no queue.
            SetupQueueAs( fsQueue1.PKey, agGroupId1,
                new Guid[] {
                    fsAgent2.PKey,
                    fsAgent3.PKey
                }, 1 );

            // Statistics are loaded last, after every node, agent, queue and group above has been
            // set up.
            mStats.Load();
        }

        #endregion
    }
}
