/*
 * Builds a fixture for voice agent interval tests: a stubbed SMDR record whose parser reports
 * record time, total call duration and generation time, and a mocked voice agent whose shift
 * statistics return a one-shift list with set login and logout times.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
	[TestFixture]
	public class VoiceAgentIntervalTests
	{
		private ISMDRRecord recordStub;
		private ISMDRParser smdrParser;
		private VoiceAgent agent;
		private VoiceAgentShifts shiftStats;
		private List<AgentShift> shifts;
		private VoiceAgentShift shift; //we are only concerned with one shift for
		//our testing purposes
		private VoiceAgentInterval voiceAgentInterval;

		/// <summary>
		/// Reassigns every field except voiceAgentInterval, so each call starts from fresh stubs
		/// and mocks.
		/// </summary>
		private void SetupRequeueTests(DateTime recordTime, int secondsDuration,
			DateTime shiftLoginTime, DateTime shiftLogoutTime)
		{
			recordStub = MockRepository.GenerateStub<ISMDRRecord>();
			smdrParser = MockRepository.GenerateStub<ISMDRParser>();

			//record setup
			recordStub.Parser = smdrParser;
			smdrParser.RecordTime = recordTime;
			smdrParser.Stub(parser => parser.CallDurationTotalSecs)
				.Return(secondsDuration);
			// Generation time is start plus duration, for example 10:00:00 with 90 seconds gives
			// 10:01:30.
			smdrParser.RecordGenerated = recordTime.AddSeconds(secondsDuration);

			//agent setup
			StatisticMgr mgr = new StatisticMgr();
			MediaServer svr = new MediaServer(Guid.NewGuid(),
				"1", "media", mgr);
			agent = MockRepository.GenerateMock<VoiceAgent>( Guid.NewGuid(), svr, "1", "agent", mgr);

			//shift setup
			shiftStats = MockRepository.GenerateMock<VoiceAgentShifts>(agent);
			shifts = new List<AgentShift>();
			shift = MockRepository.GenerateStub<VoiceAgentShift>( recordTime, shiftStats );
			shift.Stub(s => s.Login).Return(shiftLoginTime);
			shift.Stub(s => s.Logout).Return(shiftLogoutTime);

			//setup the agent to return the VoiceAgentShifts
			agent.Stub(a => a.ShiftStats).Return(shiftStats);

			//setup the VoiceAgentShifts to return a list of shifts
			shiftStats.Stub(stats => stats.Shifts).Return(shifts);
			// Adding after stubbing still works because Shifts returns this same list object.
			shifts.Add(shift);

		}
	}
}
