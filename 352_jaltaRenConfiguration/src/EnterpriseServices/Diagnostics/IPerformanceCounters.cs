namespace jaltaRen.Configuration.EnterpriseServices.Diagnostics
{
	/// <summary>
	/// Performance counters
	/// </summary>
	public interface IPerformanceCounters
	{
		/// <summary>
		/// Create counters
		/// </summary>
		/// <param name="instanceName"></param>
		void Create(string instanceName);

		/// <summary>
		/// Delete category
		/// </summary>
		void DeleteCategory();
	}
}
