/*
 * Draws and lays out one edit button inside a text-box cell. The constructor adds a single
 * ButtonEditCellButton, which OnLayout places in buttonsBounds[0].
 */
namespace YourSiteExplorer.Controls
{
	using System.Drawing;
	using System.Windows.Forms;
	using Syncfusion.Windows.Forms.Grid;
	using jaltaRen.CustomControls.CellModel;

	public class ButtonEditCellRenderer : GridTextBoxCellRenderer
	{
		#region Fields

		protected ButtonEditCellButton mButton;

		#endregion

		public bool AlwaysDrawButton { get; set; }
		#region Constructor

		public ButtonEditCellRenderer(GridControlBase grid, GridTextBoxCellModel cellModel)
			: base(grid, cellModel)
		{
			// The button must be added at construction so that OnLayout has slot zero to fill.
			mButton = new ButtonEditCellButton(this);
			AddButton(mButton);
		}
		#endregion

		#region Overriden Methods

		protected override void OnDrawCellButton(GridCellButton button, Graphics g, int rowIndex, int colIndex, bool bActive, GridStyleInfo style)
		{
			//Adding the below condition for checking the readonly property of 
			//the style if set to true then buttons should be in disabled state

			if (!style.ReadOnly)
			{
				base.OnDrawCellButton(button, g, rowIndex, colIndex, bActive, style);
			}
		}

		protected override Rectangle OnLayout(int rowIndex, int colIndex, GridStyleInfo style, Rectangle innerBounds, Rectangle[] buttonsBounds)
		{
			var bep = new ButtonEditStyleProperties(style);
			var rtl = false;

			// The grid's right-to-left setting counts only when it is inherited; a cell style of
			// Yes forces right-to-left regardless.
			if ((Grid.RightToLeft == RightToLeft.Inherit && Grid.IsRightToLeft()) || style.RightToLeft == RightToLeft.Yes)
				rtl = true;

			// XOR mirrors the configured side: IsLeft in a right-to-left cell puts the button on
			// the right, and a right-side button in right-to-left goes left.
			if (bep.ButtonEditInfo.IsLeft ^ rtl)
			{
				// With inner bounds X=0 and Width=100 and a button width of 18, the strip spans 0
				// to 18, the button is centred there at height 20, and the text area becomes X=18,
				// Width=82.
				Rectangle r = Rectangle.FromLTRB(innerBounds.Left, innerBounds.Top,
													   innerBounds.Left + bep.ButtonEditInfo.Width,
													   innerBounds.Bottom);
				buttonsBounds[0] = GridUtil.CenterInRect(r, new Size(bep.ButtonEditInfo.Width, 20));
				innerBounds.Width -= bep.ButtonEditInfo.Width;
				innerBounds.Offset(bep.ButtonEditInfo.Width,0);
			}
			else
			{
				// Same example on the right: the strip spans 82 to 100 and the text area keeps X=0
				// with Width 82, so no offset is needed.
				Rectangle r = Rectangle.FromLTRB(innerBounds.Right - bep.ButtonEditInfo.Width, innerBounds.Top, innerBounds.Right,
													   innerBounds.Bottom);
				buttonsBounds[0] = GridUtil.CenterInRect(r, new Size(bep.ButtonEditInfo.Width, 20));
				innerBounds.Width -= bep.ButtonEditInfo.Width;
			}

			return innerBounds;
		}
		#endregion
	}
}
