/*
 * Reports nodes that have an attribute row but sent no SMDR record marked internal. Start
 * registers those nodes. HandleSmdrRecord marks a node once it sees a record whose call completion
 * flag is 'I'. Finish removes the marked nodes and lists the rest in one informational result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Lookup;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;

namespace jaltaRen.Validation.Validators
{
    public class InternalSmdrValidator : Validator
    {
        private readonly Dictionary<int, Media> statusByMedia = new Dictionary<int, Media>();
        /// <summary>
        /// Ids of nodes that have shown an internal record. Each id is added once, because later
        /// records from a marked node return early.
        /// </summary>
        private readonly List<int> nodesWithInternal = new List<int>();

        public override string Name
        {
            get { return "Internal SMDR Validator"; }
        }

        public override string Description
        {
            get { return "Checks that internal SMDR records are being recieved."; }
        }

        public override void Start()
        {
            foreach (DSYourSite.tblEnterpriseConfig_NodeRow row in Context.YourSiteConfig.tblEnterpriseConfig_Node.Rows)
            {
                // The attribute row is matched on its pkey column against the node's primary key.
                if (Context.YourSiteConfig.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select("pkey = '" + row.Pkey.ToString() + "'").Length > 0)
                {
                    Media media = new Media { Id = row.NodeID, };
                    statusByMedia[row.NodeID] = media;
                }
            }
        }

        public override void HandleSmdrRecord(int mediaId, SmdrRecord record)
        {
            if (!statusByMedia.ContainsKey(mediaId))
            {
                return;
            }
            Media media = statusByMedia[mediaId];
            if (nodesWithInternal.Contains(media.Id))
            {
                return;
            }
            // Records with any other completion flag leave the node unmarked.
            if (record.CallCompletionFlag == 'I')
            {
                nodesWithInternal.Add(media.Id);
            }
        }

        public override void Finish()
        {
            ReportWarning();
            base.Finish();
        }

        private void ReportWarning()
        {
            foreach (int id in nodesWithInternal)
            {
                // Removing entries changes statusByMedia itself, so only the unmarked nodes remain
                // for the report below.
                statusByMedia.Remove(id);
            }
            if (statusByMedia.Count > 0)
            {
                // The count is taken after removal, so it equals the number of details added
                // below.
                ValidationResult validationResult = new ValidationResult(ValidationResultType.Information, Name, statusByMedia.Count + " Nodes not showing internal records", Name);
                foreach (Media media in statusByMedia.Values)
                {
                    StringBuilder details = new StringBuilder();
                    details.AppendFormat("Node {0} is not showing internal SMDR records, however there may just be no internal records to see", media.Id);
                    validationResult.AdditionalDetails.Add(new ValidationResult.AdditionalDetail(details.ToString()));
                }
                Report(validationResult);
            }
        }
    }
}
