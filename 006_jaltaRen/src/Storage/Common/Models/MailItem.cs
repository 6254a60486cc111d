/*
 * Holds one email as a serializable set of plain properties. The constructor's Parse copies a
 * Rebex MailMessage's IDs, bodies, date, subject, priority and attachment details, wraps each
 * address as an IMailAddress, and derives string lists of display text and bare addresses from
 * them. Body reads the text body and writes both bodies. ShrinkBodyForMt cuts the item down to a
 * size-limited plain-text body, deriving text from the HTML when no text body exists. ShallowCopy
 * lets a caller change the bodies on a copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rebex.Mail;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Properties;

namespace jaltaRen.Storage.Common.Models
{
    [Serializable]
    public class MailItem : IMailItem
    {
        public const string HtmlFormat = "html";
        public const string PlainTextFormat = "plaintext";

        /// <summary>
        /// Parse runs inside the constructor, so every list and derived property is set at
        /// construction. The parameterless constructor leaves all of them null, including the
        /// derived lists, whose setters are private.
        /// </summary>
        public MailItem(MailMessage mailMessage, string mailserverId = "")
        {
            Parse(mailMessage, mailserverId);
        }

        public MailItem()
        { }

        public string ConversationId { get; set; }

        public string CaseId { get; set; }

        public string MessageId { get; set; }

        public string MailserverId { get; set; }

        public bool IsDuplicate { get; set; }

        public IList<IMailAddress> Bcc { get; set; }

        public string BodyHtml { get; set; }

        public string BodyText { get; set; }

        public IList<IMailAddress> CC { get; set; }

        public DateTime Date { get; set; }

        public IList<IMailAddress> From { get; set; }

        public bool HasBodyHtml { get; set; }

        public bool HasBodyText { get; set; }

        public Exception HeadersParsingError { get; set; }

        public IList<IMailAddress> ReplyTo { get; set; }

        public IMailAddress Sender { get; set; }

        public int SequenceNumber { get; set; }

        public string Subject { get; set; }

        public IList<IMailAddress> To { get; set; }

        /// <summary>
        /// The *List properties hold each address's ToString text and the *Addresses properties the
        /// bare Address. Both are built once in Parse and are not refreshed when To, From, CC or
        /// Bcc are reassigned.
        /// </summary>
        public IList<string> ToList { get; private set; }

        public IList<string> ToAddresses { get; private set; }

        public IList<string> FromList { get; private set; }

        public IList<string> FromAddresses { get; private set; }

        public IList<string> CcList { get; private set; }

        public IList<string> CcAddresses { get; private set; }

        public IList<string> BccList { get; private set; }

        public IList<string> BccAddresses { get; private set; }

        public bool IsFax { get; set; }

        public bool IsContinuingCase { get; set; }

        /// <summary>
        /// Introduced to maintain backward compatibility.
        /// Can't take the gamble of making this a read only property
        /// because it is used by several external assemblies.
        /// </summary>
        public string Body
        {
            get
            {
                return BodyText;
            }

            // Writing Body sets both bodies to the same value, so clearing Body, as NewMailMessage
            // does on its copy, clears the HTML body too.
            set
            {
                BodyText = value;
                BodyHtml = value;
            }
        }

        public int AttachmentCount { get; private set; }

        public IList<string> AttachmentNames { get; private set; }

        public string EmailFormat { get; private set; }

        public int Priority { get; private set; }

        public string DeliveredTo { get; set; }

        /// <summary>
        /// A copy whose bodies can be cleared without touching this item; its lists and addresses
        /// are shared with this item.
        /// </summary>
        public MailItem ShallowCopy()
        {
            return (MailItem)MemberwiseClone();
        }

        /// <summary>
        /// Leaves only a plain-text body: the HTML is used as the text source if needed, then
        /// cleared, and the text is trimmed against the EmailBodyMaxSize setting.
        /// </summary>
        public void ShrinkBodyForMt()
        {
            try
            {
                //Could have been imported from a POP3 server and hence may not have a plain text version.
                if (string.IsNullOrWhiteSpace(BodyText))
                {
                    // If both bodies are empty, GetPlainTextFromHtml returns an empty string, so
                    // BodyText is never null at the length check below.
                    BodyText = GetPlainTextFromHtml(BodyHtml);
                }

                BodyHtml = string.Empty;

                var maxSize = Properties.Settings.Default.EmailBodyMaxSize;

                // The character count is doubled before comparing, and the cut keeps half the
                // maximum. With a maximum of 1001, a 600-character body gives 1200, which is over
                // the limit, so it is cut to 1001 / 2 = 500 characters. A 500-character body gives
                // 1000 and is kept.
                if (BodyText.Length * 2 > maxSize)
                {
                    Logger.Log(this, Level.Exception, "The body of the text has exceeded the maximum size of [{0}]. Any text past this point will be trimmed off.", maxSize);

                    var remainder = 0;
                    var halfMaxSize = System.Math.DivRem(maxSize, 2, out remainder);
                    BodyText = BodyText.Substring(0, halfMaxSize);
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and not rethrown, and the body fields keep whatever was
                // assigned before it.
                Logger.Log(this, e);
            }
        }

        private void Parse(MailMessage mailMessage, string mailServerId)
        {
            MessageId = mailMessage.MessageId == null ? string.Empty : mailMessage.MessageId.ToString();
            MailserverId = mailServerId;
            Bcc = ConvertMailAddresses(mailMessage.Bcc);
            BodyHtml = mailMessage.BodyHtml;
            BodyText = mailMessage.BodyText;
            CC = ConvertMailAddresses(mailMessage.CC);

            //IN-2276(Exception on receiving the email.)
            if (mailMessage.Date == null)
            {
                Logger.Log(this, Level.Exception, "Parsing the email, but the Date field is not set. Setting to current time. MessageID [{0}]", MessageId);
                // The fallback date is written into the caller's MailMessage itself, so later
                // readers of that message see the same time.
                mailMessage.Date = new Rebex.Mime.Headers.MailDateTime(DateTime.Now);
            }

            Date = mailMessage.Date.LocalTime;
            From = ConvertMailAddresses(mailMessage.From);
            HasBodyHtml = mailMessage.HasBodyHtml;
            HasBodyText = mailMessage.HasBodyText;
            ReplyTo = ConvertMailAddresses(mailMessage.ReplyTo);
            Subject = mailMessage.Subject;
            To = ConvertMailAddresses(mailMessage.To);

            AttachmentCount = mailMessage.Attachments.Count;
            AttachmentNames = mailMessage.Attachments.Select(a => a.FileName).ToList();

            ToList = To.Select(t => t.ToString()).ToList();
            ToAddresses = To.Select(t => t.Address).ToList();
            FromList = From.Select(f => f.ToString()).ToList();
            FromAddresses = From.Select(f => f.Address).ToList();
            CcList = CC.Select(c => c.ToString()).ToList();
            CcAddresses = CC.Select(c => c.Address).ToList();
            BccList = Bcc.Select(b => b.ToString()).ToList();
            BccAddresses = Bcc.Select(b => b.Address).ToList();

            // EmailFormat follows HasBodyHtml alone, so a message with both a text and an HTML
            // body is reported as html.
            EmailFormat = mailMessage.HasBodyHtml ? HtmlFormat : PlainTextFormat;
            Priority = (int)mailMessage.Priority;

            if (mailMessage.Headers != null)
            {
                // When the header is absent, DeliveredTo stays unset; otherwise its raw value is
                // read with GetRaw.
                if (mailMessage.Headers.Any(h => h.Name == "Delivered-To"))
                {
                    //MAX-2143-Accept  the delivered-to' value and use it to validate the recipient instead of the 'x-resent-to' header…
                    DeliveredTo = mailMessage.Headers.GetRaw("Delivered-To");
                }
            }
        }

        /// <summary>
        /// Method to convert list of MailAddress as per the type MailItem
        /// Also required for Backward compatibity, since MailItem.From was a List of our internal type MailAddress and now it is List<Rebex.Mail.MailAddress>
        /// </summary>
        private static List<IMailAddress> ConvertMailAddresses(IEnumerable<Rebex.Mime.Headers.MailAddress> mailAddresses)
        {
            return mailAddresses.Select(mailAddress => new MailAddress(mailAddress)).Cast<IMailAddress>().ToList();
        }

        /// <summary>
        /// Strips the HTML in four passes: script and style blocks with their content, then every
        /// remaining tag, then whitespace-only lines, then each &amp;nbsp;, which is removed rather
        /// than turned into a space. For example,
        /// "&lt;p&gt;Hi&amp;nbsp;&lt;b&gt;you&lt;/b&gt;&lt;/p&gt;" becomes "Hiyou".
        /// </summary>
        public static string GetPlainTextFromHtml(string htmlString)
        {
            if (string.IsNullOrEmpty(htmlString))
            {
                return string.Empty;
            }

            string htmlTagPattern = "<.*?>";

            // Singleline lets a script or style block span several lines, and IgnoreCase also
            // catches <SCRIPT> and <Style>.
            var regexScript = new System.Text.RegularExpressions.Regex(@"(\<script(.+?)\</script\>)|(\<style(.+?)\</style\>)", System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            htmlString = regexScript.Replace(htmlString, string.Empty);

            //remove any html tags (string enclosed inside < >)
            htmlString = System.Text.RegularExpressions.Regex.Replace(htmlString, htmlTagPattern, string.Empty);

            //remove any empty lines
            htmlString = System.Text.RegularExpressions.Regex.Replace(htmlString, @"^\s+$[\r\n]*", "", System.Text.RegularExpressions.RegexOptions.Multiline);

            //remove &nbsp; which represents a space in html for emails
            htmlString = htmlString.Replace("&nbsp;", string.Empty);

            return htmlString;
        }
    }
}
