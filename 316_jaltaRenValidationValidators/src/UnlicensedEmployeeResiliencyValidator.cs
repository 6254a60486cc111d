/*
 * Flags agents and extensions that have a failover node configured but belong to employees
 * licensed for neither MCC nor voice, and separates those seen running on their failover node from
 * those never seen there. Start reads the site configuration once and fills two dictionaries:
 * media keyed by NodeID, and tracked agent or extension rows. HandleAcdRecord is then called per
 * ACD record and can only turn an entry's FailedOver flag from false to true. Finish reports the
 * split results, or a single critical failure when the backup restore failed. Start must run
 * before any records arrive, because the record handler ignores media it did not register.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using DSYourSite = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;

namespace jaltaRen.Validation.Validators
{
    /// <summary>
    /// Tracks resiliency state across the validator's Start, record-handling and Finish calls.
    /// </summary>
    public class UnlicensedEmployeeResiliencyValidator : Validator
    {
        /// <summary>
        /// Keys are the configuration DataRow objects themselves, either agent rows or extension
        /// rows, so lookups compare row references. The value's IsAgent flag tells the report which
        /// row type to cast the key back to.
        /// </summary>
        private readonly Dictionary<object, EmployeeInformation> unlicensedEmployeeResiliency = new Dictionary<object, EmployeeInformation>();
        /// <summary>
        /// Holds only nodes that have a 3300ICPMiTAI attributes row. Its FKNode is compared against
        /// an agent's or extension's FKFailOver.
        /// </summary>
        private readonly Dictionary<int, Media> statusByMedia = new Dictionary<int, Media>();
        public override string Name
        {
            get
            {
                return "Unlicensed Employee Resiliency";
            }
        }

        public override string Description
        {
            get
            {
                return "Checks for employees that have a resilient agent or extention but is not licensed for resiliency.";
            }
        }

        public override void Start()
        {
            foreach (DSYourSite.tblEnterpriseConfig_NodeRow row in Context.YourSiteConfig.tblEnterpriseConfig_Node.Rows)
            {
                // Matches attribute rows whose fknode equals this node's Pkey. Only the first
                // match is used.
                DataRow[] results = Context.YourSiteConfig.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select("fknode = '" + row.Pkey.ToString() + "'");

                if (results.Length > 0)
                {
                    DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow attribs = results[0] as DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow;
                    Media media = new Media
                    {
                        IsConfiguredAsHotdesking = attribs.HasACDHotDesking,
                        Id = row.NodeID,
                        FKNode = attribs.FKNode
                    };

                    // Assigns by indexer rather than Add, so a repeated NodeID replaces the
                    // earlier entry instead of throwing.
                    statusByMedia[row.NodeID] = media;
                }
            }

            // Only employees holding neither the MCC license nor the voice license are examined.
            foreach (DSYourSite.tblConfig_EmployeeRow employeeRow in Context.YourSiteConfig.tblConfig_Employee.Rows.Cast<DSYourSite.tblConfig_EmployeeRow>().Where(
                employeeRow => employeeRow.HasLicenseForMCC == false && employeeRow.HasLicenseForVoice == false))
            {
                // An agent counts as resilient only when its FKFailOver is set. These rows go in
                // with IsAgent true and FailedOver false.
                foreach (DSYourSite.tblConfig_AgentRow agentRow in employeeRow.GettblConfig_AgentRows().Where(agentRow => agentRow.IsFKFailOverNull() == false))
                {
                    // Datarow is a valid key since the Reporting name is not updated
                    unlicensedEmployeeResiliency.Add(agentRow, new EmployeeInformation(true, false));
                }

                var employeeKey = employeeRow.Pkey;
                // Scans every membership row for this employee, then every extension row, so the
                // cost grows with table size times employee count.
                foreach (DSYourSite.tblConfig_EmployeeExtensionMembersRow employeeExtnRow in
                    Context.YourSiteConfig.tblConfig_EmployeeExtensionMembers.OfType<DSYourSite.tblConfig_EmployeeExtensionMembersRow>().Where(x => x.FKEmployee == employeeKey))
                {
                    // Extensions already in the dictionary are skipped, so an extension shared by
                    // several unlicensed employees is added once and does not make Add throw.
                    // Unlike agents, extensions are not filtered on FKFailOver here.
                    foreach (DSYourSite.tblConfig_ExtensionRow extensionRow in
                        Context.YourSiteConfig.tblConfig_Extension.OfType<DSYourSite.tblConfig_ExtensionRow>().Where(
                            x => x.Pkey == employeeExtnRow.FKExtension &&
                            unlicensedEmployeeResiliency.ContainsKey(x) == false))
                    {
                        // Datarow is a valid key since the Reporting name is not updated
                        unlicensedEmployeeResiliency.Add(extensionRow, new EmployeeInformation(false, false));
                    }
                }
            }
        }

        /// <summary>
        /// Marks a tracked row as failed over when the record's agent name resolves to a row whose
        /// failover node is the node that produced this record.
        /// </summary>
        public override void HandleAcdRecord(int mediaId, AcdRecord record)
        {
            if (!statusByMedia.ContainsKey(mediaId))
            {
                return;
            }

            // With nothing tracked there is nothing to mark, which skips the table scans below.
            if (unlicensedEmployeeResiliency.Count == 0)
            {
                return;
            }

            if (record.IsAgentValid)
            {
                // Resolves the record's agent by matching the Reporting value against every agent
                // row. The extension table is searched only when no agent row matches.
                DSYourSite.tblConfig_AgentRow agentRow = Context.YourSiteConfig.tblConfig_Agent.Rows.Cast<DSYourSite.tblConfig_AgentRow>().FirstOrDefault(a => a.Reporting.Equals(record.Agent));

                if (agentRow != null)
                {
                    if (agentRow.IsFKFailOverNull())
                    {
                        return;
                    }

                    // Example: with FKFailOver 7 and this media's FKNode 7, the record shows the
                    // agent working on its failover node. With FKNode 3, nothing changes.
                    if (agentRow.FKFailOver == statusByMedia[mediaId].FKNode)
                    {
                        // A linear scan over the tracked keys by reference decides whether this
                        // row belongs to an unlicensed employee before the indexer is used. The
                        // indexer would throw for an untracked row.
                        if (unlicensedEmployeeResiliency.FirstOrDefault(a => a.Key == agentRow).Key != null)
                        {
                            unlicensedEmployeeResiliency[agentRow].FailedOver = true;
                            return;
                        }
                    }
                }
                else
                {
                    // Reached only when no agent row has this Reporting value.
                    DSYourSite.tblConfig_ExtensionRow extensionRow = Context.YourSiteConfig.tblConfig_Extension.Rows.Cast<DSYourSite.tblConfig_ExtensionRow>().FirstOrDefault(a => a.Reporting.Equals(record.Agent));

                    if (extensionRow == null || extensionRow.IsFKFailOverNull())
                    {
                        return;
                    }

                    if (extensionRow.FKFailOver == statusByMedia[mediaId].FKNode)
                    {
                        if (unlicensedEmployeeResiliency.FirstOrDefault(a => a.Key == extensionRow).Key != null)
                        {
                            unlicensedEmployeeResiliency[extensionRow].FailedOver = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the backup restore fails, only that failure is reported and the resiliency results
        /// are skipped.
        /// </summary>
        public override void Finish()
        {
            if (!BackupRestorerFailed)
            {
                ReportErrors();
            }
            else
            {
                ReportBackupRestorerFailed();
            }

            base.Finish();
        }

        private void ReportErrors()
        {
            // Nothing is reported when no entries were collected.
            if (unlicensedEmployeeResiliency.Count > 0)
            {
                // Counts tracked rows, not distinct employees. An employee with one agent and one
                // extension contributes two.
                int notFailedOverCount = unlicensedEmployeeResiliency.Where(a => a.Value.FailedOver == false).Count();

                if (notFailedOverCount > 0)
                {
                    ValidationResult validationResult = new ValidationResult(ValidationResultType.Critical, Name,
                        notFailedOverCount + " Employees are not licensed for resiliency, but have an agent or extension that is resilient", Name);

                    foreach (KeyValuePair<object, EmployeeInformation> item in unlicensedEmployeeResiliency.Where(a => a.Value.FailedOver == false))
                    {
                        StringBuilder builder = new StringBuilder();

                        // IsAgent picks the cast. A key of the other row type would cause an
                        // InvalidCastException.
                        builder.AppendFormat("{0} is resilient, but not licensed for resiliency",
                            item.Value.IsAgent ? "Agent " + ((DSYourSite.tblConfig_AgentRow)item.Key).Reporting : "Extension " + ((DSYourSite.tblConfig_ExtensionRow)item.Key).Reporting);

                        ValidationResult.AdditionalDetail additionalDetail = new ValidationResult.AdditionalDetail(builder.ToString());
                        validationResult.AdditionalDetails.Add(additionalDetail);
                    }

                    Report(validationResult);
                }

                // Example: 5 tracked rows with 2 failed over produce a Critical result for 3 and
                // an Info result for 2. Each result is reported only when its count is above zero.
                if (unlicensedEmployeeResiliency.Count - notFailedOverCount > 0)
                {
                    ValidationResult validationResult = new ValidationResult(ValidationResultType.Info, Name,
                        (unlicensedEmployeeResiliency.Count - notFailedOverCount) + " Employees are not licensed for resiliency, but have an agent or extension that is resilient and failed over", Name);

                    foreach (KeyValuePair<object, EmployeeInformation> item in unlicensedEmployeeResiliency.Where(a => a.Value.FailedOver))
                    {
                        StringBuilder builder = new StringBuilder();

                        builder.AppendFormat("{0} is resilient and failed over, but not licensed for resiliency",
                            item.Value.IsAgent ? "Agent " + ((DSYourSite.tblConfig_AgentRow)item.Key).Reporting : "Extension " + ((DSYourSite.tblConfig_ExtensionRow)item.Key).Reporting);

                        ValidationResult.AdditionalDetail additionalDetail = new ValidationResult.AdditionalDetail(builder.ToString());
                        validationResult.AdditionalDetails.Add(additionalDetail);
                    }

                    Report(validationResult);
                }
            }
        }


        private void ReportBackupRestorerFailed()
        {
            ValidationResult result = new ValidationResult(ValidationResultType.Critical, Name, "BackupRestorer failed to upgrade database. Unable to perform this validation", Name);
            Report(result);
        }
    }

    /// <summary>
    /// Per-row state held as the dictionary value. IsAgent is fixed when the entry is created, and
    /// FailedOver is set by HandleAcdRecord.
    /// </summary>
    internal class EmployeeInformation
    {
        public bool IsAgent
        {
            get; set;
        }

        public bool FailedOver
        {
            get; set;
        }

        public EmployeeInformation(bool isAgent, bool failedOver)
        {
            IsAgent = isAgent;
            FailedOver = failedOver;
        }
    }
}
