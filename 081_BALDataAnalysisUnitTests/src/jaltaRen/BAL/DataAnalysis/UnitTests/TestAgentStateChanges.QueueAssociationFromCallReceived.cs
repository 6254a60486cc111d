/*
 * Feeds simulated ACD stream records through InjectRecord from StatisticTesterBase, in order, then
 * checks agent state, login status and the extension's associated queue or agent. Every test
 * starts with a refresh record at 08:00 today from Get8Am, and the timestamps of later records are
 * offsets from that base. Several tests build raw records with String.Format from one shared
 * template, filling in the time as HHmmss, the agent ID and a queue's dialable and name, to see
 * which records move the queue association and which leave it alone.
 */
using System;
using NUnit.Framework;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Stream;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
	[TestFixture]
	public partial class TestAgentStateChanges : StatisticTesterBase
	{
		[Test]
		public void WorktimerOnSecondaryLineNotEndedWhenPrimaryLineGoesIdle()
		{
			
			DateTime now = Get8Am();
			this.InjectRecord(sim.CreateRefreshRecord(now));
			this.InjectRecord(sim.CreateACDLogin(now,extn.ID,agent.ID,0));
			this.InjectRecord(sim.CreateACDMakeOutbound(now, extn.ID, agent.ID, 0));
			this.InjectRecord(sim.CreateACDRinging(now.AddSeconds(10),queue.ID, agent.ID, 1));
			this.InjectRecord(sim.CreateACDHold(now.AddSeconds(12), extn.ID, agent.ID, 0));
			this.InjectRecord(sim.CreateACDAnswerNonACD(now.AddSeconds(15), extn.ID, agent.ID, 1));
			this.InjectRecord(sim.CreateACDAnswerACD(now.AddSeconds(15), queue.ID, agent.ID, 1));
			this.InjectRecord(sim.CreateACDWorktimer(now.AddSeconds(60), extn.ID, agent.ID, 0));
			this.InjectRecord(sim.CreateACDHoldAbandon(now.AddSeconds(65), extn.ID, agent.ID, 0));

			Assert.AreEqual(AgentStates.OnAcdCall,this.agent.GetOverridingState());

		}

		[Test]
		public void OverridingStateOfVoiceAgentShiftsIsNotLoggedOutAfterFirstRecordOfTheDayForThatAgent()
		{
		
			DateTime now = Get8Am();

			// No login record is injected here, so the remove-MKB record is the first record of
			// the day for this agent.
			this.InjectRecord(sim.CreateRefreshRecord(now));
			this.InjectRecord(sim.CreateACDRemoveMKB(now, extn.ID, agent.ID, 0));

			Assert.AreEqual(AgentStates.Idle,this.agent.GetOverridingState());
			// Checked at 08:01, one minute after the only injected records.
			Assert.AreEqual(true,agent.IsLoggedIn(Get8Am().AddMinutes(1)),"Agent should be logged in");
			AgentShifts shift = this.agent.ShiftStats;
			Assert.AreEqual(AgentStates.Idle,shift.OverridingState,"VoiceAgentShifts object should be idle");

		}

		[Test]
		public void GarbageExtraCallReceivedDoesntBreakQueueAssociation()
		{
			// Ringing calculation is switched on for the test media server before any record is
			// injected; every queue-association test does this.
			m_stats.GetMedia(this.m_media.MediaID).CalcRinging = true;
			DateTime now = Get8Am();

			// Uses the first queue's dialable and name. The bad record comes from the same
			// template with a few other field values changed, and it leaves the dialable and name
			// positions empty.
			String secondRinging = String.Format("--y{0}|59|1|49|{1}-|305098116|3010|385|10|1159|10|9203|0358252977||1100030323||1116|11131||3|7|9204|{2}|{3}|1100030323||0|7|9204|||||0|1100030323|TEST123|||", now.ToString("HHmmss"), agent.ID, queue.Dialable, queue.Name);
			String badCallReceived = String.Format("--y{0}|61|1|49|{1}-|305098116|3010|217|10|1159|10|9203|0358252977||1100030323||1116|11131||3|7|9204|||1100030323||0|7|9204|||||0|1100030323|TEST123|||", now.ToString("HHmmss"), this.agent.ID);


			this.InjectRecord(sim.CreateRefreshRecord(now));
			this.InjectRecord(sim.CreateACDLogin(now,extn.ID, agent.ID, 0));
			this.InjectRecord(sim.CreateACDRinging(now,queue.ID, agent.ID, 0));
			this.InjectRecord(secondRinging);
			this.InjectRecord(badCallReceived);

			// A record with an empty dialable must leave the extension associated with the
			// original queue.
			Assert.AreEqual(queue,extn.AssocQueue);


		}
		[Test]
		public void CallWithDifferentDialableInCallReceivedSwitchesQueueAssociation()
		{
			m_stats.GetMedia(this.m_media.MediaID).CalcRinging = true;
			DateTime now = Get8Am();

			// The dialable is taken from queue2 but the name from queue. The association ending on
			// queue2 shows that the dialable decides the match.
			String secondRinging = String.Format("--y{0}|59|1|49|{1}-|305098116|3010|385|10|1159|10|9203|0358252977||1100030323||1116|11131||3|7|9204|{2}|{3}|1100030323||0|7|9204|||||0|1100030323|TEST123|||", now.ToString("HHmmss"), agent.ID, queue2.Dialable, queue.Name);

			this.InjectRecord(sim.CreateRefreshRecord(now));
			this.InjectRecord(sim.CreateACDLogin(now,extn.ID, agent.ID, 0));
			this.InjectRecord(sim.CreateACDRinging(now,queue.ID, agent.ID, 0));
			this.InjectRecord(secondRinging);

			Assert.AreEqual(queue2,extn.AssocQueue);
			
		}

		[Test]
		public void CallReceivedWithDialableOnOtherMediaServerUpdatesAssociatedQueue()
		{
			MediaServer media = m_stats.GetMedia(this.m_media.MediaID);
			// Adds a second node in the same cluster as the test media server, plus a queue.
			// m_stats.Load must run after both, or GetDeviceByPkey cannot find the new queue.
			yf.Add3300MiTAINode(Global.YoursiteDS, 2,false,media.Cluster.PKey);
			Guid QueuePkey = yf.AddQueue(Global.YoursiteDS, "P100", "11100");
			m_stats.Load();

			media.CalcRinging = true;
			// The as cast gives null if the device is missing or is not a VoiceQueue. The
			// IsNotNull assert then stops the test with a clear message.
			VoiceQueue MediaTwoQueue = m_stats.GetDeviceByPkey(QueuePkey) as VoiceQueue;
			Assert.IsNotNull(MediaTwoQueue,"Secondary media queue is null");

			DateTime now = Get8Am();

			// The dialable belongs to the queue on the second media server, while the name still
			// comes from the first queue.
			String goodCallReceived = String.Format("--y{0}|59|1|49|{1}-|305098116|3010|385|10|1159|10|9203|0358252977||1100030323||1116|11131||3|7|9204|{2}|{3}|1100030323||0|7|9204|||||0|1100030323|TEST123|||", now.ToString("HHmmss"), agent.ID, MediaTwoQueue.Dialable, queue.Name);

			this.InjectRecord(sim.CreateRefreshRecord(now));
			this.InjectRecord(sim.CreateACDLogin(now,extn.ID, agent.ID, 0));
			this.InjectRecord(sim.CreateACDRinging(now,queue.ID, agent.ID, 0));
			this.InjectRecord(goodCallReceived);

			Assert.AreEqual(MediaTwoQueue,extn.AssocQueue,"Failed to pick up the queue from media 2");
		}
		[Test]
		public void CallReceivedWithDialableOnOtherMediaServerUpdatesAssociatedQueueWhenRingingComesSecond()
		{
			MediaServer media = m_stats.GetMedia(this.m_media.MediaID);
			yf.Add3300MiTAINode(Global.YoursiteDS, 2,false,media.Cluster.PKey);
			Guid QueuePkey = yf.AddQueue(Global.YoursiteDS, "P100", "11100");
			m_stats.Load();

			media.CalcRinging = true;
			VoiceQueue MediaTwoQueue = m_stats.GetDeviceByPkey(QueuePkey) as VoiceQueue;
			Assert.IsNotNull(MediaTwoQueue,"Secondary media queue is null");

			DateTime now = Get8Am();

			String goodCallReceived = String.Format("--y{0}|59|1|49|{1}-|305098116|3010|385|10|1159|10|9203|0358252977||1100030323||1116|11131||3|7|9204|{2}|{3}|1100030323||0|7|9204|||||0|1100030323|TEST123|||", now.ToString("HHmmss"), agent.ID, MediaTwoQueue.Dialable, queue.Name);

			this.InjectRecord(sim.CreateRefreshRecord(now));
			this.InjectRecord(sim.CreateACDLogin(now,extn.ID, agent.ID, 0));
			// This is the previous test with the order swapped: the call-received record comes
			// first. The ringing record on the first queue that follows must not take the
			// association back.
			this.InjectRecord(goodCallReceived);
			this.InjectRecord(sim.CreateACDRinging(now,queue.ID, agent.ID, 0));
			
			Assert.AreEqual(MediaTwoQueue,extn.AssocQueue,"Failed to pick up the queue from media 2");
		}
		[Test]
		public void ExtraCallReceivedDoesntBreakQueueAssociationToQueueOnSecondMediaServer()
		{
			MediaServer media = m_stats.GetMedia(this.m_media.MediaID);
			yf.Add3300MiTAINode(Global.YoursiteDS, 2,false,media.Cluster.PKey);
			Guid QueuePkey = yf.AddQueue(Global.YoursiteDS, "P100", "11100");
			m_stats.Load();

			media.CalcRinging = true;
			VoiceQueue MediaTwoQueue = m_stats.GetDeviceByPkey(QueuePkey) as VoiceQueue;
			Assert.IsNotNull(MediaTwoQueue,"Secondary media queue is null");

			DateTime now = Get8Am();

			String secondRinging = String.Format("--y{0}|59|1|49|{1}-|305098116|3010|385|10|1159|10|9203|0358252977||1100030323||1116|11131||3|7|9204|{2}|{3}|1100030323||0|7|9204|||||0|1100030323|TEST123|||", now.ToString("HHmmss"), agent.ID, MediaTwoQueue.Dialable, queue.Name);
			// This has the same empty dialable and name as the single-media version, but here it
			// follows a match to the second media server's queue.
			String badCallReceived = String.Format("--y{0}|61|1|49|{1}-|305098116|3010|217|10|1159|10|9203|0358252977||1100030323||1116|11131||3|7|9204|||1100030323||0|7|9204|||||0|1100030323|TEST123|||", now.ToString("HHmmss"), this.agent.ID);


			this.InjectRecord(sim.CreateRefreshRecord(now));
			this.InjectRecord(sim.CreateACDLogin(now,extn.ID, agent.ID, 0));
			this.InjectRecord(sim.CreateACDRinging(now,queue.ID, agent.ID, 0));
			this.InjectRecord(secondRinging);
			this.InjectRecord(badCallReceived);



			Assert.AreEqual(MediaTwoQueue,extn.AssocQueue,"Failed to pick up the queue from media 2");
		}
		[Test]
		public void CallRecordingMessageDoesntBreakExtensionToAgentAssociation()
		{
			DateTime now = Get8Am();

			this.InjectRecord(sim.CreateRefreshRecord(now));
			this.InjectRecord(sim.CreateACDLogin(now,extn.ID, agent.ID, 0));
			this.InjectRecord(sim.CreateACDRinging(now,queue.ID, agent.ID, 0));
			// This precondition confirms that the login and ringing records linked the extension
			// to the agent before the recording record arrives.
			Assert.AreSame(this.agent,this.extn.AssocAgent,"Failed to set up association at start");
			// A call-recording record for the same extension is injected between the two identity
			// checks.
			this.InjectRecord(sim.CreateCallRecording(now, this.extn.ID, "100","http://foo"));
			Assert.AreSame(this.agent,this.extn.AssocAgent,"Extension's associated agent dropped after call recording ACD record");

		}


		/// <summary>
		/// Takes the local current date from DateTime.Now, drops the time with Date, and adds eight
		/// hours, giving 08:00:00 today. As a result, the HHmmss strings in the handmade records
		/// read 080000.
		/// </summary>
		private static DateTime Get8Am()
		{
			DateTime now = DateTime.Now;
			now = now.Date;
			return now.AddHours(8);
		}		
	
	
	
	}
}
