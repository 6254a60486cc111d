/*
 * Internal P/Invoke declaration of urlmon's CoInternetSetFeatureEnabled, which turns an Internet
 * feature control on or off.
 */
using System.Runtime.InteropServices;

namespace Ignite.Extensibility.UI.Controls
{
    internal static class DisableFeature
    {
        /// <summary>
        /// The HRESULT comes back as the int result rather than being thrown.
        /// </summary>
        [   DllImport("urlmon.dll")]
        [   PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        internal static extern int CoInternetSetFeatureEnabled(
            int FeatureEntry,
            [MarshalAs(UnmanagedType.U4)] int dwFlags,
            bool fEnable);
    }
}
