/*
 * Runs an IMAP search using the server and port that MailCore supplies as IMAP_SERVER and
 * IMAP_PORT, and describes that search's inputs and outputs as markup for the host framework. Exec
 * refuses to run when ApiHelper.IsGAE() is true. Otherwise it stores the call context on the
 * instance and passes the same context to a new ImapActions, which runs the search; Exec itself
 * reads none of the inputs that Info lists. Info only builds a string, so it can be called without
 * Exec ever running.
 */
using System.Text;
using System.Data;
using System.Data.SqlTypes;
using System.Data.Common;
using System.Net.Mail;

using App.Pairs;

using MelmeTro;

namespace MelmeTro.GmailOps
{
	/// <summary>
	/// Declares no fields of its own, so each Exec call builds a fresh ImapActions and keeps no
	/// search state on the instance between calls.
	/// </summary>
	public class MailSearch : MailCore, MIRORELOperation {
		public void Exec(MIRORELContext ctx)
		{
			// The platform check comes before any other step, so a refused call configures nothing
			// and surfaces only as an OperationException.
			if (ApiHelper.IsGAE())
			{
				throw new OperationException("Oops! This operation doesn't work in GAE platform.");
			}
			// Context is stored before the IMAP object is built, and it stays set on the instance
			// after Exec returns.
			this.Context = ctx;
			// The ImapActions receives the same context, and the server, port, SSL mode and
			// extended-fetch flag set below apply to this search alone.
			ImapActions results = new ImapActions(ctx);
			results.SetServerName(IMAP_SERVER);
			results.SetPortNumber(IMAP_PORT);
			// The SSL mode is fixed to explicit rather than taken from an input, while the server
			// and port come from the inherited MailCore values.
			results.SetSslMode(CommonConstants.SSL_EXPLICIT);
			// Extended fetch is switched on only for search; MailSetFlags and MailSetLabels build
			// the same object without it.
			results.SetExtendedFetch(true);
			// SearchMessages is called after every setter, so the search runs with all of the
			// settings above already in place.
			results.SearchMessages();
		}
		/// <summary>
		/// Describes the inputs and outputs of this operation as a mirorel:info markup string; it
		/// never touches the mailbox.
		/// </summary>
		public string Info() {
			// InfoBuilder keeps append order, so the opening mirorel:info tag must be appended
			// first and the closing tag last for the markup to nest.
			InfoBuilder info  = new InfoBuilder();
			info.Append("<mirorel:info desc='Search the specified mailbox using searchcriteria.'>");
				// The MailCore NS, COMMON and UIDMODE fragments come before the operation's own
				// inputs; search and send append NS, while set-flags and set-labels do not.
				info.Append(MailCore.NS);
				info.Append(MailCore.COMMON);
				info.Append(MailCore.UIDMODE);
				info.Append("<input name=mailbox             desc='The mailbox where the message is located.' default='Inbox' required=true />");
				info.Append("<input name=maxitems            desc='The maximum number of messages to list. The default lists all messages matching the search.' />");
				// The apostrophes in the example criteria are written as &apos; because the desc
				// value is itself delimited by single quotes.
				info.Append("<input name=searchcriteria      desc='The search criteria to use for the search operation (ie, SENTSINCE dd-MMM-yyyy). The exact format of the search criteria is specified by the IMAP RFCs. The string consists of one or more search keys and their corresponding values (if any) separated by spaces, for example: &apos;SINCE 1-Feb-1994 NOT FROM Smith&apos;.' def='ALL' required='true'/>");
				info.Append("<input name=showlabels          desc='Whether to return the Gmail labels.' default='FALSE' />");
				info.Append("<input name=showthreadid        desc='Whether to return the Gmail thread ID.' default='FALSE' />");
				info.Append("<input name=itemsperpage        desc='The maximum number of items to be returned per page.' />");
				info.Append("<input name=startpageindex      desc='The page index to begin listing items at. (Zero-based index)' />");
				// messagestolist is listed both as an input and as an output, so a paged listing
				// can pass the returned id list back in and reuse one search for later pages.
				info.Append("<input name=messagestolist      desc='A space separated list of messagesIds to be listed.  This is used when using paging so that only a single search needs to be sent to google.' />");
				info.Append("<input name=pagewisePush        desc='Determines what order to push items returned by the fetch.  This necessary so page orders arent flipped when the msgSet=4,3,2,1 and the fetch response msgset=1,2,3,4.  If false, we assume response msgset to be ascending, ignoring the msgSet order input.' default='FALSE' />");
				info.Append("<input name=IncludeMessage      desc='Determines whether to include message body and message headers in the listing.  This will greatly decrease performance.' default='FALSE'/>");
				info.Append("<input name=downloadattachments desc='Whether to return attachment data in the mail msesage. This will be Base64 Encoded.' default='FALSE' />");
				info.Append("<input name=attachmentfolder    desc='Folder to download attachments to.  If this is set, AttachmentData will not contain data, data will be written to files.' />");

				info.Append("<output name=date               desc='The date of the current message that matches the search criteria.'/>");
				info.Append("<output name=fromemail          desc='The from email of the current message that matches the search criteria.' />");
				info.Append("<output name=fromname           desc='The from name of the current message that matches the search criteria.'/>");
				info.Append("<output name=id                 desc='The id of the current message that matches the search criteria.'/>");
				info.Append("<output name=location           desc='The mailbox where the message is located.'/>");
				info.Append("<output name=size               desc='The size of the current message that matches the search criteria.'/>");
				info.Append("<output name=subject            desc='The subject of the current message that matches the search criteria.'/>");
				info.Append("<output name=toname             desc='The To names of the message.'/>");
				info.Append("<output name=toemail            desc='The To email addresses of the current message.'/>");
				info.Append("<output name=ccname             desc='The CC names of the message.'/>");
				info.Append("<output name=ccemail            desc='The CC email addresses of the message.'/>");
				info.Append("<output name=from               desc='The name and email address of the sender.' />");
				info.Append("<output name=to                 desc='The semicolon separated list of names and email addresses of the recipients.' />");
				info.Append("<output name=cc                 desc='The semicolon separated list of names and email addresses of the CCed recipients.' />");
				info.Append("<output name=bcc                desc='The semicolon separated list of names and email addresses of the BCCed recipients.' />");
				info.Append("<output name=attachments        desc='The attachment file names included in the message.'/>");
				info.Append("<output name=attachmentdata     desc='The base64 encoded attachment data included with the message.' />");
				info.Append("<output name=labels             desc='The labels of the message. They are separate by space. Gmail treats labels as mailboxs.'/>");
				info.Append("<output name=threadid           desc='The thread id of the message. Gmail provides a thread ID to associate groups of messages in the same manner as in the Gmail web interface.'/>");
				// Names ending in # follow the same indexed pattern that MailSend reads for
				// attachment entries with an index.
				info.Append("<output name=part:contenttype#  desc='The content type of the message part.' />");
				info.Append("<output name=part:filename#     desc='The filename of the message part.' />");
				info.Append("<output name=part:id#           desc='The ID of the message part.' />");
				info.Append("<output name=part:size#         desc='The size of the message part.' />");
				info.Append("<output name=nextpageindex      desc='The next page index to be listed.' />");
				info.Append("<output name=messagestolist     desc='A space separated list of messagesIds to be listed.  This is used when using paging so that only a single search needs to be sent to google.' />");
				
				// The CommonConstants search fragments go after all outputs and before the closing
				// tag, which keeps them inside the info element.
				info.Append(CommonConstants.SEARCH_EXTRA_INFO);
				info.Append(CommonConstants.SEARCH_END_INFO);
			info.Append("</mirorel:info>");
			// Nothing is cached, so each Info call rebuilds the whole string from the start.
			return info.GetString();
		}
	}
}
