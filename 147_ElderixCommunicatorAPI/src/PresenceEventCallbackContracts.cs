/*
 * Declares the presence and session callback contracts together with EventArgs for them.
 * PresenceStatusUpdateEventArgs holds the userId and UserStatus that OnPresenceStatusUpdate
 * delivers, and LogonEventArgs holds the bool from OnLoggedOn.
 */
using System;
using System.ServiceModel;


namespace Elderix.Communicator.API
{
	public class PresenceStatusUpdateEventArgs : EventArgs
	{
		public string UserId { get; set; }
		public UserStatus UserStatus { get; set; }
	}

	public class LogonEventArgs : EventArgs
	{
		public bool LoggedOn { get; set; }
	}
	

	[ServiceContract]
	public interface IPresenceEventCallbacks
	{
		[OperationContract]
		void OnUserPresenceStatusReady();

		[OperationContract]
		void OnPresenceStatusUpdate(String userId, UserStatus status);
	}
	

	[ServiceContract]
	public interface ISessionEventCallbacks
	{
		[OperationContract]
		void OnLoggedOn(bool isLoggedOn);

		[OperationContract]
		void OnUCATerminating();
	}
}
