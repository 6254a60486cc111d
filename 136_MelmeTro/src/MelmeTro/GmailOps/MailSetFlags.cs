/*
 * Sets IMAP flags on messages and describes the inputs this needs. Exec refuses to run when
 * ApiHelper.IsGAE() is true. Otherwise it stores the context and passes it to an ImapActions
 * configured with MailCore's IMAP server and port and explicit SSL, which does the work in
 * SetMessageFlags. Exec reads none of the mailbox, id or flags inputs that Info lists; it only
 * hands the context on.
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
	public class MailSetFlags : MailCore, MIRORELOperation
	{
		private static String OP_SETFLAGS = "setflags";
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
			// Unlike the search operation, extended fetch is not enabled before SetMessageFlags
			// runs.
			results.SetMessageFlags();
		}
		public string Info() {
			InfoBuilder info  = new InfoBuilder();

			info.Append("<mirorel:info desc='Sets the specified flags to the specified messages.'>");
				info.Append(MailCore.COMMON);
				info.Append(MailCore.UIDMODE);
				// The firewall inputs are built for the "imap" protocol and followed by the shared
				// firewall fragment; NS is not appended here, unlike in search and send.
				info.Append(CommonConstants.GetFirewallInputs("imap"));
				info.Append(CommonConstants.FIREWALL_COMMON);
				info.Append("<input name=mailbox         desc='The Gmail mailbox where the message is located.' default='Inbox' required=true />");
				info.Append("<input name=id              desc='The message ID to operate on.' required=true />");
				info.Append("<input name=flags           desc='Sets the specified flags to the message specified by message set. (e.g., \\Seen, \\Deleted, \\Draft)' required=true default='\\Seen' />");
				
				info.Append("<output name=success        desc='Whether or not the operation was successful.' />");
			info.Append("</mirorel:info>");
			return info.GetString();
		}
	}
}
