/*
 * Receives validation results through ShowValidationErrors, groups them by an ID parsed from each
 * message, and stores them as a WorkflowValidationErrors context item. OnErrorsSet is subscribed
 * to that item: it matches each ID to a model item and rebuilds ValidationItems, which drive the
 * shell bar button's icon and popup. Loading a new WorkflowDataSource resets the stored errors,
 * and a theme change refreshes the icon. Dispose removes the four subscriptions and disposes the
 * current error item, then sets Context to null.
 */
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.Validation;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.Theme;
using Elderix.Routing.Workflow.Presentation.Designer.ShellBar;
using Elderix.Routing.Workflow.Presentation.Designer.ShellBar.ItemTemplates;
using System.Runtime.InteropServices;
using Elderix.Routing.Workflow.Presentation.Designer;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices
{
    public enum ValidationButtonState
    {
        Pass,
        Error,
        Warning
    }

    /// <summary>
    /// Gets related ValidationErrorInfos for current workflow and keeps reference in ContextItem WorkflowValidationErrors.
    /// </summary>
    /// <remarks>
    /// Taken from validation example. Modified to hold error information instead of Activity instances.
    /// </remarks>
    public class WorkflowValidationProvider : IValidationErrorService, IShellBarItem, INotifyPropertyChanged, IThemedObject, IDisposable
    {
        private DataTemplate mShellGUITemplate;
        private SubscribeContextCallback<WorkflowDataSource> sscWorkflowDataSource;
        private SubscribeServiceCallback<WorkflowShellProvider> ssc_WorkflowShell;
        private SubscribeContextCallback<WorkflowValidationErrors> ssc_Errors;
        private SubscribeContextCallback<WorkflowTheme> scc_Theme;
        /// <summary>
        /// Holds one entry per distinct message per matched model item. Only OnErrorsSet rebuilds
        /// it; ShowValidationErrors clears it before replacing the context item.
        /// </summary>
        private ObservableCollection<ValidationItem> mValidationItems;

        #region Public Properties

        public ObservableCollection<ValidationItem> ValidationItems
        {
            get { return mValidationItems; }
        }

        public EditingContext Context { get; private set; }
        
        #endregion

        /// <summary>
        /// Creates a new WorkflowValidationProvider using the providered context.
        /// </summary>
        /// <param name="context"></param>
        public WorkflowValidationProvider(EditingContext context)
        {
            Context = context;
            mValidationItems = new ObservableCollection<ValidationItem>();

            sscWorkflowDataSource = new SubscribeContextCallback<WorkflowDataSource>(
                delegate( WorkflowDataSource wds )
                {
                    // Replacing the item with an empty WorkflowValidationErrors reaches
                    // OnErrorsSet through ssc_Errors, so the errors of the previously loaded
                    // workflow disappear from the list and the icon.
                    Context.Items.SetValue(new Designer.Base.ContextItems.WorkflowValidationErrors());//Clear previous workflow errors   
                });
            ssc_Errors = new SubscribeContextCallback<WorkflowValidationErrors>(OnErrorsSet);
            ssc_WorkflowShell = new SubscribeServiceCallback<WorkflowShellProvider>(Subscribe_WorkflowShell);
            // ApplyTheme does nothing here, so the useful effect is the Icon notification, which
            // makes bindings fetch the icon from the new theme.
            scc_Theme = new SubscribeContextCallback<WorkflowTheme>(delegate(WorkflowTheme theme) { ApplyTheme(theme, ThemeContext); NotifyPropertyChanged("Icon"); });

            Context.Services.Subscribe(ssc_WorkflowShell);
            Context.Items.Subscribe(sscWorkflowDataSource);
            Context.Items.Subscribe(ssc_Errors);
            Context.Items.Subscribe(scc_Theme);
        }

        private void mRegisteredDesigners_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            
        }

        private void Subscribe_WorkflowShell(WorkflowShellProvider target)
        {
            // Registers this provider as a shell bar button. WorkflowShellProvider can then make
            // it ActiveItem and show its PopupTemplate.
            target.ShellBarItems.Add(this);
        }

        private void OnErrorsSet(WorkflowValidationErrors errors)
        {
            // The list is rebuilt from scratch, so the result reflects only the errors item that
            // was just set.
            mValidationItems.Clear();
            ModelService ms = Context.Services.GetService<ModelService>();
            if (ms != null)
            {
                //Find candidates
                IEnumerable<ModelItem> candidates = ms.Find(ms.Root, typeof(IUniquelyIdentifiable));
                foreach (Guid Id in errors.IDs)
                {
                    // Matching compares string forms, so an ID stored as a Guid matches in its
                    // default format. IDs without a matching item are skipped, including the
                    // Guid.Empty group made of messages with no parsable ID.
                    ModelItem item = candidates.Where(delegate(ModelItem mi) { return mi.Properties["ID"].ComputedValue.ToString() == Id.ToString(); }).FirstOrDefault();
                    if (item != null)
                    {
                        // Errors for the same ID that share a Message collapse to the first one.
                        // For example, two identical messages on one activity produce a single
                        // ValidationItem.
                        foreach (ValidationErrorInfo info in errors[Id].GroupBy(delegate(ValidationErrorInfo e) { return e.Message; }).Select(delegate(IGrouping<string, ValidationErrorInfo> grp) { return grp.First(); }))
                        {
                            mValidationItems.Add(new ValidationItem(item, info));
                        }
                    }
                }
                // Icon is only re-notified when a ModelService exists; without one the list stays
                // empty.
                NotifyPropertyChanged("Icon");
            }
        }

        public void ShowValidationErrors(IList<ValidationErrorInfo> errors)
        {
            // Context is null after Dispose, so calls that arrive later are ignored.
            if (Context == null)
            {
                return; 
            }
            mValidationItems.Clear();
            if (errors != null && errors.Count > 0)
            {
                // Setting the item triggers OnErrorsSet, which fills ValidationItems. Errors whose
                // message has no parsable ID are grouped under Guid.Empty.
                Context.Items.SetValue(new Designer.Base.ContextItems.WorkflowValidationErrors(errors.GroupBy(vei => GetID(vei))));
                return;
            }
            // A null or empty list stores an empty item, so the icon switches to the pass drawing.
            Context.Items.SetValue(new Designer.Base.ContextItems.WorkflowValidationErrors());
            return;
        }

        /// <summary>
        /// Expects messages of the form "text\tguid", with exactly two tab-separated parts and a
        /// parsable second part. "Missing value\t" followed by a valid Guid yields that Guid. A
        /// message with no tab, or with three parts, yields Guid.Empty.
        /// </summary>
        public static Guid GetID(ValidationErrorInfo info)
        {
            if (string.IsNullOrEmpty(info.Message))
            {
                return Guid.Empty;
            }
            string[] s = info.Message.Split('\t');
            Guid id;
            if (s.Count() == 2 && Guid.TryParse(s[1], out id))
            {
                return id;
            }
            return Guid.Empty;
        }

        #region IShellBarItem

        public DrawingImage Icon
        {
            get
            {
                WorkflowTheme theme = Context.Items.GetValue<WorkflowTheme>();
                if (theme != null)
                {
                    // Errors take priority: a single non-warning item shows the error drawing even
                    // when warnings are also present. Warnings alone give the warning drawing, and
                    // an empty list gives pass. Without a theme the getter returns null.
                    if (ValidationItems.Any(vi => !vi.IsWarning))
                    { 
                        return theme[ThemeDrawing.DrawingImage_Validation_Error];
                    }
                    if (ValidationItems.Count > 0)
                    {
                        return theme[ThemeDrawing.DrawingImage_Validation_Warning];
                    }
                    return theme[ThemeDrawing.DrawingImage_Validation_Pass];
                }
                return null;
            }
        }

        public string Caption
        {
            get { return global::Elderix.Routing.Workflow.Presentation.Properties.Resources.WFValidation_ValidationButton; }
        }

        public string Description
        {
            get { return string.Empty; }
        }

        public DataTemplate PopupTemplate
        {
            get 
            {
                // The template is built on first access and then cached for the lifetime of this
                // provider.
                if (mShellGUITemplate == null)
                {
                    mShellGUITemplate = GetShellTemplate(this);
                }
                return mShellGUITemplate;
            }
        }

        /// <summary>
        /// Builds a DataTemplate whose visual tree is a single WorkflowValidationOverview, with its
        /// Provider property set to the given instance. Because each template captures one
        /// instance, it is cached per provider rather than shared.
        /// </summary>
        private static Func<WorkflowValidationProvider, DataTemplate> GetShellTemplate = delegate(WorkflowValidationProvider This)
        {            
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(WorkflowValidationOverview));
            panel.SetValue(WorkflowValidationOverview.ProviderProperty, This);
            
            DataTemplate template = new DataTemplate(typeof(WorkflowValidationProvider));
            template.VisualTree = panel;
            
            return template;
        };

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string PropertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        #endregion

        #region IThemedObject

        /// <summary>
        /// The theme context is fixed at None; assignments are discarded.
        /// </summary>
        public ThemeContext ThemeContext
        {
            get { return ThemeContext.None; }
            set { }
        }

        public void ApplyTheme(WorkflowTheme theme, ThemeContext context)
        {
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Context.Services.Unsubscribe(ssc_WorkflowShell);
            Context.Items.Unsubscribe(sscWorkflowDataSource);
            Context.Items.Unsubscribe(ssc_Errors);
            Context.Items.Unsubscribe(scc_Theme);
            // Context is cleared last because the unsubscribe calls and this dispose call still
            // need it. ShowValidationErrors checks for the resulting null.
            Context.Items.GetValue<WorkflowValidationErrors>().Dispose();
            Context = null;
        }

        #endregion
    }
}
