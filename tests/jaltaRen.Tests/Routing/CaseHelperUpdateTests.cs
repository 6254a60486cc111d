using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;
using Elderix.Routing.Common.Case;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.Storage.Common.Models;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// The routing service's case update as the media providers call it: an existing case moved
    /// on is written with its new state, its folder and the conversation's queue; a case that
    /// already holds the state is left alone.
    /// </summary>
    public class CaseHelperUpdateTests
    {
        private sealed class Fake<T> : RealProxy
        {
            public readonly ConcurrentQueue<Tuple<string, object[]>> Calls = new ConcurrentQueue<Tuple<string, object[]>>();
            private readonly Func<string, object[], object> mAnswer;
            public Fake(Func<string, object[], object> answer) : base(typeof(T)) { mAnswer = answer; }
            public T Object => (T)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Calls.Enqueue(Tuple.Create(call.MethodName, call.Args));
                return new ReturnMessage(mAnswer(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
            }
        }

        static MediaRecord Record(Guid queueId)
        {
            var caseId = LittleCallVariable.New(Guid.NewGuid(), "<<CaseId>>");
            caseId.Data = "K1";
            var ticket = LittleCallVariable.New(Guid.NewGuid(), "<<TicketId>>");
            ticket.Data = "conv-1";
            var queue = LittleCallVariable.New(Guid.NewGuid(), "<<QueueId>>");
            queue.Data = queueId;
            return new MediaRecord(null, null, new[] { caseId, ticket, queue });
        }

        static Fake<ICaseIndexController> Index(string storedState)
        {
            return new Fake<ICaseIndexController>((name, args) =>
                name == "Peek" ? (object)true :
                name == "Read" ? storedState :
                name == "UpdateAsync" ? Task.FromResult(0) : null);
        }

        [Fact]
        public async Task A_closed_case_moves_to_history_with_the_conversations_queue_and_a_case_in_that_state_is_not_written()
        {
            var queueId = Guid.NewGuid();
            var config = new Fake<IConfigProvider>((name, args) => name == "GetQueueNameFromId" ? "Sales" : name == "GetQueueReportingFromId" ? "700" : null);

            var index = Index("InProgress");
            var record = await new CaseHelper(config.Object, null, index.Object, null)
                .UpsertElasticsearchCase("conv-1", CaseState.Closed, jaltaRen.Lookup.NodeTypes.Email, queueId, Guid.Empty, Record(queueId));

            Assert.Equal("Closed", record.State);
            Assert.Equal(FolderNames.History, record.CurrentFolder);
            Assert.Equal(queueId, record.LastQueueId);
            Assert.Equal("Sales", record.LastQueueName);
            var calls = index.Calls.Select(c => c.Item1).ToList();
            Assert.Contains("AddNestedQueueRecordToCaseRecord", calls);
            Assert.Same(record, index.Calls.Single(c => c.Item1 == "UpdateAsync").Item2[0]);

            var unchanged = Index("Closed");
            Assert.Null(await new CaseHelper(config.Object, null, unchanged.Object, null)
                .UpsertElasticsearchCase("conv-1", CaseState.Closed, jaltaRen.Lookup.NodeTypes.Email, queueId, Guid.Empty, Record(queueId)));
            Assert.DoesNotContain(unchanged.Calls, c => c.Item1 == "UpdateAsync");
        }
    }
}
