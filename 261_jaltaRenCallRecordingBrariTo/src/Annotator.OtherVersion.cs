using System;
using System.Collections.Generic;
using RecordingProxy;
using log4net;

namespace jaltaRen.CallRecording.BrariTo
{
    public class Annotator : IAnnotator
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(Annotator));

        protected RecorderConnection recorderConnection;
        protected Dictionary<string, AnnotationParametersByUID> previousAnnotationParametersByUID;
        protected ICallManager callManager;

        /// <summary>
        /// Create an instance of the annotator. 
        /// </summary>
        /// <param name="connection">Parameterised recorder connection that annotator will use.</param>
        public Annotator(RecorderConnection connection, ICallManager callManager)
        {
            this.recorderConnection = connection;
            this.callManager = callManager;
            Reset();
        }

        /// <summary>
        /// Tag call on extension
        /// </summary>
        /// <param name="extension">Extension to tag.</param>
        /// <param name="pNorrinixID">JaltaRen ID for recording</param>
        /// <param name="pNorrinixSegmentID">pNorrinix ID for segment</param>
        public void TagCallOnExtension(string extension, Guid pNorrinixID, Guid pNorrinixSegmentID)
        {
            // Nothing is tagged when the extension has no recording call; the tag is not kept for
            // later.
            UInt32 callID = callManager.GetCallInProgress(extension);
            if (callID == 0)
            {
                return;
            }

            recorderConnection.TagJaltaRenDetails(callID, pNorrinixID, pNorrinixSegmentID);
        }

        /// <summary>
        /// Reset the previous annotation parameters
        /// </summary>
        public void Reset()
        {
            // Cleared on construction and on Reset; nothing here reads it.
            previousAnnotationParametersByUID = new Dictionary<string, AnnotationParametersByUID>();
        }
    }
}
