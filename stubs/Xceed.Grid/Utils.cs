// Stand-in for the Xceed.Utils helpers shipped with Xceed Grid: collections and Win32 messages.
using System;
using System.Runtime.InteropServices;

namespace Xceed.Utils.Collections { internal static class NamespaceMarker { } }
namespace Xceed.Utils.UI { internal static class NamespaceMarker { } }
namespace Xceed.Utils.Globalization { internal static class NamespaceMarker { } }
namespace Xceed.Utils.ComponentModel { internal static class NamespaceMarker { } }
namespace Xceed.Utils.XceedMisc { internal static class NamespaceMarker { } }
namespace Xceed.Utils.Win { internal static class NamespaceMarker { } }
namespace Xceed.Grid.Interactivity { internal static class NamespaceMarker { } }
namespace Xceed.Grid.Panels { internal static class NamespaceMarker { } }
namespace Xceed.Grid.DragDrop { internal static class NamespaceMarker { } }
namespace Xceed.Grid.DataCardView { internal static class NamespaceMarker { } }

namespace Xceed.Utils.Win32
{
    [System.Flags]
    public enum DrawingFlags { PRF_CHECKVISIBLE = 1, PRF_NONCLIENT = 2, PRF_CLIENT = 4, PRF_ERASEBKGND = 8, PRF_CHILDREN = 16, PRF_OWNED = 32 }

    /// <summary>Window messages sent through user32.</summary>
    public static class Messages
    {
        public const int WM_PRINT = 0x0317;
        public const int WM_PRINTCLIENT = 0x0318;
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessageW(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            try { return (int)SendMessageW(hWnd, msg, (IntPtr)wParam, (IntPtr)lParam); }
            catch (DllNotFoundException) { return 0; }
            catch (EntryPointNotFoundException) { return 0; }
        }
        public static int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam) { return SendMessage(hWnd, (int)msg, wParam, lParam); }
    }
}
namespace Xceed.Utils { internal static class NamespaceMarker { } }
