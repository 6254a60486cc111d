/*
 * Stores a message in a Gmail mailbox over IMAP without sending it. Exec rejects GAE, stores ctx
 * in Context, and configures an ImapActions session with the shared host, port and implicit TLS.
 * It then calls PutMessage. Info offers two ways to supply the message: raw IMAP data, or separate
 * address, subject, body, attachment and header fields.
 */
using System;
using App.Pairs;


namespace MelmeTro.GmailOps
{
    //
    // Put message into a folder.
    //
    public class MailPut : MailCore,RSBOperation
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
            // PutMessage receives every input through the ctx given to the session constructor;
            // Exec does not read or check any of them.
            session.PutMessage();
        }

        public string Info()
        {
            InfoBuilder result = new InfoBuilder();
            result.Append("<rsb:info desc='Puts a message on the GMail server. This does not send any email.'>");
            result.Append(NS);
            result.Append(COMMON);
            result.Append(UIDMODE);

            result.Append("<input name=mailbox         desc='The mailbox to put the data into.' default='Inbox' required=true />");
            // Per its description, when data is given, it is the whole message and the from, to,
            // subject, text, html, attachment, cc, bcc, importance, priority and sensitivity
            // inputs are ignored.
            result.Append("<input name=data            desc='The IMAP message data to put to the server. If this input is specifed, other email inputs will be ignored.' style='multi-line' />");
            result.Append("<input name=from            desc='The email address of the sender.' />");
            // to, cc and bcc take comma-separated lists here, unlike the semicolon-separated
            // recipient outputs of MailGet and MailListMessages.
            result.Append("<input name=to              desc='A comma separated list of addresses for destinations.' source='smtp_to' />");
            result.Append("<input name=subject         desc='The subject of the mail message.' />");
            // The description says text is filled in automatically when html is given, so
            // supplying only html still yields a text part.
            result.Append("<input name=text            desc='The text part of the message to be sent (automatically set if html input is specified).' style='multi-line'/>");
            result.Append("<input name=html            desc='The html part of the message to be sent.' style='multi-line'/>");
            // The trailing # in attachment# follows the same naming form as the part:...# outputs
            // in MailGet.
            result.Append("<input name=attachment#     desc='File(s) to attach to the message.'/>");
            result.Append("<input name=cc              desc='A comma separated list of addresses for the cc field.' />");
            result.Append("<input name=bcc             desc='A comma separated list of addresses for the bcc field.' />");
            // importance, priority and sensitivity each default to UNSPECIFIED, the first value in
            // their lists.
            result.Append("<input name=importance      desc='Importance of the mail message.' values='UNSPECIFIED,LOW,NORMAL,HIGH' default='UNSPECIFIED' />");
            result.Append("<input name=priority        desc='Priority of the mail message.' values='UNSPECIFIED,NONURGENT,NORMAL,URGENT' default='UNSPECIFIED' />");
            result.Append("<input name=sensitivity     desc='Sensitivity of the mail message.' values='UNSPECIFIED,PERSONAL,PRIVATE,COMPANYCONFIDENTIAL' default='UNSPECIFIED' />");

            result.Append("<output name=success        desc='Boolean response indicating whether or not the operation was successful.'/>");
            result.Append(CommonConstants.OUT_STATUS);
            result.Append(CommonConstants.OUT_TIMEELAPSED);

            result.Append("</rsb:info>");
            string rsbxml = result.Build();
            return rsbxml;

        }

    }
}
