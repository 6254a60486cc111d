/*
 * Replaces the labels on messages over IMAP and describes the inputs this needs. It follows the
 * same sequence as the flag operation: a platform check, the context stored on the instance, then
 * an ImapActions configured with MailCore's server and port and explicit SSL. That object does the
 * work in ReplaceMessageLabels, and Exec reads no inputs itself.
 */
using System;

using System.Text;
using System.Data;
using System.Data.SqlTypes;
using System.Data.Common;
using System.Net.Mail;

using App.Pairs;

using MelmeTro;

namespace MelmeTro.GmailOps
{
	public class MailSetLabels : MailCore, MIRORELOperation
	{
		private static String OP_SETLABELS = "setlabels";
		public void Exec(MIRORELContext ctx)
		{
			if (ApiHelper.IsGAE())
			{
				throw new OperationException("Oops! This operation doesn't work in GAE platform.");
			}
			this.Context = ctx;
			ImapActions results = new ImapActions(ctx);
			results.SetServerName(IMAP_SERVER);
			results.SetPortNumber(IMAP_PORT);
			results.SetSslMode(CommonConstants.SSL_EXPLICIT);
			// Per Info, existing labels are removed and the space-separated labels input is
			// applied; for example, "Travel Work" names two labels.
			results.ReplaceMessageLabels();
		}
		public string Info() {
			InfoBuilder info  = new InfoBuilder();

			info.Append("<mirorel:info desc='Set the specified labels to the specified messages.'>");
				info.Append(MailCore.COMMON);
				info.Append(CommonConstants.GetFirewallInputs("imap"));
				info.Append(CommonConstants.FIREWALL_COMMON);
				// UIDMODE is appended after the firewall fragments here but before them in
				// MailSetFlags, and InfoBuilder keeps append order.
				info.Append(MailCore.UIDMODE);
				info.Append("<input name=mailbox         desc='The Gmail mailbox where the message is located.' default='Inbox' required=true />");
				info.Append("<input name=id              desc='The message ID to operate on.' required=true />");
				info.Append("<input name=labels          desc='Set the specified labels to the message specified by message set, removing existing labels. These separate are split by space (e.g. Travel Work)' required=true default='' />");
				
				info.Append("<output name=success        desc='Whether or not the operation was successful.' />");
			info.Append("</mirorel:info>");
			return info.GetString();
		}
	}
}
