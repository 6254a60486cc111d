using System;

namespace BrariTo.RAI
{
	/// <summary>
	/// Abstract base class for RAI event argument classes.
	/// </summary>
	public abstract class RaiEventArgs : EventArgs
	{
		// This is here simply to make it impossible for a deriving
		// class to be instantiated outside of this namespace/assembly.
		internal RaiEventArgs(int logicalRecorder)
		{
			// Logical recorder indices start from 0 and identify which recorder raised the event.
			LogicalRecorder = logicalRecorder;
		}

		/// <summary>
		/// The index of the logical recorder that received the event (staring from 0).
		/// </summary>
		public int LogicalRecorder { get; private set; }
	}
}
