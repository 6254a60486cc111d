/*
 * One-way WCF contract through which batches of alarm data requests are posted.
 */
using System.ServiceModel;

namespace jaltaRen.Monitoring.Client.Alarms
{
   [ServiceContract ( Namespace = "http://jaltaRen.com/Alarms/" )]
   public interface IAlarmDataReceiver
   {
      [OperationContract(IsOneWay=true)]
      void PostAlarmData(Messages.PostAlarmDataRequest[] requests);
   }
}
