namespace jaltaRen.DataAccess.Commands.Communications
{
	/// <summary>
	/// Strongly typed enumeration over proc_GetSubscribersForEventRow objects
	/// </summary>
	public interface Iproc_GetSubscribersForEventRowEnumerator
	{
		/// <summary>
		/// Current is valid only after MoveNext returns true.
		/// </summary>
		proc_GetSubscribersForEventRow Current { get; }

		bool MoveNext();

		void Reset();
	}
}
