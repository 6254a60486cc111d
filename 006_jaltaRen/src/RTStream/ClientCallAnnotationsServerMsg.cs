/*
 * Server message tagged ClientCallAnnotations that carries the annotations for one call, found by
 * media and call id, with an optional global call id that defaults to null.
 */
using System;

namespace jaltaRen.RTStream
{
    public class ClientCallAnnotationsServerMsg : SrvrMsg
    {
        #region Properties

        public Guid Media { get; set; }

        public string MiTAICallID { get; set; }

        public string GlobalCallId { get; set; }

        public CallAnnotation[] Annotations { get; private set; }

        #endregion

        #region Constructors

        public ClientCallAnnotationsServerMsg(Int16 seqNo, Guid media, string miTAICallID, CallAnnotation[] annotations, string globalCallId = null)
            : base(seqNo)
        {
            m_type = (byte)SrvrMsgType.ClientCallAnnotations;
            Media = media;
            MiTAICallID = miTAICallID;
            // The array reference is stored as given, so later changes to the caller's array show
            // through Annotations, and a null array stays null.
            Annotations = annotations;
            GlobalCallId = globalCallId;

        }

        public ClientCallAnnotationsServerMsg(Guid media, string miTAICallID, CallAnnotation[] annotations, string globalCallId = null)
            : this(INVALID_ACK_SEQ_NUMBER, media, miTAICallID, annotations, globalCallId)
        { }

        #endregion
    }
}
