/*
 * A container control that shows one of three screens for a workflow and hands its EditingContext
 * to its child controls. When Context changes, the control clears the shown content, disposes the
 * old context's WorkflowDesignSurfaceService and publishes a new one that wraps this control. It
 * then gives the new context to the shell bar, popup, load screen and error screen. The value of
 * SurfaceContent selects the design, error or load screen. Dispose clears both properties, and
 * that change runs the same cleanup path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Activities.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using System.Diagnostics.CodeAnalysis;

namespace Elderix.Routing.Workflow.Presentation.Designer.Surface
{
    /// <summary>
    /// Interaction logic for WorkflowDesignSurface.xaml
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "The component is fully disposable in it's entirety.")]
    public partial class WorkflowDesignSurface : UserControl, IContextControl, IDisposable
    {
        /// <summary>
        /// Changing Context runs ContextChanged, which resets the content and rewires the child
        /// controls.
        /// </summary>
        public static DependencyProperty ContextProperty = DependencyProperty.Register("Context", typeof(EditingContext), typeof(WorkflowDesignSurface), new PropertyMetadata(new PropertyChangedCallback(ContextChanged)));
        /// <summary>
        /// Holds a WorkflowDesigner, a data source paired with an exception, or anything else,
        /// which shows the load screen.
        /// </summary>
        public static DependencyProperty SurfaceContentProperty = DependencyProperty.Register("SurfaceContent", typeof(object), typeof(WorkflowDesignSurface), new PropertyMetadata(new PropertyChangedCallback(SurfaceContentChanged)));

        public EditingContext Context
        {
            get { return (EditingContext)this.GetValue(ContextProperty); }
            set { this.SetValue(ContextProperty, value); }
        }

        public object SurfaceContent
        {
            get { return this.GetValue(SurfaceContentProperty); }
            set { this.SetValue(SurfaceContentProperty, value); }
        }

        public WorkflowDesignSurface()
        {
            InitializeComponent();
        }

        #region Private Methods

        #region Event Handlers

        private static void ContextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            WorkflowDesignSurface surface = sender as WorkflowDesignSurface;
            // Clearing the content switches to the load screen. Nulling the shell bar contexts
            // makes them unsubscribe from the old context before the new one is set.
            surface.SurfaceContent = null;
            surface.ShellBar.Context = null;
            surface.ShellBarPopup.Context = null;

            if (e.OldValue is System.Activities.Presentation.EditingContext)
            {
                // The old context's surface service is disposed before the new context gets its
                // own instance.
                WorkflowDesignSurfaceService surfaceService = (e.OldValue as EditingContext).Services.GetService<WorkflowDesignSurfaceService>();
                if (surfaceService != null)
                {
                    surfaceService.Dispose();
                }
                surface.ShellBar.SetValue(Designer.ShellBar.WorkflowShellBar.ContextProperty, null);
                surface.ShellBarPopup.SetValue(Designer.ShellBar.WorkflowShellBarPopup.ContextProperty, null);
                surface.LoadScreen.SetValue(Surface.WorkflowLoadScreen.ContextProperty, null);
                surface.ErrorScreen.SetValue(WorkflowErrorScreen.ContextProperty, null);
            }
            // Publishes a service bound to this surface, then passes the same context to all four
            // child controls.
            if (e.NewValue is System.Activities.Presentation.EditingContext)
            {
                (e.NewValue as System.Activities.Presentation.EditingContext).Services.Publish<WorkflowDesignSurfaceService>(new WorkflowDesignSurfaceService(surface));
                surface.ShellBar.SetValue(Designer.ShellBar.WorkflowShellBar.ContextProperty, e.NewValue as System.Activities.Presentation.EditingContext);
                surface.ShellBarPopup.SetValue(Designer.ShellBar.WorkflowShellBarPopup.ContextProperty, e.NewValue as System.Activities.Presentation.EditingContext);
                surface.LoadScreen.SetValue(Surface.WorkflowLoadScreen.ContextProperty, e.NewValue as System.Activities.Presentation.EditingContext);
                surface.ErrorScreen.SetValue(WorkflowErrorScreen.ContextProperty, e.NewValue as System.Activities.Presentation.EditingContext);
            }
        }

        /// <summary>
        /// Exactly one screen is left visible, and the error screen's fields are reset unless an
        /// error is being shown.
        /// </summary>
        private static void SurfaceContentChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            WorkflowDesignSurface surface = sender as WorkflowDesignSurface;
            // A WorkflowDesigner shows its View in the design area.
            if (e.NewValue is System.Activities.Presentation.WorkflowDesigner)
            {
                surface.DesignScreen.Visibility = Visibility.Visible;
                surface.LoadScreen.Visibility = Visibility.Collapsed;
                surface.ErrorScreen.Visibility = Visibility.Collapsed;
                surface.DesignSurface.Content = (e.NewValue as System.Activities.Presentation.WorkflowDesigner).View;
                surface.ErrorScreen.Error = null;
                surface.ErrorScreen.ErrorSource = null;
                return;
            }
            // Item1 is the failing data source and Item2 is the exception, and both are passed to
            // the error screen.
            if (e.NewValue is Tuple<Base.ContextItems.WorkflowDataSource, Exception>)
            {
                surface.DesignScreen.Visibility = Visibility.Collapsed;
                surface.LoadScreen.Visibility = Visibility.Collapsed;
                surface.ErrorScreen.Visibility = Visibility.Visible;
                surface.DesignSurface.Content = null;
                surface.ErrorScreen.Error = (e.NewValue as Tuple<Base.ContextItems.WorkflowDataSource, Exception>).Item2;
                surface.ErrorScreen.ErrorSource = (e.NewValue as Tuple<Base.ContextItems.WorkflowDataSource, Exception>).Item1;
                return;
            }
            // Any other value, including null, shows the load screen with empty design content.
            surface.DesignScreen.Visibility = Visibility.Collapsed;
            surface.LoadScreen.Visibility = Visibility.Visible;
            surface.ErrorScreen.Visibility = Visibility.Collapsed;
            surface.DesignSurface.Content = null;
            surface.ErrorScreen.Error = null;
            surface.ErrorScreen.ErrorSource = null;
        }

        #endregion

        #endregion

        #region Public Methods

        /// <summary>
        /// Nulling Context runs ContextChanged with the old context, which disposes its surface
        /// service and detaches the child controls.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Fully Disposable")]
        public void Dispose()
        {
            this.SurfaceContent = null;
            this.Context = null;
            this.ShellBar.Context = null;
            this.ShellBarPopup.Context = null;
        }

        #endregion
    }
}
