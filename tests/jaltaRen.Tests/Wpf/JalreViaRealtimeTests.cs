using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Ignite.Extensibility.Enterprise;
using jalreVia;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using Xunit;

namespace jaltaRen.Tests.Wpf
{
    // The desktop's realtime adapter (301 jalreVia): the visual queue records it builds for
    // queued conversations.
    public class JalreViaRealtimeTests
    {
        // An enterprise whose queue list is the given one; nothing else is asked of it.
        private class EnterpriseQueues : RealProxy
        {
            private readonly IObservableCollection<QueueBase> mQueues;

            public EnterpriseQueues(IObservableCollection<QueueBase> queues) : base(typeof(IEnterpriseAssistant)) { mQueues = queues; }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = call.MethodName == "get_Queues" ? mQueues : null;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void ServiceLevelCountDownOfAConversationInAQueueNotInTheEnterpriseListIsThePlainCountDown()
        {
            var conversation = new QueuedConversation
            {
                QueueId = Guid.NewGuid(),
                TimeOfferedToQueue = DateTime.UtcNow,
                TargetTimeForServiceLevel = TimeSpan.FromSeconds(30)
            };
            // The record's constructors reach for the desktop's shared realtime server, which
            // needs WPF; the record is made bare here and given its conversation and enterprise.
            var record = (pFVisualQueueRecord)FormatterServices.GetUninitializedObject(typeof(pFVisualQueueRecord));
            typeof(pFVisualQueueRecord).GetField("mSource", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(record, conversation);
            typeof(pFVisualQueueRecord).GetProperty("EnterpriseAssistant").SetValue(record,
                new EnterpriseQueues(new List<QueueBase>().ToObservableCollection()).GetTransparentProxy());

            Assert.Equal(conversation.GetServiceLevelCountDown(true), record.ServiceLevelCountDown);
        }
    }
}
