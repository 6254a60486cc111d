/*
 * Adds Gmail labels to messages over IMAP. Exec rejects the GAE platform and stores the request
 * context. It then points a new ImapActions session at the shared Gmail IMAP host and port with
 * implicit TLS and lets AddMessageLabels act on the request. Info returns the rsb:info markup that
 * lists the accepted inputs and the success output.
 */
using App.Pairs;


namespace MelmeTro.GmailOps
{
    //
    // Add labels to a message.
    //
    public class MailAddLabels : MailCore,RSBOperation
    {
        private const string Name = "addlabels";
        public void Exec(RSBContext ctx)
        {
            // This check comes first, so on GAE no context is stored and no session is created.
            if (ApiHelper.IsGAE())
            {
                throw new OperationException("Oops! This operation doesn't work in GAE platform.");
            }

            Context = ctx ;
            ImapActions session = new ImapActions(ctx);
            session.SetServerName(IMAP_SERVER);
            session.SetPortNumber(IMAP_PORT);
            session.SetSslMode(CommonConstants.SSL_MODE_CONNECT_IMPLICIT);
            session.AddMessageLabels();
        }

        public string Info()
        {
            InfoBuilder result = new InfoBuilder();
            result.Append("<rsb:info desc='Add the specified labels to the specified messages.'>");

            result.Append(COMMON);
            result.Append(CommonConstants.GetTemplate("imap"));
            result.Append(UIDMODE);

            result.Append("<input name=mailbox         desc='The Gmail mailbox where the message is located.' default='Inbox' required=true />");
            result.Append("<input name=id              desc='The message ID to operate on.' required=true />");
            // The labels input is a single string, with space as the separator given in its
            // description; for example, 'Travel Work' names two labels.
            result.Append("<input name=labels          desc='Add the specified labels to the message specified by message set. These separate are split by space (e.g. Travel Work)' required=true default='' />");
            result.Append("<output name=success        desc='Whether or not the operation was successful.' />");
            result.Append("</rsb:info>");
            string rsbxml = result.Build();
            return rsbxml;
        }

    }
}
