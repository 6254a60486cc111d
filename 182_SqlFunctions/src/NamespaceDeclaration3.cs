/*
 * Holds one namespace declaration as a URI value and a prefix, read by ElementNode.LookupNamespace
 * through GetValue and GetPrefix. Equals against a string compares it with the value, and ToString
 * formats the pair, leaving out the prefix part when the prefix is "xmlns".
 */
using System;

namespace SqlFunctions
{
	
	internal sealed class NamespaceDeclaration3:CloneableBase
	{
		private System.String value;
		private System.String prefix;


        /// <summary>
        /// Defaults both fields to empty strings, so the getters and Equals never see null from
        /// this constructor.
        /// </summary>
        public NamespaceDeclaration3() : this("", "")
        {
        }
		
		public NamespaceDeclaration3(System.String value, System.String prefix)
		{
			this.value = value;
			this.prefix = prefix;
		}
		
		public System.String GetValue()
		{
			System.String result = this.value;
            return result;
		}
		
		public System.String GetPrefix()
		{
			System.String result = this.prefix;
			return result;
		}


        public override bool Equals(System.Object obj)
        {
            System.String text;
            // Both branches compare the string with value: the colon branch puts the same prefix
            // before each side. Non-string arguments use the base comparison.
            if (obj is System.String)
            {
                text = (System.String) obj;
                if (text.IndexOf((System.Char) ':') > 0)
                    return (this.prefix + ":" + text).Equals(this.prefix + ":" + this.value);
                else
                    return text.Equals(this.value);
            }
            else
                return base.Equals(obj);
        }
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public override System.String ToString()
		{
			TextBuilder builder = new TextBuilder();
			builder.JY("");
			// The ":prefix" piece is skipped for an "xmlns" prefix, leaving only the quoted value.
			if (!this.prefix.Equals("xmlns"))
				builder.JY(":" + this.prefix);
			builder.JY("=\"" + this.value + "\"");
			return builder.ToString();
		}
		
		public override System.Object Clone()
		{
			System.Object copy = this.MemberwiseClone();
			return copy;
		}
	}
}
