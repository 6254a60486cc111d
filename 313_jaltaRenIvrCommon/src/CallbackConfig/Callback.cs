/*
 * Holds the prompt recordings a callback flow uses, as a reference-preserving data contract
 * derived from ModifyAudit. Every property follows one pattern: a private IPromptMemberRecording
 * field behind a getter, and a setter that stores the value first and then passes the property's
 * own name to NotifyPropertyChanged. The constructor assigns nothing, so each recording stays null
 * until set. Serialization and change notification both key on the property names, so renaming a
 * property affects the wire contract and any name-based listener at once.
 */
using System.Runtime.Serialization;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;

namespace jaltaRen.Ivr.Common.CallbackConfig
{
    /// <summary>
    /// IsReference=true lets one recording object assigned to two properties serialize once and
    /// come back as a single shared instance.
    /// </summary>
    [DataContract(IsReference=true)]
    public class Callback : ModifyAudit
    {
        #region Constructor
        /// <summary>
        /// Leaves every recording field null; DataContractSerializer does not run this constructor
        /// when deserializing.
        /// </summary>
        public Callback() { }
        #endregion

        #region Properties

        /// <summary>
        /// A DataMember without a Name uses the property name as the element name, so renaming this
        /// property changes the element that existing data is read by.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackRequestPhoneNumber
        {
            get { return _callbackRequestPhoneNumberRecording; }
            set
            {
                // The field is written before the notification below, so a listener that reads the
                // property during the notification sees the new value.
                _callbackRequestPhoneNumberRecording = value;
                NotifyPropertyChanged("RecordingCallbackRequestPhoneNumber");
            }
        }
        /// <summary>
        /// Field names put Recording last while property names put it first; the notifications use
        /// the property name, never the field name.
        /// </summary>
        private IPromptMemberRecording _callbackRequestPhoneNumberRecording;

        /// <summary>
        /// No equality check comes before the notification, so assigning the same recording again
        /// still raises it.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackSubmitConfirmation
        {
            get { return _callbackSubmitConfirmationRecording; }
            set
            {
                _callbackSubmitConfirmationRecording = value;
                NotifyPropertyChanged("RecordingCallbackSubmitConfirmation");
            }
        }
        private IPromptMemberRecording _callbackSubmitConfirmationRecording;

        /// <summary>
        /// With no Order set, DataContractSerializer writes members alphabetically rather than in
        /// declaration order, so reordering these properties leaves the output unchanged.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackInvalidPhoneNumber
        {
            // Returns whatever was last assigned, including null, so callers must handle a missing
            // recording.
            get { return _callbackInvalidPhoneNumberRecording; }
            set
            {
                _callbackInvalidPhoneNumberRecording = value;
                NotifyPropertyChanged("RecordingCallbackInvalidPhoneNumber");
            }
        }
        private IPromptMemberRecording _callbackInvalidPhoneNumberRecording;

        /// <summary>
        /// The declared type is an interface, so the concrete recording class must be known to the
        /// serializer or serializing this member fails.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackRecordingConfirmation
        {
            get { return _callbackRecordingConfirmationRecording; }
            set
            {
                // Deserialization assigns through this setter, so this notification also fires
                // while an instance is being read.
                _callbackRecordingConfirmationRecording = value;
                NotifyPropertyChanged("RecordingCallbackRecordingConfirmation");
            }
        }
        private IPromptMemberRecording _callbackRecordingConfirmationRecording;

        /// <summary>
        /// Accepts null without a check; assigning null empties the slot and still raises the
        /// notification.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackPreferredTime
        {
            get { return _callbackPreferredTimeRecording; }
            set
            {
                _callbackPreferredTimeRecording = value;
                NotifyPropertyChanged("RecordingCallbackPreferredTime");
            }
        }
        private IPromptMemberRecording _callbackPreferredTimeRecording;

        /// <summary>
        /// Keep the string in the setter identical to this property name, or listeners that match
        /// by name get no update.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackYouHaveEntered
        {
            get { return _callbackYouHaveEnteredRecording; }
            set
            {
                _callbackYouHaveEnteredRecording = value;
                NotifyPropertyChanged("RecordingCallbackYouHaveEntered");
            }
        }
        private IPromptMemberRecording _callbackYouHaveEnteredRecording;

        /// <summary>
        /// Independent of RecordingCallbackInvalidPhoneNumber; the two slots share no field and
        /// neither falls back to the other.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackInvalidPreferredTime
        {
            get { return _callbackInvalidPreferredTimeRecording; }
            set
            {
                _callbackInvalidPreferredTimeRecording = value;
                NotifyPropertyChanged("RecordingCallbackInvalidPreferredTime");
            }
        }
        private IPromptMemberRecording _callbackInvalidPreferredTimeRecording;

        /// <summary>
        /// The getter does no lazy creation, so reading it never instantiates a recording.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackCancelConfirmation
        {
            get { return _callbackCancelConfirmationRecording; }
            set
            {
                _callbackCancelConfirmationRecording = value;
                NotifyPropertyChanged("RecordingCallbackCancelConfirmation");
            }
        }
        private IPromptMemberRecording _callbackCancelConfirmationRecording;

        /// <summary>
        /// Last member before the agent region; region markers only group code in the editor and do
        /// not affect serialization.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackSubmissionMenu
        {
            get { return _callbackSubmissionMenuRecording; }
            set
            {
                _callbackSubmissionMenuRecording = value;
                NotifyPropertyChanged("RecordingCallbackSubmissionMenu");
            }
        }
        private IPromptMemberRecording _callbackSubmissionMenuRecording;

        #region Agent Real-Time Calls

        /// <summary>
        /// Members in this region serialize into the same Callback contract as the prompts above;
        /// only the grouping differs.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackAgentRequeue
        {
            get { return _callbackAgentRequeueRecording; }
            set
            {
                _callbackAgentRequeueRecording = value;
                NotifyPropertyChanged("RecordingCallbackAgentRequeue");
            }
        }
        private IPromptMemberRecording _callbackAgentRequeueRecording;

        /// <summary>
        /// Stored in its own field; setting it does not touch RecordingCallbackAgentRequeue or any
        /// other slot.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackAgentRejected
        {
            get { return _callbackAgentRejectedRecording; }
            set
            {
                _callbackAgentRejectedRecording = value;
                NotifyPropertyChanged("RecordingCallbackAgentRejected");
            }
        }
        private IPromptMemberRecording _callbackAgentRejectedRecording;

        /// <summary>
        /// Setting this raises exactly one notification, named RecordingCallbackAgentPreConnect.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackAgentPreConnect
        {
            get { return _callbackAgentPreConnectRecording; }
            set
            {
                _callbackAgentPreConnectRecording = value;
                NotifyPropertyChanged("RecordingCallbackAgentPreConnect");
            }
        }
        private IPromptMemberRecording _callbackAgentPreConnectRecording;

        /// <summary>
        /// Separate from RecordingCallbackAgentWebInstruction below, so one can be set while the
        /// other stays null.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackAgentInstruction
        {
            get { return _callbackAgentInstructionRecording; }
            set
            {
                _callbackAgentInstructionRecording = value;
                NotifyPropertyChanged("RecordingCallbackAgentInstruction");
            }
        }
        private IPromptMemberRecording _callbackAgentInstructionRecording;

        [DataMember]
        public IPromptMemberRecording RecordingCallbackAgentWebInstruction
        {
            get { return _callbackAgentWebInstructionRecording; }
            set
            {
                _callbackAgentWebInstructionRecording = value;
                NotifyPropertyChanged("RecordingCallbackAgentWebInstruction");
            }
        }
        private IPromptMemberRecording _callbackAgentWebInstructionRecording;

        /// <summary>
        /// No validation runs on assignment; any IPromptMemberRecording implementation, or null, is
        /// stored as given.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackAgentAbandonInstruction
        {
            get { return _callbackAgentAbandonInstructionRecording; }
            set
            {
                _callbackAgentAbandonInstructionRecording = value;
                NotifyPropertyChanged("RecordingCallbackAgentAbandonInstruction");
            }
        }
        private IPromptMemberRecording _callbackAgentAbandonInstructionRecording;

        [DataMember]
        public IPromptMemberRecording RecordingCallbackAgentCallersMessage
        {
            get { return _callbackAgentCallersMessageRecording; }
            set
            {
                _callbackAgentCallersMessageRecording = value;
                NotifyPropertyChanged("RecordingCallbackAgentCallersMessage");
            }
        }
        private IPromptMemberRecording _callbackAgentCallersMessageRecording;

        [DataMember]
        public IPromptMemberRecording RecordingCallbackAgentConnecting
        {
            get { return _callbackAgentConnectingRecording; }
            set
            {
                _callbackAgentConnectingRecording = value;
                NotifyPropertyChanged("RecordingCallbackAgentConnecting");
            }
        }
        private IPromptMemberRecording _callbackAgentConnectingRecording;

        /// <summary>
        /// Although it sits in the agent region, this member is serialized and notified exactly
        /// like the prompts outside it.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackExpectedWaitTime
        {
            get { return _callbackExpectedWaitTimeRecording; }
            set
            {
                _callbackExpectedWaitTimeRecording = value;
                NotifyPropertyChanged("RecordingCallbackExpectedWaitTime");
            }
        }
        private IPromptMemberRecording _callbackExpectedWaitTimeRecording;

        /// <summary>
        /// Only the setter writes this private field, so every change to it is announced.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackClientGreeting
        {
            get { return _callbackClientGreetingRecording; }
            set
            {
                _callbackClientGreetingRecording = value;
                NotifyPropertyChanged("RecordingCallbackClientGreeting");
            }
        }
        private IPromptMemberRecording _callbackClientGreetingRecording;

        /// <summary>
        /// The reference is stored as given, so changes made inside the recording object itself
        /// raise no notification here.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackClientFailure
        {
            get { return _callbackClientFailureRecording; }
            set
            {
                _callbackClientFailureRecording = value;
                NotifyPropertyChanged("RecordingCallbackClientFailure");
            }
        }
        private IPromptMemberRecording _callbackClientFailureRecording;

        /// <summary>
        /// Independent of RecordingCallbackInvalidPhoneNumber above, with its own field and its own
        /// notification.
        /// </summary>
        [DataMember]
        public IPromptMemberRecording RecordingCallbackClientInvalidPhoneNumber
        {
            get { return _callbackClientInvalidPhoneNumberRecording; }
            set
            {
                _callbackClientInvalidPhoneNumberRecording = value;
                NotifyPropertyChanged("RecordingCallbackClientInvalidPhoneNumber");
            }
        }
        private IPromptMemberRecording _callbackClientInvalidPhoneNumberRecording;

        [DataMember]
        public IPromptMemberRecording RecordingCallbackRequestUpiqPosition
        {
            get { return _callbackUpiqPositionRecording; }
            set
            {
                _callbackUpiqPositionRecording = value;
                NotifyPropertyChanged("RecordingCallbackRequestUpiqPosition");
            }
        }
        /// <summary>
        /// The field name lacks the word Request that the property name carries; search by the
        /// property name when tracing notifications.
        /// </summary>
        private IPromptMemberRecording _callbackUpiqPositionRecording;

        #endregion

        #endregion
    }
}
