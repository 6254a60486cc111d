/*
 * Shuts down a COM+ application named by the task parameter comPlusAppName, using an admin catalog
 * created once in the constructor from a factory. Each Process call re-reads the name and asks the
 * catalog to shut the application down. An error whose text contains the not-found code is treated
 * as informational. Every other failure is logged and recorded in mErrors for the retry message
 * rather than thrown, and ConfigureErrorDetail always runs at the end.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using ComAdminStrong;
using DraleLio.Installer.Core.Data;
using jaltaRen.Framework.Common.ComAdmin;
using jaltaRen.Framework.Common.Logging;

namespace DraleLio.Installer.Core.Actions
{
    public class StopComPlus : BaseActionTask
    {
        #region Fields

        private string mComPlusAppName;
        /// <summary>
        /// Matched as a substring of the whole exception string, not compared as a numeric code.
        /// </summary>
        private const string mApplicationNotFoundComCode = "0x80110809";
        private ICOMAdminCatalog mCatalog;
        #endregion

        #region Constructor

        /// <summary>
        /// The factory is called only here, so one catalog instance serves every Process call on
        /// this task.
        /// </summary>
        public StopComPlus(ICOMAdminCatalogFactory catalogFactory)
        {
            mCatalog = catalogFactory.Create();
        }

        public StopComPlus() : this(new COMAdminCatalogFactory())
        {
            
        }

        #endregion

        #region Public Methods
        public override void Process()
        {
            ClearErrorDetail();
            Initialize();

            NotifyTaskProgressStatus(string.Format("Preparing to stop {0}", mComPlusAppName), true);

            try
            {
                Logger.Log(Level.Info, string.Format("Preparing to stop COM+ Application {0}",
                                                                         mComPlusAppName));
                mCatalog.ShutdownApplication(mComPlusAppName);
                Logger.Log(Level.Info, string.Format("Stopped COM+ Application {0}", mComPlusAppName));
            }
            catch (COMException e)
            {
                // A missing application is not an error: only an info line is logged, and mErrors
                // is left untouched.
                if (e.ToString().Contains(mApplicationNotFoundComCode))
                {
                    Logger.Log(Level.Info,  "COM+ application " + mComPlusAppName + " does not exist, cannot start");
                }
                else
                {
                    Logger.Log(Level.Error, e.ToString());
                    mErrors.AppendLine(string.Format("Error occurred while attempting to stop COM+ application {0}. Please click Retry, and if the problem persists check the log for more details.", mComPlusAppName));
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, e.ToString());
                mErrors.AppendLine(string.Format("Error occurred while attempting to stop COM+ application {0}. Please click Retry, and if the problem persists check the log for more details.", mComPlusAppName));
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }
        #endregion


        #region Private Methods
        private void Initialize()
        {
            // Reset first so a name from an earlier run is never reused; with no matching
            // parameter it stays null. The key match is case-sensitive, and when the key appears
            // more than once the last value wins.
            mComPlusAppName = null;

            foreach (var taskParameter in Parameters)
            {
                Logger.Log(this, Level.Info, "Parameter: {0}, {1}", taskParameter.Key, taskParameter.Value);
                if (string.Compare(taskParameter.Key, "comPlusAppName", false, CultureInfo.InvariantCulture) == 0)
                {
                    mComPlusAppName = taskParameter.Value;
                }
            }
        }

        #endregion
    }
}
