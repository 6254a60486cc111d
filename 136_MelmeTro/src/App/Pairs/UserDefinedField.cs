/*
 * A user-defined key and value pair for a contact. It is rendered as a gContact:userDefinedField
 * element or written to the numbered name and value outputs.
 */
using System;
using System.Security;
using MelmeTro;

namespace App.Pairs
{
	internal sealed class UserDefinedField
    {
        private String name = "";
        private String value = "";

        public UserDefinedField(String name, String value)
        {
            this.name = name;
            this.value = value;
        }

        public String ToXml()
        {
            String result;
            // If ApiHelper.jI is true for the name or the value, nothing is emitted. Otherwise
            // both are escaped with SecurityElement.Escape and written as attributes.
            if (!(ApiHelper.jI(name) || ApiHelper.jI(value))) {
                result = "<gContact:userDefinedField key='" + SecurityElement.Escape(name) + "' value='" + SecurityElement.Escape(value) + "'/>";
            }
            else {
                result = "";
            }
            return result;
        }

        public String GetFieldName()
        {
            return name;
        }

        public void WriteOutputs(RSBContext context)
        {
            // Both outputs are always written, as a pair.
            context.SetOutput("userdefinedname#", name);
            context.SetOutput("userdefinedvalue#", value);
        }
    }
}
