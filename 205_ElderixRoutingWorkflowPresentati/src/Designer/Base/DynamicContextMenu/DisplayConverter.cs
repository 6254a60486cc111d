/*
 * Turns values of type T into display text for WPF bindings through a supplied delegate; other
 * values and non-string target types give null, and converting back throws NotSupportedException.
 */
namespace Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu
{
	using System;
	using System.Globalization;
	using System.Windows.Data;

	public class DisplayConverter<T> : IValueConverter
	{
		private Func<T, string> mToString;

		public DisplayConverter(Func<T, string> toStringConversion)
		{
			mToString = toStringConversion;
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if ((value is T) && targetType == typeof(string))
			{
				return mToString((T)value);
			}
			else
			{
				return null;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
