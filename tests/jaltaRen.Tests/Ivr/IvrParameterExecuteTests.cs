using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Common;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using Xunit;

namespace jaltaRen.Tests.Ivr
{
    /// <summary>
    /// The IVR database step's parameter form (240 ParameterExecute): the parameters its load
    /// builds from a text statement, with no server.
    /// </summary>
    public class IvrParameterExecuteTests
    {
        [Fact]
        public void Loading_a_text_statement_gives_a_row_per_placeholder_and_one_mapping_per_name_keeping_its_dial_pad_setting()
        {
            var settings = new QuerySettings
            {
                DBCommandType = System.Data.CommandType.Text,
                SqlStatement = "SELECT Name FROM Customers WHERE Phone = @Phone OR Mobile = @Phone OR Id = @Id"
            };
            settings.ParameterVariables.Add(new VariableColumnMapping { ColumnName = "@Phone", UseDialPadCompare = true });

            using (var form = new ParameterExecute(settings, new CallVariableCollection()))
            {
                var panel = (Panel)typeof(ParameterExecute).GetField("pnlSimple", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                typeof(Form).GetMethod("OnLoad", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });

                // The load's worker ends, on the form's thread, by taking its loading panel off the form.
                var clock = Stopwatch.StartNew();
                while (panel.Controls.Count > 1 && clock.Elapsed < TimeSpan.FromSeconds(20))
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.Equal(1, panel.Controls.Count);

                Assert.Equal(new[] { "@Phone", "@Phone", "@Id" }, form.m_dtParameters.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Parameter"]));
                Assert.Equal(new[] { "@Phone:True", "@Id:False" }, settings.ParameterVariables.Select(m => m.ColumnName + ":" + m.UseDialPadCompare));
            }
        }
    }
}
