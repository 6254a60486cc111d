/*
 * Value converter for bindings: a MisslConnectionState of Connected becomes Visible, and any other
 * state becomes Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using MisslConnectionState = jaltaRen.MbgConnector.MisslConnection.MisslConnectionState;

namespace jaltaRen.MbgConnector
{
	internal class ConnectedToVisibilityConverter : IValueConverter
	{
		public object Convert (object aValue, Type aTargetType, object aParameter, CultureInfo aCulture)
		{
			// A value that is not a MisslConnectionState, such as null, throws on the cast.
			return (MisslConnectionState) aValue == MisslConnectionState.Connected ? Visibility.Visible : Visibility.Collapsed;
		}

		public object ConvertBack (object aValue, Type aTargetType, object aParameter, CultureInfo aCulture)
		{
			// One-way use only: converting back throws.
			throw new NotSupportedException();
		}
	}
}
