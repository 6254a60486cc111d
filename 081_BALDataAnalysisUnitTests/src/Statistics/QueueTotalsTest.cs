/*
 * Checks a queue's daily totals by injecting simulated agent events and SMDR call records, then
 * reading the queue's QueueTotalsData object. Each test takes the totals reference first and
 * injects records in time order, mostly starting with a refresh record at baseTime. Assertions
 * read that same reference after later injections, so they see changes made in place on one
 * object. A refresh record dated one day after baseTime is used to check that totals return to
 * zero after midnight. PostInit sets baseTime and turns on outside-business-hours reporting for
 * the inherited queue before the tests use them.
 */
using System;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Framework.Common.Reflection;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    [TestFixture]
	public class QueueTotalsTest : StatisticTesterBase
	{
        #region Variables, Properties

        /// <summary>
        /// Set in PostInit to eight hours after the current local time; every injected event is
        /// timed as an offset from it, and adding one day moves past midnight.
        /// </summary>
        private DateTime baseTime;
		
		#endregion

        #region Tests

		[Test]
        public void QueueTotalsResetAfterMidnight(){
            this.InjectRecord(sim.CreateACDLogin(this.baseTime, extn.ID, agent.ID, 0));

            // One inbound call on media "1" from the trunk to the extension, lasting one minute
            // with a time-to-answer of 5. Third party is empty, so no transfer or conference code
            // is set, and acFlag is false, so no attendant mark is set.
            InjectInboundRecord("1", baseTime, TimeSpan.FromMinutes(1), 5,
                                extn.ID, trunk.ID, "P100 101 101", String.Empty, String.Empty, false, string.Empty, string.Empty);

            QueueTotalsData qt = queue.QueueTotals;

            Assert.IsNotNull(qt);
            Assert.AreEqual(1, qt.Answered);
            Assert.AreEqual(1, qt.Ans1Count);
            Assert.AreEqual(1, qt.Offered);
            // TimeSpan.FromMinutes(1) is written as 0 h 1 min 0 s and is expected back as 60
            // seconds of talk.
            Assert.AreEqual(60, qt.TotalTalk);
            Assert.AreEqual(5, qt.TotalTTAns);

            // qt is not read again after this record, so the zero checks below prove the same
            // totals object was cleared in place.
            this.InjectRecord("1", sim.CreateRefreshRecord(this.baseTime.AddDays(1)));

            Assert.AreEqual(0,qt.Answered);
            Assert.AreEqual(0,qt.Ans1Count);
            Assert.AreEqual(0,qt.Offered);
            Assert.AreEqual(0,qt.TotalTalk);
            Assert.AreEqual(0,qt.TotalTTAns);
        }

        [Test]
        public void QueueOccupancyMkbAndWorktimerTotalsResetAfterMidnight()
        {
            QueueTotalsData qt = queue.QueueTotals;

            // The totals are written directly rather than through events, so this test covers only
            // the midnight reset.
            qt.TotalMkb = 1;
            qt.TotalWorktimer = 1;
            qt.TotalOccupancy = 1;

            this.InjectRecord("1", sim.CreateRefreshRecord(this.baseTime.AddDays(1)));
            
            Assert.AreEqual(0, qt.TotalMkb);
            Assert.AreEqual(0, qt.TotalWorktimer);
            Assert.AreEqual(0, qt.TotalOccupancy);
        }

		[Test]
		public void MakeBusyTimeNotAddedtoTotalsIfAgentIsNotAssociatedToQueue()
		{
			QueueTotalsData qt = queue.QueueTotals;
			// No AnswerACD on queue.ID is injected here, unlike MakeBusyTimeAddedToQueueTotals.
			this.InjectRecord(sim.CreateRefreshRecord(this.baseTime));                        
			this.InjectRecord(sim.CreateACDLogin(this.baseTime, extn.ID, agent.ID, 0));
			Assert.AreEqual(0, qt.TotalMkb);
			this.InjectRecord(sim.CreateACDSetMKB(this.baseTime, extn.ID, agent.ID, 0));  
			this.InjectRecord(sim.CreateACDRemoveMKB (this.baseTime.AddSeconds(10), extn.ID, agent.ID, 0));  
			
		    // The expected make-busy time depends on a global setting: 10 seconds (set at
		    // baseTime, removed at +10 s) when it is true, otherwise 0.
		    if (jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats.StatisticGlobal.Settings.CreditAgentShiftMKBDNDToAllAssocQueues  == true)            
				Assert.AreEqual(10, qt.TotalMkb);
		    else
                Assert.AreEqual(0, qt.TotalMkb);    
		}

        [Test]
        public void MakeBusyTimeAddedToQueueTotals()
        {
            QueueTotalsData qt = queue.QueueTotals;
            this.InjectRecord(sim.CreateRefreshRecord(this.baseTime));
            this.InjectRecord(sim.CreateACDLogin(this.baseTime, extn.ID, agent.ID, 0));
            // AnswerACD on queue.ID precedes make-busy. Both totals are expected to stay 0 until
            // make-busy is removed.
            this.InjectRecord(sim.CreateACDAnswerACD(this.baseTime, queue.ID, agent.ID, 0));
            this.InjectRecord(sim.CreateACDIdle(this.baseTime, extn.ID, agent.ID, 0, IdleAgentModifier.PosttoPreRing));

            Assert.AreEqual(0, qt.TotalMkb);
            Assert.AreEqual(0, qt.TotalOccupancy);

            this.InjectRecord(sim.CreateACDSetMKB(this.baseTime, extn.ID, agent.ID, 0));
            this.InjectRecord(sim.CreateACDRemoveMKB (this.baseTime.AddSeconds(10), extn.ID, agent.ID, 0));

            // 10 = removal at +10 s minus set at baseTime. The same 10 seconds is also expected in
            // TotalOccupancy.
            Assert.AreEqual(10, qt.TotalMkb);
            Assert.AreEqual(10, qt.TotalOccupancy);
        }

        [Test]
        public void WorktimerTimeAddedToQueueTotals()
        {
            QueueTotalsData qt = queue.QueueTotals;
            this.InjectRecord(sim.CreateRefreshRecord(this.baseTime));
            this.InjectRecord(sim.CreateACDLogin(this.baseTime, extn.ID, agent.ID, 0));
            this.InjectRecord(sim.CreateACDAnswerACD(this.baseTime, queue.ID, agent.ID, 0));
            this.InjectRecord(sim.CreateACDWorktimer(this.baseTime, extn.ID, agent.ID, 0));
            this.InjectRecord(sim.CreateACDRemoveWorktimer(this.baseTime.AddSeconds(10), extn.ID, agent.ID, 0));
            
            // Worktimer starts at baseTime and is removed at +10 s, giving 10 seconds.
            Assert.AreEqual(10, qt.TotalWorktimer);
        }

        [Test]
        public void AcdTimeAddedToOccupied()
        {
            QueueTotalsData qt = queue.QueueTotals;
            this.InjectRecord(sim.CreateRefreshRecord(this.baseTime));
            this.InjectRecord(sim.CreateACDLogin(this.baseTime, extn.ID, agent.ID, 0));
            this.InjectRecord(sim.CreateACDAnswerACD(this.baseTime, queue.ID, agent.ID, 0));
            this.InjectRecord(sim.CreateACDWorktimer(this.baseTime.AddSeconds(30), extn.ID, agent.ID, 0));

            // No record ends the answer explicitly. The 30 seconds from AnswerACD at baseTime to
            // the worktimer record at +30 s are expected as occupancy.
            Assert.AreEqual(30, qt.TotalOccupancy);
        }

         [Test]
        public void WorktimerTimeAddedToOccupied()
         {
            QueueTotalsData qt = queue.QueueTotals;
            this.InjectRecord(sim.CreateRefreshRecord(this.baseTime));
            this.InjectRecord(sim.CreateACDLogin(this.baseTime, extn.ID, agent.ID, 0));
            this.InjectRecord(sim.CreateACDAnswerACD(this.baseTime, queue.ID, agent.ID, 0));
            this.InjectRecord(sim.CreateACDWorktimer(this.baseTime, extn.ID, agent.ID, 0));
            this.InjectRecord(sim.CreateACDRemoveWorktimer(this.baseTime.AddSeconds(10), extn.ID, agent.ID, 0));
            
            // Answer and worktimer share baseTime, so the expected 10 seconds come only from the
            // worktimer period.
            Assert.AreEqual(10, qt.TotalOccupancy);
        }

         [Test]
         public void HoldTimeAddedToOccupied()
         {
             QueueTotalsData qt = queue.QueueTotals;
             this.InjectRecord(sim.CreateRefreshRecord(this.baseTime));
             this.InjectRecord(sim.CreateACDLogin(this.baseTime, extn.ID, agent.ID, 0));
             this.InjectRecord(sim.CreateACDAnswerACD(this.baseTime, queue.ID, agent.ID, 0));
             this.InjectRecord(sim.CreateACDHold(this.baseTime, extn.ID, agent.ID, 0));
             // Hold starts at baseTime and worktimer follows at +30 s, so 30 seconds are expected.
             this.InjectRecord(sim.CreateACDWorktimer(this.baseTime.AddSeconds(30), extn.ID, agent.ID, 0));
             
             Assert.AreEqual(30, qt.TotalOccupancy);
         }

          [Test]
         public void IdleTimeNotAddedToOccupied()
          {
             QueueTotalsData qt = queue.QueueTotals;
             this.InjectRecord(sim.CreateRefreshRecord(this.baseTime));
             this.InjectRecord(sim.CreateACDLogin(this.baseTime, extn.ID, agent.ID, 0));
             this.InjectRecord(sim.CreateACDAnswerACD(this.baseTime, queue.ID, agent.ID, 0));
             this.InjectRecord(sim.CreateACDWorktimer(this.baseTime, extn.ID, agent.ID, 0));
             this.InjectRecord(sim.CreateACDRemoveWorktimer(this.baseTime.AddSeconds(10), extn.ID, agent.ID, 0));
            
             Assert.AreEqual(10, qt.TotalOccupancy);
             // The 50 seconds between worktimer removal (+10 s) and this AnswerACD (+60 s, on
             // extn.ID) are expected to add nothing.
             this.InjectRecord(sim.CreateACDAnswerACD(this.baseTime.AddSeconds(60), extn.ID, agent.ID, 0));        
             Assert.AreEqual(10, qt.TotalOccupancy);
         }

          [Test]
          public void RingingTimeNotAddedToOccupied()
          {
             QueueTotalsData qt = queue.QueueTotals;
             this.InjectRecord(sim.CreateRefreshRecord(this.baseTime));
             this.InjectRecord(sim.CreateACDLogin(this.baseTime, extn.ID, agent.ID, 0));
             // Ringing runs from baseTime to the answer at +10 s. The worktimer also starts at +10
             // s, so the answered period is 0 seconds and no occupancy is expected.
             this.InjectRecord(sim.CreateACDRinging(this.baseTime, queue.ID, agent.ID, 0));
            
             this.InjectRecord(sim.CreateACDAnswerACD(this.baseTime.AddSeconds(10), queue.ID, agent.ID, 0));
             this.InjectRecord(sim.CreateACDWorktimer(this.baseTime.AddSeconds(10), extn.ID, agent.ID, 0));
             
             Assert.AreEqual(0, qt.TotalOccupancy); 
          }

          [Test]
          public void DndTimeAddedToOccupied()
          {
              QueueTotalsData qt = queue.QueueTotals;
              this.InjectRecord(sim.CreateRefreshRecord(this.baseTime));
              this.InjectRecord(sim.CreateACDLogin(this.baseTime, extn.ID, agent.ID, 0));
              this.InjectRecord(sim.CreateACDAnswerACD(this.baseTime, queue.ID, agent.ID, 0));
              // After idle, occupancy is still expected to be 0 before DND is set.
              this.InjectRecord(sim.CreateACDIdle (this.baseTime, extn.ID, agent.ID, 0, IdleAgentModifier.PosttoPreRing));

              Assert.AreEqual(0, qt.TotalOccupancy);

              this.InjectRecord(sim.CreateACDSetDND(this.baseTime, extn.ID, agent.ID, 0));
              this.InjectRecord(sim.CreateACDRemoveDND(this.baseTime.AddSeconds(10), extn.ID, agent.ID, 0));

              // DND is set at baseTime and removed at +10 s, giving 10 seconds of occupancy.
              Assert.AreEqual(10, qt.TotalOccupancy);
          }
		#endregion
        #region Helpers

        /// <summary>
        /// Builds one SMDR call record with the media's primary parser, fills its fields, and
        /// confirms a fresh parser accepts it. Only then is the record string injected on mediaID.
        /// </summary>
        private void InjectInboundRecord(string mediaID, DateTime time, TimeSpan duration, int tta,
                                        string extension, string incomingTrunk, string dd, string accountCode,
                                        string thirdparty, bool acFlag, string ani, string dnis)
        {            
            var record = new SX2KSMDRSimulationStream_GoldenRules("1", m_media.PrimaryParser as SX2KSMDRParser);

            // Clears any previous field values before the setters run.
            record.ResetSMDRRecord();
            record.SetAccountCode(accountCode);
            record.SetCallingParty(incomingTrunk);
            record.SetCalledParty(extension);
            record.SetDigitsDialed(dd);
            // Only hours, minutes and seconds are passed, so days and fractions of a second in
            // duration are dropped.
            record.SetDurationTime(duration.Hours, duration.Minutes, duration.Seconds);
            record.SetTimeToAnswer(tta);
            record.SetRecordDate(time);
            record.SetRecordTime(time);
            record.SetThirdParty(thirdparty);

            // Null or empty leaves the transfer/conference field unset. "R", "I" and "U" map to
            // the same character, and any other value maps to 'X'.
            if (!string.IsNullOrEmpty(thirdparty))
            {
                switch (thirdparty)
                {
                    case "R":
                        record.SetTransConf('R');
                        break;
                    case "I":
                        record.SetTransConf('I');
                        break;
                    case "U":
                        record.SetTransConf('U');
                        break;
                    default:
                        record.SetTransConf('X');
                        break;
                }
            }

            if (acFlag)
                record.SetAttendant('*');

            record.SetANI(ani);
            record.SetDNIS(dnis);

            // Built with the record's year. A record that fails to parse fails the test here,
            // before anything is injected.
            var parser = new SX2KSMDRParser(time.Year);
            Assert.IsTrue(parser.Parse(record.GetRecordString()));
            this.InjectSmdrRecord(record.GetRecordString(), mediaID);
        }     

        #endregion

        #region Overrides

        public override void PostInit ()
		{
			// Every test's event times derive from this single value.
			this.baseTime = DateTime.Now.AddHours(8);
			EnableReportOutsideBusinessHours();
		}

		private void EnableReportOutsideBusinessHours()
		{
    		// Sets the queue's private field by its string name through reflection. A rename of
    		// that field fails at run time, not at compile time.
    		TypeUtil.SetFieldValue(this.queue, "m_ReportOutsideBusHours", true);
		}
		#endregion
	}
}
