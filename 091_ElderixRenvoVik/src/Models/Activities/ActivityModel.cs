/*
 * Base for activity models: display Name, Type tag, unique SystemName, plus creation and
 * modification times and users.
 */
using System;
using System.Web;

namespace Elderix.RenvoVik.Models.Activities
{
	public class ActivityModel
	{
		public string Name { get; set; }
		public string Type { get; set; }
		public string SystemName { get; set; }
		public DateTime CreatedOn { get; set; }
		public DateTime ModifiedOn { get; set; }
		public string CreatedBy { get; set; }
		public string ModifiedBy { get; set; }
	}
}
