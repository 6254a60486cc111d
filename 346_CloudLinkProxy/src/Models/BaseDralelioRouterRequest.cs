using System;
using Newtonsoft.Json.Linq;

namespace CloudLinkProxy.Models
{
    /// <summary>
    /// A routing update put to the contact center router for one interaction
    /// (DralelioRouterService.RoutePutRequest). Each request kind adds its own fields to BodyBase.
    /// </summary>
    public abstract class BaseDralelioRouterRequest
    {
        public Guid InteractionId { get; set; }

        public string MediaType { get; set; }

        protected virtual JObject BodyBase
        {
            get
            {
                return new JObject { { "mediaType", MediaType ?? string.Empty } };
            }
        }

        public string Body
        {
            get { return BodyBase.ToString(Newtonsoft.Json.Formatting.None); }
        }
    }
}
