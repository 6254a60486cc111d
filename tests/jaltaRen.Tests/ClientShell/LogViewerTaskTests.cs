using System;
using System.Collections;
using System.Windows.Forms;
using jaltaRen.WinForm_Applications.ClientShell;
using Microsoft.ApplicationBlocks.UIProcess;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // Plain views for the log viewer task of App.config: they only record what the task hands them.
    public class LogPageView : WindowsFormView
    {
        public TaskArgumentsHolder Arguments;

        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
            base.Initialize(args, settings);
            Arguments = args;
        }
    }

    public class LogDetailsView : LogPageView
    {
    }

    // The shell starts its log viewer as a task of its own (ShellController.ShowLogMonitor) and the
    // task's views move on through the task's LogMonitorController.
    public class LogViewerTaskTests
    {
        private static Guid StartLogViewer(Guid shellTaskId)
        {
            UIPManager.StartNavigationTask("LogViewerTask", new TaskArgumentsHolder(shellTaskId, "MainTask", null));
            foreach (Form form in System.Windows.Forms.Application.OpenForms)
            {
                LogPageView view = form as LogPageView;
                if (view != null && view.Arguments != null && view.Arguments.OriginatingTaskID == shellTaskId)
                {
                    return view.TaskId;
                }
            }
            throw new InvalidOperationException("no log view opened");
        }

        [Fact]
        public void ControllerNavigatesFromTheLogViewToTheNextOverOneState()
        {
            Guid taskId = StartLogViewer(Guid.NewGuid());
            Hashtable views = WindowsFormViewManager.GetCurrentViews(taskId);
            LogPageView first = (LogPageView)views["LogMonitor"];
            LogMonitorController controller = Assert.IsType<LogMonitorController>(first.Controller);
            Assert.True(first.Visible);
            Assert.Equal("LogMonitor", controller.State.CurrentView);

            controller.State["Filter"] = "Error";
            controller.State.NavigateValue = "details";
            controller.Navigate();

            LogDetailsView next = (LogDetailsView)WindowsFormViewManager.GetCurrentViews(taskId)["LogDetails"];
            Assert.True(next.Visible);
            Assert.True(first.IsDisposed);
            Assert.Null(WindowsFormViewManager.GetCurrentViews(taskId)["LogMonitor"]);
            Assert.Same(controller, next.Controller);
            Assert.Equal("LogDetails", next.Controller.State.CurrentView);
            Assert.Equal("Error", next.Controller.State["Filter"]);

            next.Navigator.Navigate("log");
            Assert.True(((Form)WindowsFormViewManager.GetCurrentViews(taskId)["LogMonitor"]).Visible);
            controller.CompleteTask();
            Assert.Null(WindowsFormViewManager.GetCurrentViews(taskId));
        }

        [Fact]
        public void NavigateValueWithoutTransitionFailsAndKeepsTheView()
        {
            Guid taskId = StartLogViewer(Guid.NewGuid());
            LogPageView first = (LogPageView)WindowsFormViewManager.GetCurrentViews(taskId)["LogMonitor"];

            Assert.Throws<UIPException>(() => first.Controller.Navigate("mainpage"));

            Assert.True(first.Visible);
            Assert.Equal("LogMonitor", first.Controller.State.CurrentView);
            first.Controller.CompleteTask();
        }
    }
}
