using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

namespace jaltaRen.Framework.Common.Registry
{
    /// <summary>
    /// Watches one registry key (and its subkeys) on a background thread and raises RegChanged each
    /// time the system reports a change of the kinds in RegChangeNotifyFilter. A failure to open or
    /// watch the key ends the watch and is raised through Error.
    /// </summary>
    public class RegistryMonitor : IDisposable
    {
        private const int KEY_QUERY_VALUE = 0x0001;
        private const int KEY_NOTIFY = 0x0010;
        private const int STANDARD_RIGHTS_READ = 0x00020000;

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegOpenKeyEx(IntPtr hKey, string subKey, uint options, int samDesired, out IntPtr phkResult);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegNotifyChangeKeyValue(IntPtr hKey, bool bWatchSubtree, RegChangeNotifyFilter dwNotifyFilter, IntPtr hEvent, bool fAsynchronous);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegCloseKey(IntPtr hKey);

        private readonly IntPtr mHive;
        private readonly string mSubKey;
        private readonly ManualResetEvent mTerminate = new ManualResetEvent(false);
        private Thread mThread;

        public RegistryMonitor(RegistryHive hive, string subKey)
        {
            mHive = new IntPtr(unchecked((int)hive));
            mSubKey = subKey;
            RegChangeNotifyFilter = RegChangeNotifyFilter.Key | RegChangeNotifyFilter.Attribute | RegChangeNotifyFilter.Value | RegChangeNotifyFilter.Security;
        }

        /// <summary>Raised on the monitor's thread when the key changes.</summary>
        public event EventHandler RegChanged;

        /// <summary>Raised on the monitor's thread when the key cannot be watched.</summary>
        public event ErrorEventHandler Error;

        public RegChangeNotifyFilter RegChangeNotifyFilter { get; set; }

        public bool IsMonitoring
        {
            get { return mThread != null; }
        }

        public void Start()
        {
            lock (this)
            {
                if (mThread != null) return;
                mTerminate.Reset();
                mThread = new Thread(MonitorThread) { IsBackground = true, Name = "RegistryMonitor" };
                mThread.Start();
            }
        }

        public void Stop()
        {
            lock (this)
            {
                if (mThread == null) return;
                mTerminate.Set();
                mThread.Join();
                mThread = null;
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void MonitorThread()
        {
            try
            {
                IntPtr key;
                int result = RegOpenKeyEx(mHive, mSubKey, 0, STANDARD_RIGHTS_READ | KEY_QUERY_VALUE | KEY_NOTIFY, out key);
                if (result != 0) throw new Win32Exception(result);
                try
                {
                    using (AutoResetEvent changed = new AutoResetEvent(false))
                    {
                        WaitHandle[] handles = new WaitHandle[] { changed, mTerminate };
                        while (!mTerminate.WaitOne(0, true))
                        {
                            result = RegNotifyChangeKeyValue(key, true, RegChangeNotifyFilter, changed.SafeWaitHandle.DangerousGetHandle(), true);
                            if (result != 0) throw new Win32Exception(result);
                            if (WaitHandle.WaitAny(handles) == 0)
                            {
                                RegChanged?.Invoke(this, EventArgs.Empty);
                            }
                        }
                    }
                }
                finally
                {
                    RegCloseKey(key);
                }
            }
            catch (Exception ex)
            {
                Error?.Invoke(this, new ErrorEventArgs(ex));
            }
            finally
            {
                mThread = null;
            }
        }
    }
}
