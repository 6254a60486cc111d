/*
 * Workflow resource with id, name, type, media type, Implementation text and a subroutine flag.
 * Only Id carries a JSON name and order, so it is serialized first as lower-case id.
 */
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System;
using System.Web;
using Newtonsoft.Json;

namespace Elderix.RenvoVik.Models
{
	public class WorkflowModel : Resource
	{
		[JsonProperty(PropertyName = "id", Order = -998)]
		public Guid Id { get; set; }
		public string Name { get; set; }
		public WorkflowType Type { get; set; }
		public MediaType MediaType { get; set; }
		public string Implementation { get; set; }
		public bool IsSubroutine { get; set; }
	}
}
