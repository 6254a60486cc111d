/*
 * Holds shared default values and XmlProperty descriptors for the workflow schemas, all set up
 * once by static field initializers calling XmlProperty.Generate. Most properties carry a fixed
 * string default, and the boolean flags store false.ToString(), which is the text "False". The ID
 * property instead supplies a delegate, so its default can be a new GUID string. Where a format
 * argument is given, it selects attribute or parent-qualified element output.
 */
using System;
using jaltaRen.Xml.Utilities.Workflow.Base;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas
{
    static class Constants6X
    {
        public static class Values
        {
            public static string MediaRecord = "[MediaRecord]";
            /// <summary>
            /// The timeout is kept as a string rather than a number, matching the other text
            /// defaults in this class.
            /// </summary>
            public static string DefaultActivityTimeout = "10000";
        }

        public static class Properties
        {
            /// <summary>
            /// The lambda ignores its node and context arguments and returns
            /// Guid.NewGuid().ToString(), a distinct 36-character hyphenated GUID on each call,
            /// written as an attribute.
            /// </summary>
            public static XmlProperty ID = XmlProperty.Generate("ID", (n, context) => Guid.NewGuid().ToString(), XmlNodeFormat.Attribute);
            public static XmlProperty Name = XmlProperty.Generate("Name", "http://schemas.microsoft.com/winfx/2006/xaml", string.Empty);
            public static XmlProperty FriendlyName = XmlProperty.Generate("FriendlyName", "TelephonyCallflow");
            public static XmlProperty Description = XmlProperty.Generate("Description", string.Empty);
            public static XmlProperty IsDirty = XmlProperty.Generate("IsDirty", false.ToString());
            public static XmlProperty LastModifiedOn = XmlProperty.Generate("LastModifiedOn", string.Empty);
            public static XmlProperty CreatedOn = XmlProperty.Generate("CreatedOn", string.Empty);
            public static XmlProperty LastModifiedBy = XmlProperty.Generate("LastModifiedBy", string.Empty);
            public static XmlProperty CreatedBy = XmlProperty.Generate("CreatedBy", string.Empty);
            public static XmlProperty IsReportable = XmlProperty.Generate("IsReportable", false.ToString());
            public static XmlProperty MaskBranchResult = XmlProperty.Generate("MaskBranchResult", false.ToString());
            /// <summary>
            /// ParentQualifiedElement combines ParentQualified (16) and Element (2), giving the
            /// flags value 18; Groupings below uses the same format.
            /// </summary>
            public static XmlProperty Condition = XmlProperty.Generate("Condition", XamlConstants.Null, XmlNodeFormat.ParentQualifiedElement);
            public static XmlProperty ConditionName = XmlProperty.Generate("ConditionName", string.Empty);
            public static XmlProperty Groupings = XmlProperty.Generate("Groupings", XamlConstants.Null, XmlNodeFormat.ParentQualifiedElement);
            public static XmlProperty HasWarnings = XmlProperty.Generate("HasWarnings", false.ToString());
            public static XmlProperty HasErrors = XmlProperty.Generate("HasErrors", false.ToString());
            public static XmlProperty Warnings = XmlProperty.Generate("Warnings", XamlConstants.Null);
            public static XmlProperty Errors = XmlProperty.Generate("Errors", XamlConstants.Null);
        }
    }
}
