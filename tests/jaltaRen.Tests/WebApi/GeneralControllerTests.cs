using System;
using System.Linq;
using System.Web.Http.Results;
using Elderix.DralelioConfig.Controllers;
using Elderix.DralelioConfig.Models;
using jaltaRen.Configuration.BusinessObjects;
using Newtonsoft.Json.Linq;
using Xunit;

namespace jaltaRen.Tests.WebApi
{
    public class GeneralControllerTests
    {
        [Fact]
        public void PhoneTypesComeBackAsTheEmbeddedItemsOfAHypermediaCollection()
        {
            var result = new GeneralController().GetPhoneTypes();

            var ok = Assert.IsType<OkNegotiatedContentResult<ResourceCollection>>(result);
            var json = JObject.FromObject(ok.Content);
            Assert.Equal(Enum.GetNames(typeof(TelephonyEndPointType)), json["_embedded"]["items"].Select(t => (string)t));
        }
    }
}
