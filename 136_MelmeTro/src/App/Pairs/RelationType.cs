/*
 * Relation kinds for a related person: fourteen shared instances with lower-case, sometimes
 * hyphenated names, plus custom kinds created by Parse. Unlike the email, phone and IM kinds, it
 * has no schema prefix. ContactRelation writes GetValue as the rel attribute for known kinds and
 * the name as a label for custom ones.
 */
using System;

namespace App.Pairs
{
	internal sealed class RelationType
    {
        public static readonly RelationType Assistant = new RelationType("assistant");
        public static readonly RelationType Brother = new RelationType("brother");
        public static readonly RelationType Child = new RelationType("child");
        public static readonly RelationType DomesticPartner = new RelationType("domestic-partner");
        public static readonly RelationType Father = new RelationType("father");
        public static readonly RelationType Friend = new RelationType("friend");
        public static readonly RelationType Manager = new RelationType("manager");
        public static readonly RelationType Mother = new RelationType("mother");
        public static readonly RelationType Parent = new RelationType("parent");
        public static readonly RelationType Partner = new RelationType("partner");
        public static readonly RelationType ReferredBy = new RelationType("referred-by");
        public static readonly RelationType Relative = new RelationType("relative");
        public static readonly RelationType Sister = new RelationType("sister");
        public static readonly RelationType Spouse = new RelationType("spouse");

        private String name;
        private bool isCustom = false;

        private RelationType(String name)
        {
            this.name = name;
        }

        private RelationType(String name, bool isCustom)
        {
            this.name = name;
            this.isCustom = isCustom;
        }

        public String GetValue()
        {
            return name;
        }

        public bool IsCustom()
        {
            return isCustom;
        }

        public static RelationType Parse(String text)
        {
            String lowered = text.ToLower();
            // The array is rebuilt on each call and scanned in this order. The first candidate
            // whose lowered value equals the lowered input wins. GetValue and GetName return the
            // same field, so both comparisons test one string.
            RelationType[] known = new RelationType[] {
                Assistant, Brother, Child, DomesticPartner, Father, Friend, Manager,
                Mother, Parent, Partner, ReferredBy, Relative, Sister, Spouse
            };
            foreach (RelationType candidate in known) {
                // Hyphens are kept when comparing, so "DOMESTIC-PARTNER" matches DomesticPartner
                // but "DOMESTICPARTNER" does not and becomes a custom type.
                if (candidate.GetValue().ToLower().Equals(lowered) || candidate.GetName().ToLower().Equals(lowered)) {
                    return candidate;
                }
            }
            // Unmatched text becomes a custom type with its original case, and ContactRelation
            // writes it as an escaped label.
            return new RelationType(text, true);
        }

        public String GetName()
        {
            return name;
        }
    }
}
