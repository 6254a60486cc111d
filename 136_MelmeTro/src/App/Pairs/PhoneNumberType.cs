/*
 * Phone number kinds: six ordinary shared instances, a GrandCentral instance flagged as custom,
 * and custom kinds that Parse creates for other text. Names are lower-case with underscores, and
 * GetSchemaValue joins SchemaPrefix with the name. ContactCreate parses each phonenumbertype#
 * input here.
 */
using System;

namespace App.Pairs
{
    internal sealed class PhoneNumberType
    {
        public static readonly PhoneNumberType Mobile = new PhoneNumberType("mobile");
        public static readonly PhoneNumberType Home = new PhoneNumberType("home");
        public static readonly PhoneNumberType WorkFax = new PhoneNumberType("work_fax");
        public static readonly PhoneNumberType HomeFax = new PhoneNumberType("home_fax");
        public static readonly PhoneNumberType Work = new PhoneNumberType("work");
        public static readonly PhoneNumberType Pager = new PhoneNumberType("pager");
        /// <summary>
        /// GrandCentral is created with the custom flag, so IsCustom is true for it even though
        /// Parse hands back this shared instance.
        /// </summary>
        public static readonly PhoneNumberType GrandCentral = new PhoneNumberType("grandcentral", true);

        public static readonly String SchemaPrefix = "http://schemas.google.com/g/2005#";

        private String name = "";
        private bool isCustom = false;

        private PhoneNumberType(String name)
        {
            this.name = name;
        }

        private PhoneNumberType(String name, bool isCustom)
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

        public static PhoneNumberType Parse(String text)
        {
            String lowered = text.ToLower();
            // The lowered names of the two fax types are computed up front so their
            // underscore-free forms can also match. For example, "WORKFAX" lowers to "workfax",
            // which equals "work_fax" with the underscore removed.
            String workFaxName = WorkFax.GetName().ToLower();
            String homeFaxName = HomeFax.GetName().ToLower();
            if (Mobile.GetSchemaValue().ToLower().Equals(lowered) || Mobile.GetName().ToLower().Equals(lowered)) {
                return Mobile;
            }
            if (Home.GetSchemaValue().ToLower().Equals(lowered) || Home.GetName().ToLower().Equals(lowered)) {
                return Home;
            }
            // Each test compares whole strings, so "work_fax" never matches Work and "work" never
            // matches WorkFax, whatever order the checks run in.
            if (WorkFax.GetSchemaValue().ToLower().Equals(lowered) || WorkFax.GetName().ToLower().Equals(lowered) || workFaxName.Replace("_", "").Equals(lowered)) {
                return WorkFax;
            }
            if (HomeFax.GetSchemaValue().ToLower().Equals(lowered) || HomeFax.GetName().ToLower().Equals(lowered) || homeFaxName.Replace("_", "").Equals(lowered)) {
                return HomeFax;
            }
            if (Work.GetSchemaValue().ToLower().Equals(lowered) || Work.GetName().ToLower().Equals(lowered)) {
                return Work;
            }
            if (Pager.GetSchemaValue().ToLower().Equals(lowered) || Pager.GetName().ToLower().Equals(lowered)) {
                return Pager;
            }
            // GrandCentral also accepts "googlevoice" in any case. This is how the GOOGLEVOICE
            // value listed by ContactCreate.Info is recognized.
            if (GrandCentral.GetSchemaValue().ToLower().Equals(lowered) || GrandCentral.GetName().ToLower().Equals(lowered) || lowered.Equals("googlevoice")) {
                return GrandCentral;
            }
            // For unmatched text that starts with SchemaPrefix (compared lowered), the original
            // text and the prefix length go to StringHelper.qt to name a custom type. Anything
            // else is kept whole as the custom name.
            if (lowered.StartsWith(SchemaPrefix)) {
                return new PhoneNumberType(StringHelper.qt(text, SchemaPrefix.Length), true);
            }
            return new PhoneNumberType(text, true);
        }
    }
}
