namespace jaltaRen.Common.WaveLib
{
	/// <summary>
	/// The multimedia (winmm) result code that WaveInteropSafe checks every call against.
	/// </summary>
	public static class MidiManager
	{
		public const uint MMSYSERR_NOERROR = (uint)WaveInterop.MMSYSERR.SUCCESS;
	}
}
