/*
 * Exec rejects GAE and configures an ImapActions session with the shared Gmail IMAP settings. It
 * then takes the string that ApplySslOutputs returns, writes it to the Status output and pushes
 * one item. Info exposes that single status output.
 */
using System;
using App.Pairs;


namespace MelmeTro.GmailOps
{
    //
    // Disconnect any persisted connections.
    //
    public class MailDisconnect : MailCore,RSBOperation
    {
        public string Info()
        {
            InfoBuilder result = new InfoBuilder();
            result.Append("<rsb:info desc='Disconnects all idle connections.'>");

            result.Append(NS);
            result.Append(COMMON);

            result.Append("<output name=status     desc='String list of each connection that was disconnected.'/>");

            result.Append("</rsb:info>");
            string rsbxml = result.Build();
            return rsbxml;
        }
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

            // The returned string becomes the only output that Exec sets.
            String status = session.ApplySslOutputs();
            ctx.SetOutput("Status", status);

            // Exactly one item is pushed per call, whatever ApplySslOutputs returned.
            ctx.PushItem();
        }
    }
}
