/*
 * Extracts searchable text from mail attachments and decides which of them are indexed.
 * IsIndexable matches the file extension against a fixed set of PDF, Word, Excel and plain-text
 * extensions. GetContent reads the whole attachment into memory through GetData and
 * StreamExtension.ToByteArray, then hands the bytes to the Tika text extractor. Each method opens
 * its own content stream and disposes it when done.
 */
using Rebex.Mail;
using System.IO;
using jaltaRen.Framework.Common.Logging;
using TikaOnDotNet.TextExtraction;
namespace
    jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    public static class AttachmentExtension
    {
        /// <summary>
        /// Any exception during reading or extraction is logged as a warning and becomes an empty
        /// string, so one unreadable attachment does not stop the caller.
        /// </summary>
        public static string GetContent(this Attachment anAttachment)
        {
            try
            {
                byte[] data = anAttachment.GetData();
                string content = new TextExtractor().Extract(data).Text;
                // A null or empty result is returned unchanged; otherwise leading and trailing
                // whitespace is removed.
                return string.IsNullOrEmpty(content) ? content : content.Trim();
            }
            catch (System.Exception e)
            {
                Logger.Log(anAttachment, Level.Warn,"Exception occured while reading attachment {0}, exception: '{1}'. The attachment is most likely password protected (or possibly has a tempered extension) and its content won't be indexed.",
                    anAttachment.FileName,
                    e.Message);
                return string.Empty;
            }
        }

        public static bool IsIndexable(this Attachment anAttachment)
        {
            string extension = anAttachment.GetExtension();
            // Extensions are compared with ordinal, case-sensitive Equals, so "report.pdf" is
            // indexable and "report.PDF" is not.
            return IsPdf(extension) || IsWord(extension) || IsExcel(extension) || IsTextFile(extension);
        }

        public static long GetSize(this Attachment anAttachment)
        {
            // A new content stream is opened for each call and disposed after its Length is read.
            using (Stream stream = anAttachment.GetContentStream())
            {
                return stream.Length;
            }
        }

        private static string GetExtension(this Attachment anAttachment)
        {
            try
            {
                // Path.GetExtension keeps the dot and takes only the last suffix, so "a.b.docx"
                // gives ".docx". An exception yields an empty string, which matches none of the
                // Is* checks.
                return Path.GetExtension(anAttachment.FileName);
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
        }

        private static bool IsPdf(string extension)
        {
            return extension.Equals(".pdf");
        }

        private static bool IsWord(string extension)
        {
            return extension.Equals(".doc") || extension.Equals(".docx");
        }

        private static bool IsExcel(string extension)
        {
            return extension.Equals(".xlsx") || extension.Equals(".xls");
        }
        private static bool IsTextFile(string extension)
        {
            return extension.Equals(".txt");
        }

        private static byte[] GetData(this Attachment anAttachment)
        {
            using (Stream stream = anAttachment.GetContentStream())
            {
                return stream.ToByteArray();
            }
        }
    }
}
