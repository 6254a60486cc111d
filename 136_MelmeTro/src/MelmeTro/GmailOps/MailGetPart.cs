/*
 * Retrieves one part of a Gmail message over IMAP. Exec rejects GAE, stores ctx in Context, and
 * configures an ImapActions session with the shared host, port and implicit TLS. It then calls
 * GetMessagePart. Info asks for the mailbox and message id, identifies the part by id or filename,
 * and can name a local file for the part data.
 */
using App.Pairs;


namespace MelmeTro.GmailOps
{
    //
    // Get message part.
    //
    // Returns specified message part from the server.
    //
    public class MailGetPart : MailCore,RSBOperation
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
            // No input is read in Exec itself; the session receives ctx at construction and
            // GetMessagePart is the last step.
            session.GetMessagePart();
        }

        public string Info()
        {
            InfoBuilder result = new InfoBuilder();
            result.Append("<rsb:info desc='Gets the message part specified by messageID and PartID from the server.'>");
            result.Append(NS);
            result.Append(COMMON);
            result.Append(UIDMODE);

            result.Append("<input name=mailbox         desc='The mailbox where the message is located.' default='Inbox' required=true />");
            result.Append("<input name=id              desc='The ID of the message containing the attachment.' required=true default='1'/>");
            // Only the descriptions tie partid and partfilename together. Neither input carries
            // required, and Exec checks no inputs itself.
            result.Append("<input name=partid          desc='The part ID of the part to retrieve.  Either partid or partfilename must be defined.' />");
            result.Append("<input name=partfilename    desc='The part filename of the part to retrieve. Either partid or partfilename must be defined.' />");
            result.Append("<input name=localfile       desc='The localfile where the part data is stored.' />");
            // The filename output is appended on the same line as content.
            result.Append("<output name=content        desc='The binary content of the message part.' />");            result.Append("<output name=filename       desc='The filename of the message part.' />");
            // Size is reported for the selected part, not for the whole message.
            result.Append("<output name=size           desc='The size of the message part.' />");
            result.Append(CommonConstants.OUT_STATUS);
            result.Append(CommonConstants.OUT_TIMEELAPSED);

            result.Append("</rsb:info>");
            string rsbxml = result.Build();
            return rsbxml;
        }
    }
}
