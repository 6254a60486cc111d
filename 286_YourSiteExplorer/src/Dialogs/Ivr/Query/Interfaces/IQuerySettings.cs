/*
 * Query setup contract that produces the SQL text and the QuerySettings object, and does a trial
 * run given a control.
 */
using System.Windows.Forms;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;

namespace YourSiteExplorer.Dialogs.Ivr.Query.Interfaces
{
    public interface IQuerySettings
    {
        string GetSqlString();
        QuerySettings GetQuerySetting();
        void TestExecute(Control control);
    }
}
