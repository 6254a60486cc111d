/*
 * Declares the contact index operations on top of the generic index controller: removing, reading,
 * verifying updates, bulk deleting and peeking records by id. Unlike the rolling controllers, its
 * property reads and peeks take no creation date; only the whole-record Read has one.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
   public interface IContactIndexController
      : IIndexController<
         ContactRecord,
         ContactPropertyName>
   {
      #region methods

      #region delete

      /// <summary>
      /// Takes one property; the overload below takes a set of properties in a single call.
      /// </summary>
      void Remove(
         string recordId,
         ContactPropertyName propertyName);

      void Remove(
         string recordId,
         IEnumerable<ContactPropertyName> propertyNames);

      #endregion delete

      #region read

      string Read(
         string recordId, 
         ContactPropertyName propertyName);

      Dictionary<ContactPropertyName, string> Read(
         string recordId,
         IEnumerable<ContactPropertyName> propertyNames);

      ContactRecord Read(
         string recordId, 
         DateTime? dateCreated = null);

      #endregion read

      #region update

      void Update(
         ContactRecord record,
         ContactPropertyName propertyNameToVerify);

      #endregion update

      #region delete

      /// <summary>
      /// Ids that fail are handed back through the out list rather than the return value.
      /// </summary>
      void DeleteRecords(
         IEnumerable<string> recordIds,
         out List<string> failedRecordIds);

      #endregion delete

      #region peek

      /// <summary>
      /// Each Peek returns a bool; the property forms also pass values out.
      /// </summary>
      bool Peek(string recordId);

      bool Peek(
         string recordId,
         ContactPropertyName propertyName,
         out string propertyValue);

      bool Peek(
         string recordId,
         IEnumerable<ContactPropertyName> propertyNames, 
         out Dictionary<ContactPropertyName, string> propertyValues);

      #endregion peek

      #endregion methods

   }
}
