/*
 * Reports details of one Gmail mailbox over IMAP. Exec rejects GAE, stores ctx in Context, and
 * configures an ImapActions session with the shared host, port and implicit TLS. It then calls
 * GetMailboxInfo. Info pairs the mailbox input with outputs for the mailbox name, its flags, and
 * total and unread message counts.
 */
using App.Pairs;


namespace MelmeTro.GmailOps
{
    //
    // Get information about a mailbox.
    //
    public class MailGetMailboxInfo : MailCore,RSBOperation
    {
        public void Exec(RSBContext ctx)
        {
            if (ApiHelper.IsGAE())
            {
                throw new OperationException("Oops! This operation doesn't work in GAE platform.");
            }
            
            // Context is set before the session is constructed, the same order every operation in
            // this namespace uses.
            Context = ctx;
            
            ImapActions session = new ImapActions(ctx);
            session.SetServerName(IMAP_SERVER);
            session.SetPortNumber(IMAP_PORT);
            session.SetSslMode(CommonConstants.SSL_MODE_CONNECT_IMPLICIT);
            session.GetMailboxInfo();
        }

        public string Info()
        {
            InfoBuilder result = new InfoBuilder();
            result.Append("<rsb:info desc='Retrieves information about a particular mailbox.'>");
            result.Append(NS);
            result.Append(COMMON);
            // The mailbox input defaults to Inbox and comes back as the mailbox output along with
            // the flags and the two counts.
            result.Append("<input name=mailbox               desc='The mailbox to get information about.' default='Inbox' required=true/>");
            result.Append("<output name=mailbox              desc='The name of the mailbox.'/>");
            result.Append("<output name=mailboxflags         desc='The flags associated with the mailbox.'/>");
            result.Append("<output name=messagecount         desc='Number of messages in the mailbox.'/>");
            result.Append("<output name=unreadmessagecount   desc='Number of unread messages in the mailbox.'/>");
            result.Append(CommonConstants.OUT_STATUS);
            result.Append(CommonConstants.OUT_TIMEELAPSED);

            result.Append("</rsb:info>");
            string rsbxml = result.Build();
            return rsbxml;
        }

    }
}
