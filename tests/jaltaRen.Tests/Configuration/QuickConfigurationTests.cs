using System;
using System.Collections.Specialized;
using System.Linq;
using jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// Quick configuration (352): switch forms parsed into devices, and the form counts of a session.
    /// </summary>
    public class QuickConfigurationTests
    {
        [Fact]
        public void Trunk_under_a_repeated_group_header_joins_that_group()
        {
            var ds = new dsDevices();
            var status = ds.LookupCommitStatus.NewLookupCommitStatusRow();
            status.Pkey = 1;
            ds.LookupCommitStatus.AddLookupCommitStatusRow(status);
            var form = new StringCollection
            {
                "| Trunk Group Number: 1  Comments: Sales|",
                "| T | 101 |",
                "| Trunk Group Number: 2  Comments: Support|",
                "| T | 201 |",
                "| Trunk Group Number: 1  Comments: Sales|",
                "| T | 102 |",
            };

            new CTrunkGroupElderixForm(ds, Guid.NewGuid()).ParseForm(form);

            var sales = ds.TrunkGroup.Single(g => g.Dialable == "1");
            var trunk = ds.Trunk.Single(t => t.Dialable == "102");
            Assert.Equal(sales.Pkey, ds.TrunkGroupMembers.Single(m => m.FKTrunk == trunk.Pkey).FKGroup);
        }

        [Fact]
        public void Two_station_service_forms_leave_one_extension_device_row()
        {
            var ds = new dsDevices();

            new CExtensionElderixForm(CFormReader.eDeviceType.ExtensionStationService, ds, Guid.NewGuid());
            new CExtensionElderixForm(CFormReader.eDeviceType.ExtensionStationService, ds, Guid.NewGuid());

            Assert.Equal(1, ds.Devices.Rows.Count);
        }

        [Fact]
        public void Agent_written_last_name_comma_first_name_gets_both_names()
        {
            var ds = new dsDevices();
            var status = ds.LookupCommitStatus.NewLookupCommitStatusRow();
            status.Pkey = 1;
            ds.LookupCommitStatus.AddLookupCommitStatusRow(status);
            var form = new StringCollection
            {
                "| Group ID Number : 10   Group Name : Sales|",
                "| Group Reporting Number : 10            |",
                "|  1  |  2001  |  Smith, John  |",
            };

            new CAgentGroupElderixForm(ds, Guid.NewGuid()).ParseForm(form);

            var agent = ds.Agent.Single(a => a.Dialable == "2001");
            Assert.Equal("John", agent.FirstName);
            Assert.Equal("Smith", agent.LastName);
        }

        [Fact]
        public void Agent_group_header_on_the_last_line_ends_the_parse()
        {
            var ds = new dsDevices();
            var status = ds.LookupCommitStatus.NewLookupCommitStatusRow();
            status.Pkey = 1;
            ds.LookupCommitStatus.AddLookupCommitStatusRow(status);
            var form = new StringCollection
            {
                "| Group ID Number : 10   Group Name : Sales|",
                "| Group Reporting Number : 10            |",
                "|  1  |  2001  |  Smith, John  |",
                "| Group ID Number : 20   Group Name : Support|",
            };

            new CAgentGroupElderixForm(ds, Guid.NewGuid()).ParseForm(form);

            Assert.Equal("10", ds.AgentGroup.Single().Dialable);
        }

        [Fact]
        public void Telephone_directory_row_with_two_character_df_and_right_aligned_number_is_read()
        {
            var ds = new dsDevices();
            var form = new StringCollection
            {
                "|Name            |Df| Dialable|R|SID|Type |Location                       |",
                "|Smith, John     |D1|     2703|S|   |2TAPI|MS1           |",
            };

            new CTelDirElderixForm(ds, Guid.NewGuid()).ParseForm(form);

            Assert.Equal("2703", ds.TelDir.Single().Dialable);
        }

        [Fact]
        public void Summed_stats_keep_the_unknown_forms_of_both_sides()
        {
            var first = new CFormStats();
            first.AddUnknownFormFile("a.txt");
            var second = new CFormStats();
            second.AddUnknownFormFile("b.txt");

            var sum = first + second;

            Assert.Equal(2, sum.NumberUnknownForms);
        }
    }
}
