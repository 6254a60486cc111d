/*
 * Shows the shell provider's active item in a popup host and collapses the control whenever there
 * is no active item. Setting Context subscribes to the WorkflowShellProvider service of that
 * editing context; once the service is available, the host's content and template are bound
 * one-way to the provider's ActiveItem and ActiveItemTemplate, and visibility follows ActiveItem
 * through PropertyChanged. Replacing Context clears the bindings, handler and subscription tied to
 * the old one.
 */
using System;
using System.Activities.Presentation;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;

namespace Elderix.Routing.Workflow.Presentation.Designer.ShellBar
{
    /// <summary>
    /// Interaction logic for WorkflowShellBarPopup.xaml
    /// </summary>
    public partial class WorkflowShellBarPopup : UserControl
    {
        public static DependencyProperty ContextProperty = DependencyProperty.Register("Context", typeof(EditingContext), typeof(WorkflowShellBarPopup), new PropertyMetadata(OnContextPropertyChanged));
        /// <summary>
        /// Kept as a field so the same delegate can be handed to Unsubscribe when the context
        /// changes.
        /// </summary>
        SubscribeServiceCallback<WorkflowShellProvider> ssc_WorkflowShell;
        public EditingContext Context { set { SetValue(ContextProperty, value); } get { return (EditingContext)GetValue(ContextProperty); } }

        public WorkflowShellBarPopup()
            : base()
        {
            InitializeComponent();
            ssc_WorkflowShell = Subscribe_WorkflowShell;
        }

        private void Subscribe_WorkflowShell(WorkflowShellProvider target)
        {
            PopupHost.SetBinding(ContentControl.ContentProperty, new Binding("ActiveItem") { Source = target, Mode = BindingMode.OneWay });
            PopupHost.SetBinding(ContentControl.ContentTemplateProperty, new Binding("ActiveItemTemplate") { Source = target, Mode = BindingMode.OneWay });
            target.PropertyChanged += target_PropertyChanged;
            // Runs the handler once so visibility matches the current ActiveItem right away rather
            // than after the next change.
            target_PropertyChanged(target, new PropertyChangedEventArgs("ActiveItem"));
        }

        void target_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ActiveItem")
            {
                // Collapsed, unlike Hidden, also frees the layout space the popup would take.
                if ((sender as WorkflowShellProvider).ActiveItem != null)
                    Visibility = Visibility.Visible;
                else Visibility = Visibility.Collapsed;
            }
        }

        private static void OnContextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            WorkflowShellBarPopup src = sender as WorkflowShellBarPopup;
            if (e.OldValue is EditingContext)
            {
                // The old bindings point at the old provider and are removed before a new
                // subscription binds the host again.
                BindingOperations.ClearAllBindings(src.PopupHost);
                WorkflowShellProvider oldShell = (e.OldValue as EditingContext).Services.GetService<WorkflowShellProvider>();
                if (oldShell != null) oldShell.PropertyChanged -= src.target_PropertyChanged;
                (e.OldValue as EditingContext).Services.Unsubscribe<WorkflowShellProvider>((sender as WorkflowShellBarPopup).ssc_WorkflowShell);
            }
            if (e.NewValue is EditingContext)
            {
                (e.NewValue as EditingContext).Services.Subscribe<WorkflowShellProvider>((sender as WorkflowShellBarPopup).ssc_WorkflowShell);
            }
        }
    }
}
