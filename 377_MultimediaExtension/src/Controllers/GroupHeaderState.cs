/*
 * Holds the expansion flag and item count for one group of a grouped collection view, with change
 * notification for bindings. It listens to the group's item collection so NewItemCount bindings
 * refresh when items change. Its starting IsExpanded comes from the shared list of expanded names,
 * looked up by the model's Name, "_", ParentFolderName key and matched against the group name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Data;
using Ignite.Extensibility.Models;
using MultimediaExtension.ViewModels;

namespace MultimediaExtension.Controllers
{
    internal class GroupHeaderState : ImplNotifyPropertyChanged
    {
        #region Fields

        private bool _IsExpanded;
        private CollectionViewGroup _Group;
        

        #endregion

        #region Properties

        public bool IsExpanded
        {
            get { return _IsExpanded; }
            set { SetPropertyValue(value, ref _IsExpanded, () => IsExpanded); }
        }
        public int NewItemCount
        {
            // This is the total number of items in the group, read fresh each time it is
            // requested.
            get { return _Group.Items.Count(); }
        }

        public string Name
        {
            // Uses the same null-to-empty rule as the controller's group key, so saved names match
            // the lookup here.
            get { return _Group.Name != null ? _Group.Name.ToString() : string.Empty; }
        }

        #endregion

        #region Constructor(s)

        public GroupHeaderState(CollectionViewGroup group, FolderContentViewModel model, Dictionary<string, List<string>> expandedGroupList)
        {
            _Group = group;

            var messages = _Group.Items as INotifyCollectionChanged;

            if (messages != null)
                messages.CollectionChanged += OnCollectionChanged;

            // Collapsed unless the saved list for this folder contains this group's name exactly,
            // with case-sensitive Equals.
            IsExpanded = false;
            if (expandedGroupList.ContainsKey(model.Name + "_" + model.ParentFolderName))
            {
                List<string> folderList = expandedGroupList[model.Name + "_" + model.ParentFolderName];

                if (folderList != null && folderList.Any(x => x.Equals(this.Name)))
                {
                    IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Called when a header reloads for a group name that already has a state, so bindings keep
        /// this same object.
        /// </summary>
        public void UpdateGroup(CollectionViewGroup group, FolderContentViewModel model, Dictionary<string, List<string>> expandedGroupList)
        {
            var oldMessages = _Group.Items as INotifyCollectionChanged;
            if (oldMessages != null)
                oldMessages.CollectionChanged -= OnCollectionChanged;

            _Group = group;

            // Subscribes again on each update; the previous group's subscription is removed first.
            var messages = _Group.Items as INotifyCollectionChanged;
            if (messages != null)
                messages.CollectionChanged += OnCollectionChanged;

            // If the name is found, the state is expanded and the method returns early. Any other
            // path, including a missing key or a null list, ends collapsed, overriding the
            // previous value.
            if (expandedGroupList.ContainsKey(model.Name + "_" + model.ParentFolderName))
            {
                List<string> folderList = expandedGroupList[model.Name + "_" + model.ParentFolderName];

                if (folderList != null && folderList.Any(x => x.Equals(this.Name)))
                {
                    IsExpanded = true;
                    return;
                }
            }
            IsExpanded = false;
        }

        #endregion

        #region Event Handlers

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Replace satisfies both checks, so it raises NewItemCount twice; Move raises
            // nothing.
            if (e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Reset) 
            {
                OnPropertyChanged("NewItemCount");
            }

            if (e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Add)
            {
                OnPropertyChanged("NewItemCount");
            }
        }

        #endregion
    }
}
