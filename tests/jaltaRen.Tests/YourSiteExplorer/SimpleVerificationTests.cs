using System.Reflection;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using Xunit;
using YourSiteExplorer.Dialogs.Ivr.Query;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The routing database activity's verification editor (286 SimpleVerification): the test query
    // it builds from the typed statement and the test value.
    public class SimpleVerificationTests
    {
        [Fact]
        public void TheTestQueryPutsTheTestValueWithItsQuoteDoubled()
        {
            var variables = new CallVariableCollection();
            variables.Add(new CallVariable { DisplayName = "Caller" });
            using (var editor = new SimpleVerification(new QuerySettings { DatabaseProvider = DatabaseProvider.EmptyDatabaseProvider }, variables))
            {
                ((TextBox)typeof(SimpleVerification).GetField("txtSqlStatement", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor)).Text = "SELECT Name FROM Customers WHERE Surname = '@Caller'";
                ((TextBox)typeof(SimpleVerification).GetField("txtTest", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor)).Text = "O'Brien";

                Assert.Equal("SELECT Name FROM Customers WHERE Surname = 'O''Brien'", editor.GetSqlString());
            }
        }
    }
}
