/*
 * Answers a GET routed to it with the fixed string "success".
 */
using System.Web.Http;

namespace Ccmwa.Controllers.Api
{
    public class TestController : ApiController
    {
        public string Get()
        {
            return "success";
        }
    }
}
