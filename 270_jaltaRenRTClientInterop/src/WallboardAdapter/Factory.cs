/*
 * Acts as the COM entry point for wallboard clients. A client first stores the enterprise IP
 * address with PutIPAddress, then calls GetWallBoarderSite. That call logs in if needed, creates
 * the configuration and multimedia services once per instance, fetches the wallboard data, and
 * returns a new Site. Network wallboard commands, restore-complete notices and queue or
 * queue-group data changes are all forwarded to the WallboardRTClient, but only once
 * GetWallboardRTClient has created it.
 */
using System;
using System.Runtime.InteropServices;

using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{ 
	#region Factory Class

	/// <summary>
	/// COM custom Interface to create a Site object
	/// over RTClient
	/// </summary>
	[Guid("d027721e-6d33-4c40-bcd1-0c133981a890")]
	[ClassInterface(ClassInterfaceType.None)]
	public class Factory : IFactory
	{
		#region Constants
        private const string DefaultLogPath = @"C:/";
        private const string LogFilename = @"WallboardInteropLogger.txt";
		#endregion

        #region Static Fields

        /// <summary>
        /// Static, so it is shared by every Factory in the process; the first InitializeLogging
        /// call fixes the log path and level for all of them.
        /// </summary>
        private static bool s_loggingInitialized;

        #endregion

        #region Private Members

        /// <summary>
        /// Must be set through PutIPAddress before loading; null or empty makes GetWallBoarderSite
        /// return null with the no-IP-address code.
        /// </summary>
        private string m_ipAddress;
		private string m_currentSiteComputerName;
		private string m_error;
        /// <summary>
        /// Created on the first GetWallboardRTClient call and then reused; until then the event
        /// handlers below drop every command.
        /// </summary>
        private WallboardRTClient m_wallboardRTClient;
        private EnterpriseConfigService m_enterpriseConfigService;
        private MultiMediaService m_multimediaService;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="T:jaltaRen.RTClient.Interop.WallboardAdapter.Factory"/> class.
        /// </summary>
        public Factory()
        {
        }

        #endregion

        #region IESCOM Implementation

        /// <summary>
        /// Later calls are ignored even when they pass a different path or logging level.
        /// </summary>
        void IFactory.InitializeLogging(string path, int loggingLevel)
        {
            if (!s_loggingInitialized)
            {
                LoggerUtil.Initialize(path, LogFilename, loggingLevel);
                s_loggingInitialized = true;
            }
        }

		string IFactory.CurrentSiteComputerName
		{
			get
			{
				return m_currentSiteComputerName;
			}
		}

		string IFactory.Error
		{
			get
			{
				return m_error;
			}
		}

		
		/// <summary>
		/// Stores the value without validation; any non-empty string passes the check in
		/// GetWallBoarderSite.
		/// </summary>
		void IFactory.PutIPAddress(String value)
		{
			m_ipAddress = value;
		}


		String IFactory.GetIPAddress()
		{
			return m_ipAddress;
		}


        /// <summary>
        /// On success it returns a new Site and leaves success and wallBoarderErrorMessage as the
        /// caller passed them. On a missing IP address or any exception, it returns null with the
        /// matching code and message.
        /// </summary>
        ISite IFactory.GetWallBoarderSite(ref String ComputerName, ref eNumWallboarderLoadErrorCode success, ref string wallBoarderErrorMessage)
		{
            const string logComponent = "Factory - GetWallBoarderSite";
			ISite site = null;
            
            try
			{
				// Stored before the IP check, so CurrentSiteComputerName and later reloads use
				// this name even when this load fails.
				m_currentSiteComputerName = ComputerName;

                if (string.IsNullOrEmpty(m_ipAddress))
                {
                    success = eNumWallboarderLoadErrorCode.jaltaRenWallBoarderNoIPAddress;
                    wallBoarderErrorMessage = "No Enterprise IP Address";
                    return null;
                }

                LoggerUtil.LogInfo(logComponent, "Loading Wallboard site for computer - {0}", m_currentSiteComputerName);

                site = LoadWallboardDataset();
			}
            catch (Exception ex)
			{
                LoggerUtil.LogError(logComponent, "Error loading Wallboard dataset\r\n{0}", ex.ToString());
				success = eNumWallboarderLoadErrorCode.jaltaRenWallBoarderUnknown;
				wallBoarderErrorMessage = ex.Message;
			}

			return site;
		}

        /// <summary>
        /// Any exception here, including a login failure or an error response, propagates to
        /// GetWallBoarderSite, which turns it into the unknown error code.
        /// </summary>
        private ISite LoadWallboardDataset()
        {
            const string logComponent = "Factory - LoadWallboardDataset";

            // The multimedia service and its command subscription are created once per Factory,
            // whether or not this call is the one that logs in.
            if ( !Authentication.Instance.IsLoggedIn)
            {
                LoginStatus loginStatus = Authentication.Instance.LoginProcess(
                    m_ipAddress, true, null, null);

                if (loginStatus != LoginStatus.Success)
                {
                    throw new ApplicationException(
                        String.Format("ESClient login failure - Status:[{0}]", loginStatus ) );
                }
            }

            if (this.m_multimediaService == null)
            {
                this.m_multimediaService = ServiceFactory.Configuration.CreateMultiMediaService();
                this.m_multimediaService.WallboardNetworkCommand += new EventHandler<WallboardNetworkCommandEventArgs>(m_multimediaService_WallboardNetworkCommand);
            }

            if (this.m_enterpriseConfigService == null)
            {
                this.m_enterpriseConfigService = ServiceFactory.Configuration.CreateEnterpriseConfigService();
                this.m_enterpriseConfigService.RestoreComplete += new EventHandler<RestoreCompleteEventArgs>(m_enterpriseConfigService_RestoreComplete);
                // QueueCollection and QueueGroupCollection events are subscribed through the type
                // name, and this happens only once per Factory because of the null check above.
                QueueCollection.EntityDataChanged += new EventHandler<EntityDataChangedEventArgs>(CollectionEntityDataChanged);
                QueueGroupCollection.EntityDataChanged += new EventHandler<EntityDataChangedEventArgs>(CollectionEntityDataChanged);
            }

            GetWallboardDataResponse response = this.m_enterpriseConfigService.GetWallboardData(new GetWallboardDataRequest());

            if (!response.HasErrors)
            {
                LoggerUtil.LogInfo(logComponent, "Wallboard dataset successfully loaded");

                return new Site(response.Data, this.m_currentSiteComputerName);
            }
            else
            {
                // The error response is turned into an exception so that GetWallBoarderSite
                // reports it through its catch.
                throw ESException.FromESException(response.Error);
            }
        }

        /// <summary>
        /// Repeats GetWallBoarderSite with the last stored computer name; if no load has run yet,
        /// that name is null.
        /// </summary>
        ISite IFactory.ReloadCurrentSiteFromEnterprise(ref eNumWallboarderLoadErrorCode success, ref string wallBoarderErrorMessage)
        {
            return ((IFactory)this).GetWallBoarderSite(ref m_currentSiteComputerName, ref success, ref wallBoarderErrorMessage);
        }

        IWallboardRTClient IFactory.GetWallboardRTClient()
        {
            if (m_wallboardRTClient == null)
            {
                m_wallboardRTClient = new WallboardRTClient();
            }

            return m_wallboardRTClient;
        }

        #endregion

        #region Private Methods

        private void m_multimediaService_WallboardNetworkCommand(object sender, WallboardNetworkCommandEventArgs e)
        {
            if (m_wallboardRTClient != null)
            {
                // The command type is converted to short and then to WallboardCommandType, so the
                // two enums' numeric values must line up.
                WallboardCommandType commandType = (WallboardCommandType)(short)e.WallboardCommand.CommandType;

                m_wallboardRTClient.HandleWallboardCommand(commandType, e.WallboardCommand.DeviceID, e.WallboardCommand.Data);
            }
        }

        /// <summary>
        /// A restore is reported to the client as a ReloadDB command with Guid.Empty and an empty
        /// data string, the same as an entity data change.
        /// </summary>
        private void m_enterpriseConfigService_RestoreComplete(object sender, RestoreCompleteEventArgs e)
        {
            if ( m_wallboardRTClient != null)
            {
                m_wallboardRTClient.HandleWallboardCommand(WallboardCommandType.ReloadDB, Guid.Empty, "");
            }
        }

        private void CollectionEntityDataChanged(object sender, EntityDataChangedEventArgs e)
        {
            if (m_wallboardRTClient != null)
            {
                m_wallboardRTClient.HandleWallboardCommand(WallboardCommandType.ReloadDB, Guid.Empty, "");
            }
        }

        #endregion
    }
	#endregion
}
