/*
 * Defines the voice call record stored under the "voicerecord" relation: the media record fields
 * plus a call recording field. VoiceProperties binds the type to VoicePropertyName, and one static
 * instance serves both the inherited lookup and the static GetProperty. Two records are equal when
 * their Ids are equal.
 */
using System.Linq;
using System.Reflection;
using Nest;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    /// <summary>
    /// Binds VoiceRecord to VoicePropertyName for property lookup.
    /// </summary>
    internal class VoiceProperties : IndexRecordPropertiesBase<VoiceRecord, VoicePropertyName>
    {
    }

    [ElasticsearchType(RelationName = "voicerecord", IdProperty = nameof(VoiceRecord.Id))]
    public class VoiceRecord : MediaRecordBase<VoicePropertyName>, IVoiceRecord, IndexableVoice
    {
        object IndexableVoice.ToRecord() => this;

        #region Constructors

        public VoiceRecord(string id)
            : base(id)
        {
            // Type is set so every stored call carries its relation name.
            Type = "voicerecord";
        }

        #endregion

        #region Private Members

        private static readonly VoiceProperties mProperties = new VoiceProperties();

        #endregion

        #region IVoiceRecord Members

        /* Note: DO NOT FORGET TO ADD THE PROPERTY TO THE MAPPING IN ElasticsearchContext.CreateIndices!!! */

        protected override IIndexRecordProperties Properties { get { return mProperties; } }

        /// <summary>
        /// Fielddata on this text field allows sorting and aggregation.
        /// </summary>
        [Text(Name = "callrecording", Store = true, Fielddata = true)]
        public string CallRecording { get; set; }

        #endregion

        #region [ IEquatable Implementation ]

        /// <summary>
        /// Only the Id is compared, and GetHashCode uses the same Id.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as VoiceRecord;
            return other != null && Id.Equals(other.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        #endregion

        internal static PropertyInfo GetProperty(VoicePropertyName propertyName)
        {
            // Returns null when no property matches, and throws if more than one matches.
            return mProperties.SingleOrDefault(p => p.IsPropertyName(propertyName));
        }
    }
}
