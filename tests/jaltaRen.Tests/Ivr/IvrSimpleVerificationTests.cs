using System.Reflection;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using Xunit;

namespace jaltaRen.Tests.Ivr
{
    /// <summary>
    /// The IVR database activity's verification editor (240 SimpleVerification): the test query it
    /// builds from the typed statement and the test value.
    /// </summary>
    public class IvrSimpleVerificationTests
    {
        private static void Type(SimpleVerification editor, string field, string text)
        {
            var box = (TextBox)typeof(SimpleVerification).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
            box.Text = text;
        }

        private static SimpleVerification Editor(params string[] variableNames)
        {
            var variables = new CallVariableCollection();
            foreach (var name in variableNames)
            {
                variables.Add(new CallVariable { DisplayName = name });
            }
            return new SimpleVerification(new QuerySettings(), variables);
        }

        [Fact]
        public void The_test_query_drops_the_result_assignment_and_puts_the_quoted_test_value_for_a_call_variable()
        {
            using (var editor = Editor("Caller"))
            {
                Type(editor, "txtSqlStatement", "SELECT @Result= Name FROM Customers WHERE Phone = '@Caller'");
                Type(editor, "txtTest", "O'Brien");

                Assert.Equal("SELECT Name FROM Customers WHERE Phone = 'O''Brien'", editor.GetSqlString());
            }
        }

        [Fact]
        public void A_parameter_that_names_no_call_variable_stays_in_the_test_query()
        {
            using (var editor = Editor("Caller"))
            {
                Type(editor, "txtSqlStatement", "SELECT Name FROM Customers WHERE Id = @Id");
                Type(editor, "txtTest", "42");

                Assert.Equal("SELECT Name FROM Customers WHERE Id = @Id", editor.GetSqlString());
            }
        }
    }
}
