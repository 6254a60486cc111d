using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
   /// <summary>
   /// Non-generic view of a rolling index, so maintenance code can act on any record type through
   /// the search aliases that span its rolls.
   /// </summary>
   public interface IRollingIndexController
   {
      #region properties

      /// <summary>
      /// Searches run through this alias instead of a concrete index name, so adding a new roll
      /// needs no change in callers.
      /// </summary>
      string SearchAlias { get; }
      string SearchAllAlias { get; }
      string IndexPrefix { get; }
      #endregion properties

      #region methods

      /// <summary>
      /// For the current roll, restore index roll settings and mappings.  Missing roll settings will be 
      /// updated with the template settings.  
      /// </summary>
      void AuditTemplate();

      /// <summary>
      /// Dropping an index from the search alias hides its records from searches without deleting
      /// any data.
      /// </summary>
      void RemoveIndexFromSearchAlias(string index);
      int GetIndexCountInSearchAlias();
      bool DoesSearchAliasExists();

      /// <summary>
      /// Delete specified index records from the system if they were created prior to the date specified.
      /// If a date isn't specified, then replyTemplates will be deleted from all rolls of their index
      /// </summary>
      /// <param name="recordInfo">
      /// Key Value Pair:
      /// Key = Record Id
      /// Value = DateCreated
      /// </param>
      /// <param name="failedRecordIds"></param>
      void DeleteRecords(
         Dictionary<string, DateTime?> recordInfo, 
         out List<string> failedRecordIds);

      /// <summary>
      /// Query all indices for stale documents and delete them as spcified in the stale attribute
      /// </summary>
      /// <param name="maxAllotedTime">
      /// The maximum rime to spend on this operation before exiting
      /// </param>
      /// <returns>
      /// true, if the alloted time had expired before completion. Otherwise false.
      /// </returns>
      bool Expunge(TimeSpan maxAllotedTime);

      #endregion methods
   }

   /// <summary>
   /// Typed rolling controller; every lookup takes an optional creation date so the search can
   /// start at the right roll.
   /// </summary>
   public interface IRollingIndexController<TRollingRecord, TPropertyName>
      : IIndexController<TRollingRecord, TPropertyName>,
      IRollingIndexController
      where TRollingRecord : RollingRecordBase<TPropertyName>
      where TPropertyName : struct, IConvertible
   {
      #region methods

      #region read

      /// <summary>
      /// A null creation date means the search starts at the newest roll and steps back through
      /// older ones.
      /// </summary>
      string Read(
         string recordId,
         TPropertyName propertyName,
         DateTime? dateCreated = null);

      Dictionary<TPropertyName, string> Read(
         string recordId,
         IEnumerable<TPropertyName> propertyNames,
         DateTime? dateCreated = null);

      TRollingRecord Read(
         string recordId,
         DateTime? dateCreated = null);

      #endregion read

      #region delete

      void Remove(
         string recordId,
         TPropertyName propertyName,
         DateTime? dateCreated = null);

      void Remove(
         string recordId,
         IEnumerable<TPropertyName> propertyNames,
         DateTime? dateCreated = null);

      #endregion delete

      #region update

      /// <summary>
      /// The flag says whether the nested contact entries are written along with the rest of the
      /// record.
      /// </summary>
      void Update(
         TRollingRecord record,
         bool updateContacts);

      void Update(
         TRollingRecord record,
         TPropertyName propertyNameToVerify);

      void RemoveContacts(
         string recordId,
         DateTime? dateCreated = null);

      Task UpdateAsync(
         TRollingRecord record,
         bool updateContacts,
         int timeout = 0);

      Task UpdateAsync(
         TRollingRecord record,
         TPropertyName propertyNameToVerify,
         int timeout = 0);

      #endregion update

      #region peek

      /// <summary>
      /// roll set to false limits the check to a single index; maxTimesToRoll caps how many older
      /// rolls are searched, and null places no cap.
      /// </summary>
      bool Peek(
         string recordId,
         DateTime? dateCreated = null,
         bool roll = true,
         int? maxTimesToRoll = null);

      bool Peek(
         string recordId,
         TPropertyName propertyName,
         out string propertyValue,
         DateTime? dateCreated = null,
         bool roll = true,
         int? maxTimesToRoll = null);

      bool Peek(
         string recordId,
         IEnumerable<TPropertyName> propertyNames,
         out Dictionary<TPropertyName, string> propertyValues,
         DateTime? dateCreated = null,
         bool roll = true,
         int? maxTimesToRoll = null);

      #endregion peek

      #region aggregate read

      /// <summary>
      /// Read nested contact property values for the given index record id in the current roll.  Searches might take a few iterations if the record resides in an older roll.
      /// </summary>
      /// <param name="recordId">Target record id</param>
      /// <param name="propertyNames">Target property names for values to read</param>
      /// <param name="dateCreated">
      /// In the case where we have the record's 'date_created' value, we can optimize its lookup 
      /// through the roll
      /// </param>
      /// <returns>
      /// Property values for associated record id.  If the record can't be found, or the property is empty, the value will be null.
      /// </returns>
      Dictionary<NestedContactPropertyName, IEnumerable<string>> Read(
         string recordId,
         IEnumerable<NestedContactPropertyName> propertyNames,
         DateTime? dateCreated = null);

      /// <summary>
      /// Read nested directory property values for the given index record id in the current roll.  Searches might take a few iterations if the record resides in an older roll.
      /// </summary>
      /// <param name="recordId">Target record id</param>
      /// <param name="propertyNames">Target property names for values to read</param>
      /// <param name="dateCreated">
      /// In the case where we have the record's 'date_created' value, we can optimize its lookup 
      /// through the roll
      /// </param>
      /// <returns>
      /// Property values for associated record id.  If the record can't be found, or the property is empty, the value will be null.
      /// </returns>
      Dictionary<NestedDirectoryPropertyName, IEnumerable<string>> Read(
         string recordId,
         IEnumerable<NestedDirectoryPropertyName> propertyNames,
         DateTime? dateCreated = null);

      #endregion aggregate read

      #endregion methods

   }
}
