using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
   /// <summary>
   /// Case records live in rolling indexes, so every read takes an optional creation date to narrow
   /// which roll is searched.
   /// </summary>
   public interface ICaseIndexController 
      : IRollingIndexController<CaseRecord, CasePropertyName>
   {
      #region methods

      #region read

      #region aggregate read

      /// <summary>
      /// Read nested note property values for the given index record id in the current roll.  Searches might take a few iterations if the record resides in an older roll.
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
      Dictionary<NestedNotePropertyName, IEnumerable<string>> Read(
         string recordId, 
         IEnumerable<NestedNotePropertyName> propertyNames, 
         DateTime? dateCreated = null);

      /// <summary>
      /// With no creation date the lookup may have to walk back through several older rolls.
      /// </summary>
      IEnumerable<string> ReadNestedMediaTypes(
         string recordId,
         DateTime? dateCreated = null);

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
      Dictionary<NestedAgentPropertyName, IEnumerable<string>> Read(
         string recordId, 
         IEnumerable<NestedAgentPropertyName> propertyNames, 
         DateTime? dateCreated = null);

      #endregion aggregate read

      #endregion read

      #region delete

      /// <summary>
      /// These overloads differ in whether the text is already localized, built from a note type
      /// with one parameter, or built from a list of parameters.
      /// </summary>
      void AddSystemNoteToCaseRecord(
         CaseRecord caseRecord,
         string systemNoteLocalizedText);

      void AddSystemNoteToCaseRecord(
         CaseRecord caseRecord,
         SystemNoteType systemNoteType,
         string systemNoteParameter = "");

      void AddSystemNoteToCaseRecord(
         CaseRecord caseRecord,
         SystemNoteType systemNoteType,
         List<string> systemNoteParameters);

      /// <summary>
      /// Returns the nested system and user notes of a record; the creation date only narrows which
      /// roll is searched.
      /// </summary>
      List<NestedNoteRecord> GetNestedNotesRecords(
         string recordId,
         DateTime? dateCreated = null);

      List<NestedUserNoteRecord> GetNestedUserNotesRecords(
         string recordId,
         DateTime? dateCreated = null);

      /// <summary>
      /// Takes the notes the caller already holds, which saves reading them again before the new
      /// note is added.
      /// </summary>
      void AddSystemNoteToCaseRecord(
         CaseRecord caseRecord,
         List<NestedNoteRecord> currentNotes,
         SystemNoteType systemNoteType,
         string systemNoteParameter = "");

      void AddSystemNoteToCaseRecord(
         CaseRecord caseRecord,
         List<NestedNoteRecord> currentNotes,
         SystemNoteType systemNoteType,
         List<string> localizedParameters);

      void AddSystemNoteToCaseRecord(
         CaseRecord caseRecord,
         List<NestedNoteRecord> currentNotes,
         string systemNoteLocalizedText);

      /// <summary>
      /// Clears nested collections from a case record; these sit in the delete region even though
      /// the record itself stays.
      /// </summary>
      void AddNestedQueueRecordToCaseRecord(
         CaseRecord caseRecord,
         List<NestedQueueRecord> queueRecords);

      void AddNestedAgentRecordToCaseRecord(
         CaseRecord caseRecord,
         List<NestedAgentRecord> agentRecords);

      void AddNestedMediaTypeRecordToCaseRecord(
         CaseRecord caseRecord,
         List<NestedMediaTypeRecord> mediaTypeRecords);

      void RemoveUserNotes(
         string recordId,
         DateTime? dateCreated = null);

      void RemoveQueues(
         string recordId,
         DateTime? dateCreated = null);

      #endregion delete

      #endregion methods

   }
}
