/*
 * Extends the rolling index controller for media records with one extra read that returns a
 * record's variables as a name-to-object map.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System;
using System.Collections.Generic;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
   public interface IMediaIndexController<TMediaIndexRecord, TPropertyName>
      : IRollingIndexController<TMediaIndexRecord, TPropertyName>
      where TMediaIndexRecord : MediaRecordBase<TPropertyName>
      where TPropertyName : struct, IConvertible
   {
      #region methods

      #region read

      /// <summary>
      /// dateCreated is optional, as in the other rolling reads.
      /// </summary>
      Dictionary<string, object> ReadVariables(
         string recordId,
         DateTime? dateCreated = null);

      #endregion read

      #endregion methods

   }
}
