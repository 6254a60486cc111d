/*
 * Represents email address kinds as three shared instances, plus custom instances that Parse
 * creates for anything else. Each instance carries a name and a custom flag, and GetSchemaValue
 * joins SchemaPrefix with the name. ContactCreate also parses address types with this class.
 */
using System;

namespace App.Pairs
{
	internal sealed class EmailAddressType
    {
        public static readonly EmailAddressType Work = new EmailAddressType("work");
        public static readonly EmailAddressType Home = new EmailAddressType("home");
        /// <summary>
        /// Other is built with the custom flag, so IsCustom is true for it, as it is for every type
        /// Parse creates.
        /// </summary>
        public static readonly EmailAddressType Other = new EmailAddressType("other", true);

        public static readonly String SchemaPrefix = "http://schemas.google.com/g/2005#";

        private String name = "";
        private bool isCustom = false;

        private EmailAddressType(String name)
        {
            this.name = name;
        }

        private EmailAddressType(String name, bool isCustom)
        {
            this.name = name;
            this.isCustom = isCustom;
        }

        public String GetSchemaValue()
        {
            return SchemaPrefix + name;
        }

        public bool IsCustom()
        {
            return isCustom;
        }

        public String GetName()
        {
            return name;
        }

        /// <summary>
        /// Matching ignores case and accepts either the bare name or the full schema value. For
        /// example, "WORK" and SchemaPrefix + "work" both return the shared Work instance. Known
        /// types are tested before the prefix check, so a prefixed known name never becomes custom.
        /// </summary>
        public static EmailAddressType Parse(string text)
        {
            string lowered = text.ToLower();
            if (Home.GetSchemaValue().ToLower().Equals(lowered) || Home.GetName().ToLower().Equals(lowered)) {
                return Home;
            }
            if (Work.GetSchemaValue().ToLower().Equals(lowered) || Work.GetName().ToLower().Equals(lowered)) {
                return Work;
            }
            if (Other.GetSchemaValue().ToLower().Equals(lowered) || Other.GetName().ToLower().Equals(lowered)) {
                return Other;
            }
            // For unknown text that starts with the prefix, the original text and the prefix
            // length go to StringHelper.qt, and that result names the new custom type. Any other
            // text is used whole, with its case kept.
            if (lowered.StartsWith(SchemaPrefix)) {
                return new EmailAddressType(StringHelper.qt(text, SchemaPrefix.Length), true);
            }
            return new EmailAddressType(text, true);
        }
    }
}
