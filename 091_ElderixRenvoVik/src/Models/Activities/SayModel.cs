/*
 * Say activity that holds a Message; the constructor sets its name, type and a GUID-suffixed
 * SystemName.
 */
using System;
using System.Web;

namespace Elderix.RenvoVik.Models.Activities
{
	public class SayModel : ActivityModel
	{
		public SayModel()
		{
			Name = "Say";
			Type = "Say";
			SystemName = "Say" + Guid.NewGuid().ToString("N");
		}

		public string Message { get; set; }
	}
}
