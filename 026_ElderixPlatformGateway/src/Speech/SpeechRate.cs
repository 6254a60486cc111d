using System.ComponentModel;
using jaltaRen.Common;

namespace Elderix.PlatformGateway.Speech
{
	/// <summary>
	/// The amount to increase or decrease the speech speed
	/// </summary>
	[TypeConverter(typeof(LocalizedEnumConverter))]
	public enum SpeechRate
	{
		/// <summary>
		/// NotSet is the zero default; other member names may feed the localized converter's
		/// display lookup.
		/// </summary>
		NotSet,
		ExtraFast,
		Fast,
		Medium,
		Slow,
		ExtraSlow
	}
}
