/*
 * Shared helpers: field-name constants, fresh GUID identifiers, and WebReplay playback URLs built
 * from the configured recorder server.
 */
using System;

namespace jaltaRen.CallRecording.Calvonia
{
    internal static class CalvoniaUtil
    {
        public const string CallIdField = "CallId";
        public const string SegmentIdField = "SegmentId";

        public static Guid GenerateId()
        {
            return Guid.NewGuid();
        }

        public static string ConstructUrl(string fieldName, Guid fieldValue, ConnectionInfo connectionInfo)
        {
            return string.Format("http://{0}/WebReplay?.AutoPlay=1&.ExtraCallInfo={1}={2}%09", connectionInfo.RecorderServer, fieldName, fieldValue);
        }
    }
}
