using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Styles;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
	/// <summary>
	/// Draws a <see cref="PictureBoxCellModel"/> cell: the picture box that the model sets up from
	/// the cell's value, its image centred on the cell's back colour.
	/// </summary>
	public class PictureBoxCellRenderer : GridCellRendererBase
	{
		private readonly PictureBox pictureBox = new PictureBox();

		public PictureBoxCellRenderer(GridControlBase grid, GridCellModelBase cellModel)
			: base(grid, cellModel)
		{
		}

		protected override void OnDraw(System.Drawing.Graphics g, Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style)
		{
			PictureBoxCellModel.InitializePictureBox(pictureBox, style);
			using (var brush = new SolidBrush(pictureBox.BackColor))
			{
				g.FillRectangle(brush, clientRectangle);
			}
			Image image = pictureBox.Image;
			if (image != null)
			{
				g.DrawImage(image, clientRectangle.Left + (clientRectangle.Width - image.Width) / 2,
					clientRectangle.Top + (clientRectangle.Height - image.Height) / 2, image.Width, image.Height);
			}
		}
	}

	/// <summary>
	/// The image a picture box cell's style holds.
	/// </summary>
	public class PictureBoxStyleProperties : GridStyleInfoCustomProperties
	{
		private static readonly StyleInfoProperty ImageProperty = CreateStyleInfoProperty(typeof(PictureBoxStyleProperties), "Image");

		/// <summary>
		/// Calling this registers the custom property before a grid style uses it.
		/// </summary>
		public static void Initialize()
		{
		}

		public PictureBoxStyleProperties(GridStyleInfo style)
			: base(style)
		{
		}

		public Image Image
		{
			get { return (Image)style.GetValue(ImageProperty); }
			set { style.SetValue(ImageProperty, value); }
		}
	}
}
