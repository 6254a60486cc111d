/*
 * Deletes a mailbox on the Gmail IMAP server. Exec throws OperationException on GAE, stores ctx in
 * the inherited Context, and configures an ImapActions session with the shared host, port 993 and
 * implicit TLS. It then calls DeleteMailbox. Info asks only for the mailbox name.
 */
using System;
using App.Pairs;


namespace MelmeTro.GmailOps
{
    //
    // Delete a mailbox.
    //
    public class MailDeleteMailbox : MailCore,RSBOperation
    {
        public void Exec(RSBContext ctx)
        {
            if (ApiHelper.IsGAE())
            {
                // Thrown before any state changes, so on GAE the operation leaves Context
                // untouched.
                throw new OperationException("Oops! This operation doesn't work in GAE platform.");
            }
            
            Context = ctx;
            
            ImapActions session = new ImapActions(ctx);
            session.SetServerName(IMAP_SERVER);
            session.SetPortNumber(IMAP_PORT);
            session.SetSslMode(CommonConstants.SSL_MODE_CONNECT_IMPLICIT);
            session.DeleteMailbox();
        }

        public string Info()
        {
            InfoBuilder result = new InfoBuilder();
            result.Append("<rsb:info desc='Delete a mailbox on the server.'>");
            result.Append(NS);
            result.Append(COMMON);
            // The mailbox name has no default, unlike the Inbox default used by message-level
            // operations.
            result.Append("<input name=mailbox     desc='The mailbox to be deleted.' required='true'/>");
            result.Append("<output name=success    desc='Boolean response indicating whether or not the operation was successful.'/>");
            result.Append(CommonConstants.OUT_STATUS);
            result.Append(CommonConstants.OUT_TIMEELAPSED);

            result.Append("</rsb:info>");
            string rsbxml = result.Build();
            return rsbxml;

        }

    }
}
