using System;
using Elderix.PlatformGateway.Messaging;
using System.Activities;
using System.Activities.Statements;
using jaltaRen.Framework.Common;

namespace Elderix.Routing.Workflow.Common.Media {
    #region Exception Classes

    /// <summary>
    /// MediaProvider Coach Exception
    /// </summary>
    public class MediaProviderCoachException : ApplicationException
    {
        // Constructor
        public MediaProviderCoachException(string message) : base(message) { }
        /// <summary>
        /// There is no parameterless constructor, so every coach failure must carry a message.
        /// </summary>
        public MediaProviderCoachException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// MediaProvider Silent Monitor Exception
    /// </summary>
    public class MediaProviderSilentMonitorException : ApplicationException
    {

        // Constructor
        public MediaProviderSilentMonitorException(string message) : base(message) { }
        public MediaProviderSilentMonitorException(string message, Exception innerException) : base(message, innerException) { }
    }


    /// <summary>
    /// AnswerCall Exception
    /// </summary>
    public class MediaProviderInvalidCallSessionException : ApplicationException
    {

        // Constructor
        public MediaProviderInvalidCallSessionException(string message) : base(message) { }
        public MediaProviderInvalidCallSessionException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class MediaProviderNoAnswerException : ApplicationException
    {
        // Constructor
        public MediaProviderNoAnswerException(string message) : base(message) { }
        public MediaProviderNoAnswerException(string message, Exception innerException) : base(message, innerException) { }
    }

    #endregion Exception Classes

    public class SpeechRecognitionFailureException : ApplicationException
    {
        public SpeechRecognitionFailureException(string message)
            : base(message)
        {
        }

        public SpeechRecognitionFailureException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class CollectedDataArg : EventArgs
    {
        /// <summary>
        /// These are readonly public fields, so the values are fixed once the arguments are
        /// constructed.
        /// </summary>
        public readonly string WorkflowInstanceId;
        public readonly string CollectedData;

        public CollectedDataArg(string workflowInstanceId, string collectedData)
        {
            WorkflowInstanceId = workflowInstanceId;
            CollectedData = collectedData;
        }
    }

    public class InputTimerEventArgs : EventArgs
    {
        public readonly Guid WorkflowId;
        public readonly InputTimersActions Action;

        /// <summary>
        /// With only a workflow id, the action defaults to Start.
        /// </summary>
        public InputTimerEventArgs(Guid workflowId) : this(workflowId, InputTimersActions.Start) { }

        public InputTimerEventArgs(Guid workflowId, InputTimersActions action) {
            WorkflowId = workflowId;
            Action = action;
        }
    }

    /// <summary>
    /// This derives from Exception directly, not ApplicationException. A catch for
    /// ApplicationException does not catch it.
    /// </summary>
    public class NoMembersFoundInConferenceException : Exception
    {
        public NoMembersFoundInConferenceException()
        { }
        public NoMembersFoundInConferenceException(string message)
            : base(message) { }

        public NoMembersFoundInConferenceException(string message, Exception innerException)
            : base(message, innerException) { }
    }

    #region MediaProviderCancelInviteException

    public class MediaProviderCancelInviteException : System.ApplicationException
    {
        public readonly String InviteeDN;
        public readonly String InviteeCallID;

        /// <summary>
        /// No message is passed to the base, so Message is the framework default. The invitee DN
        /// and call id are the only details carried.
        /// </summary>
        public MediaProviderCancelInviteException(string invitee, string inviteeCallId)
        {
            this.InviteeDN = invitee;
            this.InviteeCallID = inviteeCallId;
        }

    }

    #endregion

    /// <summary>
    /// Media Provider exception, to be thrown upon detection that the Client provided an Invalid destination.  
    /// </summary>
    /// <remarks>
    /// This excepion allows code to capture the Call Id as it moves through the Media Provider, to correlate back to it.
    /// </remarks>
    #region MediaProviderInvalidDestinationException

    public class MediaProviderInvalidDestinationException : System.ApplicationException
    {
        public String CallId { get; private set; }

        public String Destination { get; private set; }

        public MediaProviderInvalidDestinationException() : base() { }
        public MediaProviderInvalidDestinationException(String message) : base(message) { }
        /// <summary>
        /// CallId is set only through these constructors, and it is null when either the
        /// parameterless or the inner-exception constructor is used.
        /// </summary>
        public MediaProviderInvalidDestinationException(String message, String callId) : base(message) { this.CallId = callId; }
        public MediaProviderInvalidDestinationException(String message, String callId, String destination)
            : base(message)
        {
            this.CallId = callId;
            this.Destination = destination;
        }
        public MediaProviderInvalidDestinationException(String message, System.Exception innerException)
            : base(message, innerException) { }

    }

    #endregion

    /// <summary>
    /// Media Provider exception, to be thrown upon detection that the destinaition was busy and unable to esablish a call.  
    /// </summary>
    /// <remarks>
    /// This exception allows code to capture the Call Id as it moves through the Media Provider, to correlate back to it. If the ConnectRsp with 
    /// failure reason Busy is recieved, then this exception is thrown.  If any other failure reason is seen, then  
    /// MediaProviderFailureException is thrown.
    /// </remarks>
    #region MediaProviderDestinationBusyException

    public class MediaProviderDestinationBusyException : System.ApplicationException
    {
        public String CallId { get; private set; }

        public MediaProviderDestinationBusyException() : base() { }
        public MediaProviderDestinationBusyException(String message) : base(message) { }
        /// <summary>
        /// This is the busy case of a failed connect. Every other failure reason is reported as
        /// MediaProviderFailureException, which is not a base class of this type.
        /// </summary>
        public MediaProviderDestinationBusyException(String message, String callId) : base(message) { this.CallId = callId; }
        public MediaProviderDestinationBusyException(String message, System.Exception innerException)
            : base(message, innerException) { }

    }

    #endregion

    /// <summary>
    /// Media Provider exception, to be thrown upon detection that the destination is unavailable to take a call.  
    /// </summary>
    /// <remarks>
    /// This exception allows code to capture the problem as it moves through the Media Provider.
    /// </remarks>
    #region MediaProviderDestinationUnavailableException

    public class MediaProviderDestinationUnavailableException : System.ApplicationException
    {
        public MediaProviderDestinationUnavailableException() : base() { }
        /// <summary>
        /// No call id or destination is carried, so only the message describes the failure.
        /// </summary>
        public MediaProviderDestinationUnavailableException(String message) : base(message) { }
        public MediaProviderDestinationUnavailableException(String message, System.Exception innerException)
            : base(message, innerException) { }

    }

    #endregion

    #region MediaProviderClientDisconnectedException

     /// <summary>
    /// Media provider exception to be thrown upon detection that the remote client disconnected.
    /// This exception will be found on the WorkflowFaulted event
    /// </summary>
    public class MediaProviderClientDisconnectedException : System.ApplicationException
    {
        /// <summary>
        /// This is described as surfacing on WorkflowFaulted, so handlers there may check for this
        /// type to separate a caller hang-up from other faults.
        /// </summary>
        public MediaProviderClientDisconnectedException() : base() { }
        public MediaProviderClientDisconnectedException(String message) : base(message) { }
        public MediaProviderClientDisconnectedException(String message, System.Exception innerException)
            : base(message, innerException) { }

    }


    #endregion

    #region MediaProviderAgentDisconnectedException

    /// <summary>
    /// Media provider exception to be thrown upon detection that the remote client disconnected.
    /// This exception will be found on the WorkflowFaulted event
    /// </summary>
    public class MediaProviderAgentDisconnectedException : System.ApplicationException
    {
        /// <summary>
        /// The summary text here is the same as for the client case. The type name is what tells
        /// agent disconnects apart from client disconnects.
        /// </summary>
        public MediaProviderAgentDisconnectedException() : base() { }
        public MediaProviderAgentDisconnectedException(String message) : base(message) { }
        public MediaProviderAgentDisconnectedException(String message, System.Exception innerException)
            : base(message, innerException) { }

    }


    #endregion

    #region MediaProviderPortNotAvailableException

    /// <summary>
    /// Media provider exception to be thrown upon detection that a free resource was not available 
    /// to place the call.  
    /// This exception will be found on the WorkflowFaulted event
    /// </summary>
    public class MediaProviderPortNotAvailableException : System.ApplicationException
    {
        /// <summary>
        /// This is raised when no free resource is available to place the call, and it appears on
        /// WorkflowFaulted.
        /// </summary>
        public MediaProviderPortNotAvailableException() : base() { }
        public MediaProviderPortNotAvailableException(String message) : base(message) { }
        public MediaProviderPortNotAvailableException(String message, System.Exception innerException)
            : base(message, innerException) { }

    }


    #endregion

    #region MediaProviderUserDeclinedException
    public class MediaProviderUserDeclinedException : System.ApplicationException
    {
        /// <summary>
        /// There is no parameterless constructor, so a message must always be supplied.
        /// </summary>
        public MediaProviderUserDeclinedException(String message)
            : base(message)
        {
            
        }
        

        public MediaProviderUserDeclinedException(String message, System.Exception innerException)
            : base(message, innerException)
        {
            
        }

    }

    #endregion
}
