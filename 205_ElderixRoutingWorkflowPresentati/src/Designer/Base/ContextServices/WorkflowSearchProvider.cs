/*
 * Runs designer-side searches over the workflow model and keeps each query's results in an
 * observable collection that bound UI can watch. The constructor subscribes to the ModelService,
 * the WorkflowShellProvider and the WorkflowTheme context item. Once the ModelService arrives,
 * model changes re-run the cached Synchronized queries that report being affected. The class also
 * acts as the "Search" shell bar item, and its popup template hands this provider to a
 * WorkflowSearchPanel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices
{



    public class WorkflowSearchProvider : global::Elderix.Routing.Workflow.Presentation.Designer.ShellBar.IShellBarItem, System.ComponentModel.INotifyPropertyChanged, global::Elderix.Routing.Workflow.Presentation.Designer.Base.Theme.IThemedObject
    {
        private System.Activities.Presentation.WorkflowDesigner mHost;
        private WorkflowTheme mTheme;
        private System.Activities.Presentation.Services.ModelService mModelService;
        private DataTemplate mShellGUITemplate;



        /// <summary>
        /// The callbacks are held in fields so that the same delegate instances used for
        /// subscribing stay referenced for the provider's lifetime.
        /// </summary>
        System.Activities.Presentation.SubscribeServiceCallback<System.Activities.Presentation.Services.ModelService> sscMS;
        System.Activities.Presentation.SubscribeServiceCallback<WorkflowShellProvider> sscWorkflowShell;
        System.Activities.Presentation.SubscribeContextCallback<WorkflowTheme> scc_Theme;

        /// <summary>
        /// Keyed by ISearchQuery, so whether two queries share a result collection depends on that
        /// type's Equals and GetHashCode.
        /// </summary>
        private Dictionary<ISearchQuery, ObservableCollection<System.Activities.Presentation.Model.ModelItem>> mSearchCache;


        public System.Activities.Presentation.WorkflowDesigner Host
        {
            get
            {
                return mHost;
            }
        }

        /// <summary>
        /// Adds an empty collection the first time a query is seen, so this never returns null.
        /// Later calls return that same instance, and a search refills it in place.
        /// </summary>
        public ObservableCollection<System.Activities.Presentation.Model.ModelItem> this[ISearchQuery query]
        {
            get
            {
                if (!mSearchCache.ContainsKey(query))
                {
                    mSearchCache.Add(query, new ObservableCollection<System.Activities.Presentation.Model.ModelItem>());
                }
                return mSearchCache[query];
            }
        }

        public WorkflowSearchProvider(System.Activities.Presentation.WorkflowDesigner host)
        {
            mHost = host;
            mSearchCache = new Dictionary<ISearchQuery, ObservableCollection<System.Activities.Presentation.Model.ModelItem>>();

            // Dynamic Subscriptions
            sscMS = Subscribe_MS;
            sscWorkflowShell = Subscribe_WorkflowShell;

            // Only stores the theme. Nothing is redrawn and no PropertyChanged is raised.
            scc_Theme = (theme) =>
            {
                ActiveTheme = theme;
            };


            // Search needs mModelService, which is only set when this ModelService callback runs.
            mHost.Context.Services.Subscribe<System.Activities.Presentation.Services.ModelService>(sscMS);
            mHost.Context.Services.Subscribe<WorkflowShellProvider>(sscWorkflowShell);

            mHost.Context.Items.Subscribe<WorkflowTheme>(scc_Theme);


            
        }

        /// <summary>
        /// Keeps the service for Search and hooks ModelChanged so that synchronized queries stay
        /// current.
        /// </summary>
        private void Subscribe_MS(System.Activities.Presentation.Services.ModelService ms)
        {
            mModelService = ms;
            mModelService.ModelChanged += new EventHandler<System.Activities.Presentation.Services.ModelChangedEventArgs>(mModelService_ModelChanged);
        }

        /// <summary>
        /// Subscribed, but takes no action when the shell provider appears.
        /// </summary>
        private void Subscribe_WorkflowShell(WorkflowShellProvider target)
        {
        }

        private void mModelService_ModelChanged(object sender, System.Activities.Presentation.Services.ModelChangedEventArgs e)
        {
            // Copies the matching keys to a list before looping, so the dictionary is not
            // enumerated while searches run. Queries of any other QueryType are left alone until
            // Search is called again.
            mSearchCache.Keys.Where(key => key.Type == QueryType.Synchronized).ToList().ForEach((query) =>
                {
                    if (query.IsAffectedBy(e))
                    {
                        // Re-runs the query from the root of the model that raised the event, not
                        // from whatever target an earlier Search used.
                        WorkflowSearchProvider.Search(this, (sender as System.Activities.Presentation.Services.ModelService).Root, query);
                    }
                });
        }


        /// <summary>
        /// Returns the cached collection for the query. Repeat calls give back the same instance
        /// with refreshed contents.
        /// </summary>
        public ObservableCollection<System.Activities.Presentation.Model.ModelItem> Search(System.Activities.Presentation.Model.ModelItem target, ISearchQuery query)
        {
            Search(this, target, query);
            return this[query];
        }

        /// <summary>
        /// With a null target the previous results stay untouched. Otherwise the collection is
        /// cleared and then refilled. Find first narrows the model items under target by
        /// IsMatchableType, and IsMatch then filters each candidate.
        /// </summary>
        private static void Search(WorkflowSearchProvider provider, System.Activities.Presentation.Model.ModelItem target, ISearchQuery query)
        {
            if (target == null)
            {
                return;
            }

            provider[query].Clear();
            foreach (System.Activities.Presentation.Model.ModelItem item in provider.mModelService.Find(target, query.Expression.IsMatchableType))
            {
                if (query.Expression.IsMatch(item))
                {
                    provider[query].Add(item);
                }
            }
        }

        #region IShellBarItem

        #region IShellBarItem Properties
        /// <summary>
        /// the word this item shows up as in the shellbar
        /// </summary>
        public string Caption
        {
            get
            {
                // Fixed label shown in the shell bar.
                return "Search";
            }
        }

        /// <summary>
        /// the mouse-over description of this shell bar item
        /// </summary>
        public string Description
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// the icon that gets presented in the shell bar
        /// </summary>
        System.Windows.Media.DrawingImage Routing.Workflow.Presentation.Designer.ShellBar.IShellBarItem.Icon
        {
            get
            {
                // This item supplies no icon.
                return null;
            }
        }

        /// <summary>
        /// the datatemplate that will contain the popup of the shell bar (typically a windows.window or custom popup)
        /// </summary>
        public DataTemplate PopupTemplate
        {
            get
            {
                // The template is built on first access and cached, so every later call returns
                // the same DataTemplate. The panel it creates gets this provider, a new
                // BasicShellQuery as its basic query and a null advanced query.
                if (mShellGUITemplate == null)
                {
                    var factory = new FrameworkElementFactory(typeof(global::Elderix.Routing.Workflow.Presentation.Designer.ShellBar.ItemTemplates.WorkflowSearchPanel));
                    factory.SetValue(global::Elderix.Routing.Workflow.Presentation.Designer.ShellBar.ItemTemplates.WorkflowSearchPanel.ProviderProperty, this);
                    factory.SetValue(global::Elderix.Routing.Workflow.Presentation.Designer.ShellBar.ItemTemplates.WorkflowSearchPanel.BasicQueryProperty, new Designer.Base.SearchQueries.BasicShellQuery());
                    factory.SetValue(global::Elderix.Routing.Workflow.Presentation.Designer.ShellBar.ItemTemplates.WorkflowSearchPanel.AdvancedQueryProperty, null);
                    mShellGUITemplate = new DataTemplate()
                    {
                        DataType = typeof(WorkflowSearchProvider),
                        VisualTree = factory
                    };
                }
                return mShellGUITemplate;
            }
        }
        #endregion

        #region INotifyPropertyChanged
        /// <summary>
        /// allows ui to know when to update
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// takes in a string representation of the property to change and notifies Observers
        /// </summary>
        /// <param name="PropertyName"></param>
        protected void NotifyPropertyChanged(string PropertyName)
        {
            // Raises the event only when at least one handler is attached.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(PropertyName));
            }
        }
        #endregion


        #endregion

        #region IThemedObject
        /// <summary>
        /// Object representing the currently active theme of the workflow shell
        /// </summary>
        public WorkflowTheme ActiveTheme
        {
            get
            {
                return mTheme;
            }
            set
            {
                // Plain assignment with no change notification. The theme subscription callback
                // sets this.
                mTheme = value;
            }
        }

        public global::Elderix.Routing.Workflow.Presentation.Designer.Base.Theme.ThemeContext ThemeContext
        {
            get
            {
                // Always reports None, and the setter below discards any value.
                return global::Elderix.Routing.Workflow.Presentation.Designer.Base.Theme.ThemeContext.None;
            }
            set
            {
                //nop
            }
        }
        /// <summary>
        /// used to apply a new theme to the WorkflowShell
        /// </summary>
        /// <param name="theme">the new theme to apply to the shell</param>
        /// <param name="context">the context to apply the theme to</param>
        public void ApplyTheme(WorkflowTheme theme, global::Elderix.Routing.Workflow.Presentation.Designer.Base.Theme.ThemeContext context)
        {
            //nop
        }

        #endregion
    }
}
