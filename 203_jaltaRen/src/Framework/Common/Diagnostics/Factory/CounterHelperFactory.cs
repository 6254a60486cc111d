using System.Collections.Generic;
using jaltaRen.Framework.Common.Diagnostics.Impl;

namespace jaltaRen.Framework.Common.Diagnostics.Factory
{
	/// <summary>
	/// Lame-o factory that allows for eaiser swapping in/out of a CounterHelper, useful if we later want to create
	/// a mock counter helper for testing purposes.
	/// </summary>
	internal static class CounterHelperFactory
	{
		/// <summary>
		/// Creates an instance of a CounterHelper with the associated instance name
		/// </summary>
		/// <typeparam name="T">The enum type of the performance counters</typeparam>
		/// <param name="instanceName">The name of the category instance (required only if the category represents an instance counter).</param>
		/// <param name="categoryInfo">The metadata attribute describing the performance counter category</param>
		/// <param name="enumCounterAttributes">A dictionary mapping the counter enum tags to their associated attribute holding the metadata about the counter</param>
		/// <returns>A counter helper instance ready to publish counter updates in the provided category.</returns>
		public static CounterHelper<T> Create<T>(string instanceName, PerformanceCounterCategoryAttribute categoryInfo, Dictionary<T, PerformanceCounterAttribute> enumCounterAttributes)
		{
			// Callers see only CounterHelper<T>. Every helper made through this factory gets the
			// implementation chosen here, so a replacement must accept the same arguments.
			return new CounterHelperImpl<T>(instanceName, categoryInfo, enumCounterAttributes);
		}

		/// <summary>
		/// Creates an instance of a CounterHelper with the associated instance name
		/// </summary>
		/// <typeparam name="T">The enum type of the performance counters</typeparam>
		/// <param name="categoryInfo">The metadata attribute describing the performance counter category</param>
		/// <param name="enumCounterAttributes">A dictionary mapping the counter enum tags to their associated attribute holding the metadata about the counter</param>
		/// <returns>A counter helper instance ready to publish counter updates in the provided category.</returns>
		public static CounterHelper<T> Create<T>(PerformanceCounterCategoryAttribute categoryInfo, Dictionary<T, PerformanceCounterAttribute> enumCounterAttributes)
		{
			// No instance name is passed. Per the parameter docs above, an instance name is
			// required only when the category represents an instance counter.
			return new CounterHelperImpl<T>(categoryInfo, enumCounterAttributes);
		}
	}
}
