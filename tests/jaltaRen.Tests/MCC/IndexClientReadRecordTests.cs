using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using Elasticsearch.Net;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using Nest;
using Newtonsoft.Json.Linq;
using Xunit;

namespace jaltaRen.Tests.MCC
{
    // An index client reading a record's fields tells a record the server does not have (404)
    // from a failed request: only the first is a MissingRecordException.
    public class IndexClientReadRecordTests
    {
        private const string NotFoundBody = "{\"_index\":\"x\",\"_type\":\"_doc\",\"_id\":\"r1\",\"found\":false}";
        private const string ServerErrorBody = "{\"error\":{\"type\":\"illegal_state_exception\",\"reason\":\"boom\"},\"status\":500}";

        private static Exception ReadFields(string clientName, string propertyName, int statusCode, string body)
        {
            var settings = new ConnectionSettings(new SingleNodeConnectionPool(new Uri("http://localhost:9200")),
                new InMemoryConnection(Encoding.UTF8.GetBytes(body), statusCode));
            var client = new DralelioElasticClient(settings);

            var assembly = typeof(PopularityIndexController).Assembly;
            var clientType = assembly.GetType("jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient." + clientName, true);
            // The constructor puts the index template through the client, so the instance is made
            // without it and given the client directly.
            var indexClient = FormatterServices.GetUninitializedObject(clientType);
            typeof(ElasticsearchClientBase).GetProperty("Client", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(indexClient, client);

            var read = clientType.GetMethods().Single(m => m.Name == "ReadRecord" && m.GetParameters().Length == 3 && m.DeclaringType == clientType);
            var propertyType = read.GetParameters()[2].ParameterType.GetGenericArguments()[0];
            var properties = Array.CreateInstance(propertyType, 1);
            properties.SetValue(Enum.Parse(propertyType, propertyName), 0);

            var thrown = Record.Exception(() => read.Invoke(indexClient, new object[] { "r1", "x", properties }));
            return (thrown as TargetInvocationException)?.InnerException ?? thrown;
        }

        [Theory]
        [InlineData("ContactIndexClient", "Name")]
        [InlineData("PopularityIndexClient", "Reuses")]
        [InlineData("CaseIndexClient", "Subject")]
        public void OnlyANotFoundReplyIsAMissingRecord(string clientName, string propertyName)
        {
            Assert.IsType<MissingRecordException>(ReadFields(clientName, propertyName, 404, NotFoundBody));

            var failure = ReadFields(clientName, propertyName, 500, ServerErrorBody);
            Assert.NotNull(failure);
            Assert.IsNotType<MissingRecordException>(failure);
        }
    }

    // Dates sent to the search index keep the index's own format whatever the server's culture.
    public class ElasticsearchDateFormatTests
    {
        [Fact]
        public void DatesAreWrittenInTheIndexFormatUnderAnotherCalendar()
        {
            var previous = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
            try
            {
                var date = new DateTime(2024, 3, 5, 10, 15, 30, 123, DateTimeKind.Utc);
                Assert.Equal("2024-03-05T10:15:30.123Z", date.ToElasticsearchDateFormat());
                Assert.Equal("2024-03-05T10:15:30", date.ToElasticsearchDateTimeSearchFormat());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }
    }

    // Acquiring a lock again as its owner sends the script both the owner and the new ttl, so the
    // script can match the owner and extend the lock.
    public class DistributedLockClientTests
    {
        [Fact]
        public void AcquireSendsTheOwnerAndTheTtlToTheScript()
        {
            byte[] sent = null;
            var settings = new ConnectionSettings(new SingleNodeConnectionPool(new Uri("http://localhost:9200")),
                    new InMemoryConnection(Encoding.UTF8.GetBytes("{\"_index\":\"elderix_distributedlocks\",\"_id\":\"lock1\",\"result\":\"updated\",\"get\":{\"found\":true,\"_source\":{\"owner\":\"me\"}}}"), 200))
                .DisableDirectStreaming()
                .OnRequestCompleted(call => sent = call.RequestBodyInBytes);

            new DistributedLockClient(new DralelioElasticClient(settings)).Acquire("lock1", "me");

            var scriptParams = JObject.Parse(Encoding.UTF8.GetString(sent))["script"]["params"];
            Assert.Equal("me", (string)scriptParams["owner"]);
            Assert.NotNull(scriptParams["ttl"]);
        }
    }
}
