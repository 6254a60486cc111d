/*
 * Void delegate receiving two ints, hr then lCookie, and returning nothing.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnInviteMailResultEventHandler([In] int hr, [In] int lCookie);
}
