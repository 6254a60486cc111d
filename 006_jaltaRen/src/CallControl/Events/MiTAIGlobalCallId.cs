using System;
using Newtonsoft.Json;

namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// The JSON names are short keys, so renaming the properties does not change the serialized
    /// form.
    /// </summary>
    [Serializable()]
    public class MiTAIGlobalCallId
    {
        [JsonProperty("GCID")]
        public string GlobalCallId { get; set; }
        [JsonProperty("PCID")]
        public string PrimaryGlobalCallId { get; set; }
        [JsonProperty("SCID")]
        public string SecondaryGlobalCallId { get; set; }

        /// <summary>
        /// Initializes a new instance of the GlobalCallId class.
        /// </summary>
        public MiTAIGlobalCallId()
            :this(string.Empty, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the GlobalCallId class.
        /// </summary>
        public MiTAIGlobalCallId(string global, string primary, string secondary)
        {
            GlobalCallId = global;
            PrimaryGlobalCallId = primary;
            SecondaryGlobalCallId = secondary;
        }

        /// <summary>
        /// returns the first callid value found or an empty string if not found.
        /// </summary>
        public string GetFirstCallID()
        {
            if (!string.IsNullOrEmpty(GlobalCallId))
                return GlobalCallId;

            if (!string.IsNullOrEmpty(PrimaryGlobalCallId))
                return PrimaryGlobalCallId;

            if (!string.IsNullOrEmpty(SecondaryGlobalCallId))
                return SecondaryGlobalCallId;

            // Returns an empty string when all three are missing, never null.
            return string.Empty;
        }

        public override string ToString()
        {
            // A null id prints as nothing, for example "Global:42 Primary: Secondary:".
            return string.Format("Global:{0} Primary:{1} Secondary:{2}", 
                GlobalCallId, PrimaryGlobalCallId, SecondaryGlobalCallId);
        }

        public string ToJson()
        {
            // Uses the short JSON keys, so the output looks like
            // {"GCID":"..","PCID":"..","SCID":".."}.
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Check whether global call Id or primary call Id or second call id matches the given call Id.
        /// </summary>
        /// <param name="glbCallID">given Global Call Id</param>
        public bool IsGlobalCallIdMatch(string glbCallID)
        {
            // An empty input returns false, so it cannot match ids that are themselves empty.
            if (string.IsNullOrEmpty(glbCallID))
                return false;

            // The comparison is ordinal and case-sensitive. A match on any one of the three ids is
            // enough.
            return (glbCallID == GlobalCallId ||
                glbCallID == PrimaryGlobalCallId ||
                glbCallID == SecondaryGlobalCallId);
        }
    }
}
