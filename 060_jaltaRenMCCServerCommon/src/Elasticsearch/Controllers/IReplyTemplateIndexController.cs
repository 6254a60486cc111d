using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
   /// <summary>
   /// Reply templates are kept in a single index with no rolling but still carry nested queue data.
   /// </summary>
   public interface IReplyTemplateIndexController
      : IIndexController<ReplyTemplateRecord, ReplyTemplatePropertyName>
   {
      #region methods

      #region delete

      void Remove(
         string recordId,
         ReplyTemplatePropertyName propertyName);

      void Remove(
         string recordId,
         IEnumerable<ReplyTemplatePropertyName> propertyNames);

      /// <summary>
      /// Removes only the nested queue entries, leaving the rest of the template in place.
      /// </summary>
      void RemoveQueues(
         string recordId);
      #endregion delete

      #region read

      #region primitive read

      /// <summary>
      /// Reads fields from one template; missing fields come back as null.
      /// </summary>
      string Read(
         string recordId,
         ReplyTemplatePropertyName propertyName);

      Dictionary<ReplyTemplatePropertyName, string> Read(
         string recordId,
         IEnumerable<ReplyTemplatePropertyName> propertyNames);

      ReplyTemplateRecord Read(
         string recordId,
         DateTime? dateCreated = null);

      #endregion primitive read

      #region aggregate read

      /// <summary>
      /// Read nested queue property values for the given index record id in the current roll.  Searches might take a few iterations if the record resides in an older roll.
      /// </summary>
      /// <param name="recordId">Target record id</param>
      /// <param name="dateCreated">
      /// In the case where we have the record's 'date_created' value, we can optimize its lookup 
      /// through the roll
      /// </param>
      /// <param name="propertyNames">Target property names for values to read</param>
      /// <returns>
      /// Property values for associated record id.  If the record can't be found, or the property is empty, the value will be null.
      /// </returns>
      Dictionary<NestedQueuePropertyName, IEnumerable<string>> Read(
         string recordId,
         IEnumerable<NestedQueuePropertyName> propertyNames,
         DateTime? dateCreated = null);

      #endregion aggregate read

      #endregion read

      #region update

      /// <summary>
      /// The property named here is what the write is checked against once it has been committed.
      /// </summary>
      void Update(
         ReplyTemplateRecord record,
         ReplyTemplatePropertyName propertyNameToVerify);

      #endregion update

      #region delete

      /// <summary>
      /// Ids that could not be deleted come back in failedRecordIds.
      /// </summary>
      void DeleteRecords(
         IEnumerable<string> recordIds,
         out List<string> failedRecordIds);

      #endregion delete

      #region peek

      /// <summary>
      /// Reports existence without throwing when the record is missing.
      /// </summary>
      bool Peek(string recordId);

      bool Peek(
         string recordId,
         ReplyTemplatePropertyName propertyName,
         out string propertyValue);

      bool Peek(
         string recordId,
         IEnumerable<ReplyTemplatePropertyName> propertyNames, 
         out Dictionary<ReplyTemplatePropertyName, string> propertyValues);

      #endregion peek

      #endregion methods

   }
}
