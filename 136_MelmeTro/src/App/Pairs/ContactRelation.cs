/*
 * Holds a related person's name with a RelationType and renders it as a gContact:relation element
 * or as numbered context outputs. A custom relation kind becomes an escaped label attribute. A
 * known kind is written as its rel value.
 */
using System;
using System.Security;
using MelmeTro;

namespace App.Pairs
{
	internal sealed class ContactRelation
    {
        private String value = "";
        private RelationType relationType = RelationType.Spouse;

        public ContactRelation(String value, RelationType type)
        {
            this.value = value;
            relationType = type;
        }

        public String ToXml()
        {
            String result;
            if (!ApiHelper.jI(value)) {
                if (relationType.IsCustom()) {
                    // The person text passes through ApiHelper.jM before it is inserted as element
                    // content. The custom label goes through SecurityElement.Escape instead.
                    result = "<gContact:relation label='" + SecurityElement.Escape(relationType.GetName()) + "'>" + ApiHelper.jM(value) + "</gContact:relation>";
                }
                else {
                    result = "<gContact:relation rel='" + relationType.GetValue() + "'>" + ApiHelper.jM(value) + "</gContact:relation>";
                }
            }
            else {
                result = "";
            }
            return result;
        }

        public RelationType GetRelationType()
        {
            return relationType;
        }

        public void WriteOutputs(RSBContext context)
        {
            // Hyphens are dropped only for the output key. DomesticPartner ("domestic-partner")
            // writes to relation_domesticpartner# and ReferredBy writes to relation_referredby#. A
            // custom type keeps its full name in relation_customtype#.
            String typeName = relationType.GetName().Replace("-", "");
            if (relationType.IsCustom()) {
                context.SetOutput("relation_customtype#", relationType.GetName());
                context.SetOutput("relation_custom#", value);
            }
            else {
                context.SetOutput("relation_" + typeName + "#", value);
            }
        }
    }
}
