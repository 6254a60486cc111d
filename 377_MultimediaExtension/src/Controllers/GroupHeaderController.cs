/*
 * Keeps the expanded or collapsed state of each group header in a grouped folder view, so it
 * survives reloads and regrouping. A root element reports its load to OnGroupContextLoaded, which
 * tracks its DataContext as the current context and gives each context its own set of states keyed
 * by group name. Each loaded header is bound two-way to its state. Expand, collapse and toggle
 * requests from a coordinator context are applied to that context's states. Every state change
 * rewrites the static list of expanded group names for the current view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Ignite.Extensibility.Converters;
using MultimediaExtension.ViewModels;
using jaltaRen.Framework.Common.Collections;

namespace MultimediaExtension.Controllers
{
    internal class GroupHeaderController : DependencyObject
    {
        #region Fields

        /// <summary>
        /// Keys are compared by reference, so each DataContext object gets its own set of states,
        /// kept after the context changes so they come back when it returns.
        /// </summary>
        private Dictionary<object, Dictionary<string, GroupHeaderState>> _HeaderStates = new Dictionary<object, Dictionary<string, GroupHeaderState>>();
        private object _CurrentContext;

        /// <summary>
        /// Static, so it is shared by every controller instance. Keys are the view model's Name,
        /// "_", then ParentFolderName: a Name of "Inbox" with a parent of "Mail" gives
        /// "Inbox_Mail".
        /// </summary>
        public static Dictionary<string, List<string>> mExpandedGroupList = new Dictionary<string, List<string>>();
        private string mGroupDescription = "";
        #endregion

        #region Methods

        /// <summary>
        /// Called for each group header as it loads. It returns early until a context has been
        /// registered through OnGroupContextLoaded.
        /// </summary>
        public void OnGroupSectionLoaded(object header)
        {
            if (_CurrentContext == null || !_HeaderStates.ContainsKey(_CurrentContext))
                return;

            var headerStates = _HeaderStates[_CurrentContext];
            var headerElement = header as FrameworkElement;
            var group = headerElement.DataContext as CollectionViewGroup;
            var groupName = (group.Name ?? string.Empty).ToString();
            GroupHeaderState state;

            // Any exception in this block, for example from a non-FolderContentViewModel context
            // or an empty list of group descriptions, is swallowed, so the header is still bound
            // below.
            try
            {
                var viewModel = _CurrentContext as FolderContentViewModel;
                var currentGroupDescription = viewModel.ContentView.GroupDescriptions.ToList();
                if (CollectionUtil.IsNullOrEmpty(mGroupDescription))
                {                    
                    mGroupDescription = (currentGroupDescription[0] as PropertyGroupDescription).PropertyName;
                }
                // If the first grouping property has changed since the last header load, the saved
                // expanded names belong to the old grouping. They are dropped for this view model.
                if (currentGroupDescription.Count > 0 && !mGroupDescription.Equals((currentGroupDescription[0] as PropertyGroupDescription).PropertyName))
                {

                    mGroupDescription = (currentGroupDescription[0] as PropertyGroupDescription).PropertyName;

                    if (mExpandedGroupList.ContainsKey(viewModel.Name + "_" + viewModel.ParentFolderName))
                    {
                        mExpandedGroupList.Remove(viewModel.Name + "_" + viewModel.ParentFolderName);
                    }
                }
            }
            catch
            {
            }

            // A state is created only the first time a group name appears in this context. Later
            // loads reuse the same object and point it at the new group, so existing bindings and
            // the PropertyChanged subscription stay valid.
            if (!headerStates.ContainsKey(groupName))
            {
                headerStates[groupName] = new GroupHeaderState(group, _CurrentContext as FolderContentViewModel, mExpandedGroupList);
                headerStates[groupName].PropertyChanged += OnGroupHeaderStatePropertyChanged;
            }
            else
            {
                headerStates[groupName].UpdateGroup(group, _CurrentContext as FolderContentViewModel, mExpandedGroupList);
            }

            state = headerStates[groupName];

            var isExpandBinding = new Binding("IsExpanded");
            isExpandBinding.Source = state;
            isExpandBinding.Mode = BindingMode.TwoWay;

            // Two-way, so when the user opens or closes the expander the state changes, and
            // OnGroupHeaderStatePropertyChanged then updates the coordinator and the saved list.
            BindingOperations.SetBinding(headerElement, Expander.IsExpandedProperty, isExpandBinding);

            // The count part is optional in the header template. Without it, only expansion is
            // bound.
            var countHost = headerElement.FindName("PART_NewItemCountHost") as FrameworkElement;

            if (countHost != null)
            {
                {
                    var textBinding = new Binding("NewItemCount");
                    textBinding.Source = state;
                    textBinding.Mode = BindingMode.OneWay;

                    BindingOperations.SetBinding(countHost, TextBlock.TextProperty, textBinding);
                }

                {
                    var visibilityBinding = new Binding("NewItemCount");
                    visibilityBinding.Source = state;
                    visibilityBinding.Mode = BindingMode.OneWay;
                    // FalseValue is set to 0, which maps to Hidden, so an empty count takes no
                    // visible space but keeps its layout slot.
                    visibilityBinding.Converter = new ValueToVisibilityConverter()
                    {
                        FalseValue = 0,
                        TrueResult = Visibility.Visible,
                        FalseResult = Visibility.Hidden
                    };

                    BindingOperations.SetBinding(countHost, TextBlock.VisibilityProperty, visibilityBinding);
                }
            }
        }

        /// <summary>
        /// The element stays subscribed until its Unloaded event, which removes both handlers
        /// again.
        /// </summary>
        public void OnGroupContextLoaded(FrameworkElement element)
        {
            element.DataContextChanged += OnDataContextChanged;
            element.Unloaded += OnUnloaded;
            UpdateCurrentContext(element.DataContext);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            OnGroupContextUnloaded(sender as FrameworkElement);
        }

        private void OnGroupContextUnloaded(FrameworkElement element)
        {
            element.Unloaded -= OnUnloaded;
            element.DataContextChanged -= OnDataContextChanged;
            UnregisterCoordinatorEvents(element.DataContext as IGroupHeaderCoordinator);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateCurrentContext(e.NewValue);
        }

        /// <summary>
        /// Coordinator events of the old context are detached first, so an old coordinator's
        /// ExpandAll no longer reaches this controller. A null context clears _CurrentContext, so
        /// header loads are ignored until a new context arrives.
        /// </summary>
        private void UpdateCurrentContext(object context)
        {
            if (_CurrentContext != null)
                UnregisterCoordinatorEvents(_CurrentContext as IGroupHeaderCoordinator);

            _CurrentContext = context;

            if (context == null)
                return;

            if (!_HeaderStates.ContainsKey(context))
                _HeaderStates[context] = new Dictionary<string, GroupHeaderState>();
            _CurrentContext = context;
            if (_CurrentContext != null)
                RegisterCoordinatorEvents(_CurrentContext as IGroupHeaderCoordinator);
        }

        private void RegisterCoordinatorEvents(IGroupHeaderCoordinator coordinator)
        {
            if (coordinator == null)
                return;

            coordinator.ExpandAll += OnExpandAll;
            coordinator.CollapseAll += OnCollapseAll;
            coordinator.ToggleAll += OnToggleAll;
        }

        private void UnregisterCoordinatorEvents(IGroupHeaderCoordinator coordinator)
        {
            if (coordinator == null)
                return;

            coordinator.ExpandAll -= OnExpandAll;
            coordinator.CollapseAll -= OnCollapseAll;
            coordinator.ToggleAll -= OnToggleAll;
        }

        private void OnToggleAll(object sender, EventArgs e)
        {
            // FirstOrDefault on a dictionary returns a default pair with a null Key when nothing
            // matches, so an unknown sender is ignored.
            var headerInfo = _HeaderStates.FirstOrDefault(h => h.Key == sender);

            if (headerInfo.Key == null)
                return;

            // Expands everything if at least one header is collapsed, otherwise collapses
            // everything. A context with no headers goes down the collapse path.
            if (headerInfo.Value.ToList().Any(h => h.Value.IsExpanded != true))
                OnExpandAll(sender, e);
            else
                OnCollapseAll(sender, e);
        }

        private void OnExpandAll(object sender, EventArgs e)
        {
            var headerInfo = _HeaderStates.FirstOrDefault(h => h.Key == sender);
            var coordinator = sender as IGroupHeaderCoordinator;

            if (headerInfo.Key == null)
                return;

            // Each assignment can raise PropertyChanged, which recomputes the coordinator flag and
            // saved list per header. The flag is then set explicitly afterwards.
            headerInfo.Value.ToList().ForEach(s => s.Value.IsExpanded = true);

            if (coordinator != null)
                coordinator.IsAllGroupHeadersExpanded = true;
        }

        private void OnCollapseAll(object sender, EventArgs e)
        {
            var headerInfo = _HeaderStates.FirstOrDefault(h => h.Key == sender);
            var coordinator = sender as IGroupHeaderCoordinator;

            if (headerInfo.Key == null)
                return;

            headerInfo.Value.ToList().ForEach(s => s.Value.IsExpanded = false);

            if (coordinator != null)
                coordinator.IsAllGroupHeadersExpanded = false;
        }

        /// <summary>
        /// The change is counted against the current context, not the context the sender was
        /// created for.
        /// </summary>
        private void OnGroupHeaderStatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is GroupHeaderState) || _CurrentContext == null)
                return;

            var coordinator = _CurrentContext as IGroupHeaderCoordinator;
            if (coordinator == null)
                return;

            if (!_HeaderStates.ContainsKey(coordinator))
                return;

            var headerState = _HeaderStates[coordinator];

            if (headerState == null)
                return;

            // True only when no header is collapsed. An empty set also yields true.
            coordinator.IsAllGroupHeadersExpanded = !headerState.ToList().Any(s => s.Value.IsExpanded != true);
            SaveExpandedGroups(headerState.ToList().Where(s => s.Value.IsExpanded == true).Select(x => x.Key));
        }

        /// <summary>
        /// The old entry is always removed and rewritten only when something is expanded, so a
        /// missing key means no group is expanded. For example, collapsing the last open group
        /// under "Inbox_Mail" deletes that key.
        /// </summary>
        private void SaveExpandedGroups(IEnumerable<string> expandedGroups)
        {
            FolderContentViewModel viewModel = _CurrentContext as FolderContentViewModel;

            if (mExpandedGroupList.ContainsKey(viewModel.Name + "_" + viewModel.ParentFolderName))
            {
                mExpandedGroupList.Remove(viewModel.Name + "_" + viewModel.ParentFolderName);
            }

            if (expandedGroups.ToList().Count > 0)
            {
                mExpandedGroupList[viewModel.Name + "_" + viewModel.ParentFolderName] = expandedGroups.ToList();
            }
        }

        #endregion
    }
}
