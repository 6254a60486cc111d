using System;
using System.Collections.Generic;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
using jaltaRen.Realtime;
using Xunit;

namespace jaltaRen.Tests.DataAccess
{
    // Realtime state travels between the RT server and its clients as RealtimeMessageSerializer
    // bytes: a type byte, then that type's fields.
    public class RealtimeMessageSerializerTests
    {
        [Fact]
        public void AgentStateRoundTripsThroughTheWireForm()
        {
            var pkey = Guid.NewGuid();
            var sent = new AgentStateData(pkey)
            {
                Extension = "2001",
                Path = Guid.NewGuid(),
                AvailableState = 3,
                EventStartedAt = new DateTime(2024, 5, 1, 9, 30, 0),
                CallerNumber = "6135550100",
                Misc = "note",
                WorkTimerCount = 7,
                IsSilentMonitored = true,
            };
            sent.CurrentCallGlobalCallID.Add("G1");
            sent.CurrentCallGlobalCallID.Add("G2");

            byte[] bytes = RealtimeMessageSerializer.Serialize(sent);
            Assert.Equal((byte)StateDataType.AgentState, bytes[0]);

            var read = Assert.IsType<AgentStateData>(RealtimeMessageSerializer.DeserializeStateData(bytes));
            Assert.Equal(pkey, read.PKey);
            Assert.Equal("2001", read.Extension);
            Assert.Equal(sent.Path, read.Path);
            Assert.Equal(3, read.AvailableState);
            Assert.Equal(sent.EventStartedAt, read.EventStartedAt);
            Assert.Equal("6135550100", read.CallerNumber);
            Assert.Equal("note", read.Misc);
            Assert.Equal(new[] { "G1", "G2" }, read.CurrentCallGlobalCallID);
            Assert.Equal(7, read.WorkTimerCount);
            Assert.True(read.IsSilentMonitored);
            Assert.Equal("", read.CallerName);
        }

        [Fact]
        public void EmployeeStateKeepsTheGroupsItIsPresentIn()
        {
            var sent = new EmployeeStateData(Guid.NewGuid()) { Extension = "3001", OverridingAgentNodeFamily = 2 };
            Guid g1 = Guid.NewGuid(), g2 = Guid.NewGuid();
            sent.GroupsPresentIn.Add(g1);
            sent.GroupsPresentIn.Add(g2);

            var read = Assert.IsType<EmployeeStateData>(
                RealtimeMessageSerializer.DeserializeStateData(RealtimeMessageSerializer.Serialize(sent)));
            Assert.Equal(new[] { g1, g2 }, read.GroupsPresentIn);
            Assert.Equal(2, read.OverridingAgentNodeFamily);
        }

        [Fact]
        public void IvrRecordsKeepTheirDetailsAndOfferTime()
        {
            var offered = new DateTimeOffset(2024, 5, 1, 9, 30, 0, TimeSpan.FromHours(-5));
            var record = new IVRRecord
            {
                ConversationId = "C-17",
                FromAddress = "6135550100",
                MediaServerId = Guid.NewGuid(),
                SupplementalDetails = new Dictionary<string, string> { { "lang", "fr" } },
                TimeOfferedToSystem = offered,
                TransferCount = 2,
            };
            var sent = new IVRStateData(Guid.NewGuid(), new List<IIVRRecord> { record, new IVRRecord { ConversationId = "C-18" } });

            var read = Assert.IsType<IVRStateData>(
                RealtimeMessageSerializer.DeserializeStateData(RealtimeMessageSerializer.Serialize(sent)));
            Assert.Equal(sent.PKey, read.PKey);
            Assert.Equal(2, read.Records.Count);
            var first = (IVRRecord)read.Records[0];
            Assert.Equal("C-17", first.ConversationId);
            Assert.Null(first.FromName);
            Assert.Equal(record.MediaServerId, first.MediaServerId);
            Assert.Equal("fr", first.SupplementalDetails["lang"]);
            Assert.Equal(offered, first.TimeOfferedToSystem);
            Assert.Equal(offered.Offset, first.TimeOfferedToSystem.Offset);
            Assert.Equal(2, first.TransferCount);
            Assert.Null(((IVRRecord)read.Records[1]).SupplementalDetails);
        }

        [Fact]
        public void IvrDataWithNoRecordListKeepsItsKeyAndMisc()
        {
            var sent = new IVRStateData(Guid.NewGuid(), null) { Misc = "ivr note" };

            var read = Assert.IsType<IVRStateData>(
                RealtimeMessageSerializer.DeserializeStateData(RealtimeMessageSerializer.Serialize(sent)));
            Assert.Equal(sent.PKey, read.PKey);
            Assert.Empty(read.Records);
            Assert.Equal("ivr note", read.Misc);
        }

        [Fact]
        public void UnknownTypeByteGivesNoData()
        {
            Assert.Null(RealtimeMessageSerializer.DeserializeStateData(new byte[] { 250, 1, 2, 3 }));
        }
    }
}
