using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Acd.DeviceMgr;
using Elderix.Routing.FreeSwitch.MediaProvider;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// 263's FreeSWITCH provider: the call session it rebuilds from a conversation event, and the
    /// busy flag that keeps two conference updates of one call from bridging its legs twice.
    /// </summary>
    public class FreeSwitchMediaProviderTests
    {
        readonly object mProvider = FormatterServices.GetUninitializedObject(typeof(FreeSwitchMediaProvider));

        static MethodInfo Method(string name) => typeof(FreeSwitchMediaProvider).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);

        [Fact]
        public void A_rebuilt_call_is_called_at_the_device_that_the_override_variable_names()
        {
            var inbound = new ConversationEvent
            {
                ConnectionID = new ConnectionId { CallId = "call-1", DeviceId = "4000" },
                DeviceIds = new List<DeviceId>(),
                PropertyBag = new Dictionary<string, string> { { "VARIABLE_X-ELDERIX-OVERRIDECALLEDDEVICE", "4021" } }
            };

            var call = (FreeswitchInboundAudioVideoCallSession)Method("CreateCallSession").Invoke(mProvider, new object[] { null, inbound });

            Assert.Equal("4021", call.ToUri);
        }

        [Fact]
        public async Task A_conference_update_that_finds_another_one_running_leaves_that_one_busy()
        {
            var call = new FreeswitchAudioVideoCallSession(null, false) { CallId = "call-1", ExecutingConferenceAction = true };
            var conversation = new ConversationMgr(null, null, null, null).CreateConversation(call, null, null);

            await (Task)Method("UpdateConferenceMembers").Invoke(mProvider, new object[] { conversation });

            Assert.True(call.ExecutingConferenceAction);
        }
    }
}
