/*
 * Declares the contract a query-settings control implements: produce a SQL string, produce a
 * QuerySettings object, and run a test execution against a given Windows Forms control.
 */
using System.Windows.Forms;
using QuerySettings = global::Elderix.Routing.Workflow.Activities.Inbound.Arguments.QuerySettings;

namespace jaltaRen.Ivr.Workflow.Activities.Controls.Interfaces
{
        #region IQuerySettings

        public interface IQuerySettings
        {
            string GetSqlString();
            QuerySettings GetQuerySetting();
            void TestExecute(Control control);
        }

        #endregion IQuerySettings

}
