/*
 * Wraps one queue as a row in the agent greeting settings and pairs it with a recording view
 * model; a null recording means the queue uses the default greeting. The row forwards the queue's
 * Name and Reporting changes as its own notifications. When the row is checked, it asks the owning
 * settings view model to re-read ShowApply. The constructor subscribes to the queue's
 * PropertyChanged, and RemoveEventHandlers undoes that subscription when a row is discarded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using AgentControlExtension.Properties;

using Ignite.Extensibility.UI;

using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;

namespace AgentControlExtension.ViewModels
{
    using Resources = AgentControlExtension.Properties.Resources;
	internal class SettingsAgentGreetingQueueViewModel : ViewModelBase
	{
		private SettingsAgentGreetingViewModel mSettingsAgentGreetingViewModel;
		private QueueBase mQueue;
		private SettingsAgentGreetingRecordingViewModel mRecording;
		private bool mIsChecked;

		public string QueueName => mQueue.Name;
		public Guid QueueId => mQueue.ID;
		public string QueueReporting => mQueue.Reporting;
		
		public string RecordingName => UsingDefault ? Resources.DefaultRecording : Recording.CurrentName;
		/// <summary>
		/// Drops the last four characters, the ".wav" suffix the recording names carry, so
		/// "welcome.wav" is shown as "welcome".
		/// </summary>
		public string DisplayRecordingName => UsingDefault ? Resources.DefaultRecording : Recording.CurrentName.Substring(0, Recording.CurrentName.Length - 4);

		public SettingsAgentGreetingRecordingViewModel Recording
		{
			get { return mRecording; }
			set
			{
				// The three dependent properties are computed from Recording, so each one is
				// raised explicitly after it changes.
				SetPropertyValue(value, ref mRecording);
				OnPropertyChanged(nameof(RecordingName));
				OnPropertyChanged(nameof(DisplayRecordingName));
				OnPropertyChanged(nameof(UsingDefault));
			}
		}

		public bool UsingDefault => Recording == null;

		public bool IsChecked
		{
			get { return mIsChecked; }
			set
			{
				SetPropertyValue(value, ref mIsChecked);
				// The check state lives on this row, but ShowApply belongs to the owner, so the
				// owner is notified directly.
				mSettingsAgentGreetingViewModel.OnPropertyChanged(nameof(SettingsAgentGreetingViewModel.ShowApply));
			}
		}

		/// <summary>
		/// A queue row with no greeting yet; ResyncEmployeeGreetingModel sets its recording.
		/// </summary>
		internal SettingsAgentGreetingQueueViewModel(SettingsAgentGreetingViewModel settingsAgentGreetingTabViewModel, QueueBase queue) : this(settingsAgentGreetingTabViewModel, queue, null)
		{
		}

		internal SettingsAgentGreetingQueueViewModel(SettingsAgentGreetingViewModel settingsAgentGreetingTabViewModel, QueueBase queue, SettingsAgentGreetingRecordingViewModel recording) : base(false)
		{
			mSettingsAgentGreetingViewModel = settingsAgentGreetingTabViewModel;
			mQueue = queue;
			// Assigning through the property raises the notifications for the derived names and
			// for UsingDefault.
			Recording = recording;

			mQueue.PropertyChanged += mQueue_PropertyChanged;
		}

		/// <summary>
		/// Renaming a recording calls this on the rows that use it, because DisplayRecordingName is
		/// derived from the recording's name and is not raised by the recording itself.
		/// </summary>
		public void UpdateDisplayName()
		{
			OnPropertyChanged(nameof(DisplayRecordingName));
		}

		public void RemoveEventHandlers()
		{
			mQueue.PropertyChanged -= mQueue_PropertyChanged;
		}

		public void UseDefault()
		{
			mSettingsAgentGreetingViewModel.UseDefault(this);
		}

		public override List<string> GetAutoUpdatePropertyNames()
		{
			return null;
		}

		/// <summary>
		/// Maps the queue's property names to this row's matching properties; other queue changes
		/// are ignored.
		/// </summary>
		private void mQueue_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(mQueue.Name))
			{
				OnPropertyChanged(nameof(QueueName));
			}
			else if (e.PropertyName == nameof(mQueue.Reporting))
			{
				OnPropertyChanged(nameof(QueueReporting));
			}
		}
	}
}
