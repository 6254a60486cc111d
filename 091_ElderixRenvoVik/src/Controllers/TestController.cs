/*
 * Test endpoints that return fixed data for checking routing and link generation. The class is
 * hidden from the API explorer and has no [Authorize] attribute. GetById builds one fixed model
 * and adds links to it from the named routes.
 */
using Microsoft.OData.Edm;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Models;
using Elderix.RenvoVik.Services;
using NSwag.Annotations;
using ResponseType = System.Web.Http.Description.ResponseTypeAttribute;
using jaltaRen.Framework.Common.Logging;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData.Query;

namespace Elderix.RenvoVik.Controllers
{
    [RoutePrefix("api/v1/test")]
    [ApiExplorerSettings(IgnoreApi=true)]
    public class TestController : BaseApiController
    {
        private readonly IConfiguration mConfiguration;

        public TestController(IConfiguration configuration)
        {
            this.mConfiguration = configuration;
        }

        [Route("", Name = "TestGet")]
        public IHttpActionResult Get()
        {
            return Ok();
        }


        /// <summary>
        /// Builds 10 models with Ids 0 to 9. Each holds 5 sub-resources with Ids 0 to 4 under the
        /// "sub" embedded key, 50 sub-resources in all.
        /// </summary>
        private static List<TestModel> LoadFakeData()
        {
            List<TestModel> list = new List<TestModel>();

            for (int i = 0; i < 10; i++)
            {
                TestModel model = new TestModel() { Id = i, Name = "Item#" + i };

                List<TestModelSubResource> subItems = new List<TestModelSubResource>();
                for (int j = 0; j < 5; j++)
                {
                    TestModelSubResource sub = new TestModelSubResource() { Id = j, Name = "blah" + j };
                    subItems.Add(sub);
                }

                model.AddEmbeddedResource("sub", subItems);
                list.Add(model);
            }

            return list;
        }

        [Route("{id}", Name = "TestGetById")]
        [ResponseType(typeof(TestModel))]
        public IHttpActionResult GetById(string id)
        {


            // The response is the same fixed model whatever id is requested.
            TestModel model = new TestModel() { Id = 1, Name = "Jordan" };
            // The links come from route names with no route values: "self" from TestGetById and
            // "all" from the TestGet list route.
            string _url = this.Url.Route("TestGetById", null);
            model.AddLink("self", _url);
            _url = this.Url.Route("TestGet", null);
            model.AddLink("all", _url);

            return Ok(model);
        }
    }
}
