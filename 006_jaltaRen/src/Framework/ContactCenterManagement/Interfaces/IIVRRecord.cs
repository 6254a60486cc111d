/*
 * Mutable contract for a single IVR call record, where every property has both a getter and a
 * setter. It carries the conversation id, collected info, caller and called addresses and names,
 * media server, subject, extra details, offer time, transfer count, direction, call state and
 * record state. IIVRStateData keeps these records in an IList.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
using jaltaRen.Lookup;

namespace jaltaRen.Framework.ContactCenterManagement.Interfaces {
    /// <summary>
    /// A single call record reported by an IVR media server.
    /// </summary>
    public interface IIVRRecord {
        string ConversationId {
            get; set;
        }

        string CollectedInfo {
            get; set;
        }

        string FromAddress {
            get; set;
        }

        string FromName {
            get; set;
        }

        Guid MediaServerId {
            get; set;
        }

        string Subject {
            get; set;
        }

        IDictionary<string, string> SupplementalDetails {
            get; set;
        }

        string ToAddress {
            get; set;
        }

        string ToName {
            get; set;
        }

        /// <summary>
        /// ConverastionState is a byte enum whose 0 value is UNKNOWN.
        /// </summary>
        ConverastionState ConversationState {
            get; set;
        }

        /// <summary>
        /// DateTimeOffset keeps the UTC offset together with the offer time.
        /// </summary>
        DateTimeOffset TimeOfferedToSystem {
            get; set;
        }

        int TransferCount {
            get; set;
        }

        CallDirection Direction {
            get; set;
        }

        IVRCallEventState RecordState {
            get; set;
        }
    }
}
