/*
 * Starts a COM+ application named by the comPlusAppName task parameter, through a COM admin
 * catalog that the factory makes once in the constructor. A COM error whose text carries the
 * application-not-found code is only logged. Any other failure becomes a retry message.
 */
using System;
using ComAdminStrong;
using DraleLio.Installer.Core.Data;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.ComAdmin;

namespace DraleLio.Installer.Core.Actions
{
    public class StartComPlus : BaseActionTask
    {
        #region Private Variables

        private string mComPlusAppName;
        /// <summary>
        /// The catalog is created once in the constructor and reused for every Process call.
        /// </summary>
        private ICOMAdminCatalog mCatalog;
        public const string ApplicationNotFoundComCode = @"0x80110809";
        #endregion

        #region Constructor

        public StartComPlus( ICOMAdminCatalogFactory catalogFactory)
        {
            mCatalog = catalogFactory.Create();
        }

        public StartComPlus() : this( new COMAdminCatalogFactory() )
        {
        }

        #endregion

        #region Public Methods

        public override void Process()
        {
            ClearErrorDetail();
            // Initialize and the progress notification run before the try, so anything they throw
            // leaves Process instead of becoming an error message.
            Initialize();
            NotifyTaskProgressStatus("Preparing to start " + mComPlusAppName, true);
            
            try
            {
                Logger.Log(Level.Debug, "Preparing to start COM+ Application " + mComPlusAppName);
                mCatalog.StartApplication( mComPlusAppName );
                Logger.Log(Level.Debug, "Started COM+ Application " + mComPlusAppName);
            }
            catch( System.Runtime.InteropServices.COMException ex )
            {
                // The match is a text search of ex.ToString() for ApplicationNotFoundComCode, not
                // a check of ErrorCode. A missing application adds nothing to mErrors.
                if( ex.ToString().Contains( ApplicationNotFoundComCode ) )
                {
                    Logger.Log(Level.Debug, "COM+ application " + mComPlusAppName + " does not exist, cannot start");
                }
                else
                {
                    Logger.Log( Level.Error, ex.ToString() );
                    mErrors.AppendLine(
                        string.Format(
                            "Error occurred while attempting to start COM+ application {0}. Please click Retry, and if the problem persists check the log for more details.",
                            mComPlusAppName ) );
                }
            }
            catch ( Exception ex )
            {
                Logger.Log( Level.Error, ex.ToString());
                mErrors.AppendLine(string.Format("Error occurred while attempting to start COM+ application {0}. Please click Retry, and if the problem persists check the log for more details.",
                            mComPlusAppName));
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
            // The name is reset first. If no parameter matches, it stays null and the progress
            // text reads just "Preparing to start ".
            mComPlusAppName = null;

            foreach (TaskParameter parameter in Parameters)
            {
                Logger.Log(this, Level.Debug, "Parameter: {0}, {1}", parameter.Key, parameter.Value);

                // Unlike the keys in the other tasks here, this comparison is case-sensitive
                // because ignoreCase is false, so "ComPlusAppName" does not match.
                if (string.Compare(parameter.Key, "comPlusAppName", false, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    mComPlusAppName = parameter.Value;
                }
            }
        }

        #endregion
    }
}
