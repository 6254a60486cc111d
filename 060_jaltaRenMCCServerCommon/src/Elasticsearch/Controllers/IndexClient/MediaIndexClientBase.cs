/*
 * Serves as the abstract generic base for clients of rolling media indices whose records derive
 * from MediaRecordBase. It adds no behaviour of its own: it re-declares the search aliases, shard
 * counts and mapping descriptor as abstract, so each concrete media client must supply all of
 * them.
 */
using Nest;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
    abstract class MediaIndexClientBase<TMediaIndexRecord, TPropertyName> : RollingIndexClientBase<TMediaIndexRecord, TPropertyName>, IMediaIndexClient<TMediaIndexRecord, TPropertyName>
        where TMediaIndexRecord : MediaRecordBase<TPropertyName>
        where TPropertyName : struct, IConvertible
    {
        protected MediaIndexClientBase(ILazyElasticClient lazyClient, bool isMock)
            :
            base(lazyClient, isMock)
        { }

        protected MediaIndexClientBase(IDralelioElasticClient client, bool isMock)
            :
            base(client, isMock)
        { }

        #region Media index specific settings

        /// <summary>
        /// Re-declaring an inherited member as abstract override forces every concrete subclass to
        /// provide it, even where an ancestor already had an implementation.
        /// </summary>
        public override abstract string SearchAlias { get; }

        public override abstract string SearchAllAlias { get; }

        protected override abstract int PrimaryShardCountSetting { get; }

        protected override abstract int ReplicaShardCountSetting { get; }

        #endregion

        #region Index templates

        protected override abstract PutMappingDescriptor<TMediaIndexRecord> GetMappingDescriptor();

        #endregion
    }
}
