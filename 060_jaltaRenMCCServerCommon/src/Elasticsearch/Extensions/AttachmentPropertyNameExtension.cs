namespace jaltaRen.MCC.Server.Common.Elasticsearch.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
    using jaltaRen.MCC.Server.Common.Models;

    /// <summary>
    /// Defines the <see cref="AttachmentPropertyNameExtension" />.
    /// </summary>
    internal static class AttachmentPropertyNameExtension
    {
        /// <summary>
        /// Defines the <see cref="ToLowerCaseString" />.
        /// </summary>
        /// <param name="attachmentPropertyName">The attachmentPropertyName<see cref="AttachmentPropertyName"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string ToLowerCaseString(this AttachmentPropertyName attachmentPropertyName)
        {
            // Example: Attachments_Size becomes "attachments.size".
            return attachmentPropertyName.ToString().ToLower().Replace('_', '.');
        }

        /// <summary>
        /// Defines the <see cref="IsString" />.
        /// </summary>
        /// <param name="attachmentPropertyName">The attachmentPropertyName<see cref="AttachmentPropertyName"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public static bool IsString(this AttachmentPropertyName attachmentPropertyName)
        {
            // Names that do not start with "Attachments" throw in every type check and in
            // RemovePrefix.
            if (!attachmentPropertyName.IsNestedAttachmentProperty())
            {
                throw new NotImplementedException();
            }

            var propertyInfo = NestedAttachmentRecord.GetProperty(attachmentPropertyName);
            return propertyInfo != null && propertyInfo.IsString();
        }

        /// <summary>
        /// The IsNullableLong.
        /// </summary>
        /// <param name="attachmentPropertyName">The attachmentPropertyName<see cref="AttachmentPropertyName"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public static bool IsNullableLong(this AttachmentPropertyName attachmentPropertyName)
        {
            if (!attachmentPropertyName.IsNestedAttachmentProperty())
            {
                throw new NotImplementedException();
            }

            // This uses the local GetPropertyInfo, whose lookup is limited to prefix-stripped enum
            // names, while IsString asks NestedAttachmentRecord.GetProperty.
            var propertyInfo = GetPropertyInfo(attachmentPropertyName);
            // A property that cannot be resolved reports false.
            return propertyInfo != null && propertyInfo.IsLong();
        }

        /// <summary>
        /// The RemovePrefix.
        /// </summary>
        /// <param name="attachmentPropertyName">The attachmentPropertyName<see cref="AttachmentPropertyName"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public static string RemovePrefix(this AttachmentPropertyName attachmentPropertyName)
        {
            if (!attachmentPropertyName.IsNestedAttachmentProperty())
            {
                throw new NotImplementedException();
            }

            // Example: Attachments_Size becomes "Size".
            return attachmentPropertyName.ToString().Replace("Attachments_", "");
        }

        /// <summary>
        /// The IsNestedAttachmentProperty.
        /// </summary>
        /// <param name="attachmentPropertyName">The attachmentPropertyName<see cref="AttachmentPropertyName"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public static bool IsNestedAttachmentProperty(this AttachmentPropertyName attachmentPropertyName)
        {
            // This is a case-sensitive prefix check on the enum member name.
            return attachmentPropertyName.ToString().StartsWith("Attachments");
        }

        /// <summary>
        /// Defines the <see cref="GetPropertyInfo" />.
        /// </summary>
        /// <param name="attachmentPropertyName">The attachmentPropertyName<see cref="AttachmentPropertyName"/>.</param>
        /// <returns>The <see cref="PropertyInfo"/>.</returns>
        /// <exception cref="NotImplementedException"></exception>
        private static System.Reflection.PropertyInfo GetPropertyInfo(AttachmentPropertyName attachmentPropertyName)
        {
            if (!attachmentPropertyName.IsNestedAttachmentProperty())
            {
                throw new NotImplementedException();
            }

            // Only properties named like an enum member without the "Attachments_" prefix are
            // considered.
            IEnumerable<string> attachmentPropertyNames = Enum.GetNames(typeof(AttachmentPropertyName)).Select(e => e.Replace("Attachments_", ""));

            // SingleOrDefault throws if more than one filtered property satisfies IsPropertyName.
            return typeof(NestedAttachmentRecord)
                .GetProperties()
                .Where(p => attachmentPropertyNames.Contains(p.Name))
                .SingleOrDefault(p => p.IsPropertyName(attachmentPropertyName));
        }
    }
}
