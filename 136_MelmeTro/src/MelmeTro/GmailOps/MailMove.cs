/*
 * Moves a message between Gmail mailboxes over IMAP. Exec rejects GAE, stores ctx in Context, and
 * configures an ImapActions session with the shared host, port and implicit TLS. It then calls
 * MoveMessages. Info asks for the source mailbox, the message id, which uidmode interprets, and
 * the destination mailbox, and reports success, status and elapsed time.
 */
using System;
using App.Pairs;


namespace MelmeTro.GmailOps
{
    //
    // Move a message to a different mailbox.
    //
    public class MailMove : MailCore,RSBOperation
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
            // Source, id and destination are all read by MoveMessages from ctx; Exec passes none
            // of them explicitly.
            session.MoveMessages();
        }

        public string Info()
        {
            InfoBuilder result = new InfoBuilder();
            result.Append("<rsb:info desc='Move the specified message from mailbox to destination.'>");
            result.Append(NS);
            result.Append(COMMON);
            result.Append(UIDMODE);

            result.Append("<input name=mailbox         desc='The mailbox where the message is currently located.' default='Inbox' required=true />");
            result.Append("<input name=id              desc='The message ID to be moved.' required=true default='1'/>");
            // destination also defaults to Inbox, so if both defaults apply, the source and target
            // are the same mailbox.
            result.Append("<input name=destination     desc='The mailbox where the message will be moved.' default='Inbox' required=true />");
            result.Append("<output name=success        desc='Boolean response indicating whether or not the operation was successful.'/>");
            result.Append(CommonConstants.OUT_STATUS);
            result.Append(CommonConstants.OUT_TIMEELAPSED);

            result.Append("</rsb:info>");
            string rsbxml = result.Build();
            return rsbxml;

        }

    }
}
