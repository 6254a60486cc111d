/*
 * Holds one parsed presence result: SIP address, user state, timestamp and in-call flag, all set
 * once in the constructor. Equality and the hash code use all four fields, so two events with
 * identical values count as the same state.
 */
using System;
using Elderix.PlatformGateway.Socket;
using Elderix.PlatformGateway.BlueStar.Enum;

namespace Elderix.PlatformGateway.BlueStar
{
    public class BlustarPresenceState
    {
        public BlustarPresenceState(string sipAddress, SkypeUserState state, DateTime ucTimeStamp, bool inCall)
        {
            SipAddress = sipAddress;
            UserState = state;
            // SpecifyKind only relabels; a UTC time keeps its clock reading and is marked Local
            // without conversion.
            UcTimeStamp = DateTime.SpecifyKind(ucTimeStamp, DateTimeKind.Local);
            InACall = inCall;
        }

        public string SipAddress { get; private set; }

        public SkypeUserState UserState { get; private set; }

        public DateTime UcTimeStamp { get; private set; }

        public bool InACall { get; private set; }

        public override string ToString()
        {
            return $"{SipAddress} - {UcTimeStamp} - {UserState} {(InACall ? "- In a call" : string.Empty)}";
        }

        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                var hashCode = SipAddress != null ? SipAddress.GetHashCode() : 0;
                // Multiplying by 397 before each XOR makes the hash depend on field order, so
                // swapped values usually hash differently.
                hashCode = (hashCode*397) ^ (int) UserState;
                hashCode = (hashCode*397) ^ UcTimeStamp.GetHashCode();
                hashCode = (hashCode*397) ^ InACall.GetHashCode();
                return hashCode;
            }         
        }

        public override bool Equals(object obj)
        {
            var actual = obj as BlustarPresenceState;
            return (null != actual) &&
                   ((SipAddress == actual.SipAddress) &&
                    (UserState == actual.UserState) &&
                    (UcTimeStamp == actual.UcTimeStamp) && 
                    (InACall == actual.InACall));
        }

        protected bool Equals(BlustarPresenceState other)
        {
            return string.Equals(SipAddress, other.SipAddress) && UserState == other.UserState && UcTimeStamp.Equals(other.UcTimeStamp) && InACall.Equals(other.InACall);
        }
    }
}
