using System.Xml.Serialization;
using jaltaRen.Alarms.Common;

namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// Options for comparing values.
	/// </summary>
	public enum eComparer
	{
		/// <summary>
		/// The alarm criteria equals the value.
		/// </summary>
		Equals,
		/// <summary>
		/// The alarm criteria is greater than the value.
		/// </summary>
		GreaterThan,
		/// <summary>
		/// The alarm criteria is less than the value.
		/// </summary>
		LessThan,
		/// <summary>
		/// The alarm criteria is greater than or equal to than the value.
		/// </summary>
		GreaterOrEqual,
		/// <summary>
		/// The alarm criteria is less than or equal to than the value.
		/// </summary>
		LessOrEqual
	}

}
