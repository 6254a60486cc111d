using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System.Collections.Generic;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient
{
   /// <summary>
   /// Low-level case client; unlike the controller, every read names one concrete index and does
   /// not walk through rolls.
   /// </summary>
   public interface ICaseIndexClient
      : IRollingIndexClient<CaseRecord, CasePropertyName>
   {
      #region methods

      #region read

      #region aggregate read

      /// <summary>
      /// Read the nested note fields from an index.
      /// </summary>        
      /// <param name="recordId">Target record id</param>
      /// <param name="nestedNotePropertyNames">Target nested note property names whose lists will be read</param>
      /// <returns>
      /// Fields from the index.
      /// </returns>
      Dictionary<NestedNotePropertyName, IEnumerable<string>> GetNoteFields(
         string recordId,
         IEnumerable<NestedNotePropertyName> nestedNotePropertyNames,
         string indexName);

      /// <summary>
      /// Read the nested user note fields from an index.
      /// </summary>        
      /// <param name="recordId">Target record id</param>
      /// <param name="nestedUserNotePropertyNames">Target nested user note property names whose lists will be read</param>
      /// <returns>
      /// Fields from the index.
      /// </returns>
      Dictionary<NestedUserNotePropertyName, IEnumerable<string>> GetUserNoteFields(
         string recordId,
         IEnumerable<NestedUserNotePropertyName> nestedUserNotePropertyNames,
         string indexName);

      /// <summary>
      /// Returns the media types recorded on the case found in the given index.
      /// </summary>
      IEnumerable<string> GetMediaTypes(
         string recordId,
         string indexName);


      /// <summary>
      /// Read the nested queue fields from an index.
      /// </summary>        
      /// <param name="recordId">Target record id</param>
      /// <param name="nestedQueuePropertyNames">Target nested queue property names whose lists will be read</param>
      /// <returns>
      /// Fields from the index.
      /// </returns>
      Dictionary<NestedQueuePropertyName, IEnumerable<string>> GetQueueFields(
         string recordId,
         IEnumerable<NestedQueuePropertyName> nestedQueuePropertyNames,
         string indexName);

      /// <summary>
      /// Read the nested agent fields from an index.
      /// </summary>        
      /// <param name="recordId">Target record id</param>
      /// <param name="nestedAgentPropertyNames">Target nested agent property names whose lists will be read</param>
      /// <returns>
      /// Fields from the index.
      /// </returns>
      Dictionary<NestedAgentPropertyName, IEnumerable<string>> GetAgentFields(
         string recordId,
         IEnumerable<NestedAgentPropertyName> nestedAgentPropertyNames,
         string indexName);

      #endregion aggregate read

      #endregion read

      #endregion methods
   }
}
