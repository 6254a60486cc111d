/*
 * Keeps the sort and group choices for one folder's card view and applies them to the host's
 * ContentView as sort and group descriptions. Display strings from Resources are turned into
 * binding paths through two dictionaries that are built when the option lists are filled. Simple
 * sorting uses SortOption and IsSortAscending, while advanced sorting uses four rows. Both routes
 * write the serialized rows into a static dictionary keyed by folder kind. Group choices live in a
 * second static dictionary keyed by "name_parentfolder", loaded once in the static constructor and
 * saved together with GroupHeaderController's expanded group lists.
 */
using Ignite.Extensibility.UI;
using MultimediaExtension.Controllers;
using MultimediaExtension.Models;
using MultimediaExtension.Properties;
using jaltaRen.Framework.Common.Collections;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace MultimediaExtension.ViewModels
{
    using Resources = MultimediaExtension.Properties.Resources;
	public class SortAndGroupViewModel : ViewModelBase
	{
		/// <summary>
		/// Separator entry shown in both combo lists; when it is picked, the setters put the
		/// previous value back on the next idle pass.
		/// </summary>
		private static string mComboSeparator;

		/// <summary>
		/// Sort settings shared by all instances, keyed by GetCardViewSettingsKey; each value holds
		/// rows of "option;True" or "option;False" joined by '|'.
		/// </summary>
		private static Dictionary<string, string> mCardViewSettings;

		/// <summary>
		/// Group choice per folder, shared by all instances, keyed by host Name and
		/// ParentFolderName joined with '_'.
		/// </summary>
		private static Dictionary<string, string> mCardViewGroupSettings;

		/// <summary>
		/// Maps sort display text to a binding path; filled by GetSortOptions and read by
		/// GeneratePropertyPath.
		/// </summary>
		private Dictionary<string, string> mSortByProperties;

		private Dictionary<string, string> mGroupByProperties;

		private bool mSortAscending;

		private string mGroupOption;

		private string mSortOption;

		private bool mContentHasChanged;

		/// <summary>
		/// Snapshot of each advanced row with its direction and selection; Cancel restores it, and
		/// Apply is enabled only while some row differs from it.
		/// </summary>
		private IEnumerable<KeyValuePair<AdvancedSortOptionViewModel, KeyValuePair<bool, string>>> mCachedAdvancedSortOptions;

		public FolderContentViewModel HostViewModel
		{
			get;
			private set;
		}

		public ObservableCollection<AdvancedSortOptionViewModel> AdvancedSortOptions
		{
			get;
			private set;
		}

		public ObservableCollection<string> GroupOptions
		{
			get;
			private set;
		}

		public ObservableCollection<string> SortOptions
		{
			get;
			private set;
		}

		public string GroupOption
		{
			get
			{
				return mGroupOption;
			}
			set
			{
				// Going back to no grouping also drops the remembered expanded groups for this
				// folder.
				if (value == Resources.NoGroup && GroupHeaderController.mExpandedGroupList.ContainsKey(string.Concat(HostViewModel.Name, "_", HostViewModel.ParentFolderName)))
				{
					GroupHeaderController.mExpandedGroupList.Remove(string.Concat(HostViewModel.Name, "_", HostViewModel.ParentFolderName));
				}
				if (value == mComboSeparator)
				{
					// The separator is stored first so the combo shows it, then the previous value
					// is put back when the host is idle, so the separator never stays selected.
					string current = mGroupOption;
					SetPropertyValue(value, ref mGroupOption, "GroupOption");
					Extension.ExecuteOnIdle = delegate
					{
						SetPropertyValue(current, ref mGroupOption, "GroupOption");
					};
				}
				else
				{
					SetPropertyValue(value, ref mGroupOption, "GroupOption");
					if (HostViewModel.ContentView != null)
					{
						// DeferRefresh folds the clear and the add into a single view refresh.
						using (HostViewModel.ContentView.DeferRefresh())
						{
							HostViewModel.ContentView.GroupDescriptions.Clear();
							string text = GeneratePropertyPath(value);
							// NoGroup has no path, so for it grouping is only cleared, but the
							// choice is still recorded below.
							if (!string.IsNullOrEmpty(text))
							{
								HostViewModel.ContentView.GroupDescriptions.Add(new PropertyGroupDescription(text));
							}
							UpdateCardViewGroupSettings($"{HostViewModel.Name}_{HostViewModel.ParentFolderName}", value);
						}
					}
				}
			}
		}

		public string SortOption
		{
			get
			{
				return mSortOption;
			}
			set
			{
				if (value == mComboSeparator)
				{
					string current = mSortOption;
					SetPropertyValue(value, ref mSortOption, "SortOption");
					Extension.ExecuteOnIdle = delegate
					{
						SetPropertyValue(current, ref mSortOption, "SortOption");
					};
				}
				else
				{
					// Any choice other than Custom rewrites the advanced rows so row 0 mirrors the
					// simple sort with the current direction, and the other rows end up cleared.
					if (value != Resources.Custom)
					{
						AdvancedSortOptions.ToList().ForEach(delegate(AdvancedSortOptionViewModel vm)
						{
							vm.ClearOption();
						});
						AdvancedSortOptions.First().SelectedOption = value;
						AdvancedSortOptions.First().IsAscending = IsSortAscending;
					}
					SetPropertyValue(value, ref mSortOption, "SortOption");
					// Custom leaves the view's sort alone; UpdateAdvancedSorting sets Custom
					// itself after it builds the multi-column sort.
					if (SortOption != Resources.Custom)
					{
						UpdateSimpleSorting();
					}
				}
			}
		}

		public bool IsSortAscending
		{
			get
			{
				return mSortAscending;
			}
			set
			{
				// Keeps row 0's direction in step with the simple sort whenever the sort is not
				// Custom.
				if (SortOption != Resources.Custom)
				{
					AdvancedSortOptions.First().IsAscending = value;
				}
				SetPropertyValue(value, ref mSortAscending, "IsSortAscending");
				if (SortOption != Resources.Custom)
				{
					UpdateSimpleSorting();
				}
			}
		}

		public List<IContentAction> AdvancedSortActions
		{
			get;
			private set;
		}

		public IContentAction ApplyAdvancedSortAction
		{
			get;
			private set;
		}

		public IContentAction CancelAdvancedSortAction
		{
			get;
			private set;
		}

		public IContentAction ClearAdvancedSortAction
		{
			get;
			private set;
		}

		public IContentAction DefaultAdvancedSortAction
		{
			get;
			private set;
		}

		public bool AdvancedSortContentHasChanged
		{
			get
			{
				return mContentHasChanged;
			}
			set
			{
				SetPropertyValue(value, ref mContentHasChanged, "AdvancedSortContentHasChanged");
			}
		}

		static SortAndGroupViewModel()
		{
			// Runs once per type before first use, so group settings are read from the profile
			// once per process through Extension.Instance.
			mComboSeparator = "------";
			mCardViewSettings = new Dictionary<string, string>();
			mCardViewGroupSettings = new Dictionary<string, string>();
			RestoreCardViewGroupProfileSettings();
		}

		public SortAndGroupViewModel(FolderContentViewModel hostViewModel)
			: base(false)
		{
			mSortAscending = true;
			HostViewModel = hostViewModel;
			mSortOption = Resources.NoSort;
			if (hostViewModel.ContentType == FolderContentViewModel.FolderContentType.ActiveCallsAndEmails || hostViewModel.ContentType == FolderContentViewModel.FolderContentType.Unified || hostViewModel.ContentType == FolderContentViewModel.FolderContentType.Reporting)
			{
				// This default holds only until RestoreCardViewProfileSettings at the end of the
				// constructor applies any saved sort.
				mSortOption = Resources.TimeOfferedToSystem;
			}
			// Opening or closing the overlay recomputes whether Apply is enabled.
			HostViewModel.PropertyChanged += delegate(object o, PropertyChangedEventArgs a)
			{
				if (a.PropertyName == "ShowAdvancedSortOverlay")
				{
					UpdateAdvancedSortOptionState();
				}
			};
			// Fixed entries come first, then the separator, then the property names sorted by
			// display text.
			GroupOptions = new ObservableCollection<string> { Resources.NoGroup, mComboSeparator };
			SortOptions = new ObservableCollection<string> { Resources.NoSort, Resources.Custom, mComboSeparator };
			// Fills mGroupByProperties and mSortByProperties; this has to happen before
			// GroupOption is set below, because its setter resolves paths through both.
			GetGroupOptions().ForEach(delegate(string o)
			{
				GroupOptions.Add(o);
			});
			GetSortOptions().ForEach(delegate(string o)
			{
				SortOptions.Add(o);
			});
			// Advanced rows offer only real properties, without NoSort, Custom or the separator.
			List<string> options = SortOptions.ToList();
			options.Remove(Resources.NoSort);
			options.Remove(Resources.Custom);
			options.Remove(mComboSeparator);
			string cardViewGroupSettings = GetCardViewGroupSettings($"{hostViewModel.Name}_{hostViewModel.ParentFolderName}");
			// A saved group goes through the setter so the view is grouped; NoGroup is stored
			// directly, which skips the setter's view update and its removal of expanded groups.
			if (cardViewGroupSettings != Resources.NoGroup)
			{
				GroupOption = cardViewGroupSettings;
			}
			else
			{
				mGroupOption = cardViewGroupSettings;
			}
			AdvancedSortOptions = new ObservableCollection<AdvancedSortOptionViewModel>
			{
				new AdvancedSortOptionViewModel(Resources.SortItemsBy, options),
				new AdvancedSortOptionViewModel(Resources.ThenBy, options),
				new AdvancedSortOptionViewModel(Resources.ThenBy, options),
				new AdvancedSortOptionViewModel(Resources.ThenBy, options)
			};
			// Any change in a row recomputes whether Apply is enabled.
			AdvancedSortOptions.ToList().ForEach(delegate(AdvancedSortOptionViewModel vm)
			{
				vm.PropertyChanged += delegate
				{
					UpdateAdvancedSortOptionState();
				};
			});
			// Apply starts out disabled because mContentHasChanged is still false here;
			// UpdateAdvancedSortOptionState later finds it by its title and updates it.
			AdvancedSortCommandItem advancedSortCommandItem = new AdvancedSortCommandItem(ActionName.ApplyAdvancedSort, ApplyAdvancedSortOptions);
			advancedSortCommandItem.Title = Resources.Apply;
			advancedSortCommandItem.Enabled = AdvancedSortContentHasChanged;
			ApplyAdvancedSortAction = advancedSortCommandItem;
			AdvancedSortCommandItem advancedSortCommandItem2 = new AdvancedSortCommandItem(ActionName.CancelAdvancedSort, CancelAdvancedSortOptions);
			advancedSortCommandItem2.Title = Resources.Close;
			advancedSortCommandItem2.Enabled = true;
			CancelAdvancedSortAction = advancedSortCommandItem2;
			AdvancedSortCommandItem advancedSortCommandItem3 = new AdvancedSortCommandItem(ActionName.ClearAdvancedSort, ClearAdvancedSortOptions);
			advancedSortCommandItem3.Title = Resources.Clear;
			advancedSortCommandItem3.Enabled = true;
			ClearAdvancedSortAction = advancedSortCommandItem3;
			AdvancedSortCommandItem advancedSortCommandItem4 = new AdvancedSortCommandItem(ActionName.DefaultAdvancedSort, ResetAdvancedSortOptions);
			advancedSortCommandItem4.Title = Resources.Defaults;
			advancedSortCommandItem4.Enabled = true;
			DefaultAdvancedSortAction = advancedSortCommandItem4;
			AdvancedSortActions = new List<IContentAction> { DefaultAdvancedSortAction, ClearAdvancedSortAction, ApplyAdvancedSortAction, CancelAdvancedSortAction };
			// Runs last because restoring needs the rows, and ResetAdvancedSortOptions checks
			// AdvancedSortActions.
			RestoreCardViewProfileSettings();
		}

		public void RestoreAdvancedSortOptionState(string settings)
		{
			// An empty string means nothing was saved, so the folder's default sort is used.
			if (string.IsNullOrEmpty(settings))
			{
				ResetAdvancedSortOptions(null);
				return;
			}
			// Trimming stray '|' at either end stops empty entries from using up rows.
			settings = settings.Trim('|');
			if (!AdvancedSortOptions.IsNullOrEmpty() && AdvancedSortOptions.Count == 4)
			{
				int optionIndex = 0;
				List<string> entries = settings.Split('|').ToList();
				// All rows are cleared first, so rows with no entry stay clear; for example,
				// "A;True|B;False" fills rows 0 and 1 and leaves rows 2 and 3 clear.
				AdvancedSortOptions.ToList().ForEach(delegate(AdvancedSortOptionViewModel option)
				{
					option.ClearOption();
				});
				entries.ForEach(delegate(string option)
				{
					List<string> list = option.Split(';').ToList();
					if (!list.IsNullOrEmpty())
					{
						AdvancedSortOptions[optionIndex].SelectedOption = list[0];
						bool result = true;
						// If the flag can't be parsed, the row keeps the direction ClearOption
						// left it with.
						if (bool.TryParse(list[1], out result))
						{
							AdvancedSortOptions[optionIndex].IsAscending = result;
						}
						optionIndex++;
					}
				});
				// Passing null applies the sort without closing the overlay.
				ApplyAdvancedSortOptions(null);
			}
		}

		public void RestorePreviousState()
		{
			// The key for this folder kind must already be in mCardViewSettings, or the indexer
			// throws KeyNotFoundException.
			RestoreAdvancedSortOptionState(mCardViewSettings[GetCardViewSettingsKey()]);
		}

		private void ApplyAdvancedSortOptions(IContentAction contentAction)
		{
			// The snapshot is taken first, so the applied rows become the state that Cancel
			// returns to.
			CacheAdvancedSortOptionState();
			UpdateAdvancedSorting();
			// A null action comes from code paths such as restoring; only a button press closes
			// the overlay.
			if (contentAction != null)
			{
				CloseAdvancedSortView();
			}
		}

		private void CancelAdvancedSortOptions(IContentAction contentAction)
		{
			// Rows go back to the last snapshot and the view is sorted again from them.
			RestoreAdvancedSortCache();
			UpdateAdvancedSorting();
			if (contentAction != null)
			{
				CloseAdvancedSortView();
			}
		}

		private void ClearAdvancedSortOptions(IContentAction contentAction)
		{
			AdvancedSortOptions.ToList().ForEach(delegate(AdvancedSortOptionViewModel vm)
			{
				vm.ClearOption();
			});
			// Apply's state is worked out against the previous snapshot before the cleared rows
			// become the snapshot; the view's sort doesn't change until Apply.
			UpdateAdvancedSortOptionState();
			CacheAdvancedSortOptionState();
		}

		private void ResetAdvancedSortOptions(IContentAction contentAction)
		{
			if (AdvancedSortOptions != null && AdvancedSortActions.Count > 2)
			{
				// Non-search folders default to Position ascending in row 0 with row 1 cleared;
				// rows 2 and 3 are left as they are.
				if (!HostViewModel.IsSearchFolder)
				{
					AdvancedSortOptions[0].SelectedOption = Resources.Position;
					AdvancedSortOptions[0].IsAscending = true;
					AdvancedSortOptions[1].ClearOption();
					CacheAdvancedSortOptionState();
					UpdateAdvancedSortOptionState();
					UpdateAdvancedSorting();
				}
				else
				{
					// Search folders have no Position option, so all rows are cleared and the
					// current simple sort is applied again.
					AdvancedSortOptions.ToList().ForEach(delegate(AdvancedSortOptionViewModel vm)
					{
						vm.ClearOption();
					});
					CacheAdvancedSortOptionState();
					UpdateSimpleSorting();
				}
			}
		}

		public void UpdateSimpleSorting()
		{
			// With no view there is nothing to sort, and nothing is recorded either.
			if (HostViewModel.ContentView == null)
			{
				return;
			}
			using (HostViewModel.ContentView.DeferRefresh())
			{
				HostViewModel.ContentView.SortDescriptions.Clear();
				string propertyName = GeneratePropertyPath(SortOption);
				// NoSort and Custom have no path, so for them the view ends up unsorted.
				if (!string.IsNullOrEmpty(propertyName))
				{
					HostViewModel.ContentView.SortDescriptions.Add(new SortDescription(propertyName, IsSortAscending ? ListSortDirection.Ascending : ListSortDirection.Descending));
				}
				// Records the rows, not SortOption, so after a simple choice row 0 carries it, for
				// example "A;False" followed by the cleared rows.
				UpdateCardViewSortSettings(SerializeCardViewSettings());
			}
		}

		public void UpdateAdvancedSorting()
		{
			// The number of rows that are set picks the route: none gives NoSort, one gives a
			// simple sort, and two or more give Custom.
			if (AdvancedSortOptions.ToList().All((AdvancedSortOptionViewModel vm) => vm.IsClear))
			{
				SortOption = Resources.NoSort;
			}
			else if (AdvancedSortOptions.Count((AdvancedSortOptionViewModel vm) => !vm.IsClear) == 1)
			{
				// Direction is set before the option, because the SortOption setter copies
				// IsSortAscending into row 0 and would otherwise overwrite the row's direction.
				IsSortAscending = AdvancedSortOptions.First().IsAscending;
				SortOption = AdvancedSortOptions.First().SelectedOption;
			}
			else if (HostViewModel.ContentView != null)
			{
				// Set before the descriptions are built; the Custom branch of the setter doesn't
				// touch rows or the view.
				SortOption = Resources.Custom;
				using (HostViewModel.ContentView.DeferRefresh())
				{
					HostViewModel.ContentView.SortDescriptions.Clear();
					AdvancedSortOptions.ToList().ForEach(delegate(AdvancedSortOptionViewModel vm)
					{
						if (!vm.IsClear)
						{
							string propertyName = GeneratePropertyPath(vm.SelectedOption);
							// Rows whose option has no path are skipped, so the remaining rows
							// still sort in row order.
							if (!string.IsNullOrEmpty(propertyName))
							{
								HostViewModel.ContentView.SortDescriptions.Add(new SortDescription(propertyName, (!vm.IsAscending) ? ListSortDirection.Descending : ListSortDirection.Ascending));
							}
						}
					});
				}
			}
			// Stored in every branch, including when no view exists.
			UpdateCardViewSortSettings(SerializeCardViewSettings());
		}

		public void ValidateAdvancedSortOptionChange(object optionViewModel)
		{
			AdvancedSortOptionViewModel advancedSortOptionViewModel = optionViewModel as AdvancedSortOptionViewModel;
			// Clearing a row also clears the row right after it, so set rows stay together at the
			// top; for example, clearing row 1 clears row 2, and the last row has no row after it.
			if (advancedSortOptionViewModel != null && advancedSortOptionViewModel.IsClear && advancedSortOptionViewModel != AdvancedSortOptions.Last())
			{
				int num = AdvancedSortOptions.IndexOf(advancedSortOptionViewModel) + 1;
				if (!AdvancedSortOptions[num].IsClear)
				{
					AdvancedSortOptions[num].ClearOption();
				}
			}
		}

		private void CacheAdvancedSortOptionState()
		{
			// ToList evaluates the Select now, so the snapshot holds the values as they are at
			// this moment and not when it is read later.
			mCachedAdvancedSortOptions = AdvancedSortOptions.ToList().Select((AdvancedSortOptionViewModel vm) => new KeyValuePair<AdvancedSortOptionViewModel, KeyValuePair<bool, string>>(vm, new KeyValuePair<bool, string>(vm.IsAscending, vm.SelectedOption))).ToList();
		}

		public void RestoreAdvancedSortCache()
		{
			// Does nothing before the first snapshot exists.
			if (mCachedAdvancedSortOptions != null)
			{
				mCachedAdvancedSortOptions.ToList().ForEach(delegate(KeyValuePair<AdvancedSortOptionViewModel, KeyValuePair<bool, string>> item)
				{
					item.Key.IsAscending = item.Value.Key;
					item.Key.SelectedOption = item.Value.Value;
				});
			}
		}

		private void UpdateAdvancedSortOptionState()
		{
			// With no snapshot, the rows count as changed, so Apply is enabled.
			if (!mCachedAdvancedSortOptions.IsNullOrEmpty())
			{
				AdvancedSortContentHasChanged = mCachedAdvancedSortOptions.Any((KeyValuePair<AdvancedSortOptionViewModel, KeyValuePair<bool, string>> item) => item.Key.IsDifferentFrom(item.Value.Key, item.Value.Value));
			}
			else
			{
				AdvancedSortContentHasChanged = true;
			}
			// Apply is looked up by its title, which is Resources.Apply as set in the constructor.
			IContentAction contentAction = AdvancedSortActions.FirstOrDefault((IContentAction a) => a.Title == Resources.Apply);
			if (contentAction != null)
			{
				contentAction.Enabled = AdvancedSortContentHasChanged;
			}
		}

		public override List<string> GetAutoUpdatePropertyNames()
		{
			// No properties are listed for automatic updates.
			return new List<string>();
		}

		private List<string> GetSortOptions()
		{
			mSortByProperties = new Dictionary<string, string>();
			// These five entries are shared by every folder kind and match the group entries.
			mSortByProperties[Resources.MediaType] = "Model.MediaType";
			mSortByProperties[Resources.QueueName] = "Model.QueueName";
			mSortByProperties[Resources.QueueReporting] = "Model.QueueReporting";
			mSortByProperties[Resources.FromName] = "Model.FromName";
			mSortByProperties[Resources.FromAddress] = "Model.FromAddress";
			// Folder kinds are checked in this order, so a folder flagged as several kinds gets
			// the first matching set.
			if (HostViewModel.IsACDFolder)
			{
				mSortByProperties[Resources.TimeOfferedToSystem] = "Model.TimeOfferedToSystem";
				mSortByProperties[Resources.DurationInSystem] = "Model.DurationInSystem";
				mSortByProperties[Resources.TimeOfferedToQueue] = "Model.TimeOfferedToQueue";
				mSortByProperties[Resources.DurationInQueue] = "Model.DurationInQueue";
				mSortByProperties[Resources.TimeOfferedToAgent] = "Model.TimeOfferedToAgent";
				mSortByProperties[Resources.DurationWithAgent] = "Model.DurationWithAgent";
				mSortByProperties[Resources.TimeOfLastAgentResponse] = "Model.TimeOfLastAgentResponse";
				// Paths without the "Model." prefix resolve against the item itself rather than
				// its Model.
				mSortByProperties[Resources.DurationSinceLastCustomerResponse] = "AutoDurationSinceLastCustomerResponse";
				mSortByProperties[Resources.ServiceLevelCountDown] = "AutoServiceLevelCountDown";
				mSortByProperties[Resources.TransferCount] = "Model.TransferCount";
			}
			else if (HostViewModel.IsIVQFolder || HostViewModel.IsUnifiedFolder || HostViewModel.IsReportingFolder)
			{
				mSortByProperties[Resources.TimeOfferedToSystem] = "Model.TimeOfferedToSystem";
				mSortByProperties[Resources.DurationInSystem] = "Model.DurationInSystem";
				mSortByProperties[Resources.DurationInQueue] = "Model.DurationInQueue";
				mSortByProperties[Resources.ServiceLevelCountDown] = "AutoServiceLevelCountDown";
				// Display text and path can differ: QueueHops sorts by the transfer count.
				mSortByProperties[Resources.QueueHops] = "Model.TransferCount";
				mSortByProperties[Resources.Position] = "Model.PositionInQueue";
			}
			else if (HostViewModel.IsSearchFolder)
			{
				// In search folders, the time-offered-to-system label sorts by the time offered to
				// the agent.
				mSortByProperties[Resources.TimeOfferedToSystem] = "Model.TimeOfferedToAgent";
				mSortByProperties[Resources.AgentName] = "Model.AgentName";
				mSortByProperties[Resources.CaseId] = "Model.CaseId";
				mSortByProperties[Resources.TicketId] = "Model.TicketId";
			}
			// Sorted by display text so the combo lists options alphabetically.
			return mSortByProperties.Keys.OrderBy(key => key).ToList();
		}

		private string SerializeCardViewSettings()
		{
			string settings = "";
			// Each row appends "option;True" or "option;False" and then '|'; four rows give three
			// separators once the trailing one is trimmed.
			AdvancedSortOptions.ToList().ForEach(delegate(AdvancedSortOptionViewModel option)
			{
				settings = settings + option.SelectedOption + ";" + option.IsAscending;
				settings += "|";
			});
			settings = settings.Trim('|');
			return settings;
		}

		private string GeneratePropertyPath(string propertyName)
		{
			// Sort paths are checked first; the five shared names map to the same path in both
			// dictionaries.
			if (mSortByProperties.ContainsKey(propertyName))
			{
				return mSortByProperties[propertyName];
			}
			if (mGroupByProperties.ContainsKey(propertyName))
			{
				return mGroupByProperties[propertyName];
			}
			// An empty path tells callers to add no description.
			return "";
		}

		private void CloseAdvancedSortView()
		{
			// The flag is set before the overlay is hidden, so it is already true when the
			// property change is raised.
			HostViewModel.CloseAdvancedSortAsAResultOfAction = true;
			HostViewModel.ShowAdvancedSortOverlay = false;
		}

		public void SaveCardViewProfileSettings()
		{
			// Writes every folder-kind entry to the profile under its own key.
			mCardViewSettings.ForEach(delegate(KeyValuePair<string, string> item)
			{
				Extension.Instance.ExtensionHost.StoreProfileData(item.Key, item.Value);
			});
		}

		public void RestoreCardViewProfileSettings(bool fullReset = false)
		{
			if (fullReset)
			{
				// A full reset forgets cached entries so they are read from the profile again.
				mCardViewSettings.Clear();
			}

			if (Extension.Instance != null)
			{
				// Only missing keys are loaded, so values already in memory take precedence over
				// the profile.
				if (!mCardViewSettings.ContainsKey("ivq_cardview_settings"))
				{
					string data = "";
					Extension.Instance.ExtensionHost.LoadProfileData("ivq_cardview_settings", out data);
					string[] array = data.Split('|');
					// A saved ivq sort whose first entry contains NoSort has that entry text
					// replaced with TimeOfferedToSystem descending; for example, "X;True|..."
					// becomes "TimeOfferedToSystem;False|...", with the label taken from
					// Resources.
					if (array.Length != 0 && array[0].Contains(Resources.NoSort))
					{
						data = data.Replace(array[0], Resources.TimeOfferedToSystem + ";False");
					}
					mCardViewSettings["ivq_cardview_settings"] = data;
				}
				if (!mCardViewSettings.ContainsKey("acd_cardview_settings"))
				{
					string data2 = "";
					Extension.Instance.ExtensionHost.LoadProfileData("acd_cardview_settings", out data2);
					mCardViewSettings["acd_cardview_settings"] = data2;
				}
				if (!mCardViewSettings.ContainsKey("search_cardview_settings"))
				{
					string data3 = "";
					Extension.Instance.ExtensionHost.LoadProfileData("search_cardview_settings", out data3);
					mCardViewSettings["search_cardview_settings"] = data3;
				}
			}
			string text = "";
			string cardViewSettingsKey = GetCardViewSettingsKey();
			// Folders of none of the listed kinds have an empty key and fall back to the defaults.
			if (!mCardViewSettings.IsNullOrEmpty() && !cardViewSettingsKey.IsNullOrEmpty() && mCardViewSettings.ContainsKey(cardViewSettingsKey))
			{
				text = mCardViewSettings[cardViewSettingsKey];
				RestoreAdvancedSortOptionState(text);
			}
			else
			{
				ResetAdvancedSortOptions(null);
			}
		}

		public void UpdateCardViewSortSettings(string settings)
		{
			// Kept in memory only; SaveCardViewProfileSettings writes it to the profile.
			mCardViewSettings[GetCardViewSettingsKey()] = settings;
		}

		private string GetCardViewSettingsKey()
		{
			// ACD is checked first, the same order GetSortOptions uses.
			if (HostViewModel.IsACDFolder)
			{
				return "acd_cardview_settings";
			}
			if (HostViewModel.IsIVQFolder || HostViewModel.IsUnifiedFolder || HostViewModel.IsReportingFolder)
			{
				return "ivq_cardview_settings";
			}
			if (HostViewModel.IsSearchFolder)
			{
				return "search_cardview_settings";
			}
			return "";
		}

		/// <summary>
		/// Group options are fewer than sort options: the shared five, plus case id in search
		/// folders.
		/// </summary>
		private List<string> GetGroupOptions()
		{
			mGroupByProperties = new Dictionary<string, string>();
			mGroupByProperties[Resources.MediaType] = "Model.MediaType";
			mGroupByProperties[Resources.QueueName] = "Model.QueueName";
			mGroupByProperties[Resources.QueueReporting] = "Model.QueueReporting";
			mGroupByProperties[Resources.FromName] = "Model.FromName";
			mGroupByProperties[Resources.FromAddress] = "Model.FromAddress";
			if (HostViewModel.IsSearchFolder)
			{
				mGroupByProperties[Resources.CaseId] = "Model.CaseId";
			}
			return mGroupByProperties.Keys.OrderBy(key => key).ToList();
		}

		/// <summary>
		/// Drops saved grouping and expanded state for queues and queue groups that no longer exist
		/// for this employee. Names are compared without case, using the text before the folder
		/// suffix of the key.
		/// </summary>
		private static void FilterGroupSettings()
		{
			// Unified and non-unified queue groups are merged into one list for the second pass.
			IList<jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase> queues = Extension.Instance.EmployeeAssistant.Queues.ToSafeList();
			IList<jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroup> list = Extension.Instance.EmployeeAssistant.UnifiedQueueGroups.ToSafeList();
			IList<jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroup> nonUnifiedQueueGroups = Extension.Instance.EmployeeAssistant.NonUnifiedQueueGroups.ToSafeList();
			CollectionUtil.AddAll(list, nonUnifiedQueueGroups);
			// For keys that contain "_Queue_", the text before the last occurrence is compared
			// with queue names; for example, "Billing_Queue_Inbox" is checked against "Billing".
			foreach (string item in mCardViewGroupSettings.Keys.Where((string x) => x.Contains("_Queue_")).ToList())
			{
				string name = item.Substring(0, item.LastIndexOf("_Queue_"));
				if (!queues.Any((jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase x) => x.Name.ToLower().Equals(name.ToLower())))
				{
					GroupHeaderController.mExpandedGroupList.Remove(item);
					mCardViewGroupSettings.Remove(item);
				}
			}
			// Keys ending in '_' come from an empty parent folder name; the text without that '_'
			// is compared with queue group names.
			foreach (string item2 in mCardViewGroupSettings.Keys.Where((string x) => x.EndsWith("_")).ToList())
			{
				string name = item2.Substring(0, item2.Length - 1);
				if (!list.Any((jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroup x) => x.Name.ToLower().Equals(name.ToLower())))
				{
					GroupHeaderController.mExpandedGroupList.Remove(item2);
					mCardViewGroupSettings.Remove(item2);
				}
			}
		}

		public static void SaveCardViewGroupProfileSettings()
		{
			try
			{
				// Stale entries are dropped first so they are not written back.
				FilterGroupSettings();
				string text = "";
				foreach (KeyValuePair<string, string> mCardViewGroupSetting in mCardViewGroupSettings)
				{
					// Format is "key;value|" for each entry, the same format
					// RestoreCardViewGroupProfileSettings splits on.
					text = text + mCardViewGroupSetting.Key + ";" + mCardViewGroupSetting.Value + "|";
				}
				Extension.Instance.ExtensionHost.StoreProfileData("cardview_group_settings", text);
				text = "";
				foreach (KeyValuePair<string, List<string>> mExpandedGroup in GroupHeaderController.mExpandedGroupList)
				{
					// Format is "key;item*item|" for each expanded group list; the trailing '*' is
					// trimmed before the '|' is added.
					text = text + mExpandedGroup.Key + ";";
					foreach (string item in mExpandedGroup.Value)
					{
						text = text + item + "*";
					}
					if (text.EndsWith("*"))
					{
						text = text.TrimEnd('*');
					}
					text += "|";
				}
				Extension.Instance.ExtensionHost.StoreProfileData("cardview_group_expanded_settings", text);
			}
			catch
			{
			}
		}

		public static void RestoreCardViewGroupProfileSettings()
		{
			try
			{
				string data = "";
				// Parts that don't split into exactly two pieces are skipped, such as the empty
				// piece after the final '|' or a value that contains ';'.
				Extension.Instance.ExtensionHost.LoadProfileData("cardview_group_settings", out data);
				if (!data.IsNullOrEmpty())
				{
					string[] array = data.Split('|');
					foreach (string text in array)
					{
						string[] array2 = text.Split(';');
						if (array2.Length == 2)
						{
							mCardViewGroupSettings[array2[0]] = array2[1];
						}
					}
				}
				data = "";
				Extension.Instance.ExtensionHost.LoadProfileData("cardview_group_expanded_settings", out data);
				if (!data.IsNullOrEmpty())
				{
					string[] array3 = data.Split('|');
					foreach (string text2 in array3)
					{
						string[] array2 = text2.Split(';');
						if (array2.Length == 2)
						{
							// Expanded items come back as a list split on '*'.
							GroupHeaderController.mExpandedGroupList.Add(array2[0], array2[1].Split('*').ToList());
						}
					}
				}
			}
			catch
			{
			}
		}

		public string GetCardViewGroupSettings(string key)
		{
			// Missing or empty entries both read as NoGroup.
			string result = Resources.NoGroup;
			if (mCardViewGroupSettings.ContainsKey(key))
			{
				string text = mCardViewGroupSettings[key];
				if (!text.IsNullOrEmpty())
				{
					result = text;
				}
			}
			return result;
		}

		public void UpdateCardViewGroupSettings(string key, string settings)
		{
			// Kept in memory only; SaveCardViewGroupProfileSettings writes it to the profile.
			mCardViewGroupSettings[key] = settings;
		}
	}
}
