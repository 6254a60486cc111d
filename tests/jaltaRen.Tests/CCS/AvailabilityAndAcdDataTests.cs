using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using jaltaRen.CCS.Data;
using Xunit;

namespace jaltaRen.Tests.CCS
{
    /// <summary>
    /// 217's availability request list (one request an employee, changes of a request's row told to
    /// the list's binders) and the ACD configuration a schedule's employee selection walks.
    /// </summary>
    public class AvailabilityAndAcdDataTests
    {
        [Fact]
        public void A_request_row_change_reaches_the_list_until_removed_and_a_second_request_of_an_employee_is_refused()
        {
            var requests = new TimeEventData().tblEmployeeAvailabilityRequest;
            Guid employee = Guid.NewGuid();
            var row = requests.AddtblEmployeeAvailabilityRequestRow(Guid.NewGuid(), employee, false, "mornings only", "", false);
            var list = new EmployeeAvailabilityRequestList<EmployeeAvailabilityRequest>();
            var changes = new List<ListChangedEventArgs>();
            list.ListChanged += (sender, e) => changes.Add(e);

            var request = new EmployeeAvailabilityRequest(row);
            Assert.Equal(0, list.Add(request));
            Assert.Same(request, list.FindByEmployeeID(employee));
            row.IsApproved = true;
            Assert.Equal(ListChangedType.ItemChanged, changes.Last().ListChangedType);

            var second = new EmployeeAvailabilityRequest(requests.AddtblEmployeeAvailabilityRequestRow(Guid.NewGuid(), employee, false, "", "", false));
            Assert.Throws<ArgumentException>(() => list.Add(second));

            list.Clear();
            int told = changes.Count;
            row.SupervisorNotes = "seen";
            Assert.Equal(told, changes.Count);
            Assert.Null(list.FindByEmployeeID(employee));
        }

        [Fact]
        public void A_queue_loaded_result_set_by_result_set_leads_through_its_agent_groups_to_the_employees_and_an_agent_without_one_to_none()
        {
            Guid queue = Guid.NewGuid(), group = Guid.NewGuid(), agent = Guid.NewGuid(), unlinkedAgent = Guid.NewGuid(), employee = Guid.NewGuid();
            DataTable Set(string columns, params object[][] rows)
            {
                var table = new DataTable();
                foreach (var column in columns.Split(' ')) table.Columns.Add(column, column == "Name" || column == "FullName" ? typeof(string) : typeof(Guid));
                foreach (var row in rows) table.Rows.Add(row);
                return table;
            }
            // The result sets in the order proc_CCS_GetQueueInformation returns them.
            var reader = new DataTableReader(new[]
            {
                Set("Pkey Name", new object[] { queue, "Sales" }),
                Set("Pkey Name", new object[] { group, "Inbound" }),
                Set("FKQueue FKAgentGroup", new object[] { queue, group }),
                Set("Pkey FullName", new object[] { employee, "Ada Lovelace" }),
                Set("Pkey FKEmployee", new object[] { agent, employee }, new object[] { unlinkedAgent, DBNull.Value }),
                Set("FKAgentGroup FKAgent", new object[] { group, agent }, new object[] { group, unlinkedAgent }),
            });
            var acd = new ACDConfigurationData();
            acd.tblQueue.Load(reader, LoadOption.OverwriteChanges);
            acd.tblAgentGroup.Load(reader, LoadOption.OverwriteChanges);
            acd.tblQueueAgentGroupMembers.Load(reader, LoadOption.OverwriteChanges);
            acd.tblEmployee.Load(reader, LoadOption.OverwriteChanges);
            acd.tblAgent.Load(reader, LoadOption.OverwriteChanges);
            acd.tblAgentGroupMembers.Load(reader, LoadOption.OverwriteChanges);

            var agentGroup = acd.tblQueue.FindByPkey(queue).GettblQueueAgentGroupMembersRows().Single().tblConfig_AgentGroupRow;
            Assert.Equal("Inbound", agentGroup.Name);
            var employees = agentGroup.GettblAgentGroupMembersRows().Select(member => member.tblConfig_AgentRow.tblEmployeeRow).ToList();
            Assert.Equal("Ada Lovelace", employees[0].FullName);
            Assert.Null(employees[1]);
            Assert.Null(acd.tblQueueGroup.FindByPkey(queue));
        }
    }
}
