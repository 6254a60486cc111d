using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;
using YourSiteExplorer.Pages;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // Employee quick setup warns when the agent and extension reporting numbers it will create
    // overlap: numbers run from the start up to start + step * (count - 1), so ranges that only
    // touch past their last number raise no warning.
    public class EmployeeQuickSetupPageTests
    {
        [Fact]
        public void ExtensionsStartingAfterTheLastAgentRaiseNoOverlapWarning()
        {
            var page = (EmployeeQuickSetupPage)FormatterServices.GetUninitializedObject(typeof(EmployeeQuickSetupPage));
            GC.SuppressFinalize(page);
            Set(page, "chkCreateAgent", new CheckBox { Checked = true });
            Set(page, "chkCreateExtension", new CheckBox { Checked = true });
            Set(page, "txtStart", new Syncfusion.Windows.Forms.Tools.IntegerTextBox { Text = "1" });
            Set(page, "txtEnd", new Syncfusion.Windows.Forms.Tools.IntegerTextBox { Text = "5" });
            // Five agents 100..104 and five extensions 105..109.
            Set(page, "numStartAgtID", new Syncfusion.Windows.Forms.Tools.NumericUpDownExt { Maximum = 10000M, Value = 100M });
            Set(page, "numIncAgtID", new Syncfusion.Windows.Forms.Tools.NumericUpDownExt { Value = 1M });
            Set(page, "numStartExtID", new Syncfusion.Windows.Forms.Tools.NumericUpDownExt { Maximum = 10000M, Value = 105M });
            Set(page, "numIncrExtID", new Syncfusion.Windows.Forms.Tools.NumericUpDownExt { Value = 1M });

            var warning = typeof(EmployeeQuickSetupPage).GetMethod("CheckValidationRules", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(page, new object[] { new Control() });

            Assert.Null(warning);
        }

        private static void Set(EmployeeQuickSetupPage page, string field, object value)
        {
            for (var type = typeof(EmployeeQuickSetupPage); type != null; type = type.BaseType)
            {
                var info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    info.SetValue(page, value);
                    return;
                }
            }
            Assert.True(false, field);
        }
    }
}
