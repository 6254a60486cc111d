using System;
using System.Collections.Generic;
using ChangeType = jaltaRen.Common.ChangeType;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.DataContracts;
using Xunit;

namespace jaltaRen.Tests.Ivr
{
    /// <summary>
    /// The IVR's callback data reply turned into the realtime snapshot (313 CallbackDataResponse).
    /// </summary>
    public class IvrCallbackDataResponseTests
    {
        [Fact]
        public void A_reply_becomes_a_snapshot_of_the_same_change_with_each_request_copied()
        {
            var pkey = Guid.NewGuid();
            var agent = Guid.NewGuid();
            var received = new DateTime(2026, 12, 14, 9, 30, 0);
            var request = new CallbackRequest
            {
                Pkey = pkey, Name = "Smith", ANI = "5551234", DNIS = "8000", Port = "12",
                FKAgent = agent, TimeReceived = received, AttemptedCallsClient = 2,
                Priority = CallbackRequestPriority.LOW, Status = CallbackRequestStatus.Requeued,
                Reason = CallbackRequestReason.NewRequest_Voice
            };
            var reply = new CallbackDataResponse { CallbackRequests = new List<CallbackRequest> { request }, ChangeType = ChangeType.Update };

            var snapshot = reply.ConvertToCallbackDataSnapshot();

            Assert.Equal(ChangeType.Update, snapshot.ChangeType);
            var data = Assert.Single(snapshot.CallbackRequests);
            Assert.Equal(pkey, data.Pkey);
            Assert.Equal("Smith", data.Name);
            Assert.Equal("5551234", data.ANI);
            Assert.Equal(agent, data.FKAgent);
            Assert.Equal(received, data.TimeReceived);
            Assert.Equal(2, data.AttemptedCallsClient);
            Assert.Equal((short)10, data.Priority);
            Assert.Equal((short)2, data.Status);
            Assert.Equal((short)3, data.Reason);
        }

        [Fact]
        public void Missing_dates_and_keys_become_MinValue_and_Guid_Empty()
        {
            var reply = new CallbackDataResponse { CallbackRequests = new List<CallbackRequest> { new CallbackRequest { Status = CallbackRequestStatus.Unknown } } };

            var data = Assert.Single(reply.ConvertCallbackDataToCallbackRequest());

            Assert.Equal(DateTime.MinValue, data.ClientAvailableFrom);
            Assert.Equal(DateTime.MinValue, data.RequestExpiry);
            Assert.Equal(DateTime.MinValue, data.LastAttemptedAgent);
            Assert.Equal(Guid.Empty, data.FKAgent);
            Assert.Equal(Guid.Empty, data.FKQueueDestination);
            Assert.Equal((short)-1, data.Status);
        }

        [Fact]
        public void A_reply_without_a_request_list_fails_and_an_empty_list_gives_an_empty_snapshot()
        {
            Assert.Throws<NullReferenceException>(() => new CallbackDataResponse().ConvertToCallbackDataSnapshot());
            Assert.Empty(new CallbackDataResponse { CallbackRequests = new List<CallbackRequest>() }.ConvertToCallbackDataSnapshot().CallbackRequests);
        }
    }
}
