/*
 * Declares the fields that index records expose: id, type, site key, and the creation and
 * modification dates.
 */
using System;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
   public interface IIndexRecord
   {
      #region properties

      string Id { get; }

      string Type { get; }

      Guid? SiteKey { get; }

      DateTime? DateCreated { get; }

      DateTime? DateModified { get; }
      #endregion properties
   }
}
