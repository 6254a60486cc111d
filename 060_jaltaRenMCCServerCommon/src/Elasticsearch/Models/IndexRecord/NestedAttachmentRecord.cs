/*
 * Represents an attachment nested inside another document, built either from a Rebex mail
 * attachment or from a name, content and size. Type is the file extension without its dot. The
 * static constructor keeps the public properties whose names equal AttachmentPropertyName members
 * once the "Attachments_" prefix is removed, and GetProperty searches that set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Nest;
using Newtonsoft.Json;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Models;
using Attachment = Rebex.Mail.Attachment;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    public class NestedAttachmentRecord
    {
        #region Constructors

        /// <summary>
        /// Marked as the constructor Newtonsoft uses when deserializing. A null attachment leaves
        /// every field at its default.
        /// </summary>
        [JsonConstructor]
        public NestedAttachmentRecord(Attachment rebexAttachment)
        {
            if (rebexAttachment == null) return;
            Name = rebexAttachment.FileName;
            Content = rebexAttachment.GetContent();
            // "report.pdf" gives ".pdf" and then "pdf". A name without an extension gives "", and
            // a null FileName also gives "" through the ?? operator.
            Type = (Path.GetExtension(rebexAttachment.FileName) ?? "").Replace(".", "");
            Size = rebexAttachment.GetSize();
        }

        public NestedAttachmentRecord(string name, string content, long size)
        {
            Name = name;
            Content = content;
            Type = (Path.GetExtension(name) ?? "").Replace(".", "");
            Size = size;
        }

        #endregion

        #region Private Constructors

        static NestedAttachmentRecord()
        {
            // For example, the member Attachments_Name becomes "Name", which matches the Name
            // property.
            var nestedPropertyNames = Enum.GetNames(typeof(AttachmentPropertyName))
                                          .Select(e => e.Replace("Attachments_", ""));

            // Both queries are lazy, so the filter runs again on each GetProperty call.
            mProperties = typeof(NestedAttachmentRecord).GetProperties()
                                                        .Where(p => nestedPropertyNames.Contains(p.Name));
        }

        #endregion

        #region Private Members

        private static readonly IEnumerable<PropertyInfo> mProperties;
        internal const string NestedAttachmentNamePropertyName = "name";
        internal const string NestedAttachmentTypePropertyName = "type";
        internal const string NestedAttachmentContentPropertyName = "content";
        internal const string NestedAttachmentSizePropertyName = "size";

        #endregion

        #region NestedAttachmentRecord Members

        [Text(Name = NestedAttachmentNamePropertyName, Store = true, Analyzer = "standard")]
        public string Name { get; set; }

        [Text(Name = NestedAttachmentTypePropertyName, Store = true, Analyzer = "standard")]
        public string Type { get; set; }

        /// <summary>
        /// Analyzed with the standard analyzer, so words inside the attachment content can be
        /// searched.
        /// </summary>
        [Text(Name = NestedAttachmentContentPropertyName, Store = true, Index = true, Analyzer = "standard")]
        public string Content { get; set; }

        [Number(Name = NestedAttachmentSizePropertyName, Store = true)]
        public long Size { get; set; }

        #endregion

        internal static PropertyInfo GetProperty(AttachmentPropertyName attachmentPropertyName)
        {
            // Returns null when no attachment property matches the given name.
            return mProperties.SingleOrDefault(p => p.IsPropertyName(attachmentPropertyName));
        }
    }
}
