/*
 * Declares the popularity index operations over the generic index controller, keyed by record id
 * and typed by PopularityPropertyName: removing and reading one or many properties, reading a
 * whole record, updating against a property to verify, bulk deleting and peeking.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
   public interface IPopularityIndexController
      : IIndexController<PopularityRecord, PopularityPropertyName>
   {
      #region methods

      #region delete

      /// <summary>
      /// Takes one property; the overload below takes a set.
      /// </summary>
      void Remove(
         string recordId,
         PopularityPropertyName propertyName);

      void Remove(
         string recordId,
         IEnumerable<PopularityPropertyName> propertyNames);

      #endregion delete

      #region read

      string Read(
         string recordId,
         PopularityPropertyName propertyName);

      Dictionary<PopularityPropertyName, string> Read(
         string recordId,
         IEnumerable<PopularityPropertyName> propertyNames);

      PopularityRecord Read(
         string recordId,
         DateTime? dateCreated = null);

      #endregion read

      #region update

      /// <summary>
      /// Matches the propertyNameToVerify parameter of IIndexCRUDClient.CommitUpdate.
      /// </summary>
      void Update(
         PopularityRecord record,
         PopularityPropertyName propertyNameToVerify);

      #endregion update

      #region delete

      /// <summary>
      /// Failed ids are returned through the out list.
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
         PopularityPropertyName propertyName,
         out string propertyValue);

      bool Peek(
         string recordId,
         IEnumerable<PopularityPropertyName> propertyNames, 
         out Dictionary<PopularityPropertyName, string> propertyValues);

      #endregion peek

      #endregion methods

   }
}
