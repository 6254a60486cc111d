/*
 * Wraps one agent as a checkable sidebar popover item and tracks its committed presence
 * (IsPresent) against a pending user choice (UserSelected), with IsChanged true while they differ.
 * Setting IsPresent while no choice is pending moves UserSelected along with it. ApplyChange
 * commits the pending choice and Reset discards it.
 */
using System.Collections.Generic;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;
using static Ignite.Extensibility.UI.UniversalResources;

namespace AgentControlExtension.ViewModels
{
    internal class AgentControlViewModel : ViewModelBase, ISidebarPopoverItem
    {
        public IEmployeeAssistant EmployeeAssistant { get; private set; }
        public Agent Agent { get; private set; }

        public SystemMediaType MediaType
        {
            get
            {
                // With no agent the medium is -1 cast to the enum, so Name shows that number.
                if (Agent == null)
                {
                    return (SystemMediaType)(-1);
                }
                return Agent.MediaServerType.ToSystemMediaType();
            }
        }
        public string Name => MediaType.ToString();
        public string GlyphData => UniversalResources.MediaGlyphData(MediaType);
        public bool IsCheckable { get; private set; }

        private bool mIsEnabled;
        public bool IsEnabled
        {
            get => mIsEnabled;
            set => SetPropertyValue(value, ref mIsEnabled, nameof(IsEnabled));
        }

        private bool mIsVisible;
        public bool IsVisible
        {
            get => mIsVisible;
            set => SetPropertyValue(value, ref mIsVisible, nameof(IsVisible));
        }
        private bool mUserSelected;
        public bool UserSelected
        {
            get => mUserSelected;
            // IsChanged is derived from this field, so it is announced too.
            set => SetPropertyValue(value, ref mUserSelected, nameof(UserSelected), nameof(IsChanged));
        }

        private bool mIsPresent;
        public bool IsPresent
        {
            get => mIsPresent;
            set
            {
                // IsChanged is read before the write. If no choice was pending, UserSelected
                // follows so IsChanged stays false. Example: IsPresent false and UserSelected true
                // (pending), then IsPresent set true: wasChanged is true, UserSelected stays true,
                // and IsChanged becomes false.
                bool wasChanged = IsChanged;
                SetPropertyValue(value, ref mIsPresent, nameof(IsPresent), nameof(IsChanged));
                if (!wasChanged)
                {
                    this.UserSelected = this.IsPresent;
                }
            }
        }
        public bool IsChanged => IsPresent != UserSelected;

        public AgentControlViewModel(Agent agent, IEmployeeAssistant assistant)
            :base(false)
        {
            this.EmployeeAssistant = assistant;
            this.Agent = agent;
            this.IsCheckable = true;
            this.IsVisible = true;
            this.IsEnabled = true;
        }

        /// <summary>
        /// Commits the choice by writing the field directly, so IsPresent's setter is bypassed and
        /// UserSelected is not reassigned. IsPresent and IsChanged are announced.
        /// </summary>
        public void ApplyChange()
        {
            if (IsChanged)
            {
                mIsPresent = UserSelected;
                OnPropertyChanged("IsPresent");
                OnPropertyChanged("IsChanged");
            }
        }

        public void Reset()
        {
            // Drops the pending choice; the UserSelected setter also announces IsChanged.
            UserSelected = IsPresent;
        }

        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }
    }
}
