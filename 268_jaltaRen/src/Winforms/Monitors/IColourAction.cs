/*
 * An action with fore and back colours that is serializable and cloneable.
 */
using System.Drawing;
using jaltaRen.Alarms.Common;

namespace jaltaRen.WinForms.Monitors
{
	public interface IColourAction : IAction, System.Runtime.Serialization.ISerializable, System.ICloneable
	{
		Color ForeColor { get; set; }
		Color BackColor { get; set; }
	}
}
