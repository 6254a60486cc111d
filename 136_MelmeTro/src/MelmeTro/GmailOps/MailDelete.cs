/*
 * Runs the IMAP delete action on a Gmail message. Exec rejects the GAE platform and records the
 * context. It then configures an ImapActions session with the shared host, port and implicit TLS,
 * and calls DeleteMessage. Info appends the namespace, the common and uidmode inputs, the mailbox
 * and id inputs, and the result outputs.
 */
using App.Pairs;


namespace MelmeTro.GmailOps
{
    //
    // Delete a message.
    //
    // Moves the specified messages to the Trash folder.
    //
    public class MailDelete : MailCore,RSBOperation
    {
        public void Exec(RSBContext ctx)
        {
            // Throws before anything is stored or connected.
            if (ApiHelper.IsGAE())
            {
                throw new OperationException("Oops! This operation doesn't work in GAE platform.");
            }
            
            Context = ctx ;
            ImapActions session = new ImapActions(ctx);
            session.SetServerName(IMAP_SERVER);
            session.SetPortNumber(IMAP_PORT);
            session.SetSslMode(CommonConstants.SSL_MODE_CONNECT_IMPLICIT);
            session.DeleteMessage();
        }

        public string Info()
        {
            InfoBuilder result = new InfoBuilder();
            result.Append("<rsb:info desc='Moves the specified message to the Trash folder.'>");
            result.Append(NS);
            result.Append(COMMON);
            // UIDMODE decides whether the id input is read as a permanent UID or as a temporary
            // sequence number.
            result.Append(UIDMODE);

            result.Append("<input name=mailbox             desc='The Gmail mailbox where the message is located.' default='Inbox' required=true />");
            result.Append("<input name=id                  desc='The ID of the message to delete.' required=true />");
            result.Append("<output name=success            desc='Whether or not the delete was successful.' />");
            result.Append(CommonConstants.OUT_STATUS);
            result.Append(CommonConstants.OUT_TIMEELAPSED);

            result.Append("</rsb:info>");
            string rsbxml = result.Build();
            return rsbxml;
        }

    }
}
