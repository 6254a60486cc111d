using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using Ignite.Extensibility.EventArguments;
using Microsoft.Win32;

namespace Ignite.Extensibility.Models
{
    /// <summary>
    /// The external chat and phone client's process: where it is installed (the HKLM App Paths key
    /// names its exe), starting it, and keeping its main window (the master) beside Ignite's.
    /// </summary>
    public class CommunicatorProcess
    {
        private const int SW_MINIMIZE = 6;
        private const int SW_RESTORE = 9;

        private Timer mDockTimer;
        private CommunicatorPosition mPosition = CommunicatorPosition.Right;
        private bool mWasMinimized;

        public CommunicatorProcess(string processName, string processHKLMRegistrySubKeyName, string displayName)
        {
            ProcessName = processName;
            DisplayName = displayName;
            using (var key = Registry.LocalMachine.OpenSubKey(processHKLMRegistrySubKeyName))
            {
                AppPath = key == null ? null : key.GetValue(null) as string;
            }
        }

        public event Action<CommunicatorPositionChangeEventArgs> OnPositionChanged;
        public event Action OnMinimized;

        /// <summary>Raised when the communicator's window comes back from being minimized.</summary>
        public event Action OnRestore;

        public string ProcessName { get; private set; }
        public string DisplayName { get; private set; }
        public string AppPath { get; private set; }

        public bool IsAppInstalled
        {
            get { return !string.IsNullOrEmpty(AppPath) && File.Exists(AppPath); }
        }

        public bool IsProcessStarted()
        {
            return Process.GetProcessesByName(ProcessName).Any();
        }

        public bool StartProcess()
        {
            if (IsProcessStarted()) return true;
            if (!IsAppInstalled) return false;
            return Process.Start(AppPath) != null;
        }

        /// <summary>
        /// Places Ignite's window beside the master, with the master's top and height, and hands
        /// the new bounds back through igniteRect.
        /// </summary>
        public void DockMainWindowToMaster(IntPtr igniteHandle, ref Rect igniteRect, bool preserveIgniteSizeWhenMaximizedWithTwoMonitorsAndCommunicatorIntegrated)
        {
            RECT master;
            if (!TryGetMasterRect(out master)) return;
            double height = preserveIgniteSizeWhenMaximizedWithTwoMonitorsAndCommunicatorIntegrated ? igniteRect.Height : master.Bottom - master.Top;
            double left = mPosition == CommunicatorPosition.Right ? master.Left - igniteRect.Width : master.Right;
            igniteRect = new Rect(left, master.Top, igniteRect.Width, height);
            MoveWindow(igniteHandle, (int)igniteRect.Left, (int)igniteRect.Top, (int)igniteRect.Width, (int)igniteRect.Height, true);
        }

        /// <summary>
        /// Every interval, moves the master to Ignite's side given by the sidebar direction, and
        /// reports when the master is minimized.
        /// </summary>
        public void StartDockingMasterToMainWindow(IntPtr igniteHandle, Rect igniteRect, TimeSpan interval, bool SidebarDirectionRight)
        {
            StopDockingMasterToMainWindow();
            SetPosition(SidebarDirectionRight ? CommunicatorPosition.Right : CommunicatorPosition.Left);
            mDockTimer = new Timer(state => DockMasterToMainWindow(igniteRect), null, TimeSpan.Zero, interval);
        }

        public void StopDockingMasterToMainWindow()
        {
            if (mDockTimer != null)
            {
                mDockTimer.Dispose();
                mDockTimer = null;
            }
        }

        /// <summary>
        /// Gives the master Ignite's top and height, keeping its own width.
        /// </summary>
        public void ExpandMaster(IntPtr igniteHandle, ref Rect igniteRect, bool preserveIgniteSizeWhenMaximizedWithTwoMonitorsAndCommunicatorIntegrated)
        {
            RECT master;
            if (!TryGetMasterRect(out master)) return;
            MoveWindow(MasterHandle, master.Left, (int)igniteRect.Top, master.Right - master.Left, (int)igniteRect.Height, true);
        }

        public void Restore()
        {
            ShowWindow(MasterHandle, SW_RESTORE);
        }

        public void Minimize()
        {
            ShowWindow(MasterHandle, SW_MINIMIZE);
        }

        private IntPtr MasterHandle
        {
            get
            {
                var process = Process.GetProcessesByName(ProcessName).FirstOrDefault();
                return process == null ? IntPtr.Zero : process.MainWindowHandle;
            }
        }

        private bool TryGetMasterRect(out RECT rect)
        {
            rect = new RECT();
            var handle = MasterHandle;
            return handle != IntPtr.Zero && GetWindowRect(handle, out rect);
        }

        private void DockMasterToMainWindow(Rect igniteRect)
        {
            var handle = MasterHandle;
            if (handle == IntPtr.Zero) return;
            bool minimized = IsIconic(handle);
            if (minimized && !mWasMinimized && OnMinimized != null) OnMinimized();
            if (!minimized && mWasMinimized && OnRestore != null) OnRestore();
            mWasMinimized = minimized;
            RECT master;
            if (minimized || !GetWindowRect(handle, out master)) return;
            int width = master.Right - master.Left;
            int left = mPosition == CommunicatorPosition.Right ? (int)igniteRect.Right : (int)igniteRect.Left - width;
            MoveWindow(handle, left, (int)igniteRect.Top, width, (int)igniteRect.Height, true);
        }

        private void SetPosition(CommunicatorPosition position)
        {
            if (position == mPosition) return;
            mPosition = position;
            if (OnPositionChanged != null) OnPositionChanged(new CommunicatorPositionChangeEventArgs(position));
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        private static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);
    }
}
