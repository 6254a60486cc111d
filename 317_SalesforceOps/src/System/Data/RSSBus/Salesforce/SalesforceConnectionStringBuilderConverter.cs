/*
 * Type converter that treats values as plain strings in both directions and offers a drop-down of
 * standard values taken from a property's CandidateValueAttribute. The "as string" casts in
 * ConvertTo and ConvertFrom give null for any non-string value.
 */
namespace System.Data.RSSBus.Salesforce
{
  using System;
  using System.ComponentModel;
  using System.Drawing.Design;
  using System.Windows.Forms;

  public class SalesforceConnectionStringBuilderConverter : TypeConverter
  {
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
    {     
      return true;
    }

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
    {
      return true;
    }

    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
    {
      return (value as string);
    }

    public override object ConvertFrom(ITypeDescriptorContext context,System.Globalization.CultureInfo culture, object value)
    {
      return (value as string);
    }

    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      // Needs a context with a PropertyDescriptor. With the attribute present, "a, b" gives the
      // entries "a" and " b", spaces kept; without it, the base implementation answers.
      CandidateValueAttribute atts = (CandidateValueAttribute)context.PropertyDescriptor.Attributes[typeof(CandidateValueAttribute)];
      if (atts != null)
      {
        string values = atts.Value;
        return new StandardValuesCollection(values.Split(new char[] { ',' }));
      }
      else
      {
        return base.GetStandardValues(context);
      }
    }
  }

}
