/*
 * Instant messaging protocol kinds: eight shared instances with upper-case names, plus custom
 * kinds that Parse creates for unrecognized text. GetSchemaValue joins SchemaPrefix with the name,
 * and IsCustom separates the created kinds from the shared ones. ContactCreate parses each imtype#
 * input with Parse before adding the matching im# value.
 */
using System;

namespace App.Pairs
{
    internal sealed class ImType
    {
        public static readonly ImType GoogleTalk = new ImType("GOOGLE_TALK");
        public static readonly ImType Aim = new ImType("AIM");
        public static readonly ImType Yahoo = new ImType("YAHOO");
        public static readonly ImType Skype = new ImType("SKYPE");
        public static readonly ImType Msn = new ImType("MSN");
        public static readonly ImType Icq = new ImType("ICQ");
        public static readonly ImType Jabber = new ImType("JABBER");
        public static readonly ImType Qq = new ImType("QQ");

        public static readonly String SchemaPrefix = "http://schemas.google.com/g/2005#";

        private String name = "";
        private bool isCustom = false;

        private ImType(String name)
        {
            this.name = name;
        }

        private ImType(String name, bool isCustom)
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
        /// The input is lowered once and compared with each known type's lowered schema value and
        /// lowered name. So "aim", "AIM" and SchemaPrefix + "AIM" all return Aim. The first match
        /// in the listed order wins.
        /// </summary>
        public static ImType Parse(String text)
        {
            String lowered = text.ToLower();
            // GoogleTalk also accepts its name without the underscore. "GOOGLE_TALK" lowers to
            // "google_talk" and then becomes "googletalk", so the GOOGLETALK value listed by
            // ContactCreate.Info matches.
            String googleTalkName = GoogleTalk.GetName().ToLower();
            if (GoogleTalk.GetSchemaValue().ToLower().Equals(lowered) || GoogleTalk.GetName().ToLower().Equals(lowered) || googleTalkName.Replace("_", "").Equals(lowered)) {
                return GoogleTalk;
            }
            if (Aim.GetSchemaValue().ToLower().Equals(lowered) || Aim.GetName().ToLower().Equals(lowered)) {
                return Aim;
            }
            if (Yahoo.GetSchemaValue().ToLower().Equals(lowered) || Yahoo.GetName().ToLower().Equals(lowered)) {
                return Yahoo;
            }
            if (Skype.GetSchemaValue().ToLower().Equals(lowered) || Skype.GetName().ToLower().Equals(lowered)) {
                return Skype;
            }
            if (Msn.GetSchemaValue().ToLower().Equals(lowered) || Msn.GetName().ToLower().Equals(lowered)) {
                return Msn;
            }
            if (Icq.GetSchemaValue().ToLower().Equals(lowered) || Icq.GetName().ToLower().Equals(lowered)) {
                return Icq;
            }
            if (Jabber.GetSchemaValue().ToLower().Equals(lowered) || Jabber.GetName().ToLower().Equals(lowered)) {
                return Jabber;
            }
            if (Qq.GetSchemaValue().ToLower().Equals(lowered) || Qq.GetName().ToLower().Equals(lowered)) {
                return Qq;
            }
            // The prefix test compares the lowered text with SchemaPrefix. On a match, the
            // original text and the prefix length go to StringHelper.qt, and the result names a
            // custom type. Any other text becomes a custom type with its case kept.
            if (lowered.StartsWith(SchemaPrefix)) {
                return new ImType(StringHelper.qt(text, SchemaPrefix.Length), true);
            }
            return new ImType(text, true);
        }
    }
}
