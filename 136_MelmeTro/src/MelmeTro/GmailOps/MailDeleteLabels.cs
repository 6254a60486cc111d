/*
 * Removes Gmail labels from messages over IMAP. Exec follows the same steps as label adding: it
 * rejects GAE, stores ctx in Context and builds an ImapActions session with the shared Gmail IMAP
 * host, port and implicit TLS. It then ends with DeleteMessageLabels. Info starts with the common
 * inputs, then adds the shared "imap" template, uidmode, and the mailbox, id and labels inputs.
 */
using App.Pairs;


namespace MelmeTro.GmailOps
{
    //
    // Delete lables for a message.
    //

    public class MailDeleteLabels : MailCore,RSBOperation
    {
        private const string Name = "deletelabels";
        public void Exec(RSBContext ctx)
        {
            // Throws before Context is set, so a rejected call leaves the inherited state as it
            // was.
            if (ApiHelper.IsGAE())
            {
                throw new OperationException("Oops! This operation doesn't work in GAE platform.");
            }
            
            Context = ctx ;
            ImapActions session = new ImapActions(ctx);
            session.SetServerName(IMAP_SERVER);
            session.SetPortNumber(IMAP_PORT);
            session.SetSslMode(CommonConstants.SSL_MODE_CONNECT_IMPLICIT);
            session.DeleteMessageLabels();
        }

        public string Info()
        {
            InfoBuilder result = new InfoBuilder();
            result.Append("<rsb:info desc='Delete the specified labels to the specified messages.'>");

            result.Append(COMMON);
            result.Append(CommonConstants.GetTemplate("imap"));
            result.Append(UIDMODE);

            result.Append("<input name=mailbox         desc='The Gmail mailbox where the message is located.' default='Inbox' required=true />");
            result.Append("<input name=id              desc='The message ID to operate on.' required=true />");
            // As with adding labels, the labels arrive as one space-separated string; 'Travel
            // Work' removes two labels.
            result.Append("<input name=labels          desc='Delete the specified labels to the message specified by message set. These labels are separate by space (e.g. Travel Work)' required=true default='' />");
            result.Append("<output name=success        desc='Whether or not the operation was successful.' />");
            result.Append("</rsb:info>");
            string rsbxml = result.Build();
            return rsbxml;
        }

    }
}
