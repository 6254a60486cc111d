using System;
using System.Collections.Concurrent;
using System.Reactive.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;
using Elderix.Routing.Common.Ccmwa;
using Elderix.Routing.Multimedia.MediaProviders;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Ccmwa.ViewModels;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// 222's chat/SMS workflow handler sends a Send activity's text to the room through the media
    /// server's bot; a text that is blank once its variables are substituted is not sent.
    /// </summary>
    public class ChatSmsSendDataTests
    {
        private sealed class Fake<T> : RealProxy
        {
            public readonly ConcurrentQueue<string> Calls = new ConcurrentQueue<string>();
            private readonly Func<string, object> mAnswer;
            public Fake(Func<string, object> answer) : base(typeof(T)) { mAnswer = answer; }
            public T Object => (T)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Calls.Enqueue(call.MethodName);
                return new ReturnMessage(mAnswer(call.MethodName), null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void ASendWhoseTextIsOnlyBlanksSendsNothing()
        {
            var bot = new Fake<IChatBot>(name => name == "get_Id" || name == "get_Username" ? "bot" : (object)Task.FromResult(true));
            var connector = new Fake<ICcmwaConnector>(name =>
                name == "get_OnMessageReceived" ? Observable.Never<MessageViewModel>() :
                name == "get_Recovering" ? (object)false :
                name == "GetBot" || name == "GetFirstLoggedMediaServerBot" ? bot.Object : null);
            var handler = new ChatSmsWorkflowHandler(null, null, connector.Object, null, null, null, null, null, null);
            var room = LittleCallVariable.New(Guid.NewGuid(), "<<Room>>");
            room.Data = "room-1";

            handler.SendData(new MediaRecord(null, null, new[] { room }), "  ", 0);

            Assert.DoesNotContain("Send", bot.Calls);
        }
    }
}
