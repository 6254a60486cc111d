/*
 * Carries one call recording request as a value: the call's Guid, the node key, call and extension
 * identifiers, the request type and a global call ID.
 */
using System;

namespace jaltaRen.Services.EnterpriseServer
{
    internal struct CallRecordingRequest
    {
        internal Guid PFCallID;
        internal Guid NodePkey;

        internal CallRecordingRequestTypes Type;
        internal string MitaiCallID;
        internal string Extension;

        internal string GlobalCallID;

        /// <summary>
        /// This shorter form is for requests that need only the call and type. The node key becomes
        /// Guid.Empty, both identifiers become empty strings and the global call ID is null.
        /// </summary>
        internal CallRecordingRequest(Guid pfCallID,
                                      CallRecordingRequestTypes type) : this(pfCallID, Guid.Empty, "", "", type, null) { }

        internal CallRecordingRequest(Guid pfCallID,
                                      Guid nodePkey,
                                      string mitaiCallID,
                                      string extn,
                                      CallRecordingRequestTypes type,
                                      string globalCallID)
        {
            PFCallID = pfCallID;
            NodePkey = nodePkey;

            MitaiCallID = mitaiCallID;
            Extension = extn;

            Type = type;

            GlobalCallID = globalCallID;
        }
    }
}
