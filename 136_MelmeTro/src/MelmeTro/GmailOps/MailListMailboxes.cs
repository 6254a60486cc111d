/*
 * Lists mailboxes on the Gmail IMAP server. Exec rejects GAE, stores ctx in Context, and
 * configures an ImapActions session with the shared host, port and implicit TLS. It then calls
 * ListMailboxes. Info takes a search pattern and two flags, and describes one listing per matching
 * mailbox: its name, flags, and message and recent counts.
 */
using App.Pairs;


namespace MelmeTro.GmailOps
{
    //
    // Lists mailboxes.
    //
    // Returns all of the matching mailboxes from the server.
    //
    public class MailListMailboxes : MailCore,RSBOperation
    {
        public void Exec(RSBContext ctx)
        {
            if (ApiHelper.IsGAE())
            {
                throw new OperationException("Oops! This operation doesn't work in GAE platform.");
            }
            
            Context = ctx;
            
            ImapActions session = new ImapActions(ctx);
            session.SetServerName(IMAP_SERVER);
            session.SetPortNumber(IMAP_PORT);
            session.SetSslMode(CommonConstants.SSL_MODE_CONNECT_IMPLICIT);
            // The search inputs are not read here; they reach ListMailboxes through the ctx handed
            // to the session.
            session.ListMailboxes();
        }

        public string Info()
        {
            InfoBuilder result = new InfoBuilder();
            result.Append("<rsb:info desc='Lists all mailboxes matching the search criteria.'>");
            result.Append(NS);
            result.Append(COMMON);
            // searchcriteria follows the IMAP LIST wildcard rules: * matches any characters
            // including hierarchy delimiters. So '*' lists every mailbox, 'Inbox.*' lists
            // everything under Inbox, and plain 'Inbox' lists only that mailbox.
            result.Append("<input name=searchcriteria      desc='The search criteria for the mailboxes to list (ex: *, Inbox.*, Inbox).' default='*' required=true />");
            // subscribedonly defaults to true, so unsubscribed mailboxes are left out unless a
            // caller passes false.
            result.Append("<input name=subscribedonly      desc='Whether or not to only list subscribed mailboxes.' default='true' values='true,false'/>");
            // Per its description, outputMailboxOnly drops the messages, recent and flags outputs
            // in exchange for speed, leaving only the mailbox name.
            result.Append("<input name=outputMailboxOnly   desc='Whether or not to only return the mailbox name, this will not return message count, recent message count, or flags. But is significantly faster.' default='false' values='true,false' />");
            result.Append("<output name=flags              desc='The mailbox flags in the current listing that matches the search criteria.'/>");
            result.Append("<output name=mailbox            desc='The mailbox name in the current listing that matches the search criteria.'/>");
            result.Append("<output name=messages           desc='The number of messages in the mailbox.'/>");
            result.Append("<output name=recent             desc='The number of recent messages in the mailbox.'/>");
            result.Append(CommonConstants.OUT_STATUS);
            result.Append(CommonConstants.OUT_TIMEELAPSED);

            result.Append("</rsb:info>");
            string rsbxml = result.Build();
            return rsbxml;
        }

    }
}
