using System;
using System.Threading;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Client;
using ESConfiguration = jaltaRen.Configuration.EnterpriseServices.Configuration;
using ESClientConfiguration = jaltaRen.Configuration.EnterpriseServices.Client.Configuration;

namespace jaltaRen.WinForms.Wizards.States
{
   /// <summary>
   /// Represents a state in the Update Address Process.
   /// </summary>
   public class UpdateAddressState : DockingState
   {
      public delegate void TaskCompleteHandler(object sender, TaskCompleteEventArgs e);

      #region Member vars
      /// <summary>
      /// Created on first use by the MaintenanceService getter and kept for the life of this state.
      /// </summary>
      private MaintenanceSupportService m_managementService = null;
      private String[] m_AvailableNICAddresses = null;
      private String[] m_AvailableSQLServers = null;
      /// <summary>
      /// When null, the events are raised on the thread pool thread that did the work.
      /// </summary>
      private System.ComponentModel.ISynchronizeInvoke m_synchronizingObject = null;
      private String m_oldEnterpriseAddress;
      private String m_newEnterpriseAddress;
      private String m_oldSqlServerName;
      private String m_newSqlServerName;
      #endregion

      #region Events
      /// <summary>
      /// Occurs when a StartUpdateAddress is first accepted, and success or failure is known.
      /// </summary>
      public event EventHandler UpdateAddressStarted;

      /// <summary>
      /// Occurs when StartUpdateAddress completes.
      /// </summary>
      public event TaskCompleteHandler UpdateAddressComplete;

      /// <summary>
      /// Occurs when a GetServerInfo is first accepted, and success or failure is known.
      /// </summary>
      public event EventHandler GetServerInfoStarted;

      /// <summary>
      /// Occurs when StartGetServerInfo completes.
      /// </summary>
      public event TaskCompleteHandler GetServerInfoComplete;

      #endregion

      #region CTOR
      public UpdateAddressState() { }
      public UpdateAddressState(IStatePersistence statePersistenceProvider) : base(statePersistenceProvider) { }
      public UpdateAddressState(Guid taskId) : base(taskId) { }
      public UpdateAddressState(Guid taskId, String navGraph) : base(taskId, navGraph) { }
      public UpdateAddressState(Guid taskId, String navGraph, String currentView) : base(taskId, navGraph, currentView) { }
      public UpdateAddressState(Guid taskId, String navigationGraph, String currentView, String navigateValue, IStatePersistence statePersistence) : base(taskId, navigationGraph, currentView, navigateValue, statePersistence) { }
      #endregion

      #region Properties
      public System.ComponentModel.ISynchronizeInvoke SynchronizingObject
      {
         get { return m_synchronizingObject; }
         set { m_synchronizingObject = value; }
      }

      public String OldEnterpriseAddress
      {
         get { return m_oldEnterpriseAddress; }
         set { m_oldEnterpriseAddress = value; }
      }

      public String NewEnterpriseAddress
      {
         get { return m_newEnterpriseAddress; }
         set { m_newEnterpriseAddress = value; }
      }

      public String OldSQLServerName
      {
         get { return m_oldSqlServerName; }
         set { m_oldSqlServerName = value; }
      }

      public String NewSqlServerName
      {
         get { return m_newSqlServerName; }
         set { m_newSqlServerName = value; }
      }

      /// <summary>
      /// Gets the list of available SQL Servers. If this is null, the GetServerInfo call has not been invoked or not returned.
      /// </summary>
      public String[] AvailableSQLServers
      {
         get { return m_AvailableSQLServers; }
      }
      /// <summary>
      /// Gets the list of available NIC Addresses for the PASS Serer. If this is null, the GetServerInfo call has not been invoked or not returned.
      /// </summary>
      public String[] AvailableNICAddresses
      {
         get { return m_AvailableNICAddresses; }
      }

      /// <summary>
      /// Lazy creation is not locked, so two threads touching it first at the same time may each
      /// create a service.
      /// </summary>
      public MaintenanceSupportService MaintenanceService
      {
         get
         {
            if (m_managementService == null)
            {
               m_managementService = ServiceFactory.Management.CreateMaintenanceSupportService();
            }

            return m_managementService;
         }
      }

      #endregion

      #region Event Raising Methods

      /// <summary>
      /// Invoke is synchronous: the caller waits until UI handlers finish. StartUpdateAddress calls
      /// this from the caller's thread before queuing, so the Started handlers always run before
      /// the work is queued.
      /// </summary>
      protected virtual void OnUpdateStarted(object sender, EventArgs e)
      {
         //if the object is in a differing apartment (like WindowsForms form), invoke the event there
         if (m_synchronizingObject != null && m_synchronizingObject.InvokeRequired)
         {
            m_synchronizingObject.Invoke(new EventHandler(OnUpdateStarted), new object[] { sender, e });
            return;
         }
         if (UpdateAddressStarted != null)
         {
            UpdateAddressStarted(sender, e);
         }
      }

      protected virtual void OnGetServerInfoStarted(object sender, EventArgs e)
      {
         //if the object is in a differing apartment (like WindowsForms form), invoke the event there
         if (m_synchronizingObject != null && m_synchronizingObject.InvokeRequired)
         {
            m_synchronizingObject.Invoke(new EventHandler(OnGetServerInfoStarted), new object[] { sender, e });
            return;
         }
         if (GetServerInfoStarted != null)
         {
            GetServerInfoStarted(sender, e);
         }
      }

      /// <summary>
      /// Called when StartUpdateAddress completes.
      /// </summary>
      protected virtual void OnUpdateAddressComplete(object sender, TaskCompleteEventArgs e)
      {
         //if the object is in a differing apartment (like WindowsForms form), invoke the event there
         if (m_synchronizingObject != null && m_synchronizingObject.InvokeRequired)
         {
            m_synchronizingObject.Invoke(new TaskCompleteHandler(OnUpdateAddressComplete), new object[] { sender, e });
            return;
         }
         if (UpdateAddressComplete != null)
         {
            UpdateAddressComplete(sender, e);
         }
      }

      /// <summary>
      /// Called when StartGetServerInfo completes.
      /// </summary>
      protected virtual void OnGetServerInfoComplete(object sender, TaskCompleteEventArgs e)
      {
         //if the object is in a differing apartment (like WindowsForms form), invoke the event there
         if (m_synchronizingObject != null && m_synchronizingObject.InvokeRequired)
         {
            m_synchronizingObject.Invoke(new TaskCompleteHandler(OnGetServerInfoComplete), new object[] { sender, e });
            return;
         }
         if (GetServerInfoComplete != null)
         {
            GetServerInfoComplete(sender, e);
         }
      }

      #endregion

      #region public methods
      /// <summary>
      /// clean all the old info between two updates
      /// </summary>
      public void CleanUpState()
      {
         m_AvailableSQLServers = null;
         m_AvailableNICAddresses = null;
         m_newEnterpriseAddress = null;
         m_oldEnterpriseAddress = null;
         m_oldSqlServerName = null;
         m_newSqlServerName = null;
      }

      /// <summary>
      /// Starts the Update Address process on a background thread. The <see cref="UpdateAddressStarted"/> event is raised
      /// when the process starts, and when it is complete the <see cref="UpdateAddressComplete"/> event is raised with the results.
      /// </summary>
      public void StartUpdateAddress(String newEnterpriseAddress, String newSqlServerAddress, Boolean isDefault, Boolean intefratedSecurity, String userName, String password)
      {
         Logger.Log(Level.INFO, "UpdateAddressState:StartUpdateAddress");
         OnUpdateStarted(this, null);
         ESConfiguration.Messages.UpdateServerAddressRequest request = new ESConfiguration.Messages.UpdateServerAddressRequest();
        
         request.NewEnterpriseAddress = newEnterpriseAddress;
         request.NewSQLServerName = newSqlServerAddress;
         request.Default = isDefault;
         request.IntefratedSecurity = intefratedSecurity;
         request.UserName = userName;
         request.Password = password;

         // The request object is built on the caller's thread and passed as the work item's state.
         // The callback casts it back, so a different type would throw outside its try block.
         WaitCallback c = new WaitCallback(OnUpdateIPAddressComplete);
         System.Threading.ThreadPool.QueueUserWorkItem(c, request);
      }


      /// <summary>
      /// The lists stay null until the completion event. After a failure they keep their earlier
      /// values.
      /// </summary>
      public void StartGetServerInfo()
      {
         Logger.Log(Level.INFO, "UpdateAddressState:StartGetServerInfo");
         OnGetServerInfoStarted(this, null);

         WaitCallback c = new WaitCallback(MaintenanceService_GetServerInfoCompleted);
         System.Threading.ThreadPool.QueueUserWorkItem(c);
      }

      #endregion

      /// <summary>
      /// Runs on a thread pool thread despite its name. GetServerInfoComplete is always raised
      /// exactly once, with HasErrors set on any exception.
      /// </summary>
      private void MaintenanceService_GetServerInfoCompleted(Object state)
      {
         TaskCompleteEventArgs completeArgs = new TaskCompleteEventArgs();
         try
         {
            GetServerInfoResponse response = MaintenanceService.GetServerInfo(new GetServerInfoRequest());
            response.CheckErrorsAndThrow();
            // The lists are assigned before the complete event is raised, so handlers see the new
            // values.
            m_AvailableNICAddresses = response.SI.ArrayofNICAddress;
            m_AvailableSQLServers = response.SI.SqlServers;
         }
         catch (Exception e)
         {
            Logger.Log(Level.ERROR, "UPdateAddressState:MaintenanceService_GetServerInfoCompleted {0}", e);
            completeArgs.HasErrors = true;
            completeArgs.Errors = "GetServerInfo Failed. " + e.Message;
         }
         OnGetServerInfoComplete(this, completeArgs);
      }

      /// <summary>
      /// Runs on a thread pool thread. On failure, the old and new address properties keep whatever
      /// they held before, so handlers should check HasErrors first.
      /// </summary>
      public void OnUpdateIPAddressComplete(Object requestObj)
      {
         ESConfiguration.Messages.UpdateServerAddressRequest request = (ESConfiguration.Messages.UpdateServerAddressRequest)requestObj;
         TaskCompleteEventArgs completeArgs = new TaskCompleteEventArgs();
         try
         {
            ESClientConfiguration.EnterpriseConfigService svc = ServiceFactory.Configuration.CreateEnterpriseConfigService();
            ESConfiguration.Messages.UpdateServerAddressResponse response = svc.UpdateServerAddress(request);
            response.CheckErrorsAndThrow();
            // The address properties are filled from what the server reports, not from the
            // request, so they show the values the server actually applied.
            m_oldSqlServerName = response.OldSQLServerName;
            m_newSqlServerName = response.NewSqlServerName;
            m_oldEnterpriseAddress = response.OldEnterpriseAddress;
            m_newEnterpriseAddress = response.NewEnterpriseAddress;
         }
         catch (Exception e)
         {
            Logger.Log(Level.ERROR, "UPdateAddressState:OnUpdateIPAddressComplete {0}", e);
            completeArgs.HasErrors = true;
            completeArgs.Errors = "UpdateAddress Failed. " + e.Message;
         }
         // Raised after every attempt, once, whether it succeeded or failed.
         OnUpdateAddressComplete(this, completeArgs);
      }
   }
}
