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
