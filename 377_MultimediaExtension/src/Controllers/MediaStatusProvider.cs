/*
 * Wraps a MediaViewModel to expose its conversation state for display and sorting in the folder
 * content grid. Every property change of the view model is forwarded through PropertyChanged, and
 * a ConversationState change also raises ConversationStateString. Before that change is forwarded,
 * the grid is refiltered, its groups are re-expanded when it is grouped, and its selection is
 * reset to the selected media. CompareTo orders providers by conversation state.
 */
using Ignite.Extensibility.Models;
using Ignite.Extensibility.Utilities;
using MultimediaExtension.ViewModels;
using System;
using System.ComponentModel;
using System.Linq;

namespace MultimediaExtension.Controllers
{
    public class MediaStatusProvider : INotifyPropertyChanged, IComparable
    {
        public MediaViewModel ViewModel { get; private set; }
        public string ConversationStateString 
        {
            get
            {
                return EnumToDictionary.GetMediaMetaStateString(ViewModel.Model.ConversationState);
            }
        }

        /// <summary>
        /// Subscribes to the view model's PropertyChanged so that state changes reach the grid; a
        /// null view model throws ArgumentNullException.
        /// </summary>
        public MediaStatusProvider(MediaViewModel viewModel)
        {
            if (viewModel == null)
                throw new ArgumentNullException("viewModel");

            ViewModel = viewModel;
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ConversationState" && ViewModel.FolderContentViewModel.ContentGridView != null)
            {
                ViewModel.FolderContentViewModel.ContentGridView.Model.View.RefreshFiltering();
                if (ViewModel.FolderContentViewModel.ContentGridView.GroupedColumns.Any())
                {
                    ViewModel.FolderContentViewModel.ContentGridView.Model.Table.ExpandAllGroups();
                }
                // Refiltering may hide rows, so the selection is cleared and then restored to
                // SelectedMedia only when one is set.
                ViewModel.FolderContentViewModel.ContentGridView.SelectedItems.Clear();
                if (ViewModel.FolderContentViewModel.SelectedMedia != null)
                {
                    ViewModel.FolderContentViewModel.ContentGridView.SelectedItems.Add(
                        ViewModel.FolderContentViewModel.SelectedMedia);
                }
            }
            PropertyChanged?.Invoke(this, e);
            if (e.PropertyName == "ConversationState")
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ConversationStateString"));
        }

        /// <summary>
        /// Sorts ascending by ConversationState. If this state is 3 and the other is 1, the result
        /// is 1, so this provider sorts after the other. Any other argument type, including null,
        /// throws ArgumentException.
        /// </summary>
        public int CompareTo(Object m)
        {
            MediaStatusProvider mediaStatusProvider = m as MediaStatusProvider;
            if (mediaStatusProvider != null)
            {
                if (mediaStatusProvider.ViewModel.Model.ConversationState < ViewModel.Model.ConversationState)
                {
                    return 1;
                }
                else if (mediaStatusProvider.ViewModel.Model.ConversationState > ViewModel.Model.ConversationState)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                throw new ArgumentException("Object is not a MediaStatusProvider");
            }
        }
    }
}
