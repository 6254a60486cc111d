/*
 * Annotation messages built on the call-detail messages: one adds an annotation as the call's
 * detail text, the other asks to monitor a call's annotations up to a requested count; each
 * replaces the type tag its base constructor sets.
 */
using System;

namespace jaltaRen.RTStream
{
    //ANNOTATIONS
    public class ClientCallAnnotationMsg : ClientCallDetailMsg
    {
        #region Constructors

        /// <summary>
        /// This base call matches the constructor that stores its last argument verbatim as
        /// CallInfo, so the annotation is not wrapped in an XML element, and its timestamp is the
        /// local time at construction.
        /// </summary>
        public ClientCallAnnotationMsg(Int16 seqNumber, Guid media, String extn, string miTAICallID, String annotation) :
            base(seqNumber, DateTime.Now, media, extn, miTAICallID, annotation)
        {
            this.m_type = (byte)ClientMsgType.AddClientCallAnnotation;
        }

        public ClientCallAnnotationMsg(Guid media, String extn, string miTAICallID, String annotation) :
            this( INVALID_SEQ_NUMBER, media, extn, miTAICallID, annotation)
        { 
            this.m_type = (byte)ClientMsgType.AddClientCallAnnotation;
        }
        #endregion

        #region Properties

        public string Annotation
        {
            get { return CallInfo; }
        }
        
        #endregion    
    }

    //ANNOTATIONS
    public class ClientCallAnnotationMonitorMsg : ClientCallDetailMonitorMsg
    {
        private Int32 m_maxNumberOfAnnotationsToReceive;

        #region Constructors

        public ClientCallAnnotationMonitorMsg(Int16 seqNumber, Guid media, string miTAICallID, Int32 maxAnnotations)
            : base(seqNumber, DateTime.Now, media, miTAICallID)
        {
            this.m_type = (byte)ClientMsgType.AddClientCallAnnotationMonitor;

            // The requested maximum is stored as an Int32 without narrowing.
            this.m_maxNumberOfAnnotationsToReceive = maxAnnotations;
        }

        public ClientCallAnnotationMonitorMsg(Guid media, string miTAICallID, Int32 maxAnnotations)
            : this(INVALID_SEQ_NUMBER, media, miTAICallID, maxAnnotations)
        { }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the requested maximum exactly as passed; zero or negative values are not
        /// rejected anywhere here.
        /// </summary>
        public Int32 MaxAnnotationCount
        {
            get { return m_maxNumberOfAnnotationsToReceive; }
        }

        #endregion    

    }
}
