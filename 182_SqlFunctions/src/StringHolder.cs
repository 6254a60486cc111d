namespace SqlFunctions
{
	using System;

	/// <summary>
	/// Wrapper around a string
	/// </summary>
	internal sealed class StringHolder
	{
		/// <summary>
		/// Constructor
		/// </summary>
		internal StringHolder ()
			: this("")
		{
		}

		/// <summary>
		/// The field starts out empty, but the constructor overwrites it, so a null argument leaves
		/// it null.
		/// </summary>
		private string value = "";

		/// <summary>
		/// Constructor, wrap around String
		/// </summary>
		/// <param name="value">String</param>
		internal StringHolder ( string value )
		{
			this.value = value;
		}
	}
}
