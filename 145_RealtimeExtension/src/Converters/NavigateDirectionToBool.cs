using RealtimeExtension.Models;
using System;
using System.Globalization;
using System.Windows.Data;
using jaltaRen.Framework.Common.Logging;

namespace RealtimeExtension.Converters
{
    //This class converts a Navigation Direction value to a boolean value. (Returns a TRUE if they are equal.)
    class NavigateDirectionToBool : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Value returned by ConvertBack when the bound bool is true, and the fallback compare
        /// value when the parameter is missing or not a parseable name.
        /// </summary>
        public NavigateDirection TrueValue { get; set; }

        //Called if the target is expecting a bool - aka is my direction the current direction
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null, unparseable string or non-enum value yields null here, so the target sees
            // false rather than an exception.
            NavigateDirection? viewDirection = GetValue(value);
            if (viewDirection == null) return false;
            else
            {
                return viewDirection == this.GetCompareValue(parameter);//parameter is equal to our enum return true
            }
        }

        //Called if the target is not expecting a bool - aka change to my direction 
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a checked state (true) selects this direction; false or null both map to None,
            // so unchecking clears the selection.
            if((bool?)value == true) return this.TrueValue; //return current direction
            return NavigateDirection.None;
        }

        //Utility Functions
        private NavigateDirection? GetValue(object value)
        {
            // Strings are parsed by enum name, so a binding to a string such as "Left" compares
            // the same as a NavigateDirection value.
            if (value == null) return null;
            if (value is string)
            {
                if (Enum.TryParse((string)value, out NavigateDirection viewDirection))
                {
                    return viewDirection;
                }
            }
            else
            {
                try
                {
                    // Unboxing to the nullable enum throws for a boxed value of any other type;
                    // the catch logs it and treats the value as no direction.
                    return (NavigateDirection?)value;
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Error returning NavigateDirection: {0}", new object[] { e });
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// A string parameter that parses overrides TrueValue; any other or null parameter falls
        /// back to TrueValue.
        /// </summary>
        private NavigateDirection GetCompareValue(object parameter)
        {
            var validEnum = NavigateDirection.None;
            if (parameter != null && parameter is string)
            {
                if(Enum.TryParse((string)parameter, out validEnum))
                {
                    return validEnum;
                }
            }
            return this.TrueValue;
            
        }
    }

}
