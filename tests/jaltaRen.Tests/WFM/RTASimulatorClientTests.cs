using System.Reflection;
using System.Text;
using jaltaRen.WFM.Utilities.RTASimulator;
using Xunit;

namespace jaltaRen.Tests.WFM
{
    /// <summary>
    /// 049's RTA simulator client as it parses what its socket reads: whole messages, each entry ended by a
    /// comma, are used up, and a message whose last entry has not yet met its comma is kept for the next read.
    /// </summary>
    [Collection("WFM registry")]
    public class RTASimulatorClientTests
    {
        private static int Parse(RTA_Simulator_New_Client client, string read)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(read);
            return (int)typeof(RTA_Simulator_New_Client).GetMethod("ParseBuffer", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(client, new object[] { bytes, bytes.Length });
        }

        [Fact]
        public void A_message_whose_last_entry_has_no_comma_yet_is_kept_whole_for_the_next_read()
        {
            using (var client = new RTA_Simulator_New_Client(null, "127.0.0.1", "0", "wfm", "secret"))
            {
                string heartbeat = "RTA|HrtBeat|3|01022024130405|0,";
                string login = "RTA|LOGIN|7|01022024130405|1,secret|wfm,";

                Assert.Equal(login.Length, Parse(client, login));
                Assert.Equal(heartbeat.Length, Parse(client, heartbeat + login.TrimEnd(',')));
                Assert.Equal(0, Parse(client, heartbeat.TrimEnd(',')));
            }
        }
    }
}
