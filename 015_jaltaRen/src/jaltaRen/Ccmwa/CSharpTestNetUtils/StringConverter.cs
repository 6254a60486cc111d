using System;
using System.ComponentModel;
using System.Globalization;

namespace jaltaRen.Ccmwa.CSharpTestNetUtils
{
    /// <summary>
    /// The conversions StringUtils hands on: values to and from invariant-culture strings, through
    /// IFormattable, enum parsing and, when asked for, the framework's TypeConverters.
    /// </summary>
    public class StringConverter
    {
        private readonly bool mUseTypeConverters;

        public StringConverter(bool useTypeConverters)
        {
            mUseTypeConverters = useTypeConverters;
        }

        public string ToString(object value)
        {
            if (value == null)
                return null;
            IFormattable formattable = value as IFormattable;
            if (formattable != null)
                return formattable.ToString(null, CultureInfo.InvariantCulture);
            return mUseTypeConverters ? TypeDescriptor.GetConverter(value).ConvertToInvariantString(value) : value.ToString();
        }

        public bool TryParse<TYPE>(string input, out TYPE value)
        {
            object result;
            bool parsed = TryParse(input, typeof(TYPE), out result);
            value = parsed ? (TYPE)result : default(TYPE);
            return parsed;
        }

        public bool TryParse(string input, Type type, out object value)
        {
            value = null;
            if (input == null)
                return false;
            try
            {
                if (type == typeof(string))
                    value = input;
                else if (type.IsEnum)
                    value = Enum.Parse(type, input, true);
                else if (mUseTypeConverters && TypeDescriptor.GetConverter(type).CanConvertFrom(typeof(string)))
                    value = TypeDescriptor.GetConverter(type).ConvertFromInvariantString(input);
                else
                    return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
