/*
 * Type converter for connection string properties that treats values as strings and offers a
 * drop-down list taken from the property's CandidateValueAttribute.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace System.Data.CData.Salesforce
{
	public class SalesforceConnectionStringBuilderConverter : TypeConverter
	{
		/// <summary>
		/// Every conversion is reported as possible, but ConvertTo and ConvertFrom return the value
		/// as a string, which gives null for any non-string value.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destType)
		{
			return true;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
		{
			return true;
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
		{
			return value as string;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			return value as string;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			CandidateValueAttribute attribute = (CandidateValueAttribute) context.PropertyDescriptor.Attributes[typeof(CandidateValueAttribute)];
			
	    	if (attribute != null)
		{
			String value = attribute.Value;
			// Entries are split on commas without trimming, e.g. "A,B, C" gives A, B and " C".
			return new StandardValuesCollection(value.Split(','));
		}

			// Without the attribute, the property gets the base converter's standard values.
			return base.GetStandardValues(context);
		}
	}
}
