/*
 * Pairs a MitaiRequest with a command Guid and its creation time. ToString prints the time, a
 * dash, then the request, and throws if MitaiRequest is null.
 */
using System;

namespace jaltaRen.Services.Collector
{
    public class PendingMitaiRequest
    {
        public Guid CmdId;
        public DateTime TimeCreated;
        public MitaiRequest MitaiRequest;

        public PendingMitaiRequest(Guid cmdId, DateTime timeCreated, MitaiRequest request)
        {
            CmdId = cmdId;
            TimeCreated = timeCreated;
            MitaiRequest = request;
        }

        public override string ToString()
        {
            return TimeCreated.ToString() + "-" + MitaiRequest.ToString();
        }
    }
}
