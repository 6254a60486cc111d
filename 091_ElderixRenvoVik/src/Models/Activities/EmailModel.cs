/*
 * Email activity that points to a mail server through MailServerRefId; the constructor sets name,
 * type and a unique SystemName.
 */
using System;
using System.Web;

namespace Elderix.RenvoVik.Models.Activities
{
	public class EmailModel : ActivityModel
	{
		public EmailModel()
		{
			Name = "Email";
			Type = "Email";
			SystemName = "Email" + Guid.NewGuid().ToString("N");
		}

		public Guid MailServerRefId { get; set; }
	}
}
