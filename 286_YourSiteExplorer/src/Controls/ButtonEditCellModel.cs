/*
 * Grid text-box cell model that creates ButtonEditCellRenderer renderers and relays button events
 * to grid code. RaiseDrawButtonFace, RaiseButtonClick and RaiseDualButtonClick forward event data
 * to the matching events with the model as sender.
 */
namespace YourSiteExplorer.Controls
{
	using System;
	using System.Drawing;
	using System.Runtime.Serialization;
	using System.ComponentModel;
	using Syncfusion.Windows.Forms.Grid;
	using jaltaRen.Common;
	using jaltaRen.CustomControls.CellModel;

	[Serializable]
	public class ButtonEditCellModel : GridTextBoxCellModel
	{
		public bool AlwaysRenderButton { get; set; }

		#region Events

		[Description("Occurs just before the Grid draws the button face")]
		public event GridDrawButtonFaceEventHandler GridDrawButtonFace;

		public event EventHandler<ButtonEditCellClickedEventArgs> GridButtonClick;
		public event EventHandler<DualLookupButtonEditCellClickedEventArgs> GridDualButtonClick;

		#endregion

		#region Constructor

		/// <summary>
		/// Deserialisation path: restores base state, then sets a 20 by 20 button bar, which the
		/// grid constructor does not set.
		/// </summary>
		protected ButtonEditCellModel(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Set to default size
			ButtonBarSize = new Size(20, 20);
		}

		public ButtonEditCellModel(GridModel grid) : base(grid)
		{
			AlwaysRenderButton = false;
		}

		#endregion

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			// AlwaysRenderButton is copied once, so changing it later does not affect renderers
			// already created.
			return new ButtonEditCellRenderer(control, this) { AlwaysDrawButton = AlwaysRenderButton };
		}

		public void RaiseDrawButtonFace(GridDrawButtonFaceEventArgs e)
		{
			// A null argument is dropped before the handler check, so subscribers never receive
			// null.
			if (e == null)
			{
				return;
			}

			if (GridDrawButtonFace != null)
			{
				GridDrawButtonFace(this, e);
			}
		}

		public virtual void RaiseButtonClick(ButtonEditCellClickedEventArgs e)
		{
			GridButtonClick.Fire(this, e);
		}

		public virtual void RaiseDualButtonClick(DualLookupButtonEditCellClickedEventArgs e)
		{
			GridDualButtonClick.Fire(this, e);
		}

		public delegate void GridDrawButtonFaceEventHandler(object sender, GridDrawButtonFaceEventArgs e);
	}
}
