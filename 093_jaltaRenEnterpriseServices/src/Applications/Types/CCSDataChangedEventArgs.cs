using System;

namespace jaltaRen.Configuration.EnterpriseServices.Applications.Types
{
	/// <summary>
	/// Event args for when CCS data has changed.
	/// </summary>
	[Serializable]
	public class CCSDataChangedEventArgs : EventArgs
	{
	}
}
