/*
 * Terminate activity with no settings; the constructor sets its name, type and a GUID-suffixed
 * SystemName.
 */
using System;
using System.Web;

namespace Elderix.RenvoVik.Models.Activities
{
	public class TerminateModel : ActivityModel
	{
		public TerminateModel()
		{
			Name = "Terminate";
			Type = "Terminate";
			SystemName = "Terminate" + Guid.NewGuid().ToString("N");
		}
	}
}
