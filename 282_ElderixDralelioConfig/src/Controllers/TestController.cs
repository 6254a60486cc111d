/*
 * Provides test endpoints under api/v1/test that are hidden from the API description. GET returns
 * an empty 200, and GET by id returns a fixed sample model with hyperlinks built from the
 * controller's named routes. A private helper builds nested fake items with embedded
 * sub-resources.
 */
using Elderix.DralelioConfig.Models;
using Elderix.DralelioConfig.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;

using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;

namespace Elderix.DralelioConfig.Controllers
{
    [RoutePrefix("api/v1/test")]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class TestController : BaseApiController
    {
        private readonly IConfiguration mConfiguration;

        public TestController(IConfiguration configuration)
        {
            mConfiguration = configuration;
        }

        [Route("", Name = "TestGet")]
        public IHttpActionResult Get()
        {
            return Ok();
        }

        /// <summary>
        /// Builds ten items with ids 0 to 9, each embedding a "sub" list of five sub-resources with
        /// ids 0 to 4, which gives 50 sub-resources in total.
        /// </summary>
        private static List<TestModel> LoadFakeData()
        {
            var items = new List<TestModel>();

            for (var i = 0; i < 10; i ++)
            {
                var model = new TestModel
                {
                    Id = i,
                    Name = "Item#" + i
                };

                var sub = new List<TestModelSubResource>();
                for (var si = 0; si < 5; si++)
                {
                    var submodel = new TestModelSubResource
                    {
                        Id = si,
                        Name = "blah" + si
                    };

                    sub.Add(submodel);
                }

                model.AddEmbeddedResource("sub", sub);
                items.Add(model);
            }

            return items;
        }

        [Route("{id}", Name = "TestGetById")]
        [ResponseType(typeof(TestModel))]
        public IHttpActionResult GetById(string id)
        {
            // Every id value yields the same sample model with Id 1.
            var model = new TestModel { Id = 1, Name = "Sample User" };

            // Links are resolved from the route names, so a change to a route template changes
            // these URLs without touching this code.
            var selfLink = Url.Route("TestGetById", null);
            model.AddLink("self", selfLink, false);

            //show all as link
            var allLink = Url.Route("TestGet", null);
            model.AddLink("all", allLink, false);

            return Ok(model);
        }
    }
}
