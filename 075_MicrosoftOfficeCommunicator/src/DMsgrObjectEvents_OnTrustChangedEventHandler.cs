/*
 * Parameterless void delegate, kept out of COM like the other handler types here.
 */
namespace Microsoft.Office.Communicator
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void DMsgrObjectEvents_OnTrustChangedEventHandler();
}
