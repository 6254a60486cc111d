/*
 * Value converter that shows an element only while a connection is between stable states. Any
 * MisslConnectionState other than Connected or Disconnected (for example Initializing or
 * Canceling) gives Visible.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using MisslConnectionState = jaltaRen.MbgConnector.MisslConnection.MisslConnectionState;

namespace jaltaRen.MbgConnector
{
	internal class InProgressToVisibilityConverter : IValueConverter
	{
		/// <summary>
		/// The two resting states. A state missing from this list counts as in progress.
		/// </summary>
		private static readonly IList<MisslConnectionState> cStableStates = new List<MisslConnectionState>
		(
			new[]
			{
				MisslConnectionState.Connected,
				MisslConnectionState.Disconnected
			}
		);

		public object Convert (object aValue, Type aTargetType, object aParameter, CultureInfo aCulture)
		{
			return cStableStates.Contains ((MisslConnectionState) aValue) ? Visibility.Collapsed : Visibility.Visible;
		}

		public object ConvertBack (object aValue, Type aTargetType, object aParameter, CultureInfo aCulture)
		{
			// One-way use only.
			throw new NotSupportedException();
		}
	}
}
