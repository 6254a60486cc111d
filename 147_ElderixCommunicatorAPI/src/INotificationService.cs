/*
 * Sets or clears one NotificationType on a given DeviceEndpoint through a single operation.
 */
using System.ServiceModel;


namespace Elderix.Communicator.API
{
	[ServiceContract]
	public interface INotificationService
	{
		[OperationContract]
		[FaultContract(typeof(ServiceError))]
		void SetNotification(DeviceEndpoint deviceEndpoint, NotificationType type, bool set);
	}
}
