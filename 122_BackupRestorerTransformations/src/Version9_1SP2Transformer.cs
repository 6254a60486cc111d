/*
 * Makes skill levels consistent in agent group membership rows of a restored backup. Each
 * membership row is joined to its agent row to find the agent's employee. The highest SkillLevel
 * is computed for every agent group and employee pair. Every membership row with a different level
 * is then rewritten to that maximum in the transformed DataSet.
 */
using jaltaRen.Framework.Common.Collections;
using System;
using System.Data;
using System.Linq;

namespace BackupRestorer.Transformations
{
    class Version9_1SP2Transformer : TransformerBase
    {
        private const string cAgentGroupMembersTabbleName = "tblConfig_AgentGroupMembers";
        private const string cAgentTableName = "tblConfig_Agent";

        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            FindBadSkillsData(rawData, transformedData);
        }

        /// <summary>
        /// Works in two passes over the same join: the first builds the maximum per pair, and the
        /// second finds rows that differ from it.
        /// </summary>
        private void FindBadSkillsData(DataSet rawData, DataSet transformedData)
        {
            // The group key is the agent group Guid string joined to the employee Guid string. A
            // null FKEmployee becomes Guid.Empty, so all agents in a group that have no employee
            // are pooled under one key. A null SkillLevel counts as 0. For example, employee E
            // with two agents in group G at levels 3 and 5 gives G+E → 5.
            var maxSkilllevelTable =
                            transformedData.Tables[cAgentGroupMembersTabbleName]
                                .AsEnumerable()
                                .Join(transformedData.Tables[cAgentTableName].AsEnumerable(),
                                    dataRowAgentGroupMembersTabble => dataRowAgentGroupMembersTabble.Field<Guid>("FKAgent"),
                                    dataRowAgentTable => dataRowAgentTable.Field<Guid>("Pkey"),
                                    (dataRowAgentGroupMembersTabble, dataRowAgentTable) => new
                                    {
                                        FKAgentGroup = dataRowAgentGroupMembersTabble.Field<Guid>("FKAgentGroup"),
                                        FKEmployee = dataRowAgentTable.Field<Guid?>("FKEmployee") ?? Guid.Empty,
                                        SkillLevel = dataRowAgentGroupMembersTabble.Field<int?>("SkillLevel") ?? 0
                                    }).GroupBy(row => row.FKAgentGroup.ToString() + row.FKEmployee.ToString()).AsEnumerable()
                                    .Select(a => new
                                    {
                                        Key = a.Key,
                                        Value = a.Max(x => x.SkillLevel)
                                    });

            // The membership join is rebuilt here so each row keeps its own PKey. Membership rows
            // whose agent has no matching Pkey drop out of both joins and are never changed. A row
            // with a null level is left as is when the pair's maximum is 0, and is raised when the
            // maximum is above 0.
            foreach (var badagentgroupmembers in
                transformedData.Tables["tblConfig_AgentGroupMembers"]
                    .AsEnumerable()
                    .Join(transformedData.Tables[cAgentTableName].AsEnumerable(),
                        dataRowAgentGroupMembersTabble => dataRowAgentGroupMembersTabble.Field<Guid>("FKAgent"),
                        dataRowAgentTable => dataRowAgentTable.Field<Guid>("Pkey"),
                        (dataRowAgentGroupMembersTabble, dataRowAgentTable) => new
                        {
                            PKey = dataRowAgentGroupMembersTabble.Field<Guid>("PKey"),
                            FKAgentGroup = dataRowAgentGroupMembersTabble.Field<Guid>("FKAgentGroup"),
                            FKEmployee = dataRowAgentTable.Field<Guid?>("FKEmployee") ?? Guid.Empty,
                            SkillLevel = dataRowAgentGroupMembersTabble.Field<int?>("SkillLevel") ?? 0
                        })
                    .Join(maxSkilllevelTable, outerKeySelector =>
                        outerKeySelector.FKAgentGroup.ToString() + outerKeySelector.FKEmployee.ToString(),
                        innerKeySelector => innerKeySelector.Key, (outerRow, InnerRow) => new
                        {
                            PKey = outerRow.PKey,
                            OuterSkillLevel = outerRow.SkillLevel,
                            CorrectlySkillLevel = InnerRow.Value

                        }).Where(row => row.OuterSkillLevel != row.CorrectlySkillLevel))
            {
                // Rows.Find looks up by primary key, so the membership table needs one defined on
                // PKey. In the example, the level 3 row becomes 5.
                transformedData.Tables["tblConfig_AgentGroupMembers"].Rows.Find(badagentgroupmembers.PKey)
                    .SetField("SkillLevel", (int?)badagentgroupmembers.CorrectlySkillLevel);
            }
           
        }
    }
}
