/*
 * Stores one attribute of a parsed element as local name, namespace URI, prefix and value;
 * ElementNode.HasAttribute reads it through GetPrefix, GetLocalName and GetValue. Matching a
 * string uses the prefix only when the string holds a colon past its first character, while
 * comparing two attributes looks at URI and local name only.
 */
using System;
namespace SqlFunctions
{
	internal sealed class QualifiedAttribute:CloneableBase
	{
		//  This class represents a instance of a attribute 

		internal System.String LocalName;
		internal System.String NamespaceUri;
		internal System.String Prefix;
		internal System.String Value;
		
		public QualifiedAttribute(System.String localName, System.String namespaceUri, System.String prefix, System.String value)
		{
			this.LocalName = localName;
			this.NamespaceUri = namespaceUri;
			this.Prefix = prefix;
			this.Value = value;
		}
		/// <summary>
		/// All fields start as empty strings, so comparisons and ToString can run without null
		/// checks.
		/// </summary>
		public QualifiedAttribute()
		{
			this.LocalName = "";
			this.NamespaceUri = "";
			this.Prefix = "";
			this.Value = "";
		}

		public System.String GetLocalName()
		{
			System.String result = this.LocalName;
			return result;
		}
		
		public System.String GetPrefix()
		{
			System.String result = this.Prefix;
			return result;
		}
		
		public System.String GetValue()
		{
			System.String result = this.Value;
			return result;
		}
		
		public  bool MatchesName(System.String name)
		{
			// "x:id" is compared with Prefix + ":" + LocalName, so Prefix "x" and LocalName "id"
			// match; "id" or ":id" is compared with LocalName alone.
			if (name.IndexOf((System.Char) ':') > 0)
				return name.Equals(this.Prefix + ":" + this.LocalName);
			else
				return name.Equals(this.LocalName);
		}
		
		public override bool Equals(System.Object obj)
		{
			QualifiedAttribute other;
			
			if (obj is System.String)
				return this.MatchesName((System.String) obj);
			else if (obj is QualifiedAttribute)
			{
				other = (QualifiedAttribute) obj;
				// Prefix and Value are ignored, so attributes with the same URI and local name are
				// equal whatever their values.
				return this.NamespaceUri.Equals(other.NamespaceUri) && this.LocalName.Equals(other.LocalName);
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
			System.Char quote;
			
			if (this.Prefix.Length > 0)
				builder.JY(this.Prefix + ":");
            // Single quotes are used when the value holds a double quote after its first
            // character; otherwise double quotes are used.
            quote = this.Value.IndexOf((System.Char) '\"') > 0?'\'':'\"';
			builder.JY(this.LocalName + "=" + quote + this.Value + quote);
			return builder.ToString();
		}
		
		public override System.Object Clone()
		{
			System.Object copy = this.MemberwiseClone();
			return copy;
		}
	}
}
