/*
 * Bindable wrapper around one media type name with equality by name, plus an extension that builds
 * it from a nested index record.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System;

namespace Mi.GridComponent
{
    public class MediaTypeModel : ModelBase
    {
        private string mMediaType;
        public string MediaType
        {
            get
            {
                return this.mMediaType;
            }
            set
            {
                this.mMediaType = value;
                this.RaisePropertyChangedEvent("MediaType");
            }
        }

        /// <summary>
        /// Equal when both names are non-null and match with ordinal comparison; a null name never
        /// compares equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as MediaTypeModel;
            return other != null
                   && MediaType != null
                   && MediaType.Equals(other.MediaType);
        }

        /// <summary>
        /// A null name hashes to 0; otherwise the hash follows the name, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return MediaType == null ? 0 : MediaType.GetHashCode();
        }

        public MediaTypeModel() { }
    }

    internal static class MediaTypeRecordExtension
    {
        /// <summary>
        /// Copies only the name. The PropertyChanged raised by the initializer fires before the
        /// model joins any collection, so no handler sees it.
        /// </summary>
        public static MediaTypeModel ToMediaTypeModel(this NestedMediaTypeRecord mediaType)
        {
            return new MediaTypeModel
            {
                MediaType = mediaType.MediaType,
            };
        }
    }
}
