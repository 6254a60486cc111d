using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using System.Collections.Generic;
using System.Security.Claims;
using System.Web.Http;
using System.Web.Http.Description;

namespace Elderix.RenvoVik.Controllers
{
	/// <summary>
	/// The Identity Controller.
	/// </summary>
	[ApiExplorerSettings(IgnoreApi = true)]
    public class IdentityController : ApiController
    {
        /// <summary>
        /// Returns every claim of the caller as a map from claim type to value.
        /// </summary>
        public Dictionary<string,string> Get()
        {
            // User.Identity must be a ClaimsIdentity for the cast to succeed; for a repeated
            // claim type the last value is kept.
            var ret = new Dictionary<string, string>();

            ((ClaimsIdentity)User.Identity).Claims.ForEach(c => ret[c.Type] = c.Value);

            return ret;
        }
    }
}
