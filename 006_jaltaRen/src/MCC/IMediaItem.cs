/*
 * Declares the shape of a media item: its own Guid, the Guid of its case, a time, body text,
 * string-keyed header pairs, handlers keyed by Guid and a separate last handler. Nothing in the
 * interface ties LastHandler to an entry of HandledBy.
 */
using System;
using System.Collections.Generic;
using System.Net.Mime;
using System.Runtime.Serialization;
using jaltaRen.Framework.Common;
using jaltaRen.MCC;

namespace jaltaRen.MCC
{
    public interface IMediaItem
    {
        [DataMember]
        Guid Id { get; set; }

        [DataMember]
        Guid CaseId { get; set; }

        [DataMember]
        MediaItemTime Date { get; set; }

        [DataMember]

        string BodyText { get; set; }

        [DataMember]

        Dictionary<string, string> Header { get; set; }

        [DataMember]

        Dictionary<Guid, MediaHandledBy> HandledBy { get; set; }

        [DataMember]
        MediaHandledBy LastHandler { get; set; }
    }
}
