using System;

namespace jaltaRen.CallRecording.BrariTo
{
    /// <summary>
    /// Annotator interface for tagging calls.
    /// </summary>
    public interface IAnnotator : IDisposable
    {
        /// <summary>
        /// Add a tag for call on the extension
        /// </summary>
        /// <param name="extension">Extension to tag call on.</param>
        /// <param name="pNorrinixID">JaltaRen ID for the record we are searching for.</param>
        void TagCallOnExtension(string extension, Guid pNorrinixID, Guid pNorrinixSegmentID);

        /// <summary>
        /// Reset annotations
        /// </summary>
        void Reset();
    }
}
