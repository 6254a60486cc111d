/*
 * Renames a mailbox on the Gmail IMAP server. Exec rejects GAE, stores ctx in Context, and
 * configures an ImapActions session with the shared host, port 993 and implicit TLS. It then calls
 * RenameMailbox. Info asks for the current and new mailbox names and reports success, status and
 * elapsed time.
 */
using System;
using App.Pairs;


namespace MelmeTro.GmailOps
{
    //
    // Rename a mailbox.
    //
    public class MailRenameMailbox : MailCore,RSBOperation
    {
        public void Exec(RSBContext ctx)
        {
            if (ApiHelper.IsGAE())
            {
                throw new OperationException("Oops! This operation doesn't work in GAE platform.");
            }
            
            Context = ctx;
            
            ImapActions session = new ImapActions(ctx);
            session.SetServerName( IMAP_SERVER);
            session.SetPortNumber(IMAP_PORT);
            session.SetSslMode(CommonConstants.SSL_MODE_CONNECT_IMPLICIT);
            // Both names reach RenameMailbox through the ctx held by the session; Exec reads
            // neither.
            session.RenameMailbox();
        }

        public string Info()
        {
            InfoBuilder result = new InfoBuilder();
            result.Append("<rsb:info desc='Rename a mailbox on the server.'>");
            result.Append(NS);
            result.Append(COMMON);
            result.Append("<input name=mailbox         desc='The mailbox to be renamed.' required=true />");
            // Both the current name and newname are required, and neither has a default.
            result.Append("<input name=newname         desc='The new name for the mailbox.' required=true />");
            result.Append("<output name=success        desc='Boolean response indicating whether or not the operation was successful.'/>");
            result.Append(CommonConstants.OUT_STATUS);
            result.Append(CommonConstants.OUT_TIMEELAPSED);

            result.Append("</rsb:info>");
            string rsbxml = result.Build();
            return rsbxml;

        }

    }
}
