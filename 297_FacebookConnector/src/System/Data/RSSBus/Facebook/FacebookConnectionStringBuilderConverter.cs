/*
 * Property-grid converter for connection string properties. Conversion in either direction returns
 * the value only if it is a string and null otherwise. The drop-down choices come from a
 * property's CandidateValueAttribute.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Globalization;

namespace System.Data.RSSBus.Facebook
{
  public class FacebookConnectionStringBuilderConverter: TypeConverter
  {
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
    {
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

    /// <summary>
    /// For example, a candidate value of "A,B" yields the choices "A" and "B". PropertyDescriptor
    /// is dereferenced without a null check.
    /// </summary>
    public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      CandidateValueAttribute cvAttribute = (CandidateValueAttribute)context.PropertyDescriptor.Attributes[typeof(CandidateValueAttribute)];
      if (cvAttribute != null)
      {
        string value = cvAttribute.Value;
		return new TypeConverter.StandardValuesCollection(value.Split(','));
      }
      else
      {
        return base.GetStandardValues(context);
      }
	}

  }
}
