using System.ServiceModel;
using jaltaRen.Monitoring.Client.ServiceMonitoring.Messages;

namespace jaltaRen.Monitoring.Client.ServiceMonitoring
{
   [ServiceContract(Namespace="http://jaltaRen.com/ServiceMonitoring/")]
   public interface IServiceMonitor
   {
      [OperationContract]
      KeepAliveResponse KeepAlive( KeepAliveRequest request );

      [OperationContract]
      UnregisterResponse Unregister( UnregisterRequest request );

      [OperationContract]
      RestartServicesResponse RestartServices( RestartServicesRequest request );
   }

   /// <summary>
   /// Adds client-side keep-alive on top of the service operations.
   /// </summary>
   public interface IServiceMonitorClient : IServiceMonitor
   {
      /// <summary>
      /// Starts a background thread that will keep ping the Monitoring service.
      /// This is only necessary if the WCF communication between the guy and the Monitoring service is dropped
      /// and we need to re-register the service.
      /// </summary>
      /// <param name="aServiceName"></param>
      void AutoKeepAlive( string aServiceName );
   }
}
