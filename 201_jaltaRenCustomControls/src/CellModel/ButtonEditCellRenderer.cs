using System;
using System.Windows.Forms;
using System.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Drawing;
using SystemIO = System.IO;
using Color = System.Drawing.Color;


namespace jaltaRen.CustomControls.CellModel
{
	#region CellRenderer

	/// <summary>
	/// Cell renderer for <see cref="Office2007ButtonEditCellModel"/>
	/// </summary>
	public class ButtonEditCellRenderer : GridTextBoxCellRenderer
	{
		/// <summary>
		/// The <see cref="ButtonEditCellButton"/> to use for drawing.
		/// </summary>
		protected ButtonEditCellButton mButton;
		/// <summary>
		/// Gets or sets whether the button is always drawn.
		/// </summary>
		public bool AlwaysDrawButton { get; set; }

        /// <summary>
        /// Constructor, takes the same parameters as all cell renderers.
        /// </summary>
        /// <param name="grid">The parent <see cref="GridControlBase"/></param>
        /// <param name="cellModel">The <see cref="GridTextBoxCellModel"/> that we're drawing for.</param>
		public ButtonEditCellRenderer(GridControlBase grid, GridTextBoxCellModel cellModel)
			: base(grid, cellModel)
		{
			mButton = new ButtonEditCellButton(this);
			// OnLayout places only buttonsBounds[0], so this must stay the first and only button.
			AddButton(mButton);
		}

		/// <summary>
		/// Called by the framework to determine if the button should be drawn or not
		/// </summary>
		/// <param name="button">The <see cref="GridCellButton"/></param>
		/// <param name="g">The <see cref="System.Drawing.Graphics"/></param>
		/// <param name="rowIndex">Row Index</param>
		/// <param name="colIndex">Col Index</param>
		/// <param name="bActive">1 if <c>true</c>, 0 if <c>false</c></param>
		/// <param name="style">The <see cref="GridStyleInfo"/></param>
		protected override void OnDrawCellButton(GridCellButton button, System.Drawing.Graphics g, int rowIndex, int colIndex, bool bActive, GridStyleInfo style)
		{
			// Read-only cells draw no button, but OnLayout still reserves its width.
			if (!style.ReadOnly)
			{
				base.OnDrawCellButton(button, g, rowIndex, colIndex, bActive, style);
			}
		}

		/// <summary>
		/// Called by the framework to determine the size of the space the button renders in.
		/// </summary>
		/// <param name="rowIndex">The row index.</param>
		/// <param name="colIndex">The column index.</param>
		/// <param name="style">The based on style`.</param>
		/// <param name="innerBounds">The inner bounds.</param>
		/// <param name="buttonsBounds">The buttons bounds.</param>
		/// <returns></returns>
		protected override Rectangle OnLayout(int rowIndex, int colIndex, GridStyleInfo style, Rectangle innerBounds, Rectangle[] buttonsBounds)
		{
			Office2007ButtonEditStyleProperties prop = new Office2007ButtonEditStyleProperties(style);
			bool rightToLeft = false;
			// Right-to-left applies when the grid inherits and reports right-to-left, or when the
			// style says Yes. A grid set to Yes directly does not count here.
			if ((((Control)Grid).RightToLeft == RightToLeft.Inherit && Grid.IsRightToLeft())
				|| (style.RightToLeft == RightToLeft.Yes))
			{
				rightToLeft = true;
			}
			// XOR mirrors the side. A left button in right-to-left layout goes right, and the
			// reverse.
			if ((prop.ButtonEditInfo.IsLeft) ^ rightToLeft)
			{
				// Example: inner bounds X 0 to 100 with button width 20. The button sits at 0 to
				// 20, 20 high and centred vertically. The text becomes X 20 to 100.
				Rectangle r = Rectangle.FromLTRB(innerBounds.Left, innerBounds.Top, innerBounds.Left + prop.ButtonEditInfo.Width, innerBounds.Bottom);
				buttonsBounds[0] = GridUtil.CenterInRect(r, new Size(prop.ButtonEditInfo.Width, 20));
				innerBounds.Width -= prop.ButtonEditInfo.Width;
				// The offset comes after the width is cut. Offset moves the rectangle without
				// resizing it.
				innerBounds.Offset(prop.ButtonEditInfo.Width, 0);
			}
			else
			{
				// Example: inner bounds X 0 to 100 with button width 20. The button sits at 80 to
				// 100 and the text keeps X 0 to 80.
				Rectangle r = Rectangle.FromLTRB(innerBounds.Right - prop.ButtonEditInfo.Width, innerBounds.Top, innerBounds.Right, innerBounds.Bottom);
				buttonsBounds[0] = GridUtil.CenterInRect(r, new Size(prop.ButtonEditInfo.Width, 20));
				innerBounds.Width -= prop.ButtonEditInfo.Width;
			}
			return innerBounds;
		}
	}
	#endregion CellRenderer 
}
