/*
 * Signature for handlers that receive wave errors as WaveErrorEventArgs.
 */
namespace jaltaRen.Common.WaveLib
{
    public delegate void WaveErrorHandler(object sender, WaveErrorEventArgs args);
}
