using System;
using System.ComponentModel;
using System.Globalization;

namespace IXVIRA.Instruments.Common
{
	/// <summary>
	/// Converts an XMLDataType to its XML string and back, so a designer or resource file can keep
	/// it as text.
	/// </summary>
	public class XMLDataConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string xml = value as string;
			return xml != null ? new XMLDataType(xml) : base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			XMLDataType data = value as XMLDataType;
			if (destinationType == typeof(string) && data != null)
				return data.XMLData;
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
