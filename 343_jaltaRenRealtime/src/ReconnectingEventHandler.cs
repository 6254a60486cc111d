/*
 * Callback shape for reconnect notifications, carrying an integer reconnect count.
 */
#pragma warning disable 1591

namespace jaltaRen.Realtime
{
	public delegate void ReconnectingEventHandler(int reconnectCount);
}
