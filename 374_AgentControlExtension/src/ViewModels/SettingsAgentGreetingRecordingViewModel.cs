/*
 * Represents one greeting recording in the agent greeting settings, or the special entry used to
 * add a new one, and drives recording, renaming, playback, applying, deleting and marking as
 * default. Recording and playback go through the multimedia feature's MultimediaViewModel. Renames
 * run as a CSLA data portal command, and apply, delete and make-default are handed to the owning
 * SettingsAgentGreetingViewModel. Stored names end in ".wav" and are shown without it. Renaming
 * takes two steps: RequestRename saves the stored name and exposes the bare name for editing, then
 * RenameRecording or CancelRenameRecording ends the edit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Text.RegularExpressions;

using AgentControlExtension.Properties;

using Csla;

using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;

using MultimediaExtension.ViewModels;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;

namespace AgentControlExtension.ViewModels
{
    using Resources = AgentControlExtension.Properties.Resources;
	internal class SettingsAgentGreetingRecordingViewModel : ViewModelBase
	{
		/// <summary>
		/// Holds the stored name, with ".wav", while a rename is being edited; it is emptied once
		/// the rename ends.
		/// </summary>
		private string mOriginalRenameName;
		private string mName;
		private bool mIsDefaultRecording;
		private bool mIsAddingRecording;
		private bool mIsRenamingRecording;
		private bool mIsAddNewRecording;
		private bool mIsEnabled;

		private readonly SettingsAgentGreetingViewModel mSettingsAgentGreetingViewModel;


		/// <summary>
		/// During a rename, Name holds the text being edited, so CurrentName keeps reporting the
		/// stored name that other entries and the queues still refer to.
		/// </summary>
		public string CurrentName => IsRenamingRecording ? mOriginalRenameName : mName;

		public string Name
		{
			get { return mName; }
			set
			{
				SetPropertyValue(value, ref mName);
				OnPropertyChanged(nameof(DisplayName));
				OnPropertyChanged(nameof(CurrentName));
			}
		}

		/// <summary>
		/// The add-new entry shows its text as is; other entries drop four characters, so
		/// "hello.wav" is shown as "hello". During a rename this still shows the original name.
		/// </summary>
		public string DisplayName => IsAddNewRecording ? CurrentName : CurrentName.Substring(0, CurrentName.Length - 4);

		public bool IsDefaultRecording
		{
			get => mIsDefaultRecording;
			set => SetPropertyValue(value, ref mIsDefaultRecording);
		}

		/// <summary>
		/// The add-new entry never counts as the default, even if its text happens to match.
		/// </summary>
		public bool IsCurrentDefault => mSettingsAgentGreetingViewModel.DefaultRecording.CurrentName == CurrentName && !IsAddNewRecording;

		public bool IsAddNewRecording
		{
			get => mIsAddNewRecording;
			set => SetPropertyValue(value, ref mIsAddNewRecording);
		}
		public bool IsAddingRecording
		{
			get => mIsAddingRecording;
			set => SetPropertyValue(value, ref mIsAddingRecording);
		}

		public bool IsRenamingRecording
		{
			get => mIsRenamingRecording;
			set => SetPropertyValue(value, ref mIsRenamingRecording);
		}

		public bool IsEnabled
		{
			get => mIsEnabled;
			set => SetPropertyValue(value, ref mIsEnabled);
		}

		public SettingsAgentGreetingRecordingViewModel(SettingsAgentGreetingViewModel settingsAgentGreetingViewModel, string name, bool isDefaultRecording = false, bool isAddNewRecording = false) : base(false)
		{
			mSettingsAgentGreetingViewModel = settingsAgentGreetingViewModel;
			Name = name;
			IsDefaultRecording = isDefaultRecording;
			IsAddNewRecording = isAddNewRecording;
			// Read once at construction, so an entry is disabled if the employee was on a call
			// when it was created.
			IsEnabled = !settingsAgentGreetingViewModel.IsEmployeeOnCall;
		}

		/// <summary>
		/// On the add-new entry this only opens name entry with an empty name; on an existing entry
		/// it requests a new recording under the current Name.
		/// </summary>
		public void RecordRecording()
		{
			if (IsAddNewRecording)
			{
				IsAddingRecording = true;
				Name = string.Empty;
			}
			else
			{
				RequestRecording(Name);
			}
		}

		public void CancelRenameRecording()
		{
			if (IsRenamingRecording)
			{
				IsRenamingRecording = false;
				IsAddingRecording = false;
				Name = mOriginalRenameName;
				mOriginalRenameName = string.Empty;
			}
		}

		public void CancelRequestRecording()
		{
			IsAddingRecording = false;
			Name = Resources.AddNewRecording;
		}

		/// <summary>
		/// The checks run in order, and each failure shows a popup and returns: workflow validated,
		/// valid file name, then uniqueness, which applies only to new recordings. Uniqueness is
		/// computed early but used last.
		/// </summary>
		public void RequestRecording(string recordingName)
		{
			bool isValidFileName = IsValidFilename(recordingName);
			bool isUnusedFileName = IsFilenameUnique(recordingName);

			if (!mSettingsAgentGreetingViewModel.AgentGreetingWorkflowValidated)
			{
				mSettingsAgentGreetingViewModel.NotificationPopupText = Resources.AgentGreetingWorkflowNotValidated;
				mSettingsAgentGreetingViewModel.ShowNotificationPopup = true;
				return;
			}

			if (!isValidFileName)
			{
				mSettingsAgentGreetingViewModel.NotificationPopupText = Resources.InvalidRecordingFilename;
				mSettingsAgentGreetingViewModel.ShowNotificationPopup = true;
				return;
			}

			if (IsAddNewRecording && !isUnusedFileName)
			{
				mSettingsAgentGreetingViewModel.NotificationPopupText = Resources.RecordingFilenameMustBeUnique;
				mSettingsAgentGreetingViewModel.ShowNotificationPopup = true;
				return;
			}

			if (IsAddNewRecording)
			{
				// Puts the add-new entry back to its placeholder label before the request is sent.
				Name = Resources.AddNewRecording;
			}

			IFeature multimediaFeature = Extension.Instance.ExtensionHost.GetMultimediaFeature();
			if (multimediaFeature != null)
			{
				if (multimediaFeature.DashboardViewModels.FirstOrDefault(vm => vm is MultimediaViewModel) is MultimediaViewModel multimediaViewModel)
				{
					try
					{
						if (IsAddNewRecording)
						{
							if(IsDefaultRecording)
							{
								// Stored lowercased with ".wav", so "Hello" becomes "hello.wav",
								// which matches the form used in LastRequestedRecordings.
								mSettingsAgentGreetingViewModel.LastRequestedDefaultRecording = $"{recordingName.ToLower()}.wav";
							}

							// While the name is in this list, IsFilenameUnique rejects it, so the
							// same new name cannot be requested again before it is removed.
							if (!mSettingsAgentGreetingViewModel.LastRequestedRecordings.Contains($"{recordingName.ToLower()}.wav"))
							{
								mSettingsAgentGreetingViewModel.LastRequestedRecordings.Add($"{recordingName.ToLower()}.wav");								
								// Each timer fires one minute after its own add and removes the
								// first entry. Entries are added in order, so the oldest one goes
								// first.
								Observable.Timer(new TimeSpan(0, 0, 1, 0)).Subscribe(_ =>
								{
									Extension.ExecuteOnUIThread = () =>
									{
										// Guards against an already empty list before RemoveAt.
										if(mSettingsAgentGreetingViewModel.LastRequestedRecordings.Any())
										{
											mSettingsAgentGreetingViewModel.LastRequestedRecordings.RemoveAt(0);
										}
									};
								});
							}							
						}

						// If this call throws, the error is only logged, and the input mode and
						// popup below are skipped; with no multimedia feature or
						// MultimediaViewModel, nothing happens at all.
						multimediaViewModel.RequestAgentGreeting(recordingName, IsDefaultRecording);

						IsAddingRecording = false;
						mSettingsAgentGreetingViewModel.NotificationPopupText = Resources.AgentGreetingCallIncoming;
						mSettingsAgentGreetingViewModel.ShowNotificationPopup = true;
					}
					catch (Exception e)
					{
						Logger.Log(this, Level.Error, "Error requesting agent greeting {0}: {1}", recordingName, e);
					}
				}
			}
		}

		/// <summary>
		/// Ignored for the add-new entry. IsRenamingRecording is set before the stored name is
		/// saved, so CurrentName below returns "hello.wav" and Name becomes "hello" for editing.
		/// </summary>
		public void RequestRename()
		{
			if(!IsAddNewRecording)
			{
				IsRenamingRecording = true;
				IsAddingRecording = true;
				mOriginalRenameName = Name;
				Name = CurrentName.Substring(0, CurrentName.Length - 4); 
			}
		}

		/// <summary>
		/// Validates the bare edited name. The uniqueness check also compares against this entry's
		/// own display name, which is still the original, so renaming "hello" to "Hello" is
		/// rejected.
		/// </summary>
		public void RenameRecording()
		{
			bool isValidFileName = IsValidFilename(Name);
			bool isUnusedFileName = IsFilenameUnique(Name);

			if (!isValidFileName)
			{
				mSettingsAgentGreetingViewModel.NotificationPopupText = Resources.InvalidRecordingFilename;
				mSettingsAgentGreetingViewModel.ShowNotificationPopup = true;
				return;
			}

			if (!isUnusedFileName)
			{
				mSettingsAgentGreetingViewModel.NotificationPopupText = Resources.RecordingFilenameMustBeUnique;
				mSettingsAgentGreetingViewModel.ShowNotificationPopup = true;
				return;
			}

			try
			{
				// The old name is passed as stored; the new one gets ".wav" appended.
				DataPortal.Execute(new AgentGreetingRenameDataCommand(Extension.Instance.EmployeeAssistant.Employee.ID, mOriginalRenameName, $"{Name}.wav"));

				IsRenamingRecording = false;
				IsAddingRecording = false;
				// Both flags are already cleared, so CurrentName now returns the new stored name,
				// for example "greet.wav".
				Name = Name = $"{Name}.wav";

				if(mSettingsAgentGreetingViewModel != null)
				{
					// Updates the default both when this entry is the default entry and when the
					// parent's default recording carries the old name.
					if(IsDefaultRecording || mSettingsAgentGreetingViewModel.DefaultRecording.CurrentName == mOriginalRenameName)
					{
						mSettingsAgentGreetingViewModel.DefaultRecording.Name = Name;
						mSettingsAgentGreetingViewModel.EmployeeGreetingModel.DefaultGreeting = Name;
					}

					// Propagates the new name to every other entry in the collection that still
					// carries the old stored name.
					mSettingsAgentGreetingViewModel.RecordingsCollection.Where(r => r.CurrentName == mOriginalRenameName).ForEach(e => e.Name = Name);

					if (mSettingsAgentGreetingViewModel.EmployeeGreetingModel.Greetings.Contains(mOriginalRenameName))
					{
						mSettingsAgentGreetingViewModel.EmployeeGreetingModel.Greetings.Remove(mOriginalRenameName);
						mSettingsAgentGreetingViewModel.EmployeeGreetingModel.Greetings.Add(Name);
					}

					mSettingsAgentGreetingViewModel.EmployeeGreetingModel.QueueGreetings.Where(r => r.Name == mOriginalRenameName).ForEach(e => e.Name = Name);

					// Queue rows whose recording now reports the new name refresh their displayed
					// name.
					mSettingsAgentGreetingViewModel.QueuesCollection.Where(q => q.RecordingName == CurrentName).ToList().ForEach(q => q.UpdateDisplayName());

					Logger.Log(this, Level.Info, "Successfully renamed agent greeting {0} to {1}", mOriginalRenameName, Name);
				}
				else
				{
					Logger.Log(this, Level.Error, "SettingsAgentGreetingViewModel was null during rename of {0} to {1}", mOriginalRenameName, Name);
				}
			}
			catch (Exception e)
			{
				// On failure, the entry leaves rename mode and gets its stored name back.
				Logger.Log(this, Level.Error, "Error renaming agent greeting {0} to {1}: {2}", mOriginalRenameName, Name + ".wav", e);
				IsRenamingRecording = false;
				IsAddingRecording = false;
				Name = mOriginalRenameName;
			}

			// Runs on success and on failure, so no stale original name is left for the next
			// rename.
			mOriginalRenameName = string.Empty;
		}

		/// <summary>
		/// Plays CurrentName for this employee, site and language; nothing happens when no
		/// multimedia feature or MultimediaViewModel is found.
		/// </summary>
		public void PlayRecording()
		{
			Guid EmployeeID = Extension.Instance.EmployeeAssistant.Employee.ID;
			string employeeLanguageCode = Utility.getLanguageCodeForID(Extension.Instance.EmployeeAssistant.Employee.Language);
			string siteKey = Extension.Instance.EmployeeAssistant.SiteKey.ToString();
			
			IFeature multimediaFeature = Extension.Instance.ExtensionHost.GetMultimediaFeature();
			if (multimediaFeature != null)
			{
				if (multimediaFeature.DashboardViewModels.FirstOrDefault(vm => vm is MultimediaViewModel) is MultimediaViewModel multimediaViewModel)
				{
					multimediaViewModel.PlayAgentGreeting(EmployeeID.ToString(), siteKey, employeeLanguageCode, CurrentName);
				}
			}
		}

		public void ApplyRecording()
		{
			mSettingsAgentGreetingViewModel.ApplyRecording(this);
		}

		public void ConfirmDeleteRecording()
		{
			mSettingsAgentGreetingViewModel.ConfirmDeleteRecording(this);
		}

		public void MakeDefault()
		{
			mSettingsAgentGreetingViewModel.MakeDefault(this);
		}

		public override List<string> GetAutoUpdatePropertyNames()
		{
			return null;
		}

		/// <summary>
		/// Rejects an empty name and any name containing characters that are invalid in file names.
		/// When a voice media server of type MediaServerIPPBX exists, the name must also come back
		/// unchanged from PromptRecording.GetASCIIFilename.
		/// </summary>
		private bool IsValidFilename(string fileName)
		{
			if (fileName.Length == 0)
			{
				return false;
			}

			// Builds a single character class from all the escaped invalid file name characters.
			var regex = new Regex($"[{Regex.Escape(new string(Path.GetInvalidFileNameChars()))}]");
			if (Extension.Instance.EnterpriseAssistant.GetVoiceMediaServers().Any(vms => vms.MediaServerType == NodeTypes.MediaServerIPPBX))
			{
				string asciiName = PromptRecording.GetASCIIFilename(fileName);

				return !regex.IsMatch(fileName) && fileName == asciiName; // make sure the filename doesn't get modified
			}

			return !regex.IsMatch(fileName);
		}

		/// <summary>
		/// Rejects names that are still pending from a recent request, then compares
		/// case-insensitively with the display names of every real recording, so "Hello" clashes
		/// with an existing "hello.wav".
		/// </summary>
		private bool IsFilenameUnique(string fileName)
		{
			if(mSettingsAgentGreetingViewModel.LastRequestedRecordings.Contains($"{fileName.ToLower()}.wav"))
			{
				return false;
			}

			return !mSettingsAgentGreetingViewModel.RecordingsCollection.ToList().Where(r => !r.IsAddNewRecording).Any(r => r.DisplayName.ToLower() == fileName.ToLower());
		}
	}
}
