/*
 * Holds the display state of a button (a localized name, a glyph, visibility and an enabled flag)
 * and runs an optional callback when clicked. Glyph, IsVisible and IsEnabled are written through
 * the base class's SetPropertyValue, which is given each property by a lambda. Name has no backing
 * field and is read straight from LocalizedActionName.
 */
using Ignite.Extensibility.UI;
using MultimediaExtension.Controllers;
using System;
using System.Collections.Generic;

namespace MultimediaExtension.ViewModels
{
    public class CallConversationButtonViewModel : ViewModelBase
    {
        private string mGlyph;
        private bool mIsVisible;
        private bool mIsEnabled;
        private Action mAction;

        /// <summary>
        /// Public and mutable: Name reads its LocalizedText on every get, so replacing this field
        /// changes Name without going through SetPropertyValue.
        /// </summary>
        public MediaActionStateController.LocalizedActionName LocalizedActionName;

        public string Name
        {
            get
            {
                return LocalizedActionName.LocalizedText;
            }
        }
        public string Glyph
        {
            get
            {
                return mGlyph;
            }
            set
            {
                SetPropertyValue(value, ref mGlyph, () => Glyph);
            }
        }
        public bool IsVisible
        {
            get
            {
                return mIsVisible;
            }
            set
            {
                SetPropertyValue(value, ref mIsVisible, () => IsVisible);
            }
        }
        public bool IsEnabled
        {
            get
            {
                return mIsEnabled;
            }
            set
            {
                SetPropertyValue(value, ref mIsEnabled, () => IsEnabled);
            }
        }

        /// <summary>
        /// Every button starts enabled whatever the caller passes. When action is left null,
        /// OnClick does nothing.
        /// </summary>
        public CallConversationButtonViewModel(MediaActionStateController.LocalizedActionName localizedActionName, string glyph, bool isVisible, Action action = null)
            : base(false)
        {
            LocalizedActionName = localizedActionName;
            Glyph = glyph;
            IsVisible = isVisible;
            IsEnabled = true;
            mAction = action;
        }

        public void OnClick()
        {
            if (mAction != null)
            {
                mAction();
            }
        }

        /// <summary>
        /// Reports no property names, returning null rather than an empty list.
        /// </summary>
        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }
    }
}
