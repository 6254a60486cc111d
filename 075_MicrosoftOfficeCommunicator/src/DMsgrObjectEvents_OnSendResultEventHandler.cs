/*
 * Delegate receiving int hr and int lCookie, in that order, with no return value.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnSendResultEventHandler([In] int hr, [In] int lCookie);
}
