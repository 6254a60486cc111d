/*
 * Parameterless void delegate, kept out of COM by ComVisible(false), so handlers receive no data.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnAppShutdownEventHandler();
}
