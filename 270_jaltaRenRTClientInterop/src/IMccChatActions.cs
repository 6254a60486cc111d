/*
 * Declares the late-bound COM contract for chat actions: sending a message, beginning, ending and
 * redirecting co-browse, and closing a session. Each action comes in two addressing forms, and a
 * ping is added.
 */
using System;
using System.Runtime.InteropServices;

namespace jaltaRen.RTClient.Interop
{
    /// <summary>
    /// With no DispId attributes, member order sets the exported dispatch IDs, so reordering or
    /// inserting members breaks existing COM clients.
    /// </summary>
    [
        Guid("bfb004e6-1eea-474d-bb58-480b0a08bea8"),
        //
        // %PORT% THIS MUST BE SET TO THE SAME VALUE (ALONG WITH THE GUID ITSELF )
        //        IN THE ASSEMBLYINFO.<LANG> FILE, LOCATED UNDER THE PROPERTIES FOLDER.
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IMccChatActions
    {
        /// <summary>
        /// This set addresses the target by a string pkey alone.
        /// </summary>
        void SendMsgByPkey( String pkey, String messageID, String messageBody );
        void CoBrowseBeginByPkey( String pkey, String messageID, String code );
        void CoBrowseEndByPkey( String pkey, String messageID, String code );
        void CoBrowseSetURLByPkey( String pkey, String messageID, String URL, String target );
        void CloseSessionByPkey( String pkey, String messageID );

        /// <summary>
        /// This set addresses the target by a numeric node ID plus a reporting string.
        /// </summary>
        void SendMsg(Int32 nodeID, String reporting, String messageID, String messageBody);
        void CoBrowseBegin(Int32 nodeID, String reporting, String messageID, String code);
        void CoBrowseEnd(Int32 nodeID, String reporting, String messageID, String code);
        void CoBrowseSetURL(Int32 nodeID, String reporting, String messageID, String URL, String target);
        void CloseSession(Int32 nodeID, String reporting, String messageID );

        void PingWrapper();
    }
}
