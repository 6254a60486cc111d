namespace jaltaRen.Threading
{
	/// <summary>
	/// Process-wide thread-pool settings the services make at start-up.
	/// </summary>
	public static class ThreadingHelper
	{
		/// <summary>
		/// Raises the .NET thread pool's minimum worker and I/O completion threads to at least
		/// <paramref name="minimumThreads"/>, so bursts of blocking work get threads at once. A
		/// minimum already higher is kept. Returns false when the pool refuses the value.
		/// </summary>
		public static bool SetMinimumThreads(int minimumThreads)
		{
			int workers, ioThreads;
			global::System.Threading.ThreadPool.GetMinThreads(out workers, out ioThreads);
			return global::System.Threading.ThreadPool.SetMinThreads(System.Math.Max(workers, minimumThreads), System.Math.Max(ioThreads, minimumThreads));
		}
	}
}
