using System;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
	public partial class SIPCallScenarioTests : OffboardTesterBase
	{
		#region Data-Setup

		/// <summary>
		/// This custom method sets up a single media server, with a queue, two agent IDs and several account codes.
		/// This configuration is the basis of all SIP call scenario tests.
		/// </summary>
		private void ConfigMultipleAccountCodesMultipleAgents()
		{
			// Setup SIP server node and set its SIP version (1 or 2), IP address and account values.
			base.UseNodeAs(2, "10.46.56.146", "", 0, 0);
			// THIS SIPERA...
			((MediaServer)fsMedia1).PBXType = jaltaRen.Configuration.BusinessObjects.SIP.PbxType.Sipera;
			
			// Create and configure agents.
			base.SetCurrentAgentAs(ref fsAgent2, "1410", "1410@10.46.56.146", "First", "Last");
			// Both agents share the server address from UseNodeAs in their SIP URIs.
			base.SetCurrentAgentAs(ref fsAgent1, "1425", "1425@10.46.56.146", "Alex", "Morgan");

			// Setup the queue.
			base.SetCurrentQueueAs(ref fsQueue1, "3126", "3126", false, 60	);

			// Create account codes
			base.SetAccountCodeAs(ref fsNonCompliant, "-1", "Non Compliant Account Code", true );
			// Codes 100 to 104 are passed false, so only the "-1" code above is set up as
			// non-compliant.
			base.SetAccountCodeAs(ref fs100, "100", "CC 100", false );
			base.SetAccountCodeAs(ref fs101, "101", "CC 101", false );
			base.SetAccountCodeAs(ref fs102, "102", "CC 102", false );
			base.SetAccountCodeAs(ref fs103, "103", "CC 103", false );
			base.SetAccountCodeAs(ref fs104, "104", "CC 104", false );

			// Create agent group that contains the agents.
			Guid agentGroupKey = new Guid("90d0c755-fc8c-4cc5-83dc-c51e0401829a");
			// The group is created under a fixed key, and the queue setup below links that same
			// key to the queue, so both calls must pass the same Guid.
			base.CreateAgentGroup(agentGroupKey, 1, "Agent Group 1");
			// Add agents to the group.
			base.SetupQueueAs(fsQueue1.PKey, agentGroupKey, new Guid[] { fsAgent1.PKey, fsAgent2.PKey },
							  1);

			// Loads the statistics only after the node, agents, queue, account codes and group
			// membership are all set, so every scenario test starts from one finished
			// configuration.
			mStats.Load();
		}

		#endregion
	}
}
