namespace jaltaRen.WinForm_Applications.ClientShell
{
	/// <summary>
	/// The shell's client-side report distribution: started when the main form loads, stopped on
	/// a restore and when the shell closes. No file of the tree shows what the client distributes
	/// (the renderer and mailer it would hand reports to are not here), so this holds only whether
	/// local distribution runs; stopping is safe when it never started.
	/// </summary>
	public class ReportDistribution
	{
		private readonly object mLock = new object();
		private bool mDistributing;

		public void StartLocalDistribution()
		{
			lock (mLock)
			{
				mDistributing = true;
			}
		}

		public void StopLocalDistribution()
		{
			lock (mLock)
			{
				mDistributing = false;
			}
		}
	}
}
