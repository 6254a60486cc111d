/*
 * Writes a SipMessage, reads SipMessages back from a file path, and exposes a full-serialization
 * switch.
 */
using System.Collections.Generic;

namespace jaltaRen.Services.SipBroadcaster.Sip {
    public interface ISipMessageSerializer {
        void Serialize(SipMessage sipMessage);

        bool FullSerialization { get; set; }

        IEnumerable<SipMessage> Deserialize(string filePath);
    }
}
