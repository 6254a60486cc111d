/*
 * Event data carrying one enabled flag, set on construction and changeable through IsEnabled.
 */
namespace YourSiteExplorer.Controls
{
	using System;

	public class ACDEnabledChangedEventArgs : EventArgs
	{
		#region Constructor

		public ACDEnabledChangedEventArgs(bool isEnabled)
		{
			IsEnabled = isEnabled;
		}

		#endregion

		#region Public Properties

		public bool IsEnabled { get; set; }

		#endregion
	}
}
