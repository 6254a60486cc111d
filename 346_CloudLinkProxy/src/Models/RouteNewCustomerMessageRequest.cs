/*
 * Router request adding a newCustomerMessage field to the base body, sent as an empty string when
 * NewCustomerMessage is null.
 */
using Newtonsoft.Json.Linq;

namespace CloudLinkProxy.Models
{
    public class RouteNewCustomerMessageRequest : BaseDralelioRouterRequest
    {
		public string NewCustomerMessage { get; set; }

		protected override JObject BodyBase
		{
			get
			{
				JObject bodyBase = base.BodyBase;
				bodyBase.Add("newCustomerMessage", NewCustomerMessage ?? string.Empty);
				return bodyBase;
			}
		}

	}
}
