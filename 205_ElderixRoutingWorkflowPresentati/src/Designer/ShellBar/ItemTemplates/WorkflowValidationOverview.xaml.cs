/*
 * Summarizes workflow validation results in two lists, errors and warnings, with counts in their
 * headers and themed icons. Setting Provider hooks the overview to the provider's ValidationItems
 * collection and to WorkflowTheme updates in its editing context, unhooking any previous provider
 * first, then fills the lists at once. Each collection change rebuilds both list sources and
 * header counts. Double-clicking an item selects its source model item in the designer and makes
 * it the root designer. ThemeContext changes read the current theme through Provider, so Provider
 * has to be set before ThemeContext.
 */
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Validation;
using System.Activities.Presentation.View;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.Theme;
using Elderix.Routing.Workflow.Presentation.Properties;

namespace Elderix.Routing.Workflow.Presentation.Designer.ShellBar.ItemTemplates
{
    /// <summary>
    /// Interaction logic for WorkflowValidationOverview.xaml
    /// </summary>
    public partial class WorkflowValidationOverview : UserControl, IThemedObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Kept in a field so the same delegate instance passed to Subscribe can later be passed to
        /// Unsubscribe; a new lambda would not match the stored one.
        /// </summary>
        SubscribeContextCallback<WorkflowTheme> sccTheme;
        public static DependencyProperty ThemeContextProperty = DependencyProperty.Register("ThemeContext", typeof(ThemeContext), typeof(WorkflowValidationOverview), new PropertyMetadata(OnThemeContextPropertyChanged));
        public static DependencyProperty ProviderProperty = DependencyProperty.Register("Provider", typeof(WorkflowValidationProvider), typeof(WorkflowValidationOverview), new PropertyMetadata(OnProviderPropertyChanged));

        public WorkflowValidationProvider Provider { get { return GetValue(ProviderProperty) as WorkflowValidationProvider; } set { SetValue(ProviderProperty, value); } }

        public WorkflowValidationOverview()
            : base()
        {
            InitializeComponent();
            // Wraps ApplyTheme so theme updates use the ThemeContext value current at call time.
            sccTheme = (theme) => { ApplyTheme(theme, ThemeContext); };
        }

        private void OnValidationItemsChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // The Where queries are lazy, so the views enumerate sender themselves; items are
            // split on IsWarning, so each item lands in exactly one of the two lists.
            ErrorsView.ItemsSource = (sender as IList<ValidationItem>).Where(vi => !vi.IsWarning);
            WarningsView.ItemsSource = (sender as IList<ValidationItem>).Where(vi => vi.IsWarning);

            // Counts come from the views' Items after the new sources are set; for example three
            // errors and one warning give headers ending in "(3)" and "(1)".
            ErrorText.Text = String.Format("{0} ({1})", Properties.Resources.WFValidation_ErrorsView, ErrorsView.Items.Count);
            WarningText.Text = String.Format("{0} ({1})", Properties.Resources.WFValidation_WarningsView, WarningsView.Items.Count);
        }

        /// <summary>
        /// Detaches from the old provider before attaching to the new one so a replaced provider no
        /// longer updates this overview or its icons.
        /// </summary>
        private static void OnProviderPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is WorkflowValidationProvider)
            {
                WorkflowValidationProvider target = e.OldValue as WorkflowValidationProvider;
                target.ValidationItems.CollectionChanged -= (sender as WorkflowValidationOverview).OnValidationItemsChanged;
                target.Context.Items.Unsubscribe<WorkflowTheme>((sender as WorkflowValidationOverview).sccTheme);
            }
            // After subscribing, the handler is called directly with null event args to show the
            // items already present, since CollectionChanged only reports later changes.
            if (e.NewValue is WorkflowValidationProvider)
            {
                WorkflowValidationProvider target = e.NewValue as WorkflowValidationProvider;
                target.ValidationItems.CollectionChanged += (sender as WorkflowValidationOverview).OnValidationItemsChanged;
                target.Context.Items.Subscribe<WorkflowTheme>((sender as WorkflowValidationOverview).sccTheme);
                (sender as WorkflowValidationOverview).OnValidationItemsChanged(target.ValidationItems, null);
            }
        }

        private static void OnThemeContextPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            // Only a non-null ThemeContext triggers repainting; the theme is read from Provider's
            // editing context, so Provider must already be set.
            if (e.NewValue is ThemeContext)
                (source as WorkflowValidationOverview).ApplyTheme((source as WorkflowValidationOverview).Provider.Context.Items.GetValue<WorkflowTheme>(), (ThemeContext)e.NewValue);
        }

        private void OnDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ListView src = sender as ListView;
            // Ignores double-clicks when no validation item is selected.
            if (src.SelectedItem is ValidationItem)
            {
                ModelItem target = (src.SelectedItem as ValidationItem).Source;
                if (target != null)
                {
                    // Setting a new Selection context item selects the model item in the designer;
                    // the view is then rooted on it so the activity behind the message is shown.
                    Provider.Context.Items.SetValue(new Selection(target));
                    Provider.Context.Services.GetService<DesignerView>().MakeRootDesigner(target);
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        #region IThemedObject Members

        public ThemeContext ThemeContext { set { SetValue(ThemeContextProperty, value); } get { return (ThemeContext)GetValue(ThemeContextProperty); } }
        public void ApplyTheme(WorkflowTheme theme, ThemeContext context)
        {
            ErrorIcon.Source = theme[ThemeDrawing.DrawingImage_Validation_Error];
            WarningIcon.Source = theme[ThemeDrawing.DrawingImage_Validation_Warning];
        }
        #endregion
    }
}
