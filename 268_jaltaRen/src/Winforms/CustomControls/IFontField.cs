/*
 * Text settings of a field: a settable font, with colour and alignment read-only.
 */
using System.Drawing;

namespace jaltaRen.WinForms.CustomControls
{
	public interface IFontField
	{
		Font Font { get; set; }
		Color ForeColor { get; }
		StringAlignment StringAlignment { get; }
	}
}
