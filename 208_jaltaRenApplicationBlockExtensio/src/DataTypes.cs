using System.Windows.Forms;

namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
	/// <summary>
	/// Return data type for the handler that invokes the ClickEventRaised.
	/// </summary>
	public struct ClickEventReturnData
	{
		/// <summary>
		/// Constructor for the ClickEventReturnData.
		/// </summary>
		/// <param name="items">This represents the enabled menu items.  False == disabled menu item.</param>
		public ClickEventReturnData(bool[] items)
		{
			// Each index matches a menu item position, and false disables that item. The array is
			// stored by reference, not copied.
			this.items = items;
		}
		public bool[] items;
	}

	/// <summary>
	/// Return data type for the handler that invokes the ShowContextMenuStrip.
	/// This list specifies the enabled menu items inside the ContextMenuStrip.
	/// </summary>
	public struct ShowContextMenuEventReturnData
	{
		/// <summary>
		/// Constructor for the ShowContextMenuEventReturnData
		/// </summary>
		/// <param name="items">This represents the enabled menu items.  False == disabled menu item.</param>
		public ShowContextMenuEventReturnData(bool[] items)
		{
			// The same positional rule as ClickEventReturnData: index i enables or disables menu
			// item i.
			this.items = items;			
		}

		public bool[] items;
	}

   public class ShowCallItemContextReturnData
    {
        /// <summary>
        /// Unlike the other return types this is a class, so a handler may return null.
        /// </summary>
        public ShowCallItemContextReturnData(bool recordExists)
        {
            this.recordExists = recordExists;
        }

        public bool recordExists;
    }
}
