/*
 * Flags agent numbers from ACD records that match a configured extension's reporting number. Start
 * loads the extension reporting numbers before any records arrive. HandleAcdRecord then keeps the
 * first matching record for each distinct agent number. Finish turns what was collected into one
 * error result, with one detail per agent. If Start has not run, the list is empty and nothing can
 * match.
 */
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;

namespace jaltaRen.Validation.Validators
{
   public class AgentsProgrammedAsExtensionsValidator : Validator
   {
      /// <summary>
      /// Reporting numbers of every configured extension row, filled once in Start and only read
      /// afterwards.
      /// </summary>
      private readonly List<string> extensions = new List<string>();

      /// <summary>
      /// One entry per distinct agent number, holding the first ACD record that showed it, so the
      /// report can link to that record.
      /// </summary>
      private readonly List<ReportingNumberAndRelatedRecord> agentsProgrammedAsExtensions =
         new List<ReportingNumberAndRelatedRecord>();

      public override string Name
      {
         get
         {
            return @"Agents Programmed as Extensions Validator";
         }
      }

      public override string Description
      {
         get
         {
            return @"Checks for agents that appear as extensions in the database";
         }
      }

      public override void Start()
      {
         foreach ( DSYourSite.tblConfig_ExtensionRow configExtension in Context.YourSiteConfig.tblConfig_Extension.Rows )
            extensions.Add(configExtension.Reporting);
      }

      public override void HandleAcdRecord( int mediaId, AcdRecord record )
      {
         // Unparsed records and records with an empty agent field are skipped, so a blank agent
         // can never match an extension whose reporting number is empty.
         if ( !record.IsParsedSuccessfully || record.Agent == @"" )
            return;

         if ( !extensions.Contains(record.Agent) )
            return;

         // Later records for an agent already listed are ignored, so the reported count is of
         // distinct agents, not records. mediaId plays no part, so the same number seen on two
         // nodes is listed once.
         if ( agentsProgrammedAsExtensions.Exists(a => a.Reporting == record.Agent) )
            return;

         agentsProgrammedAsExtensions.Add(new ReportingNumberAndRelatedRecord(record.Agent, record));
      }

      public override void Finish()
      {
         ReportErrors();
         base.Finish();
      }

      private void ReportErrors()
      {
         // When nothing matched, no result is reported at all, not even an empty one.
         if ( agentsProgrammedAsExtensions.Count <= 0 )
            return;

         var agentsProgrammedAsExtensionResult =
            new ValidationResult(ValidationResultType.Error, Name,
               agentsProgrammedAsExtensions.Count + @" agents are improperly programmed as extensions in the database",
               Name);

         foreach ( var agent in agentsProgrammedAsExtensions )
         {
            var error = 
               new System.Text.StringBuilder($@"Agent {agent.Reporting} is programmed as an extension in the database, but appears in the agent field");
            
            var errorDetail = new ValidationResult.AdditionalDetail(error.ToString());
            
            errorDetail.AssociatedRecords.Add(agent.RelatedRecord);
            
            agentsProgrammedAsExtensionResult.AdditionalDetails.Add(errorDetail);
         }

         Report(agentsProgrammedAsExtensionResult);
      }
   }
}
