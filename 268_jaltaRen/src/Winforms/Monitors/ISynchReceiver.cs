/*
 * Exposes a settable IAsyncCommandRegistry through CommandList.
 */
namespace jaltaRen.WinForms.Monitors
{
	public interface ISynchReceiver
	{
		IAsyncCommandRegistry CommandList { get; set; }
	}
}
