/*
 * Starts the WPF App on an STA thread after enabling TLS 1.0 to 1.3 for outgoing connections, and
 * applies the last login UI culture. Unless multiple instances are allowed, it runs only if it can
 * own a session-local named mutex. After app.Run returns and the mutex is disposed, it relaunches
 * its own executable if RestartOnProcessTerminate was called, passing rc=yes or rc=no so the
 * forgetUser choice carries over.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows;

namespace Ignite
{
    internal static class IgniteApplication
    {
        /// <summary>
        /// Set by IsFirstInstance and disposed in Main's finally block; stays null when multiple
        /// instances are allowed.
        /// </summary>
        private static Mutex mGlobalMutex;

        private static bool mRestartOnTerminate;

        public static bool forgetUser = false;

        private static readonly string FORGETUSER = "yes";

        private static readonly string DONTFORGETUSER = "no";

        [STAThread]
        public static void Main(string[] args)
        {
            System.Net.ServicePointManager.SecurityProtocol = (SecurityProtocolType)(SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13);
            if (Ignite.Properties.Settings.Default.AllowMultipleInstances || IgniteApplication.IsFirstInstance())
            {
                string lastLoginCulture = jaltaRen.BAL.Settings.Client.LastLoginCulture;
                if (!string.IsNullOrEmpty(lastLoginCulture))
                {
                    CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(lastLoginCulture);
                }
                try
                {
                    if (args.Length != 0)
                    {
                        // Only the text after '=' is checked, so any key works: "rc=yes" sets
                        // forgetUser, but "a=b=yes" splits into three parts and is ignored.
                        string[] array = args[0].Split(new char[] {'='});
                        if (array.Length == 2 && array[1].Equals(IgniteApplication.FORGETUSER))
                        {
                            forgetUser = true;
                        }
                    }

                    App app = new App();
                    app.InitializeComponent();
                    app.Run();
                }
                finally
                {
                    if (IgniteApplication.mGlobalMutex != null)
                    {
                        IgniteApplication.mGlobalMutex.Dispose();
                    }
                }
            }

            // Reached only after the finally block, so the relaunched process finds the mutex
            // already released.
            if (IgniteApplication.mRestartOnTerminate)
            {
                string rc = IgniteApplication.DONTFORGETUSER;
                if (forgetUser)
                {
                    rc = IgniteApplication.FORGETUSER;
                }

                Process.Start(new ProcessStartInfo
                {
                    Arguments = "rc=" + rc,
                    WindowStyle = ProcessWindowStyle.Normal,
                    CreateNoWindow = true,
                    FileName = Assembly.GetExecutingAssembly().Location
                });
            }
        }

        public static void RestartOnProcessTerminate()
        {
            IgniteApplication.mRestartOnTerminate = true;
        }

        public static void ShutDown()
        {
            System.Windows.Application.Current.Shutdown();
        }

        private static bool IsFirstInstance()
        {
            bool createdNew;
            IgniteApplication.mGlobalMutex = new Mutex(true, "Local\\igniteapp7.0278151DD-B5A2-4C1F-A59A-5538ED4A9503", out createdNew);
            // A zero timeout returns at once. It returns true if this thread already owns the
            // mutex from the constructor, and false if another process holds it.
            return IgniteApplication.mGlobalMutex.WaitOne(TimeSpan.Zero, false);
        }
    }
}
