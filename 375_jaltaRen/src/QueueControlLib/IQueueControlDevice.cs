namespace jaltaRen.QueueControlLib
{
    using System;
    using jaltaRen.RTStream;

    /// <summary>
    /// CurrentState means keep the present state; the other two ask for a DND change.
    /// </summary>
    public enum DesiredCallControlState
    {
        CurrentState,
        SetDnd,
        RemoveDnd
    }


    public interface ICallControlDevice
    {
         void Invalidate();
		 void Validate();
		 
		 void Reload();

		 /// <summary>
		 /// The sender and reason arguments go with the request; the interface does not require
		 /// that the call be applied right away.
		 /// </summary>
		 void SetDND(object sender, string reason);
		 void RemDND(object sender, string reason);

		 void CheckPendingOperations();
		 
		 void NotifyMessage(OperationReturnMessage message);
		 void PurgePendingOperations();
		 
		 bool IsValid {get;}
		 Guid Media {get;}
		 
		 string Name {get;}
		 string Reporting {get;}
		 string DN { get; }
		 
		 bool ConfirmationRequired {get;set;}
		 MediaServer MediaServer {get;set;}

		 void SendPendingRequest();
		 void NotifyUserCommand(jaltaRen.RTStream.DeviceCtrlMsg msg);
		 void NotifyQueueStateReceived(QueueControlAction action, DateTime acdTime);
    }

    /// <summary>
    /// INITIAL is -1 so that it stays apart from OPEN at 0. The following members count up from 0,
    /// so WAITING_CLOSE is 1, WAITING_OPEN is 2 and CLOSED is 3.
    /// </summary>
    public enum PLAN_QUEUE_STATE
	{
		INITIAL  = -1,
		OPEN     = 0,
		WAITING_CLOSE,
		WAITING_OPEN,
		CLOSED
	}
    /// <summary>
	/// Desired action item when a device-control chunk was received from ACD
	/// </summary>
	public enum QueueControlAction
	{
		/// <summary>
		/// Set device state as DND (Unavailable)
		/// </summary>
		SetDnd  = 0,
		/// <summary>
		/// Remove device sate as DND (non-Unavailable)
		/// </summary>
		RemoveDnd = 1,
		RemDNDReceived = 2,
		SetDNDReceived = 3,
	}

}
