using System;

namespace DynamoDbConnector
{
	/// <summary>This class describes a column of a table.</summary>
	internal sealed class FieldDescriptor : ICloneable
	{
		int kind;
		TextBuilder name = new TextBuilder();
		TextBuilder alias = new TextBuilder();
		/// <summary>This constructor sets values to the defaults for a column.</summary>
		public FieldDescriptor()
		{
			name.x();
			alias.x();
			kind = 0;
		}
		/// <summary>This method gets the value of the Name.</summary>
		public string GetName()
		{
			string retval = this.name.k();
			return retval;
		}
		/// <summary>This method gets the value of the Kind.</summary>
		public int GetKind()
		{
			int retval = kind;
			return retval;
		}
		/// <summary>This method gets the value of the Alias.</summary>
		public string GetAlias()
		{
			string retval = this.alias.k();
			return retval;
		}
		/// <summary>This method sets the value of Name.</summary>
		public void SetName(string value)
		{
			this.name.u(value);
		}
		/// <summary>This method sets the value of Kind.</summary>
		public void SetKind(int value)
		{
			kind = value;
		}
		/// <summary>This method sets the value of Alias.</summary>
		public void SetAlias(string value)
		{
			this.alias.u(value);
		}
		/// <summary>This method is used to convert a kind value to its string value.</summary>
		public static string KindToText(int value)
		{
			string retval;
			int kindValue = value;
			// Kinds 0, 1 and 2 map to String, Number and Binary. Any other value, including
			// negatives, falls back to "String", so KindToText(7) then TextToKind gives 0, not 7.
			switch (kindValue)
			{
				case 0:
					// String
					retval = "String";
					break;
				case 1:
					// Number
					retval = "Number";
					break;
				case 2:
					// Binary
					retval = "Binary";
					break;
				default:
					// Default
					retval = "String";
					break;
			}
			return retval;
		}
		/// <summary>This method is used to convert a string to a kind value.</summary>
		public static int TextToKind(string value)
		{
			TextBuilder text = new TextBuilder();
			text.u(value);
			int retval;
			// The checks run in a fixed order and stop at the first match. Text matching none of
			// the three names yields 0, the same code as "String", so a bad name cannot be told
			// apart from a real String kind.
			bool notMatched = !text.H("String");
			if (!notMatched)
			{
				// String
				retval = 0;
			}
			else
			{
				notMatched = !text.H("Number");
				if (!notMatched)
				{
					// Number
					retval = 1;
				}
				else
				{
					notMatched = !text.H("Binary");
					if (!notMatched)
					{
						// Binary
						retval = 2;
					}
					else
					{
						// Default
						retval = 0;
					}
				}
			}
			return retval;
		}
		/// <summary>This method is used clone an instance of this object.</summary>
		public object Clone()
		{
			// MemberwiseClone is shallow: if TextBuilder is a reference type, the copy shares the
			// name and alias builders, so a setter called on the copy also changes the original.
			object retval = this.MemberwiseClone();
			return retval;
		}
	}
}
