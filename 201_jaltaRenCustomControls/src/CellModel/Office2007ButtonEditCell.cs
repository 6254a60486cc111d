using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.ComponentModel;
using jaltaRen.Common;

namespace jaltaRen.CustomControls.CellModel
{
	#region CellModel

	/// <summary>
	/// The Office2007ButtonEditCellModel is a free drawn cell that allows you to use the office 2007 look for the button in a cell.
	/// </summary>
	[Serializable]
	public class Office2007ButtonEditCellModel : GridTextBoxCellModel
	{
		/// <summary>
		/// Gets or sets a bool controlling whether or not the Renderer will draw the button w/ the text if <c>false</c>, or just the text if <c>true</c>.  Default is false.
		/// </summary>
		public bool AlwaysRenderButton { get; set; }

		/// <summary>
		/// De-Serialization Constructor for the cell
		/// </summary>
		/// <param name="info">The SerializationInfo.</param>
		/// <param name="context">The StreamingContext.</param>
		protected Office2007ButtonEditCellModel(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Only the deserialization path sets a 20 by 20 button bar. AlwaysRenderButton is not
			// read from info, so it is false after deserialization.
			ButtonBarSize = new Size(20, 20);
		}

		/// <summary>
		/// Constructor for the cell
		/// </summary>
		/// <param name="grid">The GridModel.</param>
		public Office2007ButtonEditCellModel(GridModel grid)
			: base(grid)
		{
			AlwaysRenderButton = false;
		}

		/// <summary>
		/// Called by Grid to associate this cell model with a renderer.
		/// If you create a custom cell model, you need to override this method and return an instance
		/// of your own renderer for this cell type.
		/// </summary>
		/// <param name="control">The grid control.</param>
		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			// AlwaysRenderButton is copied when the renderer is created. Changing it later does
			// not affect a renderer that already exists.
			return new ButtonEditCellRenderer(control, this){AlwaysDrawButton = AlwaysRenderButton};
		}

		/// <summary>
		/// Handler for the <see cref="GridDrawButtonFace"/> event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event data.</param>
		public delegate void GridDrawButtonFaceEventHandler(object sender, GridDrawButtonFaceEventArgs e);

		/// <summary>
		/// Occurs just before the Grid draws the button face
		/// </summary>
		[Description("Occurs just before the Grid draws the button face")]
		public event GridDrawButtonFaceEventHandler GridDrawButtonFace;

		/// <summary>
		/// Raises the <see cref="GridDrawButtonFace"/> event.
		/// </summary>
		/// <param name="e">The <see cref="GridDrawButtonFaceEventArgs"/> instance containing the event data.</param>
		public void RaiseDrawButtonFace(GridDrawButtonFaceEventArgs e)
		{
			// A null argument is ignored, so handlers never receive null.
			if (Equals(e, null))
			{
				return;
			}
			// With no subscribers the grid's own drawing is not affected.
			if (GridDrawButtonFace != null)
			{
				GridDrawButtonFace(this, e);
			}
		}

		/// <summary>
		/// Raise the event indicating the cell button has been clicked.
		/// </summary>
		/// <param name="e">The <see cref="Office2007ButtonEditCellClickedEventArgs"/> containing the data.</param>
		public virtual void RaiseButtonClick(Office2007ButtonEditCellClickedEventArgs e)
		{
			EventsHelper.Fire(GridButtonClick, this, e);
		}

		/// <summary>
		/// Occurs when a grid button cell is clicked.
		/// </summary>
		public event EventHandler<Office2007ButtonEditCellClickedEventArgs> GridButtonClick;
	}

	#endregion CellModel 

	#region EventArgs>
	/// <summary>
	/// Provides essential information for the GridDrawButtonFace Event
	/// </summary>
	public sealed class GridDrawButtonFaceEventArgs : SyncfusionHandledEventArgs
	{
		/// <summary>
		/// The <see cref="graphics"/> to do the drawing on.
		/// </summary>
		private System.Drawing.Graphics graphics;
		/// <summary>
		/// The <see cref="style"/> which is being drawn.
		/// </summary>
		private GridStyleInfo style;
		/// <summary>
		/// The row index that is being drawn.
		/// </summary>
		private int rowIndex;
		/// <summary>
		/// The col index that is being drawn.
		/// </summary>
		private int colIndex;
		/// <summary>
		/// The <see cref="ButtonEditCellButton"/> that is performing the drawing.
		/// </summary>
		private ButtonEditCellButton button;

		/// <summary>
		/// Constructor for the EventArgs, takes the minimum necessary to run the event.
		/// </summary>
		/// <param name="Button">The <see cref="ButtonEditCellButton"/> that is doing the drawing.</param>
		/// <param name="Graphics">The <see cref="Graphics"/> object we're drawing to.</param>
		/// <param name="Style">The <see cref="GridStyleInfo"/> we're drawing for.</param>
		/// <param name="RowIndex">The current row index.</param>
		/// <param name="ColIndex">The current col index.</param>
		public GridDrawButtonFaceEventArgs(ButtonEditCellButton Button, System.Drawing.Graphics Graphics, GridStyleInfo Style, int RowIndex, int ColIndex)
		{
			graphics = Graphics;
			style = Style;
			rowIndex = RowIndex;
			colIndex = ColIndex;
			// Arguments are stored as given, with no null checks.
			button	 = Button;
		}

		/// <summary>
		/// The <see cref="ButtonEditCellButton"/> that's being drawn.
		/// </summary>
		[TracePropertyAttribute(true)]
		public ButtonEditCellButton Button
		{
			get
			{
				return this.button;
			}
		}

		/// <summary>
		/// The <see cref="System.Drawing.Graphics"/> object that the drawing occurs on.
		/// </summary>
		[TracePropertyAttribute(true)]
		public System.Drawing.Graphics Graphics
		{
			get
			{
				return this.graphics;
			}
		}

		/// <summary>
		/// The <see cref="GridStyleInfo"/> theat the cell currently has.
		/// </summary>
		[TracePropertyAttribute(true)]
		public GridStyleInfo Style
		{
			get
			{
				return this.style;
			}
		}

		/// <summary>
		/// The current row index.
		/// </summary>
		[TracePropertyAttribute(true)]
		public int RowIndex
		{
			get
			{
				return this.rowIndex;
			}
		}

		/// <summary>
		/// The current Col index.
		/// </summary>
		[TracePropertyAttribute(true)]
		public int ColIndex
		{
			get
			{
				return this.colIndex;
			}
		}
	}

	/// <summary>
	/// Provides information for the EventArgs of an <see cref="Office2007ButtonEditCellModel"/> GridButtonClicked event
	/// </summary>
	public class Office2007ButtonEditCellClickedEventArgs : EventArgs
	{
		/// <summary>
		/// The column index that the button was clicked in.
		/// </summary>
		public int ColIndex { get; private set; }

		/// <summary>
		/// The row index that the button was clicked in.
		/// </summary>
		public int RowIndex { get; private set; }

		/// <summary>
		/// The dialog, if created, that is used to browse for a setting.
		/// </summary>
		public Office2007Form BrowseDialog { get; set; }

		/// <summary>
		/// Creates a new <see cref="Office2007ButtonEditCellClickedEventArgs"/>
		/// </summary>
		/// <param name="rowIndex">The row index that the button was pressed in.</param>
		/// <param name="colIndex">The col index that the button was pressed in.</param>
		public Office2007ButtonEditCellClickedEventArgs(int rowIndex, int colIndex)
			: this(rowIndex, colIndex, null)
		{

		}

		/// <summary>
		/// Creates a new <see cref="Office2007ButtonEditCellClickedEventArgs"/>
		/// </summary>
		/// <param name="rowIndex">The row index that the button was pressed in.</param>
		/// <param name="colIndex">The col index that the button was pressed in.</param>
		/// <param name="dialog">The <see cref="Office2007Form"/> that was created to browse for a setting.</param>
		public Office2007ButtonEditCellClickedEventArgs(int rowIndex, int colIndex, Office2007Form dialog)
		{
			this.ColIndex = colIndex;
			this.RowIndex = rowIndex;
			// The two-argument constructor leaves BrowseDialog null. The setter lets a click
			// handler supply one afterwards.
			this.BrowseDialog = dialog;
		}


	}
	#endregion EventsArgs 
}
