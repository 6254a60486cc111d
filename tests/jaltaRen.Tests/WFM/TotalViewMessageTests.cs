using System;
using jaltaRen.Realtime;
using jaltaRen.WFM.Controller.TotalView.RealTime;
using Xunit;

namespace jaltaRen.Tests.WFM
{
    /// <summary>
    /// The TotalView real-time adherence messages (064) as its socket client writes and reads them:
    /// "RTA|type|sequence|MMddyyyyHHmmss|records," then the records.
    /// </summary>
    public class TotalViewMessageTests
    {
        [Fact]
        public void A_state_change_ahead_of_this_clock_is_stamped_with_its_start_and_carries_the_reason_code_only_when_set()
        {
            DateTime started = DateTime.Now.AddHours(2);
            DateTime utc = started.ToUniversalTime();
            var data = new AgentStateData(Guid.NewGuid());

            string withReason = new AgentStatusChangeMsg(new AgentStateInfo(Guid.NewGuid(), Guid.NewGuid(), "1001", data, started, 3, "12")).Serialize();
            string without = new AgentStatusChangeMsg(new AgentStateInfo(Guid.NewGuid(), Guid.NewGuid(), "1001", data, started, 3, "")).Serialize();

            Assert.Equal(string.Format("RTA|StatChg|0|{0}|1,1001|3|{1}|{2}|RC12,", utc.ToString("MMddyyyyHHmmss"), utc.ToString("HHmmss"), utc.ToString("MMddyyyy")), withReason);
            Assert.EndsWith(string.Format("1001|3|{0}|{1},", utc.ToString("HHmmss"), utc.ToString("MMddyyyy")), without);
        }

        [Fact]
        public void A_login_reads_its_sequence_time_password_and_user_and_a_status_request_its_agent_group()
        {
            var login = new LoginMsg();
            Assert.True(login.Deserialize("RTA|LOGIN|7|01022024130405|1,secret|wfm,"));
            Assert.Equal(MsgTypes.Login, login.MsgType);
            Assert.Equal(7, login.MsgNum);
            Assert.Equal(new DateTime(2024, 1, 2, 13, 4, 5), login.TimeStamp);
            Assert.Equal("secret", login.Password);
            Assert.Equal("wfm", login.Username);

            var request = new AgentStatusReqMsg();
            Assert.True(request.Deserialize("RTA|STATREQ|8|01022024130410|1,Sales,"));
            Assert.Equal("Sales", request.AgentGroup);
            Assert.False(new AgentStatusReqMsg().Deserialize("RTA|STATREQ|9|01022024130415|1"));
            Assert.Throws<Exception>(() => new LoginMsg().Deserialize("RTA|LOGIN|7"));
        }

        [Fact]
        public void A_cloned_or_trimmed_full_queue_takes_a_new_message_after_one_is_taken_out()
        {
            var queue = new RTMessageQueue(4);
            for (int i = 0; i < 3; i++)
                queue.Enqueue(new HeartbeatReqMsg());
            var clone = (RTMessageQueue)queue.Clone();
            queue.TrimToSize();
            var late = new HeartbeatReqMsg();

            foreach (var full in new[] { clone, queue })
            {
                full.Dequeue();
                full.Enqueue(late);
                Assert.Equal(3, full.Count);
                Assert.Same(late, full.ToArray()[2]);
            }
        }
    }
}
