using System;
using System.Collections;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jaltaRen.WinForm_Applications.ClientShell;
using Microsoft.ApplicationBlocks.UIProcess;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A plain view that the log viewer task of App.config moves on to from the shell's LogMonitor.
    public class LogDetailsView : WindowsFormView
    {
    }

    // The shell starts its log viewer as a task of its own (ShellController.ShowLogMonitor) and the
    // task's views move on through the task's LogMonitorController.
    public class LogViewerTaskTests
    {
        private static LogMonitor StartLogViewer()
        {
            LogMonitor[] before = System.Windows.Forms.Application.OpenForms.OfType<LogMonitor>().ToArray();
            // Web parts that other tests run in this process let Mono's System.Web put its configuration
            // system in the host's place; the shell reads its task from its own App.config, as a client does.
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object hostConfigSystem = configSystem.GetValue(null);
            if (hostConfigSystem.GetType().Name == "HttpConfigurationSystem")
                configSystem.SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            try
            {
                UIPManager.StartNavigationTask("LogViewerTask", new TaskArgumentsHolder(Guid.NewGuid(), "MainTask", null));
            }
            finally
            {
                configSystem.SetValue(null, hostConfigSystem);
            }
            return System.Windows.Forms.Application.OpenForms.OfType<LogMonitor>().Single(lView => !before.Contains(lView));
        }

        [Fact]
        public void ControllerNavigatesFromTheLogMonitorToTheNextViewOverOneState()
        {
            LogMonitor monitor = StartLogViewer();
            Guid taskId = monitor.TaskId;
            LogMonitorController controller = Assert.IsType<LogMonitorController>(monitor.Controller);
            Assert.Same(monitor, WindowsFormViewManager.GetCurrentViews(taskId)["LogMonitor"]);
            Assert.Equal("LogMonitor", controller.State.CurrentView);
            Assert.NotEqual(string.Empty, monitor.Controls[0].Text);

            controller.State["Filter"] = "Error";
            controller.State.NavigateValue = "details";
            controller.Navigate();

            LogDetailsView next = (LogDetailsView)WindowsFormViewManager.GetCurrentViews(taskId)["LogDetails"];
            Assert.True(next.Visible);
            Assert.True(monitor.IsDisposed);
            Assert.Null(WindowsFormViewManager.GetCurrentViews(taskId)["LogMonitor"]);
            Assert.Same(controller, next.Controller);
            Assert.Equal("LogDetails", next.Controller.State.CurrentView);
            Assert.Equal("Error", next.Controller.State["Filter"]);

            next.Navigator.Navigate("log");
            Assert.IsType<LogMonitor>(WindowsFormViewManager.GetCurrentViews(taskId)["LogMonitor"]);
            controller.CompleteTask();
            Assert.Null(WindowsFormViewManager.GetCurrentViews(taskId));
        }

        [Fact]
        public void NavigateValueWithoutTransitionFailsAndKeepsTheView()
        {
            LogMonitor monitor = StartLogViewer();

            Assert.Throws<UIPException>(() => monitor.Controller.Navigate("mainpage"));

            Assert.True(monitor.Visible);
            Assert.Equal("LogMonitor", monitor.Controller.State.CurrentView);
            monitor.Controller.CompleteTask();
        }
    }
}
