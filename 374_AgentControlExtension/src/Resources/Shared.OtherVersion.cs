using System;
using System.Windows.Data;
using jaltaRen.Application.Data.RealTime.Statistics;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using jaltaRen.Application.Data.RealTime;

namespace AgentControlExtension.Resources
{
    /// <summary>
    /// Picks an agent state icon from a resource dictionary for a multi-binding. The binding order
    /// matters: the dictionary comes first and the state second.
    /// </summary>
    class AgentStateToIconConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The "as" casts give null on a wrong type instead of throwing. Fewer than two bound
            // values still throws IndexOutOfRangeException.
            var dictionary = values[0] as ResourceDictionary;
            var state = values[1] as AgentState;
            if (dictionary != null && state != null)
            {
                return StateIconLookup.LookupIcon(dictionary, state);
            }
            // Null is returned while either binding is still unset or of the wrong type, for
            // example before the state arrives, so the target shows no icon.
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way only. An icon cannot be turned back into a dictionary and a state, so this
            // converter must not be used on a TwoWay binding.
            throw new NotSupportedException();
        }
    }
}
