/*
 * NoReply activity with no settings; the constructor sets its name, type and a GUID-suffixed
 * SystemName.
 */
using System;
using System.Web;

namespace Elderix.RenvoVik.Models.Activities
{
	public class NoReplyModel : ActivityModel
	{
		public NoReplyModel()
		{
			Name = "NoReply";
			Type = "NoReply";
			SystemName = "NoReply" + Guid.NewGuid().ToString("N");
		}
	}
}
