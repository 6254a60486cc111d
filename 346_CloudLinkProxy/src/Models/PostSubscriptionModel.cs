/*
 * Request body for a subscription; Topic and Subject must be present, while Method and LogEvents
 * are optional.
 */
using System.ComponentModel.DataAnnotations;

namespace CloudLinkProxy.Models
{
    public class PostSubscriptionModel
    {
		[Required]
		public string Topic { get; set; }
		[Required]
		public string Subject { get; set; }
		public string Method { get; set; }
		public bool LogEvents { get; set; }
	}
}
