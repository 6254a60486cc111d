using MelmeTro;

namespace App.Pairs
{
    /// <summary>
    /// Builds one MIME message with IPWorks EMIME, one attachment for each record, in array order.
    /// </summary>
    internal class MimeBuilder
    {
        /// <summary>Builds MIME content from the given records.</summary>
        /// <param name="records">The records to be added as parts.</param>
        /// <returns>A MimeContent object holding the message data and text.</returns>
        public static MimeContent Build(MailRecord[] records)
        {
            // Headers stay out of the output and no extra config is applied.
            MimeContent ret = ComposeMime(records, false, null, null);

            return ret;
        }

        public static MimeContent BuildWithOption(MailRecord[] records, string option)
        {
            MimeContent ret = ComposeMime(records, false, option, null);

            return ret;
        }

        /// <summary>Builds MIME content from the given records.</summary>
        /// <param name="records">The records to be added as parts.</param>
        /// <param name="includeHeaders">Whether to include the Message headers in the output.</param>
        /// <returns>A MimeContent object holding the message data and text.</returns>        
        public static MimeContent ComposeMime(MailRecord[] records, bool includeHeaders, string option, string config)
        {
            MimeContent ret = new MimeContent();

            nsoftware.IPWorks.EMIME mime = new nsoftware.IPWorks.EMIME();
            mime.Config("GUIAvailable=false");
            if (includeHeaders) { mime.Config("IncludeHeaders=true"); }
            // The config is applied before the option, so the option wins when both set the same
            // key.
            if (!ApiHelper.jI(config)) { mime.Config(config); }
            if (!ApiHelper.jI(option)) { mime.Config(option); }
           
            int ind;
            for (ind = 0; ind < records.Length; ind++)
            {
                // The attachment index equals ind only because attachments are added one per
                // record in order to a new EMIME.
                mime.AddAttachment();
                MailRecord now = records[ind];           
                mime.set_AttachmentName(ind, now.GetMessageCount());
                // Empty fields are skipped so that EMIME keeps its own defaults for them.
                if (now.GetPayload() != null) mime.set_AttachmentData(ind, now.GetPayload());
                if (!ApiHelper.jI(now.GetThreadId())) mime.set_AttachmentMimeType(ind, now.GetThreadId());
                if (!ApiHelper.jI(now.GetSearchText())) mime.set_AttachmentContentLocation(ind, now.GetSearchText());
                if (!ApiHelper.jI(now.GetHost())) mime.set_AttachmentDescription(ind, now.GetHost());
                if (!ApiHelper.jI(now.GetSecret())) mime.set_AttachmentDisposition(ind, now.GetSecret());
                if (!ApiHelper.jI(now.GetFolder())) mime.set_AttachmentEncoding(ind, now.GetFolder());
                if (!ApiHelper.jI(now.GetToken())) mime.set_AttachmentCharset(ind, now.GetToken());
                if (!ApiHelper.jI(now.GetUserId())) mime.set_AttachmentContentId(ind, now.GetUserId());
                if (!ApiHelper.jI(now.GetLabel())) mime.set_AttachmentHeaders(ind, now.GetLabel());
            }

            // Data and text are read only after BuildMessage has built the message.
            mime.BuildMessage();
            ret.SetData(mime.get_MessageData());
            ret.SetText(mime.get_MessageText());              
            
            return ret;
        }
    }
}
