namespace jaltaRen.DataAccess.Commands.Communications
{
	/// <summary>
	/// Strongly typed enumeration over proc_GetRegisteredServicesRow objects
	/// </summary>
	public interface Iproc_GetRegisteredServicesRowEnumerator
	{
		/// <summary>
		/// Current is valid only after MoveNext returns true.
		/// </summary>
		proc_GetRegisteredServicesRow Current { get; }

		bool MoveNext();

		void Reset();
	}
}
