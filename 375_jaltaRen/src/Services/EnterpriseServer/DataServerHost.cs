/*
 * Hosts the inqueue data WCF service on a fixed net.tcp base address. Start runs Configure on a
 * background thread, which builds service hosts into mServicesList and then passes every host in
 * that list to WcfUtils.OpenHost. Stop aborts every host in the same list. A host is only created
 * when the configured inqueue binding is NetTcpBinding, so with any other setting the list stays
 * empty and nothing is opened. Failures along the way are logged rather than rethrown.
 */
using System;
using System.Configuration;
using System.Net;
using System.Collections.Generic;
using System.ServiceModel;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.WCF;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Services.EnterpriseServer.Properties;
using System.Threading;

namespace jaltaRen.Services.EnterpriseServer
{
    public class DataServerHost
	{
        /// <summary>
        /// Standard Base addresses for inqueue data service
        /// </summary>
        readonly Uri mtcInqueueStandardBaseAddress = new Uri("net.tcp://localhost:8085/IInqueueDataService");

        /// <summary>
        /// ServiceHost objects. 
        /// </summary>
        private List<ServiceHost> mServicesList = new List<ServiceHost>();

		#region properties & constructors

		/// <summary>
		/// Only stores the server reference; no host is created until Configure runs.
		/// </summary>
		public DataServerHost (EnterpriseServer esInstance)
		{
            EnterpriseServer = esInstance;
		}

        /// <summary>
        /// Contains a reference to the enterprise server.
        /// </summary>
        public EnterpriseServer EnterpriseServer { get; set; }
		#endregion

		#region Server Configuration/Start/Stop

		/// <summary>
		/// Creates and opens the service hosts.
		/// </summary>
		public void Configure()
		{
			// Order matters: hosts must be in mServicesList before OpenServiceHosts walks it.
			// CreateServiceHosts also catches its own errors, so a failed creation just leaves
			// fewer hosts to open, and anything else is logged here without reaching the caller.
			try
			{
				CreateServiceHosts();
                CreatePerformanceCounters();
                OpenServiceHosts();
			}
			catch (Exception e)
			{
				Logger.Log( Level.EXCEPTION, new Token(typeof(DataServerHost)), "[IvrDataServer - Configure] Exception occured {0}", e.ToString());
			}
		}

		/// <summary>
		/// Starts the server.
		/// </summary>
		public void Start()
		{
			// A background thread, so it does not keep the process alive on exit. Start returns
			// before the hosts are open, and any startup error only reaches the log.
			Thread enterpriseServerHostThread = new Thread(new ThreadStart(Configure))
                                                    {
                                                        Priority = ThreadPriority.BelowNormal,
                                                        IsBackground = true,
                                                        Name = "IvrDataServer Service Thread"
                                                    };
			enterpriseServerHostThread.Start();
		}

		/// <summary>
		/// Stops the server.
		/// </summary>
		public void Stop()
		{
			TearDownService();
		}

		/// <summary>
		/// Clean-up most system resources held by the server. 
		/// </summary>
		private void TearDownService()
		{
            Logger.Log(Level.INFO, new Token(typeof(DataServerHost)), "TearDownCallbackServerService");
			try
			{
                foreach (ServiceHost host in mServicesList)
                {
                    try
                    {
                        // Abort tears the host down at once without waiting for in-progress calls.
                        // Each host has its own try, so one failure does not stop the rest from
                        // being aborted.
                        host.Abort();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.EXCEPTION, new Token(typeof(DataServerHost)), "Error closing service - {0}", ex);
                    }
                }
			}
			catch (Exception ex)
			{
				Logger.Log(Level.EXCEPTION, new Token(typeof(DataServerHost)), "Error cleaning up event mgr {0}", ex );
			}

			Logger.Log(Level.INFO, new Token(typeof(DataServerHost)), "ivrDataServer clean shutdown requested.");
		}

		#endregion

        private static void LogHostAction(ServiceHostBase aServiceHost, string aAction)
        {
            Logger.Log(Level.INFO, new Token(typeof(DataServerHost)), "{0} ServiceHost {1}", aAction, aServiceHost.Description.Name);
        }

        private void OpenServiceHosts()
        {
            Logger.Log(Level.INFO, new Token(typeof(DataServerHost)), 
                "Configuring Inqueue WCF endpoints using bindings {0}", Settings.Default.WCFInqueueEndPointBindings);
            // Hands each host to WcfUtils.OpenHost in the order it was added.
            mServicesList.ForEach(WcfUtils.OpenHost);
        }

        private static void CreatePerformanceCounters()
        {
        }

        
        private void CreateServiceHosts()
        {
            try
            {
                // Any binding value other than NetTcpBinding creates no host.
                if (Settings.Default.WCFInqueueEndPointBindings == WCFBinding.NetTcpBinding)
                {
                    ServiceHost DataStandardHost = ServiceHostHelper.CreateService<global::Elderix.Routing.Common.Reporting.Data.IInqueueDataService,
                                                                                   InqueueDataServer>(
                                                       new[] { mtcInqueueStandardBaseAddress },
                                                       WCFBinding.NetTcpBinding, true);
                    // Assigned through the InqueueDataServer type rather than an instance, so the
                    // one server reference is shared by whatever service instances the host
                    // creates.
                    InqueueDataServer.EnterpriseServer = EnterpriseServer;
                    mServicesList.Add( DataStandardHost);
                }

            }
            catch (Exception ex)
            {
                Logger.Log(Level.EXCEPTION, new Token(typeof(DataServerHost)), "Error creating WCF service hosts - {0}", ex);
            }
        }

        private static bool IsLocal(string machineName)
        {
            // Case-insensitive by lowering both sides: host name SRV01 and argument srv01 give
            // true. A null machineName throws NullReferenceException.
            return Dns.GetHostName().ToLower() == machineName.ToLower();
        }
    }
}
