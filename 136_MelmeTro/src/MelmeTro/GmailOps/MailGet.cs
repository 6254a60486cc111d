/*
 * Fetches a single message from Gmail over IMAP. Exec rejects GAE, stores ctx in Context and
 * configures an ImapActions session with the shared host, port and implicit TLS. It also enables
 * extended fetch before calling GetMessage. Info describes the largest output set among these
 * single-message operations: addresses, headers, body, size, flags, numbered part details, and the
 * optional Gmail labels and thread id.
 */
using App.Pairs;


namespace MelmeTro.GmailOps
{
    // Get message
    // Returns specified message from the server.
    public class MailGet : MailCore,RSBOperation
    {
        public void Exec(RSBContext ctx)
        {   if (ApiHelper.IsGAE())
            {
                throw new OperationException("Oops! This operation doesn't work in GAE platform.");
            }
            
            Context = ctx;
            
            ImapActions session = new ImapActions(ctx);
            session.SetServerName(IMAP_SERVER);
            session.SetPortNumber(IMAP_PORT);
            session.SetSslMode(CommonConstants.SSL_MODE_CONNECT_IMPLICIT);
            // Extended fetch is turned on before the action call; MailListMessages is the only
            // other operation here that does the same.
            session.SetExtendedFetch(true);

            session.GetMessage();
        }

        public string Info()
        {
            InfoBuilder result = new InfoBuilder();
            result.Append("<rsb:info desc='Gets the specified message specified from the GMail server.'>");
            result.Append(NS);
            result.Append(COMMON);
            result.Append(UIDMODE);
            // The "part" template is looked up by name in CommonConstants and placed after the
            // uidmode input.
            result.Append(CommonConstants.GetTemplate("part"));

            result.Append("<input name=mailbox             desc='The mailbox where the message is located.' default='Inbox' required=true />");
            // The id input is required yet defaults to '1'. With uidmode FALSE, that value is the
            // first message by IMAP sequence number.
            result.Append("<input name=id                  desc='The ID of the message to retrieve.' required=true default='1'/>");
            // showlabels and showthreadid each take only TRUE or FALSE, default to FALSE, and gate
            // the labels and threadid outputs declared further down.
            result.Append("<input name=showlabels          desc='Whether to return the Gmail labels.' default='FALSE' values='TRUE,FALSE'/>");
            result.Append("<input name=showthreadid        desc='Whether to return the Gmail thread ID.' default='FALSE' values='TRUE,FALSE'/>");
            result.Append("<output name=attachments        desc='The number of attachments present in the message.' />");
            result.Append("<output name=body               desc='The body of the message.'/>");
            result.Append("<output name=ccemail            desc='Who the message was ccd to.' />");
            // The date output is appended on this same line, right after ccname.
            result.Append("<output name=ccname             desc='The names for who the message was ccd to.' />");           result.Append("<output name=date               desc='The date of the message.' />");
            result.Append("<output name=flags              desc='The flags of the message.' />");
            result.Append("<output name=fromemail          desc='The address the email was sent from.'/>");
            result.Append("<output name=fromname           desc='The name or organization that sent the email.'/>");
            result.Append("<output name=headers            desc='The headers of the message.'/>");
            result.Append("<output name=part:contenttype#  desc='The content type of the message part.' />");
            result.Append("<output name=part:filename#     desc='The filename of the message part.' />");
            result.Append("<output name=part:id#           desc='The ID of the message part.' />");
            result.Append("<output name=part:size#         desc='The size of the message part.' />");
            result.Append("<output name=size               desc='The size of the message.' />");
            result.Append("<output name=subject            desc='The subject of the message.' />");
            result.Append("<output name=toemail            desc='Who the message was sent to.'/>");
            result.Append("<output name=toname             desc='The names for who the message was sent to.'/>");
            result.Append("<output name=from               desc='The name and email address of the sender.' />");
            // to, cc and bcc hold semicolon-separated lists of names with addresses. toemail,
            // toname, ccemail and ccname give the same people as separate address and name
            // outputs.
            result.Append("<output name=to                 desc='The semicolon separated list of names and email addresses of the recipients.' />");
            result.Append("<output name=cc                 desc='The semicolon separated list of names and email addresses of the CCed recipients.' />");
            result.Append("<output name=bcc                desc='The semicolon separated list of names and email addresses of the BCCed recipients.' />");
            result.Append("<output name=labels             desc='The labels of the message. They are separate by space. Gmail treats labels as mailboxs.'/>");
            result.Append("<output name=threadid           desc='The thread id of the message. Gmail provides a thread ID to associate groups of messages in the same manner as in the Gmail web interface.'/>");
            // The status and elapsed-time outputs are appended together on this line and close the
            // output list.
            result.Append(CommonConstants.OUT_STATUS);            result.Append(CommonConstants.OUT_TIMEELAPSED);

            result.Append("</rsb:info>");
            string rsbxml = result.Build();
            return rsbxml;
        }

    }
}
