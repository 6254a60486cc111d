/*
 * Parameterless void delegate that, like the shutdown handler, carries no data either way.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnLogoffEventHandler();
}
