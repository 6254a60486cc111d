/*
 * A named extended property with a value and an ExtendedPropertyType. It is rendered as a
 * gd:extendedProperty element or written to a numbered name and value output pair.
 */
using System;
using System.Security;
using MelmeTro;

namespace App.Pairs
{
    internal sealed class ExtendedProperty
    {
        private String name = "";
        private String value = "";
        private ExtendedPropertyType propertyType = ExtendedPropertyType.KeyValuePair;

        public ExtendedProperty(String name, String value, ExtendedPropertyType type)
        {
            this.name = name;
            this.value = value;
            propertyType = type;
        }

        public String GetPropertyName()
        {
            return name;
        }

        public void WriteOutputs(RSBContext context)
        {
            // The name and value outputs are always written together, whatever the type.
            context.SetOutput("extendedpropertyname#", name);
            context.SetOutput("extendedpropertyvalue#", value);
        }

        public String ToXml()
        {
            String result;
            // If ApiHelper.jI is true for the name or the value, an empty string is returned. A
            // KeyValuePair property puts the escaped value in the value attribute of a
            // self-closing element. An XmlBlob property places the value unescaped as the
            // element's content.
            if (!(ApiHelper.jI(name) || ApiHelper.jI(value))) {
                result = "<gd:extendedProperty name='" + SecurityElement.Escape(name) + "' " + ((propertyType == ExtendedPropertyType.KeyValuePair) ? "value='" + SecurityElement.Escape(value) + "'/>" : ">" + value + "</gd:extendedProperty>");
            }
            else {
                result = "";
            }
            return result;
        }
    }
}
