using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using Storage.Auditors.CaseAuditor;
using Xunit;

namespace jaltaRen.Tests.Storage
{
    /// <summary>
    /// The storage service's case auditor as ServiceStarter starts it: each pass, for each site, the
    /// cases still waiting for the customer after the site's quiet period are resolved with a system
    /// note, and the cases resolved long enough are closed.
    /// </summary>
    public class CaseAuditorTests
    {
        /// <summary>Answers an interface's calls by name and keeps each call's arguments.</summary>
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

        [Fact]
        public void ACaseWaitingForTheCustomerPastTheQuietPeriodIsResolvedAndOneResolvedLongEnoughIsClosed()
        {
            var site = Sites.New();
            site.DaysBeforeResolvingCasesWaitingForCustomerInput = 7;
            site.DaysBeforeClosingResolvedCases = 3;
            var sites = new Fake<IObservableCollection<Sites>>((name, args) => new List<Sites> { site });
            var config = new Fake<IConfigProvider>((name, args) => name == "GetSites" ? sites.Object : null);
            var search = new Fake<ISearch>((name, args) =>
            {
                var terms = (string)args[0];
                var id = terms.StartsWith("State:WaitingForCustomer;") ? "waiting" : terms.StartsWith("State:Resolved;") ? "resolved" : null;
                return id == null ? new CaseSearchResultItem[0] : new[] { new CaseSearchResultItem { Id = id } };
            });
            var updated = new ConcurrentQueue<CaseRecord>();
            var index = new Fake<ICaseIndexController>((name, args) =>
            {
                if (name == "Update") updated.Enqueue((CaseRecord)args[0]);
                return null;
            });

            var auditor = new CaseAuditor(new CaseAuditorConfiguration { PulseInterval = TimeSpan.FromHours(1) }, search.Object, index.Object, config.Object);
            auditor.Start();
            for (int i = 0; i < 100 && updated.Count < 2; i++) Thread.Sleep(100);
            auditor.Stop();

            var queries = search.Calls.Select(c => (string)c.Item2[0]).ToList();
            Assert.StartsWith("State:WaitingForCustomer;DateStateModified:<", queries[0]);
            Assert.Equal("State:Resolved;DateStateModified:3d", queries[1]);

            var records = updated.ToList();
            Assert.Equal(2, records.Count);
            Assert.Equal("Resolved", records[0].State);
            Assert.Equal("Closed", records[1].State);
            Assert.NotNull(records[1].DateClosed);

            var notes = index.Calls.Where(c => c.Item1 == "AddSystemNoteToCaseRecord").Select(c => c.Item2).ToList();
            Assert.Equal(SystemNoteType.CaseResolvedAfterXDays, notes[0][1]);
            Assert.Equal("7", notes[0][2]);
            Assert.Equal(SystemNoteType.CaseClosedAfterXDays, notes[1][1]);
            Assert.Equal("3", notes[1][2]);
        }

        [Fact]
        public void ASiteWhoseSearchFailsDoesNotKeepTheNextSiteFromBeingAuditedInTheSamePass()
        {
            var broken = Sites.New();
            var site = Sites.New();
            site.DaysBeforeResolvingCasesWaitingForCustomerInput = 7;
            site.DaysBeforeClosingResolvedCases = 3;
            var sites = new Fake<IObservableCollection<Sites>>((name, args) => new List<Sites> { broken, site });
            var config = new Fake<IConfigProvider>((name, args) => name == "GetSites" ? sites.Object : null);
            var search = new Fake<ISearch>((name, args) =>
            {
                if ((Guid)args[1] == broken.ID) throw new InvalidOperationException("no index for this site");
                var terms = (string)args[0];
                return terms.StartsWith("State:WaitingForCustomer;") ? new[] { new CaseSearchResultItem { Id = "waiting" } } : new CaseSearchResultItem[0];
            });
            var updated = new ConcurrentQueue<CaseRecord>();
            var index = new Fake<ICaseIndexController>((name, args) =>
            {
                if (name == "Update") updated.Enqueue((CaseRecord)args[0]);
                return null;
            });

            var auditor = new CaseAuditor(new CaseAuditorConfiguration { PulseInterval = TimeSpan.FromHours(1) }, search.Object, index.Object, config.Object);
            auditor.Start();
            for (int i = 0; i < 50 && updated.Count < 1; i++) Thread.Sleep(100);
            auditor.Stop();

            var records = updated.ToList();
            Assert.Single(records);
            Assert.Equal("waiting", records[0].Id);
            Assert.Equal("Resolved", records[0].State);
        }
    }
}
