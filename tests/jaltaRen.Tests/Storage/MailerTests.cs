using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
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
using Storage.EmailService;
using Storage.Mailer;
using Xunit;

namespace jaltaRen.Tests.Storage
{
    /// <summary>
    /// The storage service's Mailer as ServiceStarter starts it: each pass reads the outbox; a new
    /// item is sent through its SMTP server's mail connection (here gone, so the try counts one send
    /// attempt and the item stays for the retry pass), and an item that has used up its send
    /// attempts moves to Failed with the reason FailedSend.
    /// </summary>
    public class MailerTests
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
        public void ANewOutboxItemWhoseConnectionIsGoneCountsASendAttemptAndOneOutOfAttemptsGoesToFailed()
        {
            var servers = new Fake<IObservableCollection<MediaServerBase>>((name, args) =>
                ((Delegate)args[0]).DynamicInvoke(new List<MediaServerBase> { null }));
            var storage = Path.Combine(Path.GetTempPath(), "MailerTests");
            var config = new Fake<IConfigProvider>((name, args) =>
                name == "get_MultimediaMediaServers" ? servers.Object : name == "get_StoragePath" ? (object)storage : null);
            var search = new Fake<ISearch>((name, args) => new[]
            {
                new SearchResultsItem { Id = "new", Folder = "Outbox", SendAttempts = 0, SmtpId = Guid.NewGuid() },
                new SearchResultsItem { Id = "spent", Folder = "Outbox", SendAttempts = 3, SmtpId = Guid.NewGuid() },
            });
            var updated = new ConcurrentQueue<MsgRecord>();
            var index = new Fake<IMessageIndexController>((name, args) =>
            {
                if (name == "Update") updated.Enqueue((MsgRecord)args[0]);
                return null;
            });
            var emailService = new Fake<IEmailService>((name, args) => null);

            var mailer = new Mailer(new MailerConfiguration { StandardInterval = TimeSpan.FromHours(1), FailedRetryInterval = TimeSpan.Zero, MaxRetryAttempts = 3 },
                search.Object, new Fake<IEmail>((name, args) => null).Object, config.Object, index.Object,
                new Fake<ICaseIndexController>((name, args) => null).Object, null, emailService.Object);
            mailer.Start();
            for (int i = 0; i < 100 && updated.Count < 2; i++) Thread.Sleep(100);
            mailer.Stop();

            Assert.Equal("Folder:Outbox", (string)search.Calls.First().Item2[0]);
            Assert.Contains(emailService.Calls, c => c.Item1 == "GetEmailConnection");
            var records = updated.ToList();
            Assert.Equal(2, records.Count);
            var tried = records.Single(r => r.Id == "new");
            Assert.Equal(1, tried.SendAttempts);
            Assert.Null(tried.Folder);
            var spent = records.Single(r => r.Id == "spent");
            Assert.Equal("Failed", spent.Folder);
            Assert.Equal("FailedSend", spent.FailedRouteReason);
        }

        [Fact]
        public void AQueueReportingValueReachesTheClientThroughTheSearchJson()
        {
            var json = Newtonsoft.Json.JsonConvert.SerializeObject(new SearchResultsItem { LastQueueReporting = "Sales" });
            Assert.Equal("Sales", Newtonsoft.Json.JsonConvert.DeserializeObject<SearchResultsItem>(json).LastQueueReporting);
            json = Newtonsoft.Json.JsonConvert.SerializeObject(new ScoreSearchResultItem { LastQueueReporting = "Sales" });
            Assert.Equal("Sales", Newtonsoft.Json.JsonConvert.DeserializeObject<ScoreSearchResultItem>(json).LastQueueReporting);
        }

        [Fact]
        public void ALongSearchPostsUnderTheSubPathOfTheStorageAddress()
        {
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            try
            {
                var search = new jaltaRen.Storage.Client.Models.SearchProxy(new Uri("http://localhost:" + port + "/storage"))
                    .Search(new string('a', 231), Guid.Empty);
                var request = listener.GetContextAsync();
                Assert.True(request.Wait(TimeSpan.FromSeconds(20)));
                var context = request.Result;
                var path = context.Request.Url.AbsolutePath;
                var body = System.Text.Encoding.UTF8.GetBytes("[]");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
                search.Wait(TimeSpan.FromSeconds(20));
                Assert.Equal("/storage/mccwa/api/search", path);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
