/*
 * Backs one on/off setting stored in the extension host's profile data under a key, and can be
 * nested under a parent setting. A child subscribes to its parent's PropertyChanged and is visible
 * only while the parent is checked. Initialize loads the stored value, or writes the default when
 * none is stored. Save writes the current value as lowercase "true" or "false", and Reset reads it
 * back through SettingsPanelKeys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;

namespace AgentControlExtension.ViewModels
{
    internal class SettingsBoolViewModel : ViewModelBase
    {
        private readonly string mProfileKey;
        private bool mIsChecked;
        private bool mIsVisible;
        private bool mDefaultValue;
        private bool mIsSubOption;
        private string mText;
        private SettingsBoolViewModel mParent;

        public bool IsChecked
        {
            get => mIsChecked;
            set => SetPropertyValue(value, ref mIsChecked);
        }

        public bool IsVisible
        {
            get => mIsVisible;
            set => SetPropertyValue(value, ref mIsVisible);
        }

        public bool IsSubOption
        {
            get => mIsSubOption;
            set => SetPropertyValue(value, ref mIsSubOption);

        }

        public string Text
        {
            get => mText;
            set => SetPropertyValue(value, ref mText);
        }

        /// <summary>
        /// A child takes its starting visibility from the parent's current check state and keeps it
        /// in step after that through the subscription.
        /// </summary>
        public SettingsBoolViewModel(string text, string key, bool defaultValue, SettingsBoolViewModel parent = null) : base(false)
        {
            Text = text;
            mProfileKey = key;
            IsVisible = true;
            mDefaultValue = defaultValue;
            mParent = parent;

            if (parent != null)
            {
                IsSubOption = true;
                IsVisible = parent.IsChecked;
                mParent.PropertyChanged += OnPropertyChanged;
            }
        }

        /// <summary>
        /// The sender is always the parent, the only object this handler is attached to.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(IsChecked))
            {
                IsVisible = ((SettingsBoolViewModel)sender).IsChecked;
            }
        }

        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        public void Initialize()
        {
            Extension.Instance.ExtensionHost.LoadProfileData(mProfileKey, out string isChecked);
            // A blank or whitespace value counts as unset, and the default is stored at once, so a
            // default of true is saved as "true".
            if (string.IsNullOrWhiteSpace(isChecked))
            {
                IsChecked = mDefaultValue;
                Extension.Instance.ExtensionHost.StoreProfileData(mProfileKey, mDefaultValue.ToString().ToLower());
            }
            else
            {
                // Only an exact "true" counts as checked; any other stored text reads as
                // unchecked. This matches the lowercase text that Save writes.
                IsChecked = isChecked == "true";
            }
        }

        /// <summary>
        /// Replaces any unsaved change with the value returned by
        /// SettingsPanelKeys.IsBoolSettingEnabled for this key.
        /// </summary>
        public void Reset()
        {
            IsChecked = SettingsPanelKeys.IsBoolSettingEnabled(Extension.Instance.ExtensionHost, mProfileKey);
        }

        public void Save()
        {
            Extension.Instance.ExtensionHost.StoreProfileData(mProfileKey, IsChecked.ToString().ToLower());
        }
    }
}
