/*
 * Lists messages in a Gmail mailbox over IMAP. Exec rejects GAE, stores ctx in Context and checks
 * one input combination before any session exists. It then configures an ImapActions session with
 * the shared host, port and implicit TLS, enables extended fetch and calls ListMessages. Info
 * describes inputs for limits, paging, push order and optional Gmail fields, bodies and
 * attachments, and one set of outputs per listed message plus the next page index.
 */
using System.Collections.Generic;
using App.Pairs;


namespace MelmeTro.GmailOps
{
    //
    // List messages.
    //
    // Returns a list of messages from a folder.
    //
    public class MailListMessages : MailCore,RSBOperation
    {
        public void Exec(RSBContext ctx)
        {
            if (ApiHelper.IsGAE())
            {
                throw new OperationException("Oops! This operation doesn't work in GAE platform.");
            }

            Context = ctx;
            // GetAsBool turns the raw uidmode input into a bool before the session is built.
            bool uidmode = RSBUtils.GetAsBool(ctx.GetInput("uidmode")) ;
            // startid is described as valid only with temporary ids. For example, uidmode TRUE
            // with startid 5 throws OperationException, while uidmode TRUE passes when
            // IsBlankOrNull reports startid blank, and uidmode FALSE skips the check entirely.
            if (uidmode)
            {
                if (!ApiHelper.IsBlankOrNull(ctx.GetInput("startid")))
                {
                    throw new OperationException("'startid' is only valid when 'uidmode' is FALSE.");
                }
            }

            // The check above runs before this line, so a rejected input pair fails before any
            // ImapActions object or connection exists.
            ImapActions session = new ImapActions(ctx);
            session.SetServerName(IMAP_SERVER);
            session.SetPortNumber(IMAP_PORT);
            session.SetSslMode(CommonConstants.SSL_MODE_CONNECT_IMPLICIT);
            // Extended fetch is enabled before ListMessages, as MailGet does before GetMessage.
            session.SetExtendedFetch(true);
            session.ListMessages();
        }

        public string Info()
        {
            InfoBuilder result = new InfoBuilder();
            result.Append("<rsb:info desc='Lists all messages in the specified mailbox.'>");
            result.Append(NS);
            result.Append(COMMON);
            result.Append(UIDMODE);

            // maxitems caps how many messages are listed and defaults to 40.
            result.Append("<input name=maxitems             desc='The maximum number of messages to list. The default lists all messages in the mailbox.' required=true default=40 />");
            result.Append("<input name=mailbox              desc='The mailbox where the message is located.' default='Inbox'/>");
            // The &apos; entities keep the single-quoted uidmode name from ending the desc
            // attribute early.
            result.Append("<input name=startid              desc='The message id number to start with. The default starts with the most recent message. Note that this is only valid if &apos;uidmode&apos; is FALSE.' />");
            // showlabels, showthreadid and showmsgid default to FALSE and gate the labels,
            // threadid and msgid outputs.
            result.Append("<input name=showlabels           desc='Whether to return the Gmail labels.' default='FALSE'/>");
            result.Append("<input name=showthreadid         desc='Whether to return the Gmail thread ID.' default='FALSE'/>");
            result.Append("<input name=showmsgid            desc='Whether to return the Gmail MSG ID.' default='FALSE'/>");

            // itemsperpage and startpageindex page the listing, and startpageindex is zero-based.
            // For example, with itemsperpage 10, startpageindex 2 begins at the 21st item, and
            // nextpageindex reports where the following call should start.
            result.Append("<input name=itemsperpage         desc='The maximum number of items to be returned per page.' />");
            result.Append("<input name=startpageindex       desc='The page index to begin listing items at. (Zero-based index)' />");
            // Per its description, TRUE pushes items in the order of the requested message set,
            // for example 4,3,2,1, even when the fetch response arrives as 1,2,3,4. FALSE assumes
            // the response is ascending and ignores the requested order.
            result.Append("<input name=pagewisePush         desc='Determines what order to push items returned by the fetch.  This necessary so page orders arent flipped when the msgSet=4,3,2,1 and the fetch response msgset=1,2,3,4.  If false, we assume response msgset to be ascending, ignoring the msgSet order input.' default='FALSE' />");

            // IncludeMessage adds body and headers to each listed message, at a cost in speed.
            result.Append("<input name=IncludeMessage       desc='Determines whether to include message body and message headers in the listing.  This will greatly decrease performance.' default='FALSE'/>");
            result.Append("<input name=downloadattachments  desc='Whether to return attachment data in the mail msesage. This will be Base64 Encoded.' default='FALSE' />");
            // When attachmentfolder is set, attachment data goes to files there and the
            // attachmentdata output is left without the data.
            result.Append("<input name=attachmentfolder     desc='Folder to download attachments to.  If this is set, AttachmentData will not contain data, data will be written to files.' />");
            result.Append("<output name=date                desc='The date the current message was sent.'/>");
            result.Append("<output name=flags               desc='The flags set on the current message.'/>");
            result.Append("<output name=fromname            desc='The sender name of the current message.' />");
            result.Append("<output name=fromemail           desc='The sender email address of the current message.' />");
            result.Append("<output name=id                  desc='The id of the current message.'/>");
            result.Append("<output name=size                desc='The size, in bytes, of the current message.'/>");
            result.Append("<output name=subject             desc='The subject of the current message.'/>");
            result.Append("<output name=toname              desc='The To names of the message.'/>");
            result.Append("<output name=toemail             desc='The To email addresses of the current message.'/>");
            result.Append("<output name=ccname              desc='The CC names of the message.'/>");
            result.Append("<output name=ccemail             desc='The CC email addresses of the message.'/>");
            result.Append("<output name=from                desc='The name and email address of the sender.' />");
            result.Append("<output name=to                  desc='The semicolon separated list of names and email addresses of the recipients.' />");
            result.Append("<output name=cc                  desc='The semicolon separated list of names and email addresses of the CCed recipients.' />");
            result.Append("<output name=bcc                 desc='The semicolon separated list of names and email addresses of the BCCed recipients.' />");
            result.Append("<output name=attachments         desc='The attachment file names included in the message.'/>");
            result.Append("<output name=attachmentdata      desc='The base64 encoded attachment data included with the message.' />");
            result.Append("<output name=labels              desc='The labels of the message. They are separate by space. Gmail treats labels as mailboxs.'/>");
            result.Append("<output name=threadid            desc='The thread id of the message. Gmail provides a thread ID to associate groups of messages in the same manner as in the Gmail web interface.'/>");
            // msgid is Gmail's own identifier, separate from both the IMAP sequence number and the
            // UID.
            result.Append("<output name=msgid               desc='The msg id of the message. Gmail provides a globally unique msg id, separate from the IMAP ID/UID.'/>");
            result.Append("<output name=part:contenttype#   desc='The content type of the message part.' />");
            result.Append("<output name=part:filename#      desc='The filename of the message part.' />");
            result.Append("<output name=part:id#            desc='The ID of the message part.' />");
            result.Append("<output name=part:size#          desc='The size of the message part.' />");
            // nextpageindex pairs with startpageindex above, so its value can be passed back to
            // fetch the following page.
            result.Append("<output name=nextpageindex       desc='The next page index to be listed.' />");
            result.Append(CommonConstants.OUT_STATUS);
            result.Append(CommonConstants.OUT_TIMEELAPSED);

            result.Append("</rsb:info>");
            string rsbxml = result.Build();
            return rsbxml;

        }
    }
}
