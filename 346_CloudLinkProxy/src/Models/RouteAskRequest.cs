/*
 * Router request adding a response field to the base body; a null Response is sent as empty.
 */
using Newtonsoft.Json.Linq;

namespace CloudLinkProxy.Models
{
    public class RouteAskRequest : BaseDralelioRouterRequest
    {
		public string Response { get; set; }

		protected override JObject BodyBase
		{
			get
			{
				JObject bodyBase = base.BodyBase;
				bodyBase.Add("response", Response ?? string.Empty);
				return bodyBase;
			}
		}

	}
}
