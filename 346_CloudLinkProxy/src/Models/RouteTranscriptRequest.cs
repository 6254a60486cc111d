/*
 * Router request that adds HTML and text transcripts, a final flag and a reason to the base body,
 * using empty strings for missing text.
 */
using Newtonsoft.Json.Linq;

namespace CloudLinkProxy.Models
{
	public class RouteTranscriptRequest : BaseDralelioRouterRequest
	{
       public string HtmlTranscript { get; set; }
		public string TextTranscript { get; set; }
		public bool? IsFinalTranscript { get; set; }
		public string Reason { get; set; }

		protected override JObject BodyBase
		{
			get
			{
				JObject bodyBase = base.BodyBase;
				
				bodyBase.Add("htmlTranscript", HtmlTranscript ?? string.Empty);
				bodyBase.Add("textTranscript", TextTranscript ?? string.Empty);
				// A null IsFinalTranscript is sent as false.
				bodyBase.Add("isFinalTranscript", IsFinalTranscript ?? default(bool));
				bodyBase.Add("reason", Reason ?? string.Empty);
				
				return bodyBase;
			}
		}

	}
}
