using System.Linq;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using Xunit;

namespace jaltaRen.Tests.Ivr
{
    /// <summary>
    /// The IVR database activity's advanced query editor (240 AdvancedVerification, which the
    /// query form shows for a free SQL statement): the settings the activity runs with are read
    /// from the statement the user writes.
    /// </summary>
    public class IvrAdvancedQueryTests
    {
        [Fact]
        public void Result_assignments_become_list_variables_and_other_call_variables_parameters()
        {
            var variables = new CallVariableCollection();
            variables.Add(new CallVariable { DisplayName = "Caller" });
            variables.Add(new CallVariable { DisplayName = "CustomerName" });

            using (var editor = new AdvancedVerification(new QuerySettings(), variables))
            {
                editor.QueryText = "SELECT @CustomerName= Name, @Unknown= Id FROM Customers WHERE Phone = '@Caller' AND Region = @Region";

                var settings = editor.GetQuerySetting();

                Assert.Equal("SELECT Name, Id FROM Customers WHERE Phone = '@Caller' AND Region = @Region", settings.SqlStatement);
                Assert.Equal(new[] { "Name" }, settings.ListVariables.Select(v => v.ColumnName));
                Assert.Equal(new[] { "@Caller" }, settings.ParameterVariables.Select(v => v.ColumnName));
            }
        }
    }
}
