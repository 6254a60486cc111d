using System;

namespace DynamoDbConnector
{
	internal sealed class TextPair : ICloneable
	{
		TextBuilder primary = new TextBuilder();
		TextBuilder secondary = new TextBuilder();
		public TextPair()
		{
		}
		/// <summary>This method gets the value of the Primary.</summary>
		public string GetPrimary()
		{
			string retval = this.primary.k();
			return retval;
		}
		/// <summary>This method gets the value of the Secondary.</summary>
		public string GetSecondary()
		{
			string retval = this.secondary.k();
			return retval;
		}
		/// <summary>This method sets the value of Primary.</summary>
		public void SetPrimary(string value)
		{
			this.primary.u(value);
		}
		/// <summary>This method sets the value of Secondary.</summary>
		public void SetSecondary(string value)
		{
			this.secondary.u(value);
		}
		/// <summary>This method is used clone an instance of this object.</summary>
		public object Clone()
		{
			// MemberwiseClone is shallow: if TextBuilder is a reference type, the copy shares both
			// builders with the original, so setting a value on either one is seen by both.
			object retval = this.MemberwiseClone();
			return retval;
		}
	}
}
