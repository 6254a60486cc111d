using System;
using System.IO;
using System.Web;
using jaltaRen.MCCWA.Models;
using Xunit;

namespace jaltaRen.Tests.MCCWA
{
    public class HttpStatusTests
    {
        private static HttpResponseBase NewResponse() => new HttpResponseWrapper(new HttpResponse(new StringWriter()));

        [Fact]
        public void AKnownCodeGetsTheSitesEmbeddedTitleAndMessage()
        {
            var response = NewResponse();

            var page = HttpStatus.GenerateStandardError(response, 404);

            Assert.Equal(404, response.StatusCode);
            Assert.False(string.IsNullOrEmpty(page.Key));
            Assert.False(string.IsNullOrEmpty(page.Value));
            Assert.Equal(page.Value, response.StatusDescription);
        }

        [Fact]
        public void AnUnlistedCodeIsStillSentWithAnEmptyPage()
        {
            var response = NewResponse();

            var page = HttpStatus.GenerateStandardError(response, 418);

            Assert.Equal(418, response.StatusCode);
            Assert.Equal(string.Empty, page.Key);
            Assert.Equal(string.Empty, page.Value);
        }

        [Fact]
        public void TheStatusDescriptionCarriesTheErrorTheIdAndAnyExceptionMessage()
        {
            var plain = HttpStatus.FormatStatusDescription("c-42", "Lookup failed");
            var withException = HttpStatus.FormatStatusDescription("c-42", "Lookup failed", new InvalidOperationException("index down"));

            Assert.Contains("Lookup failed", plain);
            Assert.Contains("c-42", plain);
            Assert.Contains("index down", withException);
            Assert.Contains("c-42", withException);
        }
    }
}
