using System;

namespace jaltaRen.Framework.Common.EventBroker
{
	/// <summary>
	/// Provides event arguments for a global event.
	/// </summary>
	public class GlobalEventEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets the associated data with the event.
		/// </summary>
		/// <value>The associated data with the event.</value>
		public Object Data { get; set; }

		/// <summary>
		/// Gets or sets the name of the event.
		/// </summary>
		/// <value>The name of the event.</value>
		public String Name { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="GlobalEventEventArgs"/> class.
		/// </summary>
		public GlobalEventEventArgs()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GlobalEventEventArgs"/> class.
		/// </summary>
		/// <param name="myData">My data.</param>
		public GlobalEventEventArgs(Object myData):this()
		{
			// Name is left null here and has to be set separately.
			Data = myData;
		}
	}
}
