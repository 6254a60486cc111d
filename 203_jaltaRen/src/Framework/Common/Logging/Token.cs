/*
 * Wraps one serializable redirect name. The Type constructor stores the type's ToString text, and
 * ToString returns the stored name.
 */
using System;

namespace jaltaRen.Framework.Common.Logging
{
	[Serializable]
	public class Token
	{
		public Token()
		{
		}

		public Token(System.Type type)
			: this(type.ToString()) { }

		public Token(string name)
		{
			this.RedirectToken = name;
		}
		public string RedirectToken 
		{ 
			get;
			set;
		}
	
		public override string ToString()
		{
			return this.RedirectToken;
		}
	}
}
