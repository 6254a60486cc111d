/*
 * Junk activity with no settings; the constructor sets its name, type and a GUID-suffixed
 * SystemName.
 */
using System;
using System.Web;

namespace Elderix.RenvoVik.Models.Activities
{
	public class JunkModel : ActivityModel
	{
		public JunkModel()
		{
			Name = "Junk";
			Type = "Junk";
			SystemName = "Junk" + Guid.NewGuid().ToString("N");
		}
	}
}
