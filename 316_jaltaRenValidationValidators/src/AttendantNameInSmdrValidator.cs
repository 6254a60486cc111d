/*
 * Looks for SMDR records whose calling, called or third party field holds text other than a plain
 * number, which the validator treats as an attendant name. It reports one error listing each node
 * where that happened. HandleSmdrRecord keeps only the first such record per node, and Finish
 * builds the report from those stored records.
 */
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace jaltaRen.Validation.Validators
{
    public class AttendantNameInSmdrValidator : Validator
    {
        private readonly Dictionary<int, SmdrRecord> nodesWithAttendantNames = new Dictionary<int, SmdrRecord>();
        /// <summary>
        /// Matches an empty field, or digits with an optional leading *, T, P or X. For example,
        /// "T1234" and "" pass, while "Reception" or "12 34" fail.
        /// </summary>
        private readonly Regex validPartyText = new Regex(@"^[\*TPX]?\d+$|^$");
        public override string Name { get { return "Attendant Name in Smdr Validator"; } }
        public override string Description { get { return "Ensures that the attendant name is not in the SMDR record."; } }

        public override void HandleSmdrRecord( int mediaId, SmdrRecord record )
        {
            // Once a node has a stored record, its later records are skipped, so each node yields
            // exactly one detail linked to its first offending record.
            if ( nodesWithAttendantNames.ContainsKey(mediaId) )
                return;

            if ( !record.IsParsedSuccessfully )
                return;

            // A record is stored as soon as any one of the three party fields fails the pattern.
            if ( validPartyText.IsMatch(record.CallingParty)
                 && validPartyText.IsMatch(record.CalledParty)
                 && validPartyText.IsMatch(record.ThirdParty) )
                return;

            nodesWithAttendantNames.Add(mediaId, record);
        }

        public override void Finish()
        {
            ReportErrors();
            base.Finish();
        }

        private void ReportErrors()
        {
            if ( nodesWithAttendantNames.Count > 0 )
            {
                // The summary count is the number of nodes, not the number of offending records.
                var nodesWithAttendantNameResult = new ValidationResult(ValidationResultType.Error, Name, nodesWithAttendantNames.Count + @" SMDR nodes have Attendant Name set", Name);

                foreach (var kvp in nodesWithAttendantNames)
                {
                    var error = new System.Text.StringBuilder($@"Node {kvp.Key} has Attendant Name set");
                                      
                    //Create detail for validation results
                    var errorDetail = new ValidationResult.AdditionalDetail(error.ToString()); 

                    //Create 'hot link' to related record(s)
                    errorDetail.AssociatedRecords.Add(kvp.Value);

                    //Add detail to validation results
                    nodesWithAttendantNameResult.AdditionalDetails.Add(errorDetail);
                }

                Report(nodesWithAttendantNameResult);
            }
        }
    }
}
