using System;
using jaltaRen.RTStream;
using Xunit;

namespace jaltaRen.Tests.RTClient
{
    /// <summary>
    /// A login that no acknowledgement answers within the acknowledgement timeout ends as a failed
    /// login: the client is not logged in and LoginRC reports no success.
    /// </summary>
    public class RTClientAckTimeoutTests
    {
        private class UnansweredClient : global::jaltaRen.RTClient.RTClient
        {
            public UnansweredClient() : base("127.0.0.1", 1, false) { }

            public bool LoggedIn { get { return m_bLoggedIn; } }

            public void ExpireLogin()
            {
                var login = new ClientLoginMsg(7, "agent", ClientType.eAgentAdvisor);
                Type ticket = typeof(global::jaltaRen.RTClient.RTClient).Assembly.GetType("jaltaRen.RTClient.AckTicket");
                m_ackPendingMessages.Add(login.SeqNumber, Activator.CreateInstance(ticket, login));
                AckTimeOut = TimeSpan.FromMilliseconds(-1);
                m_lastAckAuditTime = DateTime.MinValue;
                AuditPendingAcks();
            }
        }

        [Fact]
        public void AnUnansweredLoginIsAFailedLogin()
        {
            var client = new UnansweredClient();
            RTServerReturnCode? rc = null;
            client.LoginRC += (s, e) => rc = e.RC;
            client.ExpireLogin();
            Assert.NotNull(rc);
            Assert.NotEqual(RTServerReturnCode.Success, rc);
            Assert.False(client.LoggedIn);
        }
    }
}
