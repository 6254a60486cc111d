/*
 * Flags trunks that belong to several trunk groups whose intraswitch call-costing flags disagree.
 * Start walks every trunk row in the site configuration, finds the groups that list the trunk as a
 * member, and records the trunk with its node key when any group's flag differs from the first
 * group's. Finish turns the recorded trunks into one error result with a detail line per trunk,
 * and reports nothing when none were found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;

namespace jaltaRen.Validation.Validators
{
    public class TrunksIntraSwithValidator : Validator
    {
        public override string Name
        {
            get
            {
                return "Trunks IntraSwitch Validator";
            }
        }

        public override string Description
        {
            get
            {
                return "Look for trunks in trunk groups who have different intraswitch value";
            }
        }

        /// <summary>
        /// All checking happens here from configuration alone, so the trunk list is complete before
        /// Finish reads it.
        /// </summary>
        public override void Start()
        {
            foreach (DSYourSite.tblConfig_TrunkRow trunk in Config.tblConfig_Trunk.Rows)
            {
                this.CheckIntraSwitchOfTrunk(trunk.Pkey);
            }
        }

        public override void Finish()
        {
            this.ReportError();
            base.Finish();
        }


        private void ReportError()
        {
            ValidationResult result = null;
            if (errorTrunks.Count > 0)
            {
                for (int i = 0; i < errorTrunks.Count; i++)
                {
                    if (result == null)
                    {
                        // Only one result is created, on the first pass through the loop; its
                        // message carries the total count, and each trunk adds a detail.
                        result = new ValidationResult(ValidationResultType.Error, this.Name, string.Format("Found {0} trunks that belong to both intraswitch and non-intraswitch trunk groups", errorTrunks.Count), this.Name);
                    }
                    // Each line shows the trunk's Reporting value, then the node's numeric ID and
                    // name, both looked up by the stored node key.
                    ValidationResult.AdditionalDetail detail1 = new ValidationResult.AdditionalDetail(string.Format("Trunk {0} on Node {1} ({2}) ", this.GetTrunkReporting(errorTrunks[i].TrunkPKey), this.GetNodeID(errorTrunks[i].NodePKey), this.GetNodeName(errorTrunks[i].NodePKey)));
                    result.AdditionalDetails.Add(detail1);
                }
            }
            if (result != null)
            {
                this.Report(result);
            }
        }


        /// <summary>
        /// Comparing each group with the first is enough, because any disagreement means at least
        /// one group differs from the first. Example: flags true, true, false give a mismatch at
        /// the third group, and the trunk is recorded once before returning.
        /// </summary>
        public void CheckIntraSwitchOfTrunk(Guid trunkKey)
        {
            List<Guid> listOfTrunkGroups = this.GetTrunkGroupListForOneTrunk(trunkKey);
            if (listOfTrunkGroups.Count == 0 || listOfTrunkGroups.Count == 1)
            {
                return;
            }

            if (listOfTrunkGroups.Count > 1)
            {
                bool firstIntraSwitchValue = GetTrunkGroupIntraSwitchValue(listOfTrunkGroups[0]);
                for (int i = 1; i < listOfTrunkGroups.Count;i++)
                {
                    if (GetTrunkGroupIntraSwitchValue(listOfTrunkGroups[i]) != firstIntraSwitchValue)
                    {
                        // The node key is read from the trunk row again, so the report can name
                        // the node without repeating this lookup per group.
                        this.errorTrunks.Add(new ErrorRecord() { NodePKey = Config.tblConfig_Trunk.FindByPkey(trunkKey).FKNode, TrunkPKey = trunkKey });
                        return;
                    }
                }
            }
        }


        /// <summary>
        /// Returns the group keys from every membership row for the trunk, in table order; the
        /// first entry becomes the reference flag.
        /// </summary>
        private List<Guid> GetTrunkGroupListForOneTrunk(Guid trunkKey)
        {
            return Config.tblConfig_TrunkGroupMembers.Rows.OfType<DSYourSite.tblConfig_TrunkGroupMembersRow>().Where(row => row.FKTrunk == trunkKey).Select(row => row.FKTrunkGroup).ToList();
        }

        private int GetNodeID(Guid nodeKey)
        {
            return Config.tblEnterpriseConfig_Node.FindByPkey(nodeKey).NodeID;
        }

        private string GetNodeName(Guid nodeKey)
        {
            return Config.tblEnterpriseConfig_Node.FindByPkey(nodeKey).Name;
        }

        private string GetTrunkGroupName(Guid trunkGroupKey)
        {
            return Config.tblConfig_TrunkGroup.FindByPkey(trunkGroupKey).Name;
        }

        private string GetTrunkReporting(Guid trunkKey)
        {
            return Config.tblConfig_Trunk.FindByPkey(trunkKey).Reporting;
        }

        private bool GetTrunkGroupIntraSwitchValue(Guid trunkGroupKey)
        {
            return Config.tblConfig_TrunkGroup.FindByPkey(trunkGroupKey).CallCosting_IsIntraSwitch;
        }

        /// <summary>
        /// Shortens access to the site configuration held by the validation context.
        /// </summary>
        private DSYourSite Config
        {
            get { return this.Context.YourSiteConfig; }
        }

        class ErrorRecord
        {
            public Guid NodePKey
            {
                get;
                set;
            }

            public Guid TrunkPKey
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Filled during Start and read only in ReportError; a trunk appears at most once because
        /// Start visits each trunk row once.
        /// </summary>
        private List<ErrorRecord> errorTrunks = new List<ErrorRecord>();


    }
}
