/*
 * Shared base for the flush tests, which builds call events from Rhino Mocks stubs. Each builder
 * stubs a record's parser, media "2" from m_stats, the agent and the time or answer values, then
 * wraps the record in an event bound to callInfo. A derived fixture must assign callInfo before
 * calling the builders. GetACDRecord is virtual so that a fixture can add further stubbed members
 * to the same record.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle.CallEvents;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;
using System.Collections.Generic;
using System;

namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    public class FlushClassificationCodeRecordBase : StatisticTesterBase
    {
        /// <summary>
        /// Null until a derived PostInit assigns it; every event built here captures its current
        /// value.
        /// </summary>
        protected CallInfo callInfo;
        
        protected SMDRCallEvent GetSMDRAnswerEvent(DateTime dateTime, VoiceAgent voiceAgent)
        {
            ISMDRParser parser = MockRepository.GenerateStub<ISMDRParser>();
            // Record time and generated time are both set to the given instant.
            parser.RecordTime = dateTime;
            parser.RecordGenerated = dateTime;
            ISMDRRecord record = MockRepository.GenerateStub<ISMDRRecord>();
            record.Parser = parser;
            record.Stub(r => r.Media).Return(m_stats.Media["2"]);
            record.Stub(r => r.CalledAgent).Return(voiceAgent);
            record.Stub(r => r.IsAnsweredACDCall).Return(true);
            // Ref arguments need variables, so these locals stand in when stubbing CreditAnswerACD
            // to return true for this agent.
            var boolDummy = false;
            var intDummy = 0;
            record.Stub(r => r.CreditAnswerACD(voiceAgent, ref boolDummy, ref intDummy)).Return(true);
            HashSet<Device> uniqueDevices = new HashSet<Device>();
            // The stub returns an empty set of devices to credit.
            record.Stub(r => r.GetUniqueDevicesToCredit()).Return(uniqueDevices);
            return new SMDRCallEvent(record, callInfo);
        }
        
        protected virtual IACDRecord GetACDRecord(VoiceAgent voiceAgent)
        {
            IACDParser parser = MockRepository.GenerateStub<IACDParser>();
            IACDRecord record = MockRepository.GenerateStub<IACDRecord>();
            record.Stub(r => r.Parser).Return(parser);
            record.Stub(r => r.Media).Return(m_stats.Media["2"]);
            record.Stub(r => r.Agent).Return(voiceAgent);
            // Dated today, which matches the interval the tests fetch for DateTime.Today.
            record.Stub(r => r.ACDTime).Return(DateTime.Today);
            return record;
        }    
        protected ACDCallEvent GetACDEvent(IACDRecord acdRecord)
        {
            return new ACDCallEvent(acdRecord, callInfo);
        }
    }
}
