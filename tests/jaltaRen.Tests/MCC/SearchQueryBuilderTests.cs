using System;
using System.Reflection;
using jaltaRen.MCC.Server.Common;
using Xunit;

namespace jaltaRen.Tests.MCC
{
    // The search box's text is turned into an Elasticsearch query string by the builder of the
    // searched index (internal, so reached by name), as ElasticsearchProxy does for each search.
    public class SearchQueryBuilderTests
    {
        private static string MakeQuery(string builderName, string searchString)
        {
            var type = typeof(EmailHelper).Assembly.GetType("jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder." + builderName, true);
            var builder = Activator.CreateInstance(type, true);
            return (string)type.GetMethod("MakeQuery", BindingFlags.Public | BindingFlags.Instance).Invoke(builder, new object[] { searchString });
        }

        [Fact]
        public void NegationReachesEveryFieldAndTheFieldAfterNot()
        {
            // "queue" searches two fields; the quoted "not" excludes the phrase from both.
            Assert.Equal("((-lastqueuename:(\"sales\") OR -lastqueuereporting:(\"sales\")))", MakeQuery("CaseQueryBuilder", "queue:\"not sales\""));
            // NOT before a field excludes what that field matches.
            Assert.StartsWith("(x* -(subject:y*))", MakeQuery("MessageQueryBuilder", "x NOT subject:y"));
        }

        [Fact]
        public void AVeryLongTimeInStateStillGivesAQuery()
        {
            Assert.NotNull(MakeQuery("CaseQueryBuilder", "timeinstategreaterthan:999999999w"));
        }

        [Fact]
        public void DaysAreReadInTheClientCulture()
        {
            // A bare day number means that day of the current month, named in the client's language.
            var today = DateTime.Today;
            Assert.Contains(string.Format(">={0:yyyy-MM}-05T", today), MakeQuery("MessageQueryBuilder", "DateDetails:fr-FR|UTC|0;date:5"));

            // "?9" in February 2023 means the 9th and the 19th; there is no 29th.
            var february = MakeQuery("MessageQueryBuilder", "DateDetails:en-GB|UTC|0;date:?9/02/2023");
            Assert.Contains(">=2023-02-09T", february);
            Assert.Contains(">=2023-02-19T", february);
        }

        [Fact]
        public void ACustomerTextWithQuotesStaysOnePhrase()
        {
            Assert.Equal("customertext.raw:\"He said \\\"hi\\\"\"", MakeQuery("ReplyTemplateQueryBuilder", "#CUSTOMERTEXT=He said \"hi\""));
        }
    }
}
