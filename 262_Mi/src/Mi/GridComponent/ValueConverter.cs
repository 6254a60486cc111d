/*
 * Provides two one-way binding converters: one negates a bool, and the other shows a UTC DateTime
 * in local time. Converting back throws NotSupportedException.
 */
using System;
using System.Windows.Data;

namespace Mi.GridComponent
{
	public class InverseBooleanConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Only a bool target is accepted, and a value that is not a bool fails at the cast.
			if (targetType != typeof(System.Boolean))
				throw new InvalidOperationException("The target must be a boolean");

			return !(bool)value;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}

	public class UtcToLocalDateTimeConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// ToLocalTime treats an Unspecified kind as UTC, so times stored without a kind are
			// shifted as well.
			return ((System.DateTime)value).ToLocalTime();
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
