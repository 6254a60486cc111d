/*
 * Exposes a call-conferenced event. Cause, state, line and call ID read through to the wrapped
 * client arguments. The member list is copied once at construction into ConferenceMember objects.
 * Each ConferenceMember keeps plain strings taken from one events-layer member, so later reads do
 * not touch the source record.
 */
using EventState = jaltaRen.CallControl.Events.EventState;
using CallConferencedEventCause = jaltaRen.CallControl.Events.CallConferencedCause;
namespace jaltaRen.CallControl.Toolkit
{
    using System.Collections.Generic;

    public class CallConferencedEventArgs : CallEventArgs
    {
        private readonly jaltaRen.Client.CallControl.CallConferencedEventArgs eventArgs;

        public string CallID
        {
            get
            {
                return eventArgs.CallID.ID;
            }
        }

        /// <summary>
        /// Built in the constructor and not refreshed afterwards. Its order follows the enumeration
        /// of the source Members collection.
        /// </summary>
        public List<ConferenceMember> ConferenceMembers { get; private set; }

        public CallConferencedEventCause EventCause
        {
            get
            {
                return eventArgs.Cause;
            }
        }

        public EventState EventState
        {
            get
            {
                return eventArgs.EventState;
            }
        }

        public string Line
        {
            get
            {
                return eventArgs.Line;
            }
        }

        internal CallConferencedEventArgs(jaltaRen.Client.CallControl.CallConferencedEventArgs eventArgs) : base(eventArgs)
        {
            this.eventArgs = eventArgs;

            ConferenceMembers = new List<ConferenceMember>();
            // Members must not be null, because foreach over null throws NullReferenceException.
            // An empty collection just leaves the list empty.
            foreach (jaltaRen.CallControl.Events.ConferenceMember member in eventArgs.Members)
            {
                ConferenceMembers.Add(new ConferenceMember(member));
            }
        }
    }

    public class ConferenceMember
    {
        public string CallReferenceID { get; private set; }
        public string DeviceName { get; private set; }
        public string DeviceNumber { get; private set; }
        public string RemoteDeviceExtension { get; private set; }
        public string RemoteDeviceName { get; private set; }
        public string RemoteNetworkExtension { get; private set; }

        internal ConferenceMember(jaltaRen.CallControl.Events.ConferenceMember member)
        {
            // Every field is copied here, so CallReferenceID must be non-null on the source
            // member. Note that DN becomes DeviceNumber.
            CallReferenceID = member.CallReferenceID.ID;
            DeviceName = member.DeviceName;
            DeviceNumber = member.DN;
            RemoteDeviceExtension = member.RemoteDeviceExtension;
            RemoteDeviceName = member.RemoteDeviceName;
            RemoteNetworkExtension = member.RemoteNetworkExtension;
        }
    }
}
