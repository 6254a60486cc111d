using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Web.Http;
using System.Web.Http.Description;
using jaltaRen.Framework.Common.Collections;

namespace Elderix.DralelioConfig.Controllers
{
    /// <summary>
    /// Kept out of the generated API description.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public class IdentityController : ApiController
    {
        /// <summary>
        /// Returns the caller's claims keyed by claim type; for a repeated type the last value is kept.
        /// </summary>
        public Dictionary<String, String> Get()
        {
            var ret = new Dictionary<String, String>();
            ((ClaimsIdentity)User.Identity).Claims.ForEach(c => ret[c.Type] = c.Value);
            return ret;
        }
    }
}
