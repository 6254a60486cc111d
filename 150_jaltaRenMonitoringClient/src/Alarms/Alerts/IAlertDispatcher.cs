/*
 * Declares a duplex WCF contract. Clients call the dispatcher to post alarm statuses and to fetch
 * alarm configuration. The service calls back through IAlertDispatcherCallback to push
 * configuration changes, ask for current statuses, check liveness and clear alarms.
 */
using System.ServiceModel;
using jaltaRen.Framework.Common.WCF;

namespace jaltaRen.Monitoring.Client.Alarms.Alerts
{
   #region Duplex Interfaces

   #region IAlertDispatcher
   [ServiceContract ( CallbackContract = typeof ( IAlertDispatcherCallback ), Namespace="http://jaltaRen.com/Alarms/" )]
   public interface IAlertDispatcher : IClusteredService
   {
      [OperationContract]
      PostAlarmStatusesResponse PostAlarmStatuses( PostAlarmStatusesRequest aRequest );
      [OperationContract]
      Configuration.GetConfigurationResponse GetConfiguration( Configuration.GetConfigurationRequest aRequest );
   }
   #endregion IAlertDispatcher

   #region IAlertDispatcherCallback

   [ServiceContract(Namespace="http://jaltaRen.com/Alarms/")]
   public interface IAlertDispatcherCallback
   {
      /// <summary>
      /// These two events carry no OperationContract, so WCF does not expose them as operations;
      /// only local code holding the callback object can subscribe.
      /// </summary>
      event System.EventHandler<jaltaRen.Monitoring.Client.Alarms.Configuration.AlarmConfigChangedEventArgs> ConfigDataChanged;
      event System.Action<System.Collections.Generic.List<System.Guid>> ClearAlarms;
      /// <summary>
      /// One-way, so the service sends the change without waiting for the client to handle it.
      /// </summary>
      [OperationContract(IsOneWay=true)]
      void RaiseConfigChanged( jaltaRen.Monitoring.Client.Alarms.Configuration.AlarmConfigChangedEventArgs aChangeData );
      [OperationContract]
      GetCurrentAlarmStatusesResponse GetCurrentAlarmStatuses( GetCurrentAlarmStatusesRequest aRequest );
      [OperationContract(IsOneWay=true)]
      void IsOnline();
      [OperationContract(IsOneWay=true)]
      void RaiseClearAlarms( System.Collections.Generic.List<System.Guid> aAlarmIds );
   }
   #endregion IAlertDispatcherCallback
   #endregion Duplex Interfaces

}
