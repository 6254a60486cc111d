/*
 * Reports agents and extensions that show ACD activity on a node but whose number never appears in
 * any SMDR party field. Start reads each node's hot-desking setting from configuration.
 * HandleAcdRecord registers an unmatched key for each node, setting and number, and
 * HandleSmdrRecord marks keys as matched when the number shows up. Finish removes matched keys and
 * reports what is left. Only nodes with an attribute row are tracked; both handlers ignore records
 * from other nodes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;

namespace jaltaRen.Validation.Validators
{
    public class COSSettingsValidator : Validator
    {
        /// <summary>
        /// The value turns true once an SMDR record mentions the key's number. Sorting means the
        /// report lists keys in string order.
        /// </summary>
        private readonly SortedDictionary<string, bool> acdRecordsInNeedOfSmdr = new SortedDictionary<string, bool>();
        /// <summary>
        /// Filled only in Start; a node missing here is never checked by either handler.
        /// </summary>
        private readonly Dictionary<int, Media> statusByMedia = new Dictionary<int, Media>();

        #region overrides

        public override string Name
        {
            get
            {
                return @"COS Settings Validator";
            }
        }

        public override string Description
        {
            get
            {
                return "Ensures that agents/extensions appear in both ACD and SMDR streams.";
            }
        }

        public override void Start()
        {
            foreach ( var row in Context.YourSiteConfig.tblEnterpriseConfig_Node.Rows.Cast<DSYourSite.tblEnterpriseConfig_NodeRow>() )
            {
                // Looks up the node's attribute row by its pkey. Only the first match is used, and
                // nodes without such a row are left out.
                var rows = Context.YourSiteConfig.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select("pkey = '" + row.Pkey + "'");

                if ( rows.Length <= 0 )
                    continue;

                var r = rows[0] as DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow;

                if ( r != null )
                {
                   var media = new Media {IsConfiguredAsHotdesking = r.HasACDHotDesking, Id = row.NodeID};

                   statusByMedia[row.NodeID] = media;
                }
            }
        }

        public override void HandleAcdRecord( int mediaId, AcdRecord record )
        {
            if ( !statusByMedia.ContainsKey(mediaId) )
                return;

            var status = statusByMedia[mediaId];
            // Only these four agent record types count as ACD activity; every other type falls
            // through unchanged.
            switch ( record.Type )
            {
                case AcdRecord.RecordType.AcdAgentAnswerAcd:
                case AcdRecord.RecordType.AcdAgentAnswerPersonal:
                case AcdRecord.RecordType.AcdAgentOutbound:
                case AcdRecord.RecordType.AcdAgentAnswerRemoteAcd:
                    if ( record.Agent != "" )
                    {
                        // build a key that identifies the node, status, and agent
                        var key = mediaId + (status.IsConfiguredAsHotdesking ? "a" : "e") + record.Agent;

                        // Example: node 3 with hot desking and agent 1234 gives the key "3a1234";
                        // without hot desking it gives "3e1234". Repeated records for the same key
                        // add nothing new.
                        if ( !acdRecordsInNeedOfSmdr.ContainsKey(key) )
                            acdRecordsInNeedOfSmdr.Add(key, false);
                    }
                    break;
            }
        }

        public override void HandleSmdrRecord( int mediaId, SmdrRecord record )
        {
            if ( !record.IsParsedSuccessfully )
                return;

            if ( !statusByMedia.ContainsKey(mediaId) )
                return;

            // Each SMDR record marks every unmatched key whose number appears in any
            // party field. The node is not compared, so a record from one node can satisfy a key
            // from another.
            var toUpdate = acdRecordsInNeedOfSmdr.Where(a => !a.Value)
               .Where(pair => AcdMatchesSmdr(pair.Key, record))
               .Select(pair => pair.Key).ToList();

            foreach ( var key in toUpdate )
                acdRecordsInNeedOfSmdr[key] = true;
        }

        private static bool AcdMatchesSmdr( string identifier, SmdrRecord smdr )
        {
            // The number is taken back out of the key and must equal a party field exactly, so
            // "1234" does not match "91234".
            var agent = IdentifierAgentNumber(identifier);

            return agent == smdr.CallingParty || agent == smdr.CalledParty || agent == smdr.ThirdParty;
        }

        public override void Finish()
        {
            // Matched keys are removed first, so ReportErrors counts and lists only numbers never
            // seen in SMDR.
            ClearAcdRecordWithMatches();
            ReportErrors();
            base.Finish();
        }

        private void ClearAcdRecordWithMatches()
        {
            var matches = acdRecordsInNeedOfSmdr.Keys
            .Where(key => acdRecordsInNeedOfSmdr[key]).ToArray();

            foreach ( var identifier in matches )
                acdRecordsInNeedOfSmdr.Remove(identifier);
        }

        #endregion

        #region private

        private void ReportErrors()
        {
            if ( acdRecordsInNeedOfSmdr.Count <= 0 )
               return;

            var missingCosResult = new ValidationResult(ValidationResultType.Error, Name, acdRecordsInNeedOfSmdr.Count + @" Agents and extensions have ACD activity but never appear in SMDR records", Name);

            foreach ( var invalid in acdRecordsInNeedOfSmdr )
            {
               var missingCosError =
                  new StringBuilder(
                     string.Format("{0} {1} on Node {2} shows ACD activity, but never appears in the SMDR records. COS Settings are not set correctly", IdentifierType(invalid.Key), IdentifierAgentNumber(invalid.Key), IdentifierNode(invalid.Key)));

               var missingCosDetail = new ValidationResult.AdditionalDetail(missingCosError.ToString());

               missingCosResult.AdditionalDetails.Add(missingCosDetail);
            }

            Report(missingCosResult);
        }

        private static string IdentifierNode( string identifier )
        {
            // Splits the key built in HandleAcdRecord: for "3e1234" the type index is 1, so the
            // node is "3", the number is "1234" and the type is "Extension".
            return identifier.Substring(0, IdentifierTypeIndex(identifier));
        }

        private static string IdentifierAgentNumber( string identifier )
        {
            return identifier.Substring(IdentifierTypeIndex(identifier) + 1);
        }

        private static string IdentifierType( string identifier )
        {
            return identifier.Contains("a") ? "Agent" : "Extension";
        }

        private static int IdentifierTypeIndex( string identifier )
        {
            // "a" is searched for first, so any key containing that letter anywhere is read as a
            // hot-desking key split at its first "a".
            return identifier.Contains("a") ? identifier.IndexOf("a") : identifier.IndexOf("e");
        }

        #endregion
    }
}
