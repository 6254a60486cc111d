/*
 * Creates a mailbox on the Gmail IMAP server. Exec throws OperationException on GAE and keeps ctx
 * in the inherited Context. It then configures an ImapActions session with the shared IMAP host,
 * port 993 and implicit TLS, and calls CreateMailbox. Info lists mailbox as the only
 * operation-specific input.
 */
using System;
using App.Pairs;


namespace MelmeTro.GmailOps
{
    //
    // Create a mailbox.
    //
    public class MailCreateMailbox : MailCore,RSBOperation
    {
        public void Exec(RSBContext ctx)
        {
            if (ApiHelper.IsGAE())
            {
                throw new OperationException("Oops! This operation doesn't work in GAE platform.");
            }
            
            Context = ctx;
            ImapActions session =new ImapActions(ctx);
            session.SetServerName(IMAP_SERVER);
            session.SetPortNumber(IMAP_PORT);
            session.SetSslMode(CommonConstants.SSL_MODE_CONNECT_IMPLICIT);
            session.CreateMailbox();
        }

        public string Info()
        {
            InfoBuilder result = new InfoBuilder();
            result.Append("<rsb:info desc='Create a new mailbox on the server.'>");
            result.Append(NS);
            result.Append(COMMON);
            result.Append("<input name=mailbox     desc='The mailbox to be created.' required=true />");
            result.Append("<output name=success    desc='Boolean response indicating whether or not the operation was successful.'/>");
            // The shared status and elapsed-time outputs follow the operation's own success
            // output.
            result.Append(CommonConstants.OUT_STATUS);
            result.Append(CommonConstants.OUT_TIMEELAPSED);

            result.Append("</rsb:info>");
            string rsbxml = result.Build();
            return rsbxml;

        }

    }
}
