/*
 * Drives one agent through a fixed sequence of simulated records (login, make-busy,
 * do-not-disturb, an ACD answer, then idle) and checks the result after each one. The checks cover
 * the agent's overriding state, the make-busy code on its associated extension, and the per-state
 * counts in the queue's live snapshot. The steps must run in this order, because each block's
 * expected counts depend on the state left by the records before it.
 */
using System;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	public partial class TestAgentStateChanges:StatisticTesterBase
	{
		
		[Test ]
		public void TestMakeBusyAndDND()
		{
			
			// Only this agent logs in, so every block expects LoggedOut to hold all of the queue's
			// other agents (Agents.Count - 1).
			InjectRecord("1", sim.CreateACDLogin(DateTime.Now,extn.ID ,agent.ID ,0));

            InjectRecord("1", sim.CreateACDSetMKB(DateTime.Now, extn.ID, agent.ID, 1));

            // Make-busy set on an idle agent takes effect at once and shows as LockedOut.
            Assert.AreEqual(AgentStates.LockedOut , agent.GetOverridingState());

			VoiceExtn maintVE=agent.AssocExtn as VoiceExtn;
			Assert.IsNotNull (maintVE);
			Assert.IsNotNull (maintVE.MKBCode );
			// This check reads extn directly, while the later checks read the extension reached
			// through agent.AssocExtn.
			Assert.AreEqual ("1",extn.MKBCode.ID);
			
			Assert.IsTrue (agent.IsMKB);

			// While in make-busy, the agent counts only in the MKB bucket and not in
			// DevicesAvailable or Idle.
			Assert.AreEqual (0,queue.QueueNow .DevicesAvailable.Count);
			Assert.AreEqual (0,queue.QueueNow .Idle .Count);
			Assert.AreEqual (0,queue.QueueNow .ACD .Count);
			Assert.AreEqual (0,queue.QueueNow .NonACD .Count);
			Assert.AreEqual (0,queue.QueueNow .Outbound   .Count);
			Assert.AreEqual (0,queue.QueueNow .DND.Count);
			Assert.AreEqual (1,queue.QueueNow .MKB .Count);
			Assert.AreEqual (queue.Agents .Count-1 ,queue.QueueNow .LoggedOut .Count);
			
			

			// A second make-busy with code 2 replaces the code instead of adding a second entry,
			// so the MKB count stays at 1.
			InjectRecord("1", sim.CreateACDSetMKB(DateTime.Now, extn.ID, agent.ID, 2));
			maintVE=agent.AssocExtn as VoiceExtn;
			Assert.IsNotNull (maintVE);
			Assert.IsNotNull (maintVE.MKBCode );
			Assert.AreEqual ("2",maintVE.MKBCode.ID);
			Assert.IsTrue (agent.IsMKB);

			Assert.AreEqual (0,queue.QueueNow .DevicesAvailable.Count);
			Assert.AreEqual (0,queue.QueueNow .Idle .Count);
			Assert.AreEqual (0,queue.QueueNow .ACD .Count);
			Assert.AreEqual (0,queue.QueueNow .NonACD .Count);
			Assert.AreEqual (0,queue.QueueNow .Outbound   .Count);
			Assert.AreEqual (0,queue.QueueNow .DND.Count);
			Assert.AreEqual (1,queue.QueueNow .MKB .Count);
			Assert.AreEqual (queue.Agents .Count-1 ,queue.QueueNow .LoggedOut .Count);
			
			

			// Removing make-busy puts the agent back in both Idle and DevicesAvailable, and the
			// MKB count drops to 0.
			InjectRecord("1", sim.CreateACDRemoveMKB(DateTime.Now, extn.ID, agent.ID, 0));
			Assert.AreEqual (1,queue.QueueNow .DevicesAvailable.Count);
			Assert.AreEqual (1,queue.QueueNow .Idle .Count);
			Assert.AreEqual (0,queue.QueueNow .ACD .Count);
			Assert.AreEqual (0,queue.QueueNow .NonACD .Count);
			Assert.AreEqual (0,queue.QueueNow .Outbound   .Count);
			Assert.AreEqual (0,queue.QueueNow .DND.Count);
			Assert.AreEqual (0,queue.QueueNow .MKB .Count);
			Assert.AreEqual (queue.Agents .Count-1 ,queue.QueueNow .LoggedOut .Count);
			

			// Do-not-disturb moves the agent out of Idle and DevicesAvailable into the DND bucket
			// alone, in the same way make-busy did.
			InjectRecord("1", sim.CreateACDSetDND(DateTime.Now, extn.ID, agent.ID, 0));
			Assert.AreEqual (0,queue.QueueNow .DevicesAvailable.Count);
			Assert.AreEqual (0,queue.QueueNow .Idle .Count);
			Assert.AreEqual (0,queue.QueueNow .ACD .Count);
			Assert.AreEqual (0,queue.QueueNow .NonACD .Count);
			Assert.AreEqual (0,queue.QueueNow .Outbound   .Count);
			Assert.AreEqual (1,queue.QueueNow .DND.Count);
			Assert.AreEqual (0,queue.QueueNow .MKB .Count);
			Assert.AreEqual (queue.Agents .Count-1 ,queue.QueueNow .LoggedOut .Count);
			
			

			InjectRecord("1", sim.CreateACDRemoveDND(DateTime.Now, extn.ID, agent.ID, 0));
			Assert.AreEqual (1,queue.QueueNow .DevicesAvailable.Count);
			Assert.AreEqual (1,queue.QueueNow .Idle .Count);
			Assert.AreEqual (0,queue.QueueNow .ACD .Count);
			Assert.AreEqual (0,queue.QueueNow .NonACD .Count);
			Assert.AreEqual (0,queue.QueueNow .Outbound   .Count);
			Assert.AreEqual (0,queue.QueueNow .DND.Count);
			Assert.AreEqual (0,queue.QueueNow .MKB .Count);
			Assert.AreEqual (queue.Agents .Count-1 ,queue.QueueNow .LoggedOut .Count);

			// The answer record is keyed by queue.ID rather than extn.ID. During the call the
			// agent counts in ACD and stays in DevicesAvailable, while Idle drops to 0.
			InjectRecord("1", sim.CreateACDAnswerACD (DateTime.Now, queue.ID , agent.ID , 0   ));
			Assert.AreEqual(AgentStates.ACD , agent.GetOverridingState());
			Assert.AreEqual (1,queue.QueueNow .DevicesAvailable.Count);
			Assert.AreEqual (0,queue.QueueNow .Idle .Count);
			Assert.AreEqual (1,queue.QueueNow .ACD .Count);
			Assert.AreEqual (0,queue.QueueNow .NonACD .Count);
			Assert.AreEqual (0,queue.QueueNow .Outbound   .Count);
			Assert.AreEqual (0,queue.QueueNow .DND.Count);
			Assert.AreEqual (0,queue.QueueNow .MKB .Count);
			Assert.AreEqual (queue.Agents .Count-1 ,queue.QueueNow .LoggedOut .Count);
			

			// Make-busy set during an ACD call does not override it. The state stays ACD and the
			// agent stays in the ACD bucket rather than MKB, but IsMKB is already true and
			// DevicesAvailable drops to 0.
			InjectRecord("1", sim.CreateACDSetMKB(DateTime.Now, extn.ID, agent.ID, 1));
			Assert.AreEqual(AgentStates.ACD , agent.GetOverridingState());
			Assert.IsTrue (agent.IsMKB);
			maintVE=agent.AssocExtn as VoiceExtn;
			Assert.IsNotNull (maintVE);
			Assert.IsNotNull (maintVE.MKBCode );
			Assert.AreEqual ("1",maintVE.MKBCode.ID);

			Assert.AreEqual (0,queue.QueueNow .DevicesAvailable.Count);
			Assert.AreEqual (0,queue.QueueNow .Idle .Count);
			Assert.AreEqual (1,queue.QueueNow .ACD .Count);
			Assert.AreEqual (0,queue.QueueNow .NonACD .Count);
			Assert.AreEqual (0,queue.QueueNow .Outbound   .Count);
			Assert.AreEqual (0,queue.QueueNow .DND.Count);
			Assert.AreEqual (0,queue.QueueNow .MKB .Count);
			Assert.AreEqual (queue.Agents .Count-1 ,queue.QueueNow .LoggedOut .Count);
			
			// When the agent goes idle with the Work modifier, the pending make-busy with code 1
			// takes effect: the state becomes LockedOut, ACD falls to 0 and MKB rises to 1.
			InjectRecord("1", sim.CreateACDIdle (DateTime.Now, extn.ID, agent.ID,0, jaltaRen.BAL.DataAnalysis.Interfaces.IdleAgentModifier.Work  ));
			Assert.AreEqual(AgentStates.LockedOut , agent.GetOverridingState());

			Assert.IsTrue (agent.IsMKB);
			maintVE=agent.AssocExtn as VoiceExtn;
			Assert.IsNotNull (maintVE);
			Assert.IsNotNull (maintVE.MKBCode );
			Assert.AreEqual ("1",maintVE.MKBCode.ID);
			
			Assert.AreEqual (0,queue.QueueNow .DevicesAvailable.Count);
			Assert.AreEqual (0,queue.QueueNow .Idle .Count);
			Assert.AreEqual (0,queue.QueueNow .ACD .Count);
			Assert.AreEqual (0,queue.QueueNow .NonACD .Count);
			Assert.AreEqual (0,queue.QueueNow .Outbound   .Count);
			Assert.AreEqual (0,queue.QueueNow .DND.Count);
			Assert.AreEqual (1,queue.QueueNow .MKB .Count);
			Assert.AreEqual (queue.Agents .Count-1 ,queue.QueueNow .LoggedOut .Count);

		}

	}
}
