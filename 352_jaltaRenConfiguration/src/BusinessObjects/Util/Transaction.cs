using System.ServiceProcess;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    public class Transaction
    {
        /// <summary>
        /// The ServiceController constructor does not check that the service exists. A missing
        /// service usually surfaces as an InvalidOperationException when Status is read, which this
        /// getter logs and reports as not running.
        /// </summary>
        public static bool IsMSDTCRunning
        {
            get
            {
                // Check if MSDTC is there!
                ServiceController sc = null;
                try
                {
                    sc = new ServiceController("MSDTC");
                    return (sc != null) && (sc.Status == ServiceControllerStatus.Running);
                }
                catch (System.Exception ex)
                {
                    Logger.Log(Level.Error, "MSDTC is not installed {0}", ex);
                    return false;
                }
                finally
                {
                    if (sc != null) sc.Dispose();
                }
            }
        }
        /// <summary>
        /// All errors are logged and swallowed, so callers cannot tell whether the start worked.
        /// The method returns without waiting for the Running status.
        /// </summary>
        public static void StartMSDTC()
        {
            try
            {
                // Check if MSDTC is there!
                using (ServiceController sc = new ServiceController("MSDTC"))
                if (sc != null)
                {
                    if (!IsMSDTCRunning)
                    {
                        Logger.Log(Level.Info, "MSDTC not running. Starting");
                        sc.Start();
                    }
                }
                else
                {
                    throw new System.Exception("MSDTC is not installed");
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Error, "Error starting MSDTC {0}", ex);
            }
        }
    }
}
