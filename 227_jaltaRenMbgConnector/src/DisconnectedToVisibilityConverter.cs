/*
 * Value converter for bindings: a MisslConnectionState of Disconnected becomes Visible, and every
 * other state becomes Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using MisslConnectionState = jaltaRen.MbgConnector.MisslConnection.MisslConnectionState;

namespace jaltaRen.MbgConnector
{
	internal class DisconnectedToVisibilityConverter : IValueConverter
	{
		public object Convert (object aValue, Type aTargetType, object aParameter, CultureInfo aCulture)
		{
			// A null or non-enum binding value throws here.
			return (MisslConnectionState) aValue == MisslConnectionState.Disconnected ? Visibility.Visible : Visibility.Collapsed;
		}

		public object ConvertBack (object aValue, Type aTargetType, object aParameter, CultureInfo aCulture)
		{
			throw new NotSupportedException();
		}
	}
}
