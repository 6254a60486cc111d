using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace YourSiteExplorer.Controls
{
	/// <summary>
	/// DualLookupBrowseButtonCellRendererPrepareViewStyleInfoEventArgs
	/// </summary>
	public class DualLookupBrowseButtonCellRendererPrepareViewStyleInfoEventArgs : EventArgs
	{
		#region Fields
		// GridPrepareViewStyleInfoEventArgs 
		private GridPrepareViewStyleInfoEventArgs		m_gridPrepareViewStyleInfoEventArgs;
		
		// Whether this event has been handled by someone? If it is handled, we should stop and don't do default behavior.
		private bool			m_handled;

		#endregion Fields

     	#region Properties

		/// <summary>
		/// Whether this event has been handled by someone? If it is handled, we should stop and don't do default behavior.
		/// </summary>
		public bool						Handled 
		{
			// Set by a handler to stop the renderer's default name substitution.
			get { return m_handled; }     
			
			set { m_handled = value; }
		}

		/// <summary>
		/// The grid's prepare view style info event arguments.
		/// </summary>
		public GridPrepareViewStyleInfoEventArgs GridPrepareViewStyleInfoEventArgs 
		{
			get { return m_gridPrepareViewStyleInfoEventArgs; }

			set { m_gridPrepareViewStyleInfoEventArgs = value; }
		}

    	#endregion  Properties  

		#region Constructor
		/// <summary>
		/// DualLookupBrowseButtonCellRendererPrepareViewStyleInfoEventArgs constructor
		/// </summary>
		/// <param name="args"></param>
		public DualLookupBrowseButtonCellRendererPrepareViewStyleInfoEventArgs(GridPrepareViewStyleInfoEventArgs args)
		{
			// Wraps the grid's event args so handlers can change the style being drawn.
			m_gridPrepareViewStyleInfoEventArgs = args;
		}
		#endregion Constructor	 
	}
}
