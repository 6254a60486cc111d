/*
 * Delay activity with a DurationInSeconds setting; the constructor sets its name, type and a
 * GUID-suffixed SystemName.
 */
using System;
using System.Web;

namespace Elderix.RenvoVik.Models.Activities
{
	public class DelayModel : ActivityModel
	{
		public DelayModel()
		{
			Name = "Delay";
			Type = "Delay";
			SystemName = "Delay" + Guid.NewGuid().ToString("N");
		}

		public int DurationInSeconds { get; set; }
	}
}
