using System.Threading;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Throttle
{
	/// <summary>
	/// A trivial throttler to limit commands per minute delivered to the MiTAI Engine.
	/// </summary>
	/// <remarks>
	/// A fixed delay will be somewhat inefficient in that it will both delay AND pass/fail the 
	/// number of commands/minute limit, if commands don't arrive at exactly the right hypothetical
	/// intervals. It would still work, insofar as ensuring commands gets sent so many per minute within 
	/// a given minute, but it would be slow about it in most cases.
	/// </remarks>
	public class FixedDelayThrottle : CommandThrottle
	{
		public FixedDelayThrottle(int millisecondsDelay)
		{
			MillisecondsDelay = millisecondsDelay;
		}

		private int MillisecondsDelay
		{
			get;
			set;
		}

		/// <summary>
		/// Blocks the calling thread for the whole delay on every command, whether or not the limit
		/// is actually near. Zero yields the time slice, and a negative value other than -1 throws.
		/// </summary>
		public void WaitForThrottle()
		{
			Thread.Sleep(MillisecondsDelay);
		}
	}
}
