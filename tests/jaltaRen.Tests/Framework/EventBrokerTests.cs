using System.Collections.Generic;
using jaltaRen.Framework.Common.EventBroker;
using Xunit;

namespace jaltaRen.Tests.Framework
{
    /// <summary>
    /// Topic events as the explorer's main form subscribes them and the dialogs and activities
    /// execute them ("event://EventBrokerTests/..."): each handler once, in order, until unsubscribed.
    /// </summary>
    public class EventBrokerTests
    {
        [Fact]
        public void ExecuteCallsTheTopicsHandlersOnceUntilUnsubscribed()
        {
            const string lTopic = "event://EventBrokerTests/ShowPropertyPage";
            var lCalls = new List<string>();
            var lSender = new object();
            GlobalEventHandler lFirst = (s, e) => { Assert.Same(lSender, s); lCalls.Add("first"); e.Data = "created"; };
            GlobalEventHandler lSecond = (s, e) => lCalls.Add("second:" + e.Data);

            EventBroker.Subscribe(lTopic, lFirst);
            EventBroker.Subscribe(lTopic, lFirst);
            EventBroker.Subscribe(lTopic, lSecond);
            var lArgs = new GlobalEventEventArgs(typeof(string));
            EventBroker.Execute(lTopic, lSender, lArgs);
            EventBroker.Execute("event://EventBrokerTests/NobodyListens", lSender, new GlobalEventEventArgs());

            Assert.Equal(new[] { "first", "second:created" }, lCalls);
            Assert.Equal("created", lArgs.Data);

            EventBroker.Unsubscribe(lTopic, lFirst);
            EventBroker.Unsubscribe(lTopic, lSecond);
            EventBroker.Execute(lTopic, lSender, new GlobalEventEventArgs());
            Assert.Equal(2, lCalls.Count);
        }
    }
}
