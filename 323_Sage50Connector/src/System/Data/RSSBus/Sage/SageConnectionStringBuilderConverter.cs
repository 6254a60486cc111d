/*
 * Type converter for connection-string builder properties that treats every value as a string and
 * offers a drop-down list taken from the property's CandidateValueAttribute.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace System.Data.RSSBus.Sage
{
	public class SageConnectionStringBuilderConverter : TypeConverter
	{
		// Methods
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			// Claims every conversion; ConvertTo and ConvertFrom then return the value cast with
			// "as", so a non-string value becomes null.
			return true;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
		{
			return true;
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
		{
			return value as string;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return value as string;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// Needs a context with a PropertyDescriptor. A value of "Basic,Digest" yields the
			// entries Basic and Digest; pieces are not trimmed, so "a, b" keeps the space in " b".
			CandidateValueAttribute attribute = (CandidateValueAttribute)context.PropertyDescriptor.Attributes[typeof(CandidateValueAttribute)];
			if (attribute != null)
			{
				string value = attribute.Value;
				return new System.ComponentModel.TypeConverter.StandardValuesCollection(value.Split(new char[] { ',' }));
			}
			// Without the attribute, the base converter supplies the result, which is null.
			return base.GetStandardValues(context);
		}
	}
}
