using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using YourSiteExplorer.Controls;

namespace jaltaRen.CustomControls.CellModel
{
	/// <summary>
	/// The button of a button-edit cell: its kind, the side it stands on, its width and the object
	/// a click hands on (a browse dialog's settings). Each style copies it before changing it.
	/// </summary>
	[Serializable]
	public class ButtonEditInfo : ICloneable
	{
		/// <summary>
		/// A button of no kind (None), 20 pixels wide, on the right: every style starts from it.
		/// </summary>
		public static readonly ButtonEditInfo Default = new ButtonEditInfo();

		public ButtonType ButtonEditType { get; set; }
		public bool IsLeft { get; set; }
		public int Width { get; set; } = 20;
		public object Tag { get; set; }

		public object Clone()
		{
			return MemberwiseClone();
		}
	}

	/// <summary>
	/// The button drawn in a button-edit cell, with an ellipsis on its face.
	/// </summary>
	public class ButtonEditCellButton : GridCellButton
	{
		public ButtonEditCellButton(GridCellRendererBase control)
			: base(control)
		{
		}

		public override void DrawButton(System.Drawing.Graphics g, Rectangle rect, ButtonState state, GridStyleInfo style)
		{
			base.DrawButton(g, rect, state, style);
			TextRenderer.DrawText(g, "...", style.GdipFont, rect, SystemColors.ControlText,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}
}
