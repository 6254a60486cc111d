/*
 * Tracks device control commands by short sequence number: register and unregister them, enqueue a
 * return code, and raise ResponseReceived, with a ThreadStart entry point.
 */
using jaltaRen.RTStream;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult;

namespace jaltaRen.WinForms.Monitors
{
	public interface IAsyncCommandRegistry
	{
		event ResponseReceivedType ResponseReceived;

		void Register(short sequenceNumber, DeviceCtrlMsg command);

		void Unregister(short sequenceNumber);

		void Enqueue(short sequenceNumber, object returnCode);

		void ThreadStart();
	}
}
